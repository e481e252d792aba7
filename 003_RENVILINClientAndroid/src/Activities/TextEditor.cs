/*
 * Edits text received in the Source extra and, when Done is pressed, returns the edited text under
 * the Markdown key with Result.Ok. Pressing the Up button goes through OnBackPressed and sets no
 * result, so the caller gets the default Canceled result.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Text;
using Android.Content;
using Bellanex.Client.AndroidClient.Utilities;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name",
        Name = "com.bellanex.android.RichTextEditor",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class TextEditor : AppCompatActivity
    {
        /// <summary>
        /// Intent extra key for the starting text; ResultMarkdown is the key used in the result
        /// intent.
        /// </summary>
        public const string ExtraSource = "Source";
        public const string ResultMarkdown = "Markdown";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.preview_editor);

            UIHelpers.EnableNavigableActionBar(
                this.SupportActionBar, Resource.String.text_editor);

            EditBlock.TextChanged += OnTextEdited;

            var text = this.Intent.GetStringExtra(ExtraSource);
            // A missing extra leaves the field with whatever text the layout gives it.
            if (text != null)
            {
                EditBlock.Text = text;
            }
        }

        private void OnTextEdited(object sender, TextChangedEventArgs e)
        {
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.editor, menu);
            // The shared editor menu includes a preview action, which is hidden here.
            menu.FindItem(Resource.Id.action_preview)
                .SetVisible(false);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    return true;
                case Resource.Id.action_done:
                    // The whole current text is returned as the result before the activity closes.
                    SetResult(Result.Ok, new Intent().PutExtra(ResultMarkdown, EditBlock.Text));
                    this.Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
