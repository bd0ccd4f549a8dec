using System;
using Android.Runtime;

namespace Com.Calrario.Materialdatetimepicker.Time {

	/// <summary>
	/// A time of day as the time picker hands it out (SelectedTime). Hour and Minute are read from
	/// the Java object on each access.
	/// </summary>
	[global::Android.Runtime.Register ("com/calrario/materialdatetimepicker/time/Timepoint", DoNotGenerateAcw=true)]
	public sealed class Timepoint : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/time/Timepoint", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Timepoint); }
		}

		internal Timepoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Calls an int getter of the final Java class, caching its method ID in the given field.
		/// </summary>
		int CallIntGetter (ref IntPtr id, string name)
		{
			if (id == IntPtr.Zero)
				id = JNIEnv.GetMethodID (class_ref, name, "()I");
			return JNIEnv.CallIntMethod (Handle, id);
		}

		static IntPtr id_getHour;
		public int Hour {
			[Register ("getHour", "()I", "")]
			get { return CallIntGetter (ref id_getHour, "getHour"); }
		}

		static IntPtr id_getMinute;
		public int Minute {
			[Register ("getMinute", "()I", "")]
			get { return CallIntGetter (ref id_getMinute, "getMinute"); }
		}

		/// <summary>
		/// The unit a time is rounded to (RoundToNearest). Values come only from Java.
		/// </summary>
		[global::Android.Runtime.Register ("com/calrario/materialdatetimepicker/time/Timepoint$TYPE", DoNotGenerateAcw=true)]
		public sealed class TYPE : global::Java.Lang.Enum {
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/time/Timepoint$TYPE", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TYPE); }
			}

			internal TYPE (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
