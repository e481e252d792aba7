// Stands in for Mono.Android's Android.Runtime: the JNI bridge and the attributes the build reads (no JVM here).
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
        public bool Conditional { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public struct JValue
    {
        readonly long value;
        public JValue(int value) { this.value = value; }
        public JValue(long value) { this.value = value; }
        public JValue(IntPtr value) { this.value = (long)value; }
        public JValue(bool value) { this.value = value ? 1 : 0; }
    }

    public static class JNIEnv
    {
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { }
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteLocalRef(IntPtr jobject) { }
        /// <summary>
        /// No JVM is reached: instances, classes and method IDs come back as zero handles and the
        /// calls do nothing.
        /// </summary>
        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters) => IntPtr.Zero;
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) { }
        public static string GetClassNameFromInstance(IntPtr jobject) => null;
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => IntPtr.Zero;
        public static IntPtr GetObjectClass(IntPtr jobject) => IntPtr.Zero;
        /// <summary>
        /// Always true, whatever the object or class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass) => true;
        /// <summary>
        /// Returns the handle it got, not a new global reference.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// The delegate is returned as is, not wrapped.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }

    public class JavaList<T> : List<T>
    {
        public static IntPtr ToLocalJniHandle(IList<T> items) => IntPtr.Zero;
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
