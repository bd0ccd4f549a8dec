using System;
using Android.Runtime;

namespace Com.Calrario.Materialdatetimepicker.Date {

	/// <summary>
	/// The adapter behind DayPickerView's month list. Managed code only passes it along.
	/// </summary>
	[global::Android.Runtime.Register ("com/calrario/materialdatetimepicker/date/MonthAdapter", DoNotGenerateAcw=true)]
	public class MonthAdapter : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/date/MonthAdapter", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MonthAdapter); }
		}

		protected MonthAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// A day as the date picker hands it out (SelectedDay). Year, Month (0-based, as in
		/// java.util.Calendar) and Day are views onto the Java object's int fields.
		/// </summary>
		[global::Android.Runtime.Register ("com/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay", DoNotGenerateAcw=true)]
		public class CalendarDay : global::Java.Lang.Object {
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CalendarDay); }
			}

			protected CalendarDay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Reads an int field of this object, caching its field ID in the given static.
			/// </summary>
			int GetIntField (ref IntPtr jfieldId, string name)
			{
				if (jfieldId == IntPtr.Zero)
					jfieldId = JNIEnv.GetFieldID (class_ref, name, "I");
				return JNIEnv.GetIntField (((global::Java.Lang.Object) this).Handle, jfieldId);
			}

			static IntPtr year_jfieldId;
			[Register ("year")]
			public int Year {
				get { return GetIntField (ref year_jfieldId, "year"); }
			}

			static IntPtr month_jfieldId;
			[Register ("month")]
			public int Month {
				get { return GetIntField (ref month_jfieldId, "month"); }
			}

			static IntPtr day_jfieldId;
			[Register ("day")]
			public int Day {
				get { return GetIntField (ref day_jfieldId, "day"); }
			}
		}
	}
}
