/*
 * Exposes a set of static Java animator helpers to managed code by forwarding each call through
 * JNI to the Java class named in the Register attribute. Every static wrapper follows the same
 * path: it turns the managed animator list into a local JNI list handle, packs the arguments into
 * a stack-allocated array in the order of the Java signature, and invokes the static void method
 * through the shared _members table. A finally block then deletes the local list handle. No
 * managed state is kept beyond the JNI member table, so the wrappers can be called in any order.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace FendaVik.FlexibleAdapter.Helpers
{
    // Metadata.xml XPath class reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='AnimatorHelper']"
    [global::Android.Runtime.Register("eu/renvolia/flexibleadapter/helpers/AnimatorHelper", DoNotGenerateAcw = true)]
    public class AnimatorHelper : global::Java.Lang.Object
    {
        /// <summary>
        /// Holds the Java class binding and caches method IDs by their "name.signature" key, so
        /// each Java method is looked up on its first use and reused afterwards by every wrapper
        /// below.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("eu/renvolia/flexibleadapter/helpers/AnimatorHelper", typeof (AnimatorHelper));

        /// <summary>
        /// Raw JNI handle of the bound Java class, read from the same peer type that _members
        /// resolves.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the shared member table to Java.Lang.Object so that instance-level JNI calls on
        /// this type resolve against the right Java class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Java.Lang.Object compares against this class and ThresholdType to tell an instance of
        /// exactly this bound type from a managed subclass when it dispatches calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists; transfer says whether this peer takes over the
        /// passed reference or leaves it to the caller.
        /// </summary>
        protected AnimatorHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='AnimatorHelper']/constructor[@name='AnimatorHelper' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe AnimatorHelper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means a peer was attached before this body ran, so
            // creating a second Java object here would orphan it.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() lets a managed subclass get its matching Java class created
            // instead of the base class.
            var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            // TransferLocalRef makes the peer take over the new local reference, so the caller
            // must not delete it.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java no-argument constructor only after the handle is stored, so a callback
            // made during construction finds this peer.
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='AnimatorHelper']/method[@name='alphaAnimator' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;android.animation.Animator&gt;'] and parameter[2][@type='android.view.View'] and parameter[3][@type='float']]"
        [Register ("alphaAnimator", "(Ljava/util/List;Landroid/view/View;F)V", "")]
        public static unsafe void AlphaAnimator (global::System.Collections.Generic.IList<global::Android.Animation.Animator> animators, global::Android.Views.View view, float alphaFrom)
        {
            // Key for the method-ID cache: the Java name before the dot and the JNI signature
            // after it, here a List, a View and a float ('F'), returning void ('V').
            const string __id = "alphaAnimator.(Ljava/util/List;Landroid/view/View;F)V";
            // The Java side needs a java.util.List, so the managed list is turned into a local JNI
            // reference that has to be freed after the call.
            var native_animators = global::Android.Runtime.JavaList<global::Android.Animation.Animator>.ToLocalJniHandle (animators);
            // The try block exists so the local reference made above is released even if the Java
            // call throws.
            try {
                // The array lives only for this call, and its slots must follow the parameter
                // order of the signature in __id.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_animators);
                // A null view is sent as a null Java reference instead of being cast, so the call
                // still reaches Java, which decides how to treat it.
                __args [1] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
                // Marshalled as a JNI float to match the 'F' in the signature; a double would not
                // fit this slot.
                __args [2] = new JniArgumentValue (alphaFrom);
                // A Java exception thrown here surfaces as a managed exception after the finally
                // block has run.
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
                // Local references are limited per JNI frame, so freeing each one matters when
                // these helpers run for many views in a loop.
                JNIEnv.DeleteLocalRef (native_animators);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='AnimatorHelper']/method[@name='flipAnimator' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;android.animation.Animator&gt;'] and parameter[2][@type='android.view.View']]"
        [Register ("flipAnimator", "(Ljava/util/List;Landroid/view/View;)V", "")]
        public static unsafe void FlipAnimator (global::System.Collections.Generic.IList<global::Android.Animation.Animator> animators, global::Android.Views.View view)
        {
            const string __id = "flipAnimator.(Ljava/util/List;Landroid/view/View;)V";
            // The same list conversion and cleanup as in AlphaAnimator, with only two arguments
            // because the Java method takes no float.
            var native_animators = global::Android.Runtime.JavaList<global::Android.Animation.Animator>.ToLocalJniHandle (animators);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_animators);
                __args [1] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
                // Calls the two-argument static method; the slot count of 2 must match the List
                // and View in the signature.
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_animators);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='AnimatorHelper']/method[@name='scaleAnimator' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;android.animation.Animator&gt;'] and parameter[2][@type='android.view.View'] and parameter[3][@type='float']]"
        [Register ("scaleAnimator", "(Ljava/util/List;Landroid/view/View;F)V", "")]
        public static unsafe void ScaleAnimator (global::System.Collections.Generic.IList<global::Android.Animation.Animator> animators, global::Android.Views.View view, float scaleFrom)
        {
            const string __id = "scaleAnimator.(Ljava/util/List;Landroid/view/View;F)V";
            // The list is converted before the try block, so a failure during conversion leaves
            // nothing that needs deleting.
            var native_animators = global::Android.Runtime.JavaList<global::Android.Animation.Animator>.ToLocalJniHandle (animators);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_animators);
                __args [1] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
                // scaleFrom is passed unchanged as a JNI float; any range check happens only on
                // the Java side.
                __args [2] = new JniArgumentValue (scaleFrom);
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_animators);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='AnimatorHelper']/method[@name='setDuration' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;android.animation.Animator&gt;'] and parameter[2][@type='long']]"
        [Register ("setDuration", "(Ljava/util/List;J)V", "")]
        public static unsafe void SetDuration (global::System.Collections.Generic.IList<global::Android.Animation.Animator> animators, long duration)
        {
            // The 'J' in the signature is a Java long, which matches the C# long duration with no
            // narrowing.
            const string __id = "setDuration.(Ljava/util/List;J)V";
            var native_animators = global::Android.Runtime.JavaList<global::Android.Animation.Animator>.ToLocalJniHandle (animators);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_animators);
                // duration is passed as a 64-bit value, so large C# longs reach Java unchanged.
                __args [1] = new JniArgumentValue (duration);
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_animators);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='AnimatorHelper']/method[@name='slideInFromBottomAnimator' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;android.animation.Animator&gt;'] and parameter[2][@type='android.view.View'] and parameter[3][@type='android.support.v7.widget.RecyclerView']]"
        [Register ("slideInFromBottomAnimator", "(Ljava/util/List;Landroid/view/View;Landroid/support/v7/widget/RecyclerView;)V", "")]
        public static unsafe void SlideInFromBottomAnimator (global::System.Collections.Generic.IList<global::Android.Animation.Animator> animators, global::Android.Views.View view, global::Android.Support.V7.Widget.RecyclerView recyclerView)
        {
            // The third parameter is a support-library RecyclerView, which is why the signature
            // names android/support/v7/widget/RecyclerView.
            const string __id = "slideInFromBottomAnimator.(Ljava/util/List;Landroid/view/View;Landroid/support/v7/widget/RecyclerView;)V";
            var native_animators = global::Android.Runtime.JavaList<global::Android.Animation.Animator>.ToLocalJniHandle (animators);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_animators);
                __args [1] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
                // The RecyclerView is null-checked the same way as the view, so either one may be
                // passed as Java null.
                __args [2] = new JniArgumentValue ((recyclerView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) recyclerView).Handle);
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_animators);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='AnimatorHelper']/method[@name='slideInFromLeftAnimator' and count(parameter)=4 and parameter[1][@type='java.util.List&lt;android.animation.Animator&gt;'] and parameter[2][@type='android.view.View'] and parameter[3][@type='android.support.v7.widget.RecyclerView'] and parameter[4][@type='float']]"
        [Register ("slideInFromLeftAnimator", "(Ljava/util/List;Landroid/view/View;Landroid/support/v7/widget/RecyclerView;F)V", "")]
        public static unsafe void SlideInFromLeftAnimator (global::System.Collections.Generic.IList<global::Android.Animation.Animator> animators, global::Android.Views.View view, global::Android.Support.V7.Widget.RecyclerView recyclerView, float percent)
        {
            // Takes four arguments, ending in a float percent, so the stack array below has four
            // slots.
            const string __id = "slideInFromLeftAnimator.(Ljava/util/List;Landroid/view/View;Landroid/support/v7/widget/RecyclerView;F)V";
            var native_animators = global::Android.Runtime.JavaList<global::Android.Animation.Animator>.ToLocalJniHandle (animators);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (native_animators);
                __args [1] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
                __args [2] = new JniArgumentValue ((recyclerView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) recyclerView).Handle);
                // percent goes in the last slot as a float; for example 0.5f is passed exactly as
                // 0.5 with no conversion.
                __args [3] = new JniArgumentValue (percent);
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_animators);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='AnimatorHelper']/method[@name='slideInFromRightAnimator' and count(parameter)=4 and parameter[1][@type='java.util.List&lt;android.animation.Animator&gt;'] and parameter[2][@type='android.view.View'] and parameter[3][@type='android.support.v7.widget.RecyclerView'] and parameter[4][@type='float']]"
        [Register ("slideInFromRightAnimator", "(Ljava/util/List;Landroid/view/View;Landroid/support/v7/widget/RecyclerView;F)V", "")]
        public static unsafe void SlideInFromRightAnimator (global::System.Collections.Generic.IList<global::Android.Animation.Animator> animators, global::Android.Views.View view, global::Android.Support.V7.Widget.RecyclerView recyclerView, float percent)
        {
            // Has the same argument layout as SlideInFromLeftAnimator, so only the method name in
            // the key differs.
            const string __id = "slideInFromRightAnimator.(Ljava/util/List;Landroid/view/View;Landroid/support/v7/widget/RecyclerView;F)V";
            var native_animators = global::Android.Runtime.JavaList<global::Android.Animation.Animator>.ToLocalJniHandle (animators);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (native_animators);
                __args [1] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
                __args [2] = new JniArgumentValue ((recyclerView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) recyclerView).Handle);
                // The fourth slot must stay last to match the trailing 'F' before ')V' in the
                // signature.
                __args [3] = new JniArgumentValue (percent);
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_animators);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='AnimatorHelper']/method[@name='slideInFromTopAnimator' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;android.animation.Animator&gt;'] and parameter[2][@type='android.view.View'] and parameter[3][@type='android.support.v7.widget.RecyclerView']]"
        [Register ("slideInFromTopAnimator", "(Ljava/util/List;Landroid/view/View;Landroid/support/v7/widget/RecyclerView;)V", "")]
        public static unsafe void SlideInFromTopAnimator (global::System.Collections.Generic.IList<global::Android.Animation.Animator> animators, global::Android.Views.View view, global::Android.Support.V7.Widget.RecyclerView recyclerView)
        {
            // Has the same three-argument layout as SlideInFromBottomAnimator: the list, the view
            // and the RecyclerView.
            const string __id = "slideInFromTopAnimator.(Ljava/util/List;Landroid/view/View;Landroid/support/v7/widget/RecyclerView;)V";
            var native_animators = global::Android.Runtime.JavaList<global::Android.Animation.Animator>.ToLocalJniHandle (animators);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_animators);
                __args [1] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
                __args [2] = new JniArgumentValue ((recyclerView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) recyclerView).Handle);
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
                // This is the last wrapper; like the others, it deletes the local list reference
                // in the finally block.
                JNIEnv.DeleteLocalRef (native_animators);
            }
        }

    }
}
