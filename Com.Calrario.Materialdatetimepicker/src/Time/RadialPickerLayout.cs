/*
 * Connects the Java clock-face class and its nested value-selected listener so that Java and
 * managed code can call each other. For calls from Java, the Register attributes on the interface
 * name a handler getter; the getter builds a delegate once and caches it, and the static n_ method
 * behind it finds the managed listener for the Java handle and forwards the call. For calls from
 * managed code, the invoker wraps a Java listener object. It checks the object's type, keeps a
 * global reference to its class, and looks up each method ID on first use before calling it
 * through JNI.
 */
using System;
using Android.Runtime;

namespace Com.Calrario.Materialdatetimepicker.Time {

	/// <summary>
	/// The clock face of the time picker. Managed code reaches it only through its listener
	/// interface, which TimePickerDialog implements.
	/// </summary>
	[global::Android.Runtime.Register ("com/calrario/materialdatetimepicker/time/RadialPickerLayout", DoNotGenerateAcw=true)]
	public partial class RadialPickerLayout : global::Java.Lang.Object {
		/// <summary>
		/// Passed by ref to FindClass so that the class looked up on first access is stored here
		/// and reused on later reads of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/time/RadialPickerLayout", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RadialPickerLayout); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; transfer says whether this
		/// wrapper takes over the JNI reference it is given.
		/// </summary>
		protected RadialPickerLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("com/calrario/materialdatetimepicker/time/RadialPickerLayout$OnValueSelectedListener", "", "Com.Calrario.Materialdatetimepicker.Time.RadialPickerLayout/IOnValueSelectedListenerInvoker")]
		public partial interface IOnValueSelectedListener : IJavaObject, IDisposable {

			/// <summary>
			/// The third Register argument names the static handler getter and the type and
			/// assembly that hold it; the JNI signature (I)V means the method takes one int and
			/// returns nothing.
			/// </summary>
			[Register ("advancePicker", "(I)V", "GetAdvancePicker_IHandler:Com.Calrario.Materialdatetimepicker.Time.RadialPickerLayout/IOnValueSelectedListenerInvoker, MaterialDateTimePicker")]
			void AdvancePicker (int p0);

			[Register ("enablePicker", "()V", "GetEnablePickerHandler:Com.Calrario.Materialdatetimepicker.Time.RadialPickerLayout/IOnValueSelectedListenerInvoker, MaterialDateTimePicker")]
			void EnablePicker ();

			[Register ("onValueSelected", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V", "GetOnValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_Handler:Com.Calrario.Materialdatetimepicker.Time.RadialPickerLayout/IOnValueSelectedListenerInvoker, MaterialDateTimePicker")]
			void OnValueSelected (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0);
		}

		/// <summary>
		/// Wraps a Java object that implements OnValueSelectedListener, as the invokers of the
		/// dialogs' listeners do; method IDs are looked up on the wrapped object's own class.
		/// </summary>
		[Register ("com/calrario/materialdatetimepicker/time/RadialPickerLayout$OnValueSelectedListener", DoNotGenerateAcw=true)]
		internal class IOnValueSelectedListenerInvoker : global::Java.Lang.Object, IOnValueSelectedListener {

			/// <summary>
			/// The interface class is looked up once for the type and used only by Validate. It is
			/// separate from the per-instance class_ref below.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/calrario/materialdatetimepicker/time/RadialPickerLayout$OnValueSelectedListener");

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnValueSelectedListenerInvoker); }
			}

			/// <summary>
			/// A global reference to the wrapped object's own class, so method IDs resolve on that
			/// class; this invoker owns it and releases it in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static IOnValueSelectedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnValueSelectedListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle whose object does not implement the
			/// listener throws InvalidCastException and is never wrapped.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.calrario.materialdatetimepicker.time.RadialPickerLayout.OnValueSelectedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Zeroing the field after deletion means a second Dispose finds IntPtr.Zero and
				// does not delete the same global reference again.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnValueSelectedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only for the current JNI
				// call; it is promoted to a global one so it outlives the constructor, and the
				// local is then freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_advancePicker_I;
#pragma warning disable 0169
			static Delegate GetAdvancePicker_IHandler ()
			{
				// The delegate is built on the first request and then returned from the static
				// field, which keeps it reachable for as long as Java may call back through it.
				if (cb_advancePicker_I == null)
					cb_advancePicker_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AdvancePicker_I);
				return cb_advancePicker_I;
			}

			static void n_AdvancePicker_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// DoNotTransfer: the handle belongs to the JNI caller, so the lookup must not take
				// ownership of it or release it.
				IOnValueSelectedListener __this = global::Java.Lang.Object.GetObject<IOnValueSelectedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.AdvancePicker (p0);
			}
#pragma warning restore 0169

			IntPtr id_advancePicker_I;
			public unsafe void AdvancePicker (int p0)
			{
				// Method IDs are cached per invoker instance, looked up on the first call against
				// this object's class and reused afterwards.
				if (id_advancePicker_I == IntPtr.Zero)
					id_advancePicker_I = JNIEnv.GetMethodID (class_ref, "advancePicker", "(I)V");
				// One stack-allocated JValue carries the int argument; stackalloc is why the
				// method is marked unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_advancePicker_I, __args);
			}

			static Delegate cb_enablePicker;
#pragma warning disable 0169
			static Delegate GetEnablePickerHandler ()
			{
				if (cb_enablePicker == null)
					cb_enablePicker = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EnablePicker);
				return cb_enablePicker;
			}

			static void n_EnablePicker (IntPtr jnienv, IntPtr native__this)
			{
				IOnValueSelectedListener __this = global::Java.Lang.Object.GetObject<IOnValueSelectedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.EnablePicker ();
			}
#pragma warning restore 0169

			IntPtr id_enablePicker;
			public void EnablePicker ()
			{
				if (id_enablePicker == IntPtr.Zero)
					id_enablePicker = JNIEnv.GetMethodID (class_ref, "enablePicker", "()V");
				// enablePicker takes no arguments, so no argument array is built.
				JNIEnv.CallVoidMethod (Handle, id_enablePicker);
			}

			static Delegate cb_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
#pragma warning disable 0169
			static Delegate GetOnValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_Handler ()
			{
				if (cb_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_ == null)
					cb_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_);
				return cb_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
			}

			static void n_OnValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IOnValueSelectedListener __this = global::Java.Lang.Object.GetObject<IOnValueSelectedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Timepoint argument is wrapped the same way, without taking over the caller's
				// reference.
				global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnValueSelected (p0);
			}
#pragma warning restore 0169

			IntPtr id_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
			public unsafe void OnValueSelected (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0)
			{
				if (id_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_ == IntPtr.Zero)
					id_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_ = JNIEnv.GetMethodID (class_ref, "onValueSelected", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V");
				JValue* __args = stackalloc JValue [1];
				// The single JValue slot passes the Timepoint to Java as an object argument
				// matching the method's signature.
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_, __args);
			}
		}
	}
}
