/*
 * Binds the Java build-settings class, exposing its static fields as C# constants and keeping the
 * usual JNI peer plumbing for creating and wrapping instances. The constants are fixed values, so
 * reading them needs no JNI call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FendaVik.FlexibleAdapter.Helpers
{
    // Metadata.xml XPath class reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='BuildConfig']"
    [global::Android.Runtime.Register ("eu/renvolia/flexibleadapter/helpers/BuildConfig", DoNotGenerateAcw=true)]
    public sealed class BuildConfig : global::Java.Lang.Object {

        /// <summary>
        /// Register maps each constant to its Java field name, while C# callers get the literal
        /// value copied into their own code.
        /// </summary>
        [Register ("APPLICATION_ID")]
        public const string ApplicationId = "eu.renvolia.flexibleadapter.helpers";

        [Register ("BUILD_TYPE")]
        public const string BuildType = "release";

        [Register ("DEBUG")]
        public const bool Debug = false;

        [Register ("FLAVOR")]
        public const string Flavor = "";

        /// <summary>
        /// A const inlined into callers keeps its old value in their code until they are rebuilt
        /// against a changed binding.
        /// </summary>
        [Register ("VERSION_CODE")]
        public const int VersionCode = 13;

        [Register ("VERSION_NAME")]
        public const string VersionName = "1.0.0";

        /// <summary>
        /// The class-binding table used by the peer members and the constructor below.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("eu/renvolia/flexibleadapter/helpers/BuildConfig", typeof (BuildConfig));

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java instance; it is internal, so outside code can create one only
        /// through the public constructor.
        /// </summary>
        internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='eu.renvolia.flexibleadapter.helpers']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a peer is already attached, so only one Java object backs this
            // instance.
            if (Handle != IntPtr.Zero)
                return;

            // Creates the Java object for the runtime type, then stores the handle before the Java
            // constructor runs.
            var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }
    }
}
