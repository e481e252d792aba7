/*
 * Exposes a Java empty-view helper class to .NET through JNI. Each member either forwards a call
 * to the Java object through the shared _members table, or is a static callback that Java uses to
 * reach a managed override. The static Create overloads marshal an adapter, up to two views and an
 * optional listener into JNI argument arrays, then wrap the Java instance that comes back.
 * Instance methods show, hide or update those views by size. The nested listener types carry calls
 * in both directions: the invoker wraps a Java listener for managed callers, and the implementor
 * is a Java-visible object that turns Java callbacks into .NET events carrying the size.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FendaVik.FlexibleAdapter.Helpers {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']"
	[global::Android.Runtime.Register ("eu/davidea/flexibleadapter/helpers/EmptyViewHelper", DoNotGenerateAcw=true)]
	public partial class EmptyViewHelper : global::Java.Lang.Object, global::FendaVik.FlexibleAdapter.FlexibleAdapter.IOnFilterListener, global::FendaVik.FlexibleAdapter.FlexibleAdapter.IOnUpdateListener {
		/// <summary>
		/// Resolves to the same JNI class handle held by _members, so the static view of the class
		/// and ThresholdClass always agree.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime the member table that every Invoke call in this class uses to look up
		/// method IDs by their name-and-signature key.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together give the base object the Java class and
		/// managed type at which this binding sits, so the base can tell whether an instance
		/// belongs to this exact type or to a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes over the
		/// local or global reference or leaves it with the caller.
		/// </summary>
		protected EmptyViewHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The delegate is built on the first request and then reused, so the JNI registration for
		/// getEmptyDataView always receives the same instance.
		/// </summary>
		static Delegate cb_getEmptyDataView;
		static Delegate GetGetEmptyDataViewHandler ()
		{
			if (cb_getEmptyDataView == null)
				cb_getEmptyDataView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEmptyDataView);
			return cb_getEmptyDataView;
		}

		/// <summary>
		/// Java enters here when getEmptyDataView runs on a managed subclass. It finds the managed
		/// peer without taking ownership of native__this, reads the virtual property, and converts
		/// the result to a new local reference that Java then owns.
		/// </summary>
		static IntPtr n_GetEmptyDataView (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (GetObject<EmptyViewHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).EmptyDataView);
		}

		/// <summary>
		/// Virtual so a managed subclass can override it; the base getter calls Java virtually, so
		/// a Java-side override is used as well.
		/// </summary>
		public virtual unsafe global::Android.Views.View EmptyDataView {
			[global::Android.Runtime.Register ("getEmptyDataView", "()Landroid/view/View;", "GetGetEmptyDataViewHandler")]
			get {
				const string __id = "getEmptyDataView.()Landroid/view/View;";
				
					// No arguments are passed (null). The returned reference is adopted with
					// TransferLocalRef on the next line, so the wrapper releases the local
					// reference instead of leaving it in the JNI local table.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				
			}
		}

		static Delegate cb_getEmptyFilterView;
		static Delegate GetGetEmptyFilterViewHandler ()
		{
			if (cb_getEmptyFilterView == null)
				cb_getEmptyFilterView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEmptyFilterView);
			return cb_getEmptyFilterView;
		}

		/// <summary>
		/// Same callback path as the data-view getter, but for getEmptyFilterView and the
		/// EmptyFilterView property.
		/// </summary>
		static IntPtr n_GetEmptyFilterView (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (GetObject<EmptyViewHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).EmptyFilterView);
		}

		public virtual unsafe global::Android.Views.View EmptyFilterView {
			[global::Android.Runtime.Register ("getEmptyFilterView", "()Landroid/view/View;", "GetGetEmptyFilterViewHandler")]
			get {
				const string __id = "getEmptyFilterView.()Landroid/view/View;";
				
					// Same virtual call and local-reference adoption as EmptyDataView, keyed by
					// the filter-view signature.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/method[@name='create' and count(parameter)=2 and parameter[1][@type='eu.davidea.flexibleadapter.FlexibleAdapter'] and parameter[2][@type='android.view.View']]"
		[Register ("create", "(Leu/davidea/flexibleadapter/FlexibleAdapter;Landroid/view/View;)Leu/davidea/flexibleadapter/helpers/EmptyViewHelper;", "")]
		public static unsafe global::FendaVik.FlexibleAdapter.Helpers.EmptyViewHelper Create (global::FendaVik.FlexibleAdapter.FlexibleAdapter adapter, global::Android.Views.View emptyDataView)
		{
			const string __id = "create.(Leu/davidea/flexibleadapter/FlexibleAdapter;Landroid/view/View;)Leu/davidea/flexibleadapter/helpers/EmptyViewHelper;";
			try {
				// Two slots are allocated on the stack. A null adapter or view is sent to Java as
				// a null reference (IntPtr.Zero) rather than being rejected here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((adapter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adapter).Handle);
				__args [1] = new JniArgumentValue ((emptyDataView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) emptyDataView).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The new Java object is wrapped with TransferLocalRef, so the returned
				// EmptyViewHelper owns that reference.
				return global::Java.Lang.Object.GetObject<global::FendaVik.FlexibleAdapter.Helpers.EmptyViewHelper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/method[@name='create' and count(parameter)=3 and parameter[1][@type='eu.davidea.flexibleadapter.FlexibleAdapter'] and parameter[2][@type='android.view.View'] and parameter[3][@type='android.view.View']]"
		[Register ("create", "(Leu/davidea/flexibleadapter/FlexibleAdapter;Landroid/view/View;Landroid/view/View;)Leu/davidea/flexibleadapter/helpers/EmptyViewHelper;", "")]
		public static unsafe global::FendaVik.FlexibleAdapter.Helpers.EmptyViewHelper Create (global::FendaVik.FlexibleAdapter.FlexibleAdapter adapter, global::Android.Views.View emptyDataView, global::Android.Views.View emptyFilterView)
		{
			const string __id = "create.(Leu/davidea/flexibleadapter/FlexibleAdapter;Landroid/view/View;Landroid/view/View;)Leu/davidea/flexibleadapter/helpers/EmptyViewHelper;";
			try {
				// Same marshaling with a third slot for the view used when filtering leaves
				// nothing to show. The order of __args must match the parameter order in the __id
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((adapter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adapter).Handle);
				__args [1] = new JniArgumentValue ((emptyDataView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) emptyDataView).Handle);
				__args [2] = new JniArgumentValue ((emptyFilterView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) emptyFilterView).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::FendaVik.FlexibleAdapter.Helpers.EmptyViewHelper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/method[@name='create' and count(parameter)=4 and parameter[1][@type='eu.davidea.flexibleadapter.FlexibleAdapter'] and parameter[2][@type='android.view.View'] and parameter[3][@type='android.view.View'] and parameter[4][@type='eu.davidea.flexibleadapter.helpers.EmptyViewHelper.OnEmptyViewListener']]"
		[Register ("create", "(Leu/davidea/flexibleadapter/FlexibleAdapter;Landroid/view/View;Landroid/view/View;Leu/davidea/flexibleadapter/helpers/EmptyViewHelper$OnEmptyViewListener;)Leu/davidea/flexibleadapter/helpers/EmptyViewHelper;", "")]
		public static unsafe global::FendaVik.FlexibleAdapter.Helpers.EmptyViewHelper Create (global::FendaVik.FlexibleAdapter.FlexibleAdapter adapter, global::Android.Views.View emptyDataView, global::Android.Views.View emptyFilterView, global::FendaVik.FlexibleAdapter.Helpers.EmptyViewHelper.IOnEmptyViewListener emptyViewListener)
		{
			const string __id = "create.(Leu/davidea/flexibleadapter/FlexibleAdapter;Landroid/view/View;Landroid/view/View;Leu/davidea/flexibleadapter/helpers/EmptyViewHelper$OnEmptyViewListener;)Leu/davidea/flexibleadapter/helpers/EmptyViewHelper;";
			try {
				// The listener is passed by its Java handle. It is cast to Java.Lang.Object first,
				// so an implementation of the interface that is not a Java.Lang.Object peer throws
				// InvalidCastException here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((adapter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adapter).Handle);
				__args [1] = new JniArgumentValue ((emptyDataView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) emptyDataView).Handle);
				__args [2] = new JniArgumentValue ((emptyFilterView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) emptyFilterView).Handle);
				__args [3] = new JniArgumentValue ((emptyViewListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) emptyViewListener).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::FendaVik.FlexibleAdapter.Helpers.EmptyViewHelper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/method[@name='hideEmptyDataView' and count(parameter)=0]"
		[Register ("hideEmptyDataView", "()V", "")]
		public unsafe void HideEmptyDataView ()
		{
			const string __id = "hideEmptyDataView.()V";
			try {
				// The call is nonvirtual, so it always runs this class's Java implementation even
				// if a Java subclass overrides hideEmptyDataView.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/method[@name='hideEmptyFilterView' and count(parameter)=0]"
		[Register ("hideEmptyFilterView", "()V", "")]
		public unsafe void HideEmptyFilterView ()
		{
			const string __id = "hideEmptyFilterView.()V";
			try {
				// Nonvirtual call to the Java hideEmptyFilterView, with no arguments.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/method[@name='hideView' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("hideView", "(Landroid/view/View;)V", "")]
		public static unsafe void HideView (global::Android.Views.View view)
		{
			const string __id = "hideView.(Landroid/view/View;)V";
			try {
				// Static and independent of any helper instance. It works on whatever view it is
				// given, and null is passed to Java as a null reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/method[@name='onUpdateEmptyView' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onUpdateEmptyView", "(I)V", "")]
		public unsafe void OnUpdateEmptyView (int size)
		{
			const string __id = "onUpdateEmptyView.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The size is boxed into a single JniArgumentValue as a Java int and then handed
				// to the nonvirtual onUpdateEmptyView.
				__args [0] = new JniArgumentValue (size);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/method[@name='onUpdateFilterView' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onUpdateFilterView", "(I)V", "")]
		public unsafe void OnUpdateFilterView (int size)
		{
			const string __id = "onUpdateFilterView.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same single-int marshaling as OnUpdateEmptyView, but sent to onUpdateFilterView.
				__args [0] = new JniArgumentValue (size);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/method[@name='showEmptyDataView' and count(parameter)=0]"
		[Register ("showEmptyDataView", "()V", "")]
		public unsafe void ShowEmptyDataView ()
		{
			const string __id = "showEmptyDataView.()V";
			try {
				// Nonvirtual call with no arguments; its counterpart HideEmptyDataView uses the
				// same pattern.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/method[@name='showEmptyFilterView' and count(parameter)=0]"
		[Register ("showEmptyFilterView", "()V", "")]
		public unsafe void ShowEmptyFilterView ()
		{
			const string __id = "showEmptyFilterView.()V";
			try {
				// Nonvirtual call with no arguments, paired with HideEmptyFilterView.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Binds this type to its Java class name. Every instance and static invoke above resolves
		/// its method through this table, using the __id string as the key.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("eu/davidea/flexibleadapter/helpers/EmptyViewHelper", typeof (EmptyViewHelper));

		// Metadata.xml XPath interface reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/interface[@name='OnEmptyViewListener']"
		[Register ("eu/davidea/flexibleadapter/helpers/EmptyViewHelper$OnEmptyViewListener", DoNotGenerateAcw=true)]
		internal partial class IOnEmptyViewListenerInvoker : global::Java.Lang.Object, IOnEmptyViewListener {

			/// <summary>
			/// A per-instance global reference to the runtime class of the wrapped Java object, not
			/// to the interface. The constructor takes it, Dispose releases it, and method IDs
			/// below are looked up against it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The interface's own class handle, used only by Validate to check the incoming
			/// object.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the per-instance class, unlike the outer type, because the wrapped object
			/// can be any Java class that implements the listener.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static IOnEmptyViewListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnEmptyViewListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as an argument to the base constructor, so a handle whose object does not
			/// implement the listener throws InvalidCastException before any wrapper state is
			/// built.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					                            JNIEnv.GetClassNameFromInstance (handle), "eu.davidea.flexibleadapter.helpers.EmptyViewHelper.OnEmptyViewListener"));
				}
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the global class reference only if it is set, then zeroes it, so a
				// second Dispose does not delete it again. The base then releases the object
				// handle.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnEmptyViewListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Gets a local class reference, promotes it to a global reference that outlives
				// this call, then deletes the local one so it does not stay in the local reference
				// table.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Built once on first request and reused for the JNI registration of
			/// onUpdateEmptyDataView.
			/// </summary>
			static Delegate cb_onUpdateEmptyDataView_I;
			static Delegate GetOnUpdateEmptyDataView_IHandler ()
			{
				if (cb_onUpdateEmptyDataView_I == null)
					cb_onUpdateEmptyDataView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnUpdateEmptyDataView_I);
				return cb_onUpdateEmptyDataView_I;
			}

			/// <summary>
			/// Java enters here when onUpdateEmptyDataView is called on a managed implementation.
			/// It looks up the managed object without taking ownership and forwards the size
			/// unchanged.
			/// </summary>
			static void n_OnUpdateEmptyDataView_I (IntPtr jnienv, IntPtr native__this, int size)
			{
				global::Java.Lang.Object.GetObject<IOnEmptyViewListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnUpdateEmptyDataView (size);
			}

			/// <summary>
			/// Zero means the method ID has not been resolved yet. The first call looks it up on
			/// class_ref and later calls reuse it.
			/// </summary>
			IntPtr id_onUpdateEmptyDataView_I;
			public unsafe void OnUpdateEmptyDataView (int size)
			{
				if (id_onUpdateEmptyDataView_I == IntPtr.Zero)
					id_onUpdateEmptyDataView_I = JNIEnv.GetMethodID (class_ref, "onUpdateEmptyDataView", "(I)V");
				// The single int argument lives in a stack-allocated JValue array, so a call makes
				// no heap allocation for its arguments.
				Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [1];
				__args [0] = new JValue (size);
				JNIEnv.CallVoidMethod (Handle, id_onUpdateEmptyDataView_I, __args);
			}

			static Delegate cb_onUpdateEmptyFilterView_I;
			static Delegate GetOnUpdateEmptyFilterView_IHandler ()
			{
				// Lazily built delegate for onUpdateEmptyFilterView, reused like the data-view
				// one.
				if (cb_onUpdateEmptyFilterView_I == null)
					cb_onUpdateEmptyFilterView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnUpdateEmptyFilterView_I);
				return cb_onUpdateEmptyFilterView_I;
			}

			static void n_OnUpdateEmptyFilterView_I (IntPtr jnienv, IntPtr native__this, int size)
			{
				// Forwards a Java onUpdateEmptyFilterView call to the managed implementation with
				// the same size.
				global::Java.Lang.Object.GetObject<IOnEmptyViewListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnUpdateEmptyFilterView (size);
			}

			IntPtr id_onUpdateEmptyFilterView_I;
			public unsafe void OnUpdateEmptyFilterView (int size)
			{
				// Filter-view method ID, resolved on first use against the object's runtime class
				// and cached on this wrapper.
				if (id_onUpdateEmptyFilterView_I == IntPtr.Zero)
					id_onUpdateEmptyFilterView_I = JNIEnv.GetMethodID (class_ref, "onUpdateEmptyFilterView", "(I)V");
				Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [1];
				__args [0] = new JValue (size);
				JNIEnv.CallVoidMethod (Handle, id_onUpdateEmptyFilterView_I, __args);
			}

			/// <summary>
			/// Member table for the listener interface itself, used by java_class_ref and for peer
			/// type lookups.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("eu/davidea/flexibleadapter/helpers/EmptyViewHelper$OnEmptyViewListener", typeof (IOnEmptyViewListenerInvoker));
		}

		/// <summary>
		/// Carries the size from onUpdateEmptyDataView to .NET handlers; the value is fixed at
		/// construction and only readable afterwards.
		/// </summary>
		public class UpdateEmptyDataViewEventArgs : global::System.EventArgs {
			public UpdateEmptyDataViewEventArgs (int size)
			{
				this.size = size;
			}

			int size;
			public int Size {
				get { return size; }
			}
		}

		/// <summary>
		/// Same shape as UpdateEmptyDataViewEventArgs, but for onUpdateEmptyFilterView.
		/// </summary>
		public class UpdateEmptyFilterViewEventArgs : global::System.EventArgs {
			public UpdateEmptyFilterViewEventArgs (int size)
			{
				this.size = size;
			}

			int size;
			public int Size {
				get { return size; }
			}
		}
		[global::Android.Runtime.Register ("mono/eu/davidea/flexibleadapter/helpers/EmptyViewHelper_OnEmptyViewListenerImplementor")]
		internal sealed partial class IOnEmptyViewListenerImplementor : global::Java.Lang.Object, IOnEmptyViewListener {

			/// <summary>
			/// Reported as the sender to every handler this implementor raises.
			/// </summary>
			object sender;

			/// <summary>
			/// Creation happens in two steps. StartCreateInstance produces the Java handle that the
			/// base constructor adopts, and FinishCreateInstance then completes it with the same
			/// no-arg signature before sender is stored.
			/// </summary>
			public IOnEmptyViewListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/eu/davidea/flexibleadapter/helpers/EmptyViewHelper_OnEmptyViewListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			public EventHandler<UpdateEmptyDataViewEventArgs> OnUpdateEmptyDataViewHandler;
#pragma warning restore 0649

			public void OnUpdateEmptyDataView (int size)
			{
				// The delegate is copied into a local before the null check, so a handler removed
				// between the check and the call cannot cause a null invocation.
				var __h = OnUpdateEmptyDataViewHandler;
				if (__h != null)
					__h (sender, new UpdateEmptyDataViewEventArgs (size));
			}
#pragma warning disable 0649
			public EventHandler<UpdateEmptyFilterViewEventArgs> OnUpdateEmptyFilterViewHandler;
#pragma warning restore 0649

			public void OnUpdateEmptyFilterView (int size)
			{
				// Same copy-then-check pattern as the data-view handler, raising
				// UpdateEmptyFilterViewEventArgs.
				var __h = OnUpdateEmptyFilterViewHandler;
				if (__h != null)
					__h (sender, new UpdateEmptyFilterViewEventArgs (size));
			}

			/// <summary>
			/// Returns true only when neither event has a handler attached, meaning the implementor
			/// currently forwards nothing.
			/// </summary>
			internal static bool __IsEmpty (IOnEmptyViewListenerImplementor value)
			{
				return value.OnUpdateEmptyDataViewHandler == null && value.OnUpdateEmptyFilterViewHandler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='eu.davidea.flexibleadapter.helpers']/class[@name='EmptyViewHelper']/interface[@name='OnEmptyViewListener']"
		[Register ("eu/davidea/flexibleadapter/helpers/EmptyViewHelper$OnEmptyViewListener", "", "FendaVik.FlexibleAdapter.Helpers.EmptyViewHelper/IOnEmptyViewListenerInvoker")]
		public partial interface IOnEmptyViewListener : IJavaObject {

			/// <summary>
			/// The connector string names the invoker's handler getter and its assembly. When Java
			/// calls this method on a managed implementation, the runtime routes it through
			/// n_OnUpdateEmptyDataView_I.
			/// </summary>
			[global::Android.Runtime.Register ("onUpdateEmptyDataView", "(I)V", "GetOnUpdateEmptyDataView_IHandler:FendaVik.FlexibleAdapter.Helpers.EmptyViewHelper/IOnEmptyViewListenerInvoker, FendaVik.FlexibleAdapter.UI")]
			void OnUpdateEmptyDataView (int size);

			/// <summary>
			/// Same routing for onUpdateEmptyFilterView, through
			/// GetOnUpdateEmptyFilterView_IHandler on the invoker.
			/// </summary>
			[global::Android.Runtime.Register ("onUpdateEmptyFilterView", "(I)V", "GetOnUpdateEmptyFilterView_IHandler:FendaVik.FlexibleAdapter.Helpers.EmptyViewHelper/IOnEmptyViewListenerInvoker, FendaVik.FlexibleAdapter.UI")]
			void OnUpdateEmptyFilterView (int size);

		}
	}
}
