#pragma warning disable 1591

namespace Bellanex.Client.AndroidClient {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource {
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }

        public static void UpdateIdValues() {
            global::ZXing.Mobile.Resource.Id.contentFrame = 2131362449;
            global::ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout = 2130968765;
            global::ZXing.Mobile.Resource.Layout.zxingscannerfragmentlayout = 2130968766;
        }
        public partial class Animation {
            
            // aapt resource value: 0x7f050000
            public const int abc_fade_in = 2131034112;
            
            // aapt resource value: 0x7f050001
            public const int abc_fade_out = 2131034113;
            
            // aapt resource value: 0x7f050002
            public const int abc_grow_fade_in_from_bottom = 2131034114;
            
            // aapt resource value: 0x7f050003
            public const int abc_popup_enter = 2131034115;
            
            // aapt resource value: 0x7f050004
            public const int abc_popup_exit = 2131034116;
            
            // aapt resource value: 0x7f050005
            public const int abc_shrink_fade_out_from_bottom = 2131034117;
            
            // aapt resource value: 0x7f050006
            public const int abc_slide_in_bottom = 2131034118;
            
            // aapt resource value: 0x7f050007
            public const int abc_slide_in_top = 2131034119;
            
            // aapt resource value: 0x7f050008
            public const int abc_slide_out_bottom = 2131034120;
            
            // aapt resource value: 0x7f050009
            public const int abc_slide_out_top = 2131034121;
            
            // aapt resource value: 0x7f05000a
            public const int abc_tooltip_enter = 2131034122;
            
            // aapt resource value: 0x7f05000b
            public const int abc_tooltip_exit = 2131034123;
            
            // aapt resource value: 0x7f05000c
            public const int bsp_day_picker_slide_down = 2131034124;
            
            // aapt resource value: 0x7f05000d
            public const int bsp_day_picker_slide_up = 2131034125;
            
            // aapt resource value: 0x7f05000e
            public const int bsp_month_picker_slide_down = 2131034126;
            
            // aapt resource value: 0x7f05000f
            public const int bsp_month_picker_slide_up = 2131034127;
            
            // aapt resource value: 0x7f050010
            public const int design_bottom_sheet_slide_in = 2131034128;
            
            // aapt resource value: 0x7f050011
            public const int design_bottom_sheet_slide_out = 2131034129;
            
            // aapt resource value: 0x7f050012
            public const int design_snackbar_in = 2131034130;
            
            // aapt resource value: 0x7f050013
            public const int design_snackbar_out = 2131034131;
            
            // aapt resource value: 0x7f050014
            public const int emoji_slide_down = 2131034132;
            
            // aapt resource value: 0x7f050015
            public const int emoji_slide_up = 2131034133;
            
            static Animation() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Animation() {
            }
        }
        
        public partial class Animator {
            
            // aapt resource value: 0x7f060000
            public const int bsp_rotate_arrow_drop_down = 2131099648;
            
            // aapt resource value: 0x7f060001
            public const int bsp_rotate_arrow_drop_up = 2131099649;
            
            // aapt resource value: 0x7f060002
            public const int design_appbar_state_list_animator = 2131099650;
            
            // aapt resource value: 0x7f060003
            public const int design_fab_hide_motion_spec = 2131099651;
            
            // aapt resource value: 0x7f060004
            public const int design_fab_show_motion_spec = 2131099652;
            
            // aapt resource value: 0x7f060005
            public const int mtrl_btn_state_list_anim = 2131099653;
            
            // aapt resource value: 0x7f060006
            public const int mtrl_btn_unelevated_state_list_anim = 2131099654;
            
            // aapt resource value: 0x7f060007
            public const int mtrl_chip_state_list_anim = 2131099655;
            
            // aapt resource value: 0x7f060008
            public const int mtrl_fab_hide_motion_spec = 2131099656;
            
            // aapt resource value: 0x7f060009
            public const int mtrl_fab_show_motion_spec = 2131099657;
            
            // aapt resource value: 0x7f06000a
            public const int mtrl_fab_transformation_sheet_collapse_spec = 2131099658;
            
            // aapt resource value: 0x7f06000b
            public const int mtrl_fab_transformation_sheet_expand_spec = 2131099659;
            
            static Animator() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Animator() {
            }
        }
        
        public partial class Array {
            
            // aapt resource value: 0x7f100000
            public const int notification_style_entries = 2131755008;
            
            // aapt resource value: 0x7f100001
            public const int notification_style_values = 2131755009;
            
            static Array() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Array() {
            }
        }
    }
}
#pragma warning restore 1591
