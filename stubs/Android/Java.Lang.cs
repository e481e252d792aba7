// Stands in for Mono.Android's Java.Lang, Java.Lang.Reflect, Java.IO, Java.Util.* (the Java classes the app reaches).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }

        public IntPtr Handle { get; private set; }
        public virtual JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { Handle = value; }

        /// <summary>
        /// Both overloads always return null; Mono.Android wraps the handle in a managed peer.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;

        public virtual bool Equals(Object obj) => ReferenceEquals(this, obj);
        public override bool Equals(object obj) => obj is Object o ? Equals(o) : false;
        public override int GetHashCode() => base.GetHashCode();

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(long value) => new JavaValue<long>(value);
        public static implicit operator Object(bool value) => new Boolean(value);
        public static implicit operator Object(double value) => new JavaValue<double>(value);
        public static implicit operator Object(float value) => new JavaValue<float>(value);
        public static explicit operator string(Object value) => value?.ToString();
    }

    // A boxed value (java.lang.Long, Double...) as the implicit conversions make it.
    public class JavaValue<T> : Object
    {
        public JavaValue(T value) { Value = value; }
        public T Value { get; }
        public override string ToString() => Value.ToString();
        public override bool Equals(Object obj) => obj is JavaValue<T> v && Equals(Value, v.Value);
        public override int GetHashCode() => Value.GetHashCode();
    }

    public interface ICharSequence : IJavaObject
    {
        int Length();
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? ""; }
        public int Length() => value.Length;
        public override string ToString() => value;
        public override bool Equals(Object obj) => obj is String s && s.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }

    public sealed class Boolean : JavaValue<bool>
    {
        public Boolean(bool value) : base(value) { }
    }

    public sealed class Integer : JavaValue<int>
    {
        public Integer(int value) : base(value) { }
        public static int NumberOfLeadingZeros(int i) => System.Numerics.BitOperations.LeadingZeroCount((uint)i);
    }

    public class Class : Object
    {
        public Class(Type type) { Type = type; }
        public Type Type { get; }
        /// <summary>
        /// An unknown name gives a Class whose Type is null, where Java throws
        /// ClassNotFoundException.
        /// </summary>
        public static Class ForName(string className) => new Class(System.Type.GetType(className));
        public static Class FromType(Type type) => new Class(type);
        /// <summary>
        /// Returns a method for any name, where Java throws NoSuchMethodException; its Invoke only
        /// returns null.
        /// </summary>
        public Reflect.Method GetMethod(string name, params Class[] parameterTypes) => new Reflect.Method(name);
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }
}

namespace Java.Lang.Reflect
{
    public class Method : Java.Lang.Object
    {
        public Method(string name) { Name = name; }
        public string Name { get; }
        public Java.Lang.Object Invoke(Java.Lang.Object obj, params Java.Lang.Object[] args) => null;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        /// <summary>
        /// An empty path gives an empty AbsolutePath, where Java resolves it to the working
        /// directory.
        /// </summary>
        public File(string path) { AbsolutePath = string.IsNullOrEmpty(path) ? "" : System.IO.Path.GetFullPath(path); }
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.AbsolutePath, child)) { }
        public string AbsolutePath { get; }
        /// <summary>
        /// Always the full path; Java's getPath returns the path as given.
        /// </summary>
        public string Path => AbsolutePath;
        public string Name => System.IO.Path.GetFileName(AbsolutePath);
        public bool Exists() => System.IO.File.Exists(AbsolutePath) || System.IO.Directory.Exists(AbsolutePath);
        public override string ToString() => AbsolutePath;
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }

    public sealed class FileDescriptor : Java.Lang.Object { }
}

namespace Java.Util.Concurrent
{
    public interface IFuture : IJavaObject
    {
        bool Cancel(bool mayInterruptIfRunning);
        bool IsDone { get; }
    }
}

namespace Java.Util.Regex
{
    public sealed class Pattern : Java.Lang.Object
    {
        Pattern(string regex) { Regex = regex; }
        public string Regex { get; }
        /// <summary>
        /// Any string is accepted; Java throws PatternSyntaxException for an invalid pattern.
        /// </summary>
        public static Pattern Compile(string regex) => new Pattern(regex);
    }
}
