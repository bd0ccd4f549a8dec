/*
 * Binds the Java nested class TimePickerDialog$Node to managed code through JNI. A managed Node
 * either wraps a Java object that already exists, through the protected handle constructor, or
 * creates one from an int array. ContainsKey forwards to the Java containsKey(int) method, and a
 * static callback lets Java reach a managed override of it. The class handle and both method IDs
 * are looked up once and cached in static fields that every instance shares.
 */
using System;
using Android.App;
using Android.Widget;
using Com.Calrario.Materialdatetimepicker;
using Com.Calrario.Materialdatetimepicker.Time;
using Android.Views;
using Android.Runtime;
using Java.Lang;

namespace Com.Calrario.Materialdatetimepicker.Time
{
	public partial class TimePickerDialog
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog.Node']"
		[Register ("com/calrario/materialdatetimepicker/time/TimePickerDialog$Node", DoNotGenerateAcw=true)]
		public partial class Node : global::Java.Lang.Object {
			/// <summary>
			/// Global class reference that FindClass fills in on the first read of class_ref and
			/// reuses afterwards; zero until that first lookup.
			/// </summary>
			internal	static	IntPtr	java_class_handle;
			internal	static	IntPtr	class_ref {
				get {
					return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/time/TimePickerDialog$Node", ref java_class_handle);
				}
			}

			/// <summary>
			/// Paired with ThresholdType so each call can tell an exact Node from a managed
			/// subclass and choose virtual or non-virtual dispatch.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Node); }
			}

			/// <summary>
			/// Used by the runtime to wrap an existing Java object; transfer says whether this
			/// wrapper takes over the JNI reference.
			/// </summary>
			protected Node (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_arrayI;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog.Node']/constructor[@name='TimePickerDialog.Node' and count(parameter)=1 and parameter[1][@type='int[]']]"
			[Register (".ctor", "([I)V", "")]
			public unsafe Node (params int[] p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means the Java object already exists, for example when the
				// managed peer of a Java-created object is being activated, so a second Java
				// instance must not be made.
				if (Handle != IntPtr.Zero)
					return;

				// Copies the managed array into a new Java int[]; the finally block copies it
				// back, so any change the Java constructor makes shows up in p0.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// A managed subclass gets its own Java callable wrapper, found from GetType(),
					// so that Java calls reach the subclass overrides.
					if (GetType () != typeof (Node)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "([I)V", __args),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "([I)V", __args);
						return;
					}

					if (id_ctor_arrayI == IntPtr.Zero)
						id_ctor_arrayI = JNIEnv.GetMethodID (class_ref, "<init>", "([I)V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayI, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayI, __args);
				} finally {
					// With a null p0 no Java array was made, so there is nothing to copy back or
					// release.
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}
			}

			static Delegate cb_containsKey_I;
#pragma warning disable 0169
			/// <summary>
			/// Named by the Register attribute on ContainsKey. It builds the delegate once and
			/// caches it, so that Java calls can reach a managed override.
			/// </summary>
			static Delegate GetContainsKey_IHandler ()
			{
				if (cb_containsKey_I == null)
					cb_containsKey_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_ContainsKey_I);
				return cb_containsKey_I;
			}

			/// <summary>
			/// Finds the managed peer without taking ownership of the caller's reference, then goes
			/// through the virtual ContainsKey.
			/// </summary>
			static bool n_ContainsKey_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Node __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Node> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.ContainsKey (p0);
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_containsKey_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/class[@name='TimePickerDialog.Node']/method[@name='containsKey' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("containsKey", "(I)Z", "GetContainsKey_IHandler")]
			public virtual unsafe bool ContainsKey (int p0)
			{
				if (id_containsKey_I == IntPtr.Zero)
					id_containsKey_I = JNIEnv.GetMethodID (class_ref, "containsKey", "(I)Z");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					bool __ret;
					// An exact Node dispatches virtually. A subclass instead calls the Java
					// implementation directly, so its own override calling base does not loop back
					// into itself.
					if (GetType () == ThresholdType)
						__ret = JNIEnv.CallBooleanMethod  (Handle, id_containsKey_I, __args);
					else
						__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "containsKey", "(I)Z"), __args);
					return __ret;
				} finally {
				}
			}
		}
		
	}
}
