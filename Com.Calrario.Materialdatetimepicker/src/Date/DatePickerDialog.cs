/*
 * Exposes a Java date picker dialog fragment to C# by forwarding each member over JNI, and lets C#
 * subclasses override its virtual members so that Java-side calls reach those overrides. Instance
 * calls look up a Java method ID once, pack arguments into a stack buffer of JValue slots, and
 * choose a virtual or a nonvirtual JNI call by comparing the runtime type with ThresholdType. Each
 * virtual member is paired with a static n_ callback and a Get...Handler method that builds and
 * caches the callback's delegate, which the runtime binds to the Java peer of a managed subclass.
 * Strings and arrays sent to Java become JNI local references that the calling wrapper releases,
 * and objects coming back are wrapped with ownership of their local reference. Nested types carry
 * date-set notifications both ways: an invoker wraps a Java-side listener, an implementor turns
 * Java callbacks into the DateSet event, and Version wraps a Java enum.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Calrario.Materialdatetimepicker.Date {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']"
	[global::Android.Runtime.Register ("com/calrario/materialdatetimepicker/date/DatePickerDialog", DoNotGenerateAcw=true)]
	public class DatePickerDialog : global::Android.App.DialogFragment, global::Android.Views.View.IOnClickListener, global::Com.Calrario.Materialdatetimepicker.Date.IDatePickerController {
		/// <summary>
		/// JNI handle of the Java DatePickerDialog class. It stays zero until class_ref is first
		/// read, and every method-ID lookup in this class resolves against it from then on.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class through FindClass with java_class_handle passed by reference, so
		/// the lookup happens on the first read and later reads return the stored handle. Inside
		/// the nested Version type a separate class_ref shadows this one.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/date/DatePickerDialog", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class this C# type binds. On the subclass path of every instance call,
		/// this class is the target of the nonvirtual call, so the base Java implementation runs
		/// instead of a managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each instance member compares GetType() with this value. When they are equal, the object
		/// is exactly this binding type and a normal virtual JNI call is made. A C# subclass gets a
		/// nonvirtual call against ThresholdClass instead, because a virtual call would let Java
		/// dispatch straight back into the subclass's own override through its registered callback
		/// and loop.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DatePickerDialog); }
		}

		/// <summary>
		/// Wraps a Java dialog that already exists instead of creating a new one. The transfer
		/// argument says whether this wrapper takes over the given reference or only borrows it.
		/// The runtime uses this constructor when a Java-created dialog first needs a C# wrapper.
		/// </summary>
		protected DatePickerDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the no-argument Java constructor. It is looked up on first use and then
		/// reused, and only the exact DatePickerDialog type reaches the code that reads it.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/constructor[@name='DatePickerDialog' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DatePickerDialog () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists, as when the runtime
			// builds this wrapper for an instance that Java created. Returning here avoids
			// allocating a second Java object for the same wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A C# subclass needs an instance of its own Java peer type, found from GetType(),
				// so that Java calls to overridden methods come back to the managed overrides.
				// Creating the base Java class for a subclass would bypass every override.
				if (GetType () != typeof (DatePickerDialog)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The Java constructor runs only after SetHandle has bound the new handle to
					// this wrapper. Any callback that the constructor makes can therefore already
					// find this C# object.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact-type path: the constructor ID is cached on first use, and then an instance
				// of the bound Java class itself is allocated and constructed in the same two
				// steps as the subclass path.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the getAccentColor callback. Keeping it in a static field keeps the
		/// marshalling delegate that the runtime received referenced for the life of the process,
		/// so the runtime is not left holding a collected delegate.
		/// </summary>
		static Delegate cb_getAccentColor;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the AccentColor getter names this method, and the runtime
		/// finds it by that name rather than through a direct call, which is why the unused-member
		/// warning is turned off around it. It creates the delegate on the first request and
		/// returns the same instance afterwards.
		/// </summary>
		static Delegate GetGetAccentColorHandler ()
		{
			if (cb_getAccentColor == null)
				cb_getAccentColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAccentColor);
			return cb_getAccentColor;
		}

		/// <summary>
		/// Entry point when Java calls getAccentColor on the peer of a C# subclass. It finds the
		/// existing C# wrapper for native__this without taking ownership of the borrowed JNI
		/// reference, then reads the virtual property so that an override, if there is one,
		/// supplies the value.
		/// </summary>
		static int n_GetAccentColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AccentColor;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback pair for the int setter. A second Java overload of setAccentColor that takes a
		/// String is bound separately, as the SetAccentColor(string) method further down.
		/// </summary>
		static Delegate cb_setAccentColor_I;
#pragma warning disable 0169
		static Delegate GetSetAccentColor_IHandler ()
		{
			if (cb_setAccentColor_I == null)
				cb_setAccentColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAccentColor_I);
			return cb_setAccentColor_I;
		}

		/// <summary>
		/// Forwards a Java setAccentColor(int) call to the C# property setter, so an overriding
		/// setter in a subclass receives the value unchanged.
		/// </summary>
		static void n_SetAccentColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AccentColor = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for getAccentColor and setAccentColor(int). They stay zero until the first
		/// get or set, and both are resolved against class_ref, the base Java class, whatever the
		/// runtime type is.
		/// </summary>
		static IntPtr id_getAccentColor;
		static IntPtr id_setAccentColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getAccentColor' and count(parameter)=0]"
		public virtual unsafe int AccentColor {
			// Reads the int from Java getAccentColor. The cached ID is used only on the exact-type
			// path; the subclass path fetches a method ID from ThresholdClass again on each call.
			[Register ("getAccentColor", "()I", "GetGetAccentColorHandler")]
			get {
				if (id_getAccentColor == IntPtr.Zero)
					id_getAccentColor = JNIEnv.GetMethodID (class_ref, "getAccentColor", "()I");
				try {

					// For a subclass, CallNonvirtualIntMethod runs the Java base implementation
					// directly. That is what a base.AccentColor read from inside an override has
					// to reach without going round through Java's virtual dispatch.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getAccentColor);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAccentColor", "()I"));
				} finally {
				}
			}
			// The setter passes the new value to setAccentColor(I)V as a single int argument.
			[Register ("setAccentColor", "(I)V", "GetSetAccentColor_IHandler")]
			set {
				if (id_setAccentColor_I == IntPtr.Zero)
					id_setAccentColor_I = JNIEnv.GetMethodID (class_ref, "setAccentColor", "(I)V");
				try {
					// A one-slot buffer on the stack holds the argument. Its memory is reclaimed
					// when the accessor returns, so the pointer is used only for the JNI call made
					// just below.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setAccentColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAccentColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback for getEndDate. Only a getter is bound for EndDate, so no setter callback
		/// exists and Java cannot push a value through this property.
		/// </summary>
		static Delegate cb_getEndDate;
#pragma warning disable 0169
		static Delegate GetGetEndDateHandler ()
		{
			if (cb_getEndDate == null)
				cb_getEndDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEndDate);
			return cb_getEndDate;
		}

		/// <summary>
		/// Hands the C# property's Calendar back to Java as a new local reference made by
		/// ToLocalJniHandle, so the wrapper object stays owned by the managed side while Java
		/// receives its own reference.
		/// </summary>
		static IntPtr n_GetEndDate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.EndDate);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getEndDate, resolved from class_ref on the first read.
		/// </summary>
		static IntPtr id_getEndDate;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getEndDate' and count(parameter)=0]"
		public virtual global::Java.Util.Calendar EndDate {
			// The returned local reference is given to GetObject with TransferLocalRef. The
			// wrapper takes that reference over, so the caller does not release it.
			[Register ("getEndDate", "()Ljava/util/Calendar;", "GetGetEndDateHandler")]
			get {
				if (id_getEndDate == IntPtr.Zero)
					id_getEndDate = JNIEnv.GetMethodID (class_ref, "getEndDate", "()Ljava/util/Calendar;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallObjectMethod  (Handle, id_getEndDate), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEndDate", "()Ljava/util/Calendar;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback pair for the int FirstDayOfWeek property, with the same get and set shape as
		/// AccentColor.
		/// </summary>
		static Delegate cb_getFirstDayOfWeek;
#pragma warning disable 0169
		static Delegate GetGetFirstDayOfWeekHandler ()
		{
			if (cb_getFirstDayOfWeek == null)
				cb_getFirstDayOfWeek = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFirstDayOfWeek);
			return cb_getFirstDayOfWeek;
		}

		/// <summary>
		/// A Java getFirstDayOfWeek call on a subclass peer lands here and returns whatever the C#
		/// property yields.
		/// </summary>
		static int n_GetFirstDayOfWeek (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FirstDayOfWeek;
		}
#pragma warning restore 0169

		static Delegate cb_setFirstDayOfWeek_I;
#pragma warning disable 0169
		static Delegate GetSetFirstDayOfWeek_IHandler ()
		{
			if (cb_setFirstDayOfWeek_I == null)
				cb_setFirstDayOfWeek_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFirstDayOfWeek_I);
			return cb_setFirstDayOfWeek_I;
		}

		/// <summary>
		/// A Java setFirstDayOfWeek call reaches the C# setter with the int exactly as Java passed
		/// it.
		/// </summary>
		static void n_SetFirstDayOfWeek_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FirstDayOfWeek = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for getFirstDayOfWeek and setFirstDayOfWeek(int). The value passes through unchanged
		/// in both directions; the C# side does no range check.
		/// </summary>
		static IntPtr id_getFirstDayOfWeek;
		static IntPtr id_setFirstDayOfWeek_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getFirstDayOfWeek' and count(parameter)=0]"
		public virtual unsafe int FirstDayOfWeek {
			// Returns the int produced by Java getFirstDayOfWeek, or by the base Java
			// implementation when called from a subclass.
			[Register ("getFirstDayOfWeek", "()I", "GetGetFirstDayOfWeekHandler")]
			get {
				if (id_getFirstDayOfWeek == IntPtr.Zero)
					id_getFirstDayOfWeek = JNIEnv.GetMethodID (class_ref, "getFirstDayOfWeek", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getFirstDayOfWeek);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFirstDayOfWeek", "()I"));
				} finally {
				}
			}
			// Sends the value to Java setFirstDayOfWeek(I)V in a one-slot argument buffer.
			[Register ("setFirstDayOfWeek", "(I)V", "GetSetFirstDayOfWeek_IHandler")]
			set {
				if (id_setFirstDayOfWeek_I == IntPtr.Zero)
					id_setFirstDayOfWeek_I = JNIEnv.GetMethodID (class_ref, "setFirstDayOfWeek", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setFirstDayOfWeek_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFirstDayOfWeek", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback for the getter only. The matching Java setter, setThemeDark, is bound further
		/// down as the method SetThemeDark(bool) rather than as a setter on this property.
		/// </summary>
		static Delegate cb_isThemeDark;
#pragma warning disable 0169
		static Delegate GetIsThemeDarkHandler ()
		{
			if (cb_isThemeDark == null)
				cb_isThemeDark = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsThemeDark);
			return cb_isThemeDark;
		}

		/// <summary>
		/// Returns the C# property's bool to a Java isThemeDark call on a subclass peer.
		/// </summary>
		static bool n_IsThemeDark (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsThemeDark;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for isThemeDark, whose JNI signature ()Z marks a Java boolean return.
		/// </summary>
		static IntPtr id_isThemeDark;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='isThemeDark' and count(parameter)=0]"
		public virtual bool IsThemeDark {
			// The result comes back through CallBooleanMethod, or CallNonvirtualBooleanMethod on
			// the subclass path, as a C# bool.
			[Register ("isThemeDark", "()Z", "GetIsThemeDarkHandler")]
			get {
				if (id_isThemeDark == IntPtr.Zero)
					id_isThemeDark = JNIEnv.GetMethodID (class_ref, "isThemeDark", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isThemeDark);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isThemeDark", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Callbacks for MaxDate, a Calendar-valued property with both a getter and a setter.
		/// </summary>
		static Delegate cb_getMaxDate;
#pragma warning disable 0169
		static Delegate GetGetMaxDateHandler ()
		{
			if (cb_getMaxDate == null)
				cb_getMaxDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMaxDate);
			return cb_getMaxDate;
		}

		/// <summary>
		/// Returns the Calendar from the C# getter to Java as a fresh local reference.
		/// </summary>
		static IntPtr n_GetMaxDate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MaxDate);
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter callback whose signature carries one Java object argument, the Calendar, as an
		/// IntPtr.
		/// </summary>
		static Delegate cb_setMaxDate_Ljava_util_Calendar_;
#pragma warning disable 0169
		static Delegate GetSetMaxDate_Ljava_util_Calendar_Handler ()
		{
			if (cb_setMaxDate_Ljava_util_Calendar_ == null)
				cb_setMaxDate_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMaxDate_Ljava_util_Calendar_);
			return cb_setMaxDate_Ljava_util_Calendar_;
		}

		/// <summary>
		/// Java passes the Calendar as a borrowed reference, so it is wrapped with DoNotTransfer
		/// before the C# setter sees it. The wrapper therefore does not free the reference that
		/// belongs to the Java caller.
		/// </summary>
		static void n_SetMaxDate_Ljava_util_Calendar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Calendar p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.MaxDate = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for getMaxDate and setMaxDate(Calendar), cached separately because the two Java
		/// methods have different signatures.
		/// </summary>
		static IntPtr id_getMaxDate;
		static IntPtr id_setMaxDate_Ljava_util_Calendar_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getMaxDate' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.Calendar MaxDate {
			// Wraps the Calendar returned by getMaxDate and takes ownership of its local
			// reference.
			[Register ("getMaxDate", "()Ljava/util/Calendar;", "GetGetMaxDateHandler")]
			get {
				if (id_getMaxDate == IntPtr.Zero)
					id_getMaxDate = JNIEnv.GetMethodID (class_ref, "getMaxDate", "()Ljava/util/Calendar;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallObjectMethod  (Handle, id_getMaxDate), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMaxDate", "()Ljava/util/Calendar;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Passes the Calendar wrapper to setMaxDate. JValue carries the object's JNI handle,
			// so Java receives the same Java Calendar object instead of a copy.
			[Register ("setMaxDate", "(Ljava/util/Calendar;)V", "GetSetMaxDate_Ljava_util_Calendar_Handler")]
			set {
				if (id_setMaxDate_Ljava_util_Calendar_ == IntPtr.Zero)
					id_setMaxDate_Ljava_util_Calendar_ = JNIEnv.GetMethodID (class_ref, "setMaxDate", "(Ljava/util/Calendar;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setMaxDate_Ljava_util_Calendar_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaxDate", "(Ljava/util/Calendar;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Getter-only callback for MaxYear; no setter for this value is bound on the property.
		/// </summary>
		static Delegate cb_getMaxYear;
#pragma warning disable 0169
		static Delegate GetGetMaxYearHandler ()
		{
			if (cb_getMaxYear == null)
				cb_getMaxYear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxYear);
			return cb_getMaxYear;
		}

		/// <summary>
		/// Answers a Java getMaxYear call on a subclass peer with the C# property's value.
		/// </summary>
		static int n_GetMaxYear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxYear;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getMaxYear, signature ()I.
		/// </summary>
		static IntPtr id_getMaxYear;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getMaxYear' and count(parameter)=0]"
		public virtual int MaxYear {
			// Reads the int from Java getMaxYear through the usual virtual or nonvirtual choice.
			[Register ("getMaxYear", "()I", "GetGetMaxYearHandler")]
			get {
				if (id_getMaxYear == IntPtr.Zero)
					id_getMaxYear = JNIEnv.GetMethodID (class_ref, "getMaxYear", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getMaxYear);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMaxYear", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Callbacks for MinDate, which mirrors MaxDate: a Calendar property with a getter and a
		/// setter.
		/// </summary>
		static Delegate cb_getMinDate;
#pragma warning disable 0169
		static Delegate GetGetMinDateHandler ()
		{
			if (cb_getMinDate == null)
				cb_getMinDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMinDate);
			return cb_getMinDate;
		}

		/// <summary>
		/// Returns the C# getter's Calendar to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetMinDate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MinDate);
		}
#pragma warning restore 0169

		static Delegate cb_setMinDate_Ljava_util_Calendar_;
#pragma warning disable 0169
		static Delegate GetSetMinDate_Ljava_util_Calendar_Handler ()
		{
			if (cb_setMinDate_Ljava_util_Calendar_ == null)
				cb_setMinDate_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMinDate_Ljava_util_Calendar_);
			return cb_setMinDate_Ljava_util_Calendar_;
		}

		/// <summary>
		/// Wraps the borrowed Calendar handle from Java without taking ownership, then assigns it
		/// through the virtual setter.
		/// </summary>
		static void n_SetMinDate_Ljava_util_Calendar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Calendar p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.MinDate = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for getMinDate and setMinDate(Calendar), each filled on first use of its own
		/// accessor.
		/// </summary>
		static IntPtr id_getMinDate;
		static IntPtr id_setMinDate_Ljava_util_Calendar_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getMinDate' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.Calendar MinDate {
			// Wraps the Calendar returned by getMinDate, taking over its local reference.
			[Register ("getMinDate", "()Ljava/util/Calendar;", "GetGetMinDateHandler")]
			get {
				if (id_getMinDate == IntPtr.Zero)
					id_getMinDate = JNIEnv.GetMethodID (class_ref, "getMinDate", "()Ljava/util/Calendar;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallObjectMethod  (Handle, id_getMinDate), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinDate", "()Ljava/util/Calendar;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Forwards the Calendar wrapper's handle to setMinDate in a single argument slot.
			[Register ("setMinDate", "(Ljava/util/Calendar;)V", "GetSetMinDate_Ljava_util_Calendar_Handler")]
			set {
				if (id_setMinDate_Ljava_util_Calendar_ == IntPtr.Zero)
					id_setMinDate_Ljava_util_Calendar_ = JNIEnv.GetMethodID (class_ref, "setMinDate", "(Ljava/util/Calendar;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setMinDate_Ljava_util_Calendar_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinDate", "(Ljava/util/Calendar;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Getter-only callback for MinYear; as with MaxYear, no setter is bound on the property.
		/// </summary>
		static Delegate cb_getMinYear;
#pragma warning disable 0169
		static Delegate GetGetMinYearHandler ()
		{
			if (cb_getMinYear == null)
				cb_getMinYear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinYear);
			return cb_getMinYear;
		}

		/// <summary>
		/// Returns the C# property's int to a Java getMinYear call.
		/// </summary>
		static int n_GetMinYear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MinYear;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getMinYear, signature ()I.
		/// </summary>
		static IntPtr id_getMinYear;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getMinYear' and count(parameter)=0]"
		public virtual int MinYear {
			// Reads the int from Java getMinYear.
			[Register ("getMinYear", "()I", "GetGetMinYearHandler")]
			get {
				if (id_getMinYear == IntPtr.Zero)
					id_getMinYear = JNIEnv.GetMethodID (class_ref, "getMinYear", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getMinYear);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinYear", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback for getSelectedDay, whose return type is the nested Java class CalendarDay
		/// inside MonthAdapter.
		/// </summary>
		static Delegate cb_getSelectedDay;
#pragma warning disable 0169
		static Delegate GetGetSelectedDayHandler ()
		{
			if (cb_getSelectedDay == null)
				cb_getSelectedDay = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectedDay);
			return cb_getSelectedDay;
		}

		/// <summary>
		/// Converts the C# CalendarDay wrapper into a new local reference for Java.
		/// </summary>
		static IntPtr n_GetSelectedDay (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SelectedDay);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getSelectedDay. In the JNI signature the $ in MonthAdapter$CalendarDay
		/// names the nested Java class.
		/// </summary>
		static IntPtr id_getSelectedDay;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getSelectedDay' and count(parameter)=0]"
		public virtual global::Com.Calrario.Materialdatetimepicker.Date.MonthAdapter.CalendarDay SelectedDay {
			// Wraps the returned object as MonthAdapter.CalendarDay, taking ownership of the local
			// reference that Java returned.
			[Register ("getSelectedDay", "()Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;", "GetGetSelectedDayHandler")]
			get {
				if (id_getSelectedDay == IntPtr.Zero)
					id_getSelectedDay = JNIEnv.GetMethodID (class_ref, "getSelectedDay", "()Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.MonthAdapter.CalendarDay> (JNIEnv.CallObjectMethod  (Handle, id_getSelectedDay), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.MonthAdapter.CalendarDay> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectedDay", "()Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback for getStartDate. Like EndDate, StartDate has only a getter here.
		/// </summary>
		static Delegate cb_getStartDate;
#pragma warning disable 0169
		static Delegate GetGetStartDateHandler ()
		{
			if (cb_getStartDate == null)
				cb_getStartDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStartDate);
			return cb_getStartDate;
		}

		/// <summary>
		/// Returns the C# StartDate Calendar to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetStartDate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.StartDate);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getStartDate, resolved from class_ref on the first read.
		/// </summary>
		static IntPtr id_getStartDate;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getStartDate' and count(parameter)=0]"
		public virtual global::Java.Util.Calendar StartDate {
			// Wraps the Calendar returned by getStartDate with TransferLocalRef.
			[Register ("getStartDate", "()Ljava/util/Calendar;", "GetGetStartDateHandler")]
			get {
				if (id_getStartDate == IntPtr.Zero)
					id_getStartDate = JNIEnv.GetMethodID (class_ref, "getStartDate", "()Ljava/util/Calendar;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallObjectMethod  (Handle, id_getStartDate), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStartDate", "()Ljava/util/Calendar;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callbacks for TimeZone, a java.util.TimeZone property with a getter and a setter.
		/// </summary>
		static Delegate cb_getTimeZone;
#pragma warning disable 0169
		static Delegate GetGetTimeZoneHandler ()
		{
			if (cb_getTimeZone == null)
				cb_getTimeZone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTimeZone);
			return cb_getTimeZone;
		}

		/// <summary>
		/// Returns the C# property's TimeZone to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetTimeZone (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TimeZone);
		}
#pragma warning restore 0169

		static Delegate cb_setTimeZone_Ljava_util_TimeZone_;
#pragma warning disable 0169
		static Delegate GetSetTimeZone_Ljava_util_TimeZone_Handler ()
		{
			if (cb_setTimeZone_Ljava_util_TimeZone_ == null)
				cb_setTimeZone_Ljava_util_TimeZone_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTimeZone_Ljava_util_TimeZone_);
			return cb_setTimeZone_Ljava_util_TimeZone_;
		}

		/// <summary>
		/// Wraps the borrowed TimeZone handle and assigns it through the virtual setter, so a
		/// subclass override sees it first.
		/// </summary>
		static void n_SetTimeZone_Ljava_util_TimeZone_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.TimeZone p0 = global::Java.Lang.Object.GetObject<global::Java.Util.TimeZone> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.TimeZone = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for getTimeZone and setTimeZone(TimeZone).
		/// </summary>
		static IntPtr id_getTimeZone;
		static IntPtr id_setTimeZone_Ljava_util_TimeZone_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getTimeZone' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.TimeZone TimeZone {
			// Wraps the TimeZone returned by Java getTimeZone and takes over its local reference.
			[Register ("getTimeZone", "()Ljava/util/TimeZone;", "GetGetTimeZoneHandler")]
			get {
				if (id_getTimeZone == IntPtr.Zero)
					id_getTimeZone = JNIEnv.GetMethodID (class_ref, "getTimeZone", "()Ljava/util/TimeZone;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.TimeZone> (JNIEnv.CallObjectMethod  (Handle, id_getTimeZone), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.TimeZone> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeZone", "()Ljava/util/TimeZone;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Passes the TimeZone wrapper's handle to Java setTimeZone.
			[Register ("setTimeZone", "(Ljava/util/TimeZone;)V", "GetSetTimeZone_Ljava_util_TimeZone_Handler")]
			set {
				if (id_setTimeZone_Ljava_util_TimeZone_ == IntPtr.Zero)
					id_setTimeZone_Ljava_util_TimeZone_ = JNIEnv.GetMethodID (class_ref, "setTimeZone", "(Ljava/util/TimeZone;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setTimeZone_Ljava_util_TimeZone_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimeZone", "(Ljava/util/TimeZone;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback for autoDismiss(boolean); the JNI boolean arrives already converted to a C#
		/// bool.
		/// </summary>
		static Delegate cb_autoDismiss_Z;
#pragma warning disable 0169
		static Delegate GetAutoDismiss_ZHandler ()
		{
			if (cb_autoDismiss_Z == null)
				cb_autoDismiss_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_AutoDismiss_Z);
			return cb_autoDismiss_Z;
		}

		/// <summary>
		/// Routes a Java autoDismiss call on a subclass peer to the virtual C# method.
		/// </summary>
		static void n_AutoDismiss_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AutoDismiss (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for autoDismiss, signature (Z)V: one boolean argument and no return value.
		/// </summary>
		static IntPtr id_autoDismiss_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='autoDismiss' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("autoDismiss", "(Z)V", "GetAutoDismiss_ZHandler")]
		public virtual unsafe void AutoDismiss (bool p0)
		{
			// The boolean travels in one JValue slot. Any effect of the flag comes from the Java
			// implementation; this wrapper only passes it on.
			if (id_autoDismiss_Z == IntPtr.Zero)
				id_autoDismiss_Z = JNIEnv.GetMethodID (class_ref, "autoDismiss", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_autoDismiss_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "autoDismiss", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for dismissOnPause(boolean), with the same shape as autoDismiss.
		/// </summary>
		static Delegate cb_dismissOnPause_Z;
#pragma warning disable 0169
		static Delegate GetDismissOnPause_ZHandler ()
		{
			if (cb_dismissOnPause_Z == null)
				cb_dismissOnPause_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_DismissOnPause_Z);
			return cb_dismissOnPause_Z;
		}

		/// <summary>
		/// Routes a Java dismissOnPause call to the virtual C# method.
		/// </summary>
		static void n_DismissOnPause_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DismissOnPause (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for dismissOnPause, signature (Z)V.
		/// </summary>
		static IntPtr id_dismissOnPause_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='dismissOnPause' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("dismissOnPause", "(Z)V", "GetDismissOnPause_ZHandler")]
		public virtual unsafe void DismissOnPause (bool p0)
		{
			// Passes the flag to Java dismissOnPause, virtually or to the base Java method
			// depending on the runtime type.
			if (id_dismissOnPause_Z == IntPtr.Zero)
				id_dismissOnPause_Z = JNIEnv.GetMethodID (class_ref, "dismissOnPause", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_dismissOnPause_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dismissOnPause", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for getDisabledDays, which returns a Java Calendar array.
		/// </summary>
		static Delegate cb_getDisabledDays;
#pragma warning disable 0169
		static Delegate GetGetDisabledDaysHandler ()
		{
			if (cb_getDisabledDays == null)
				cb_getDisabledDays = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDisabledDays);
			return cb_getDisabledDays;
		}

		/// <summary>
		/// The C# method returns a managed Calendar[]. NewArray builds a new Java array from it,
		/// and that local reference is what Java receives.
		/// </summary>
		static IntPtr n_GetDisabledDays (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetDisabledDays ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getDisabledDays, signature ()[Ljava/util/Calendar;.
		/// </summary>
		static IntPtr id_getDisabledDays;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getDisabledDays' and count(parameter)=0]"
		[Register ("getDisabledDays", "()[Ljava/util/Calendar;", "GetGetDisabledDaysHandler")]
		public virtual global::Java.Util.Calendar[] GetDisabledDays ()
		{
			// GetArray copies the elements of the returned Java array into a new C# Calendar[],
			// and TransferLocalRef lets it release the local reference to the Java array
			// afterwards.
			if (id_getDisabledDays == IntPtr.Zero)
				id_getDisabledDays = JNIEnv.GetMethodID (class_ref, "getDisabledDays", "()[Ljava/util/Calendar;");
			try {

				if (GetType () == ThresholdType)
					return (global::Java.Util.Calendar[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getDisabledDays), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Util.Calendar));
				else
					return (global::Java.Util.Calendar[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDisabledDays", "()[Ljava/util/Calendar;")), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Util.Calendar));
			} finally {
			}
		}

		/// <summary>
		/// Callback for getHighlightedDays, another method that returns a Calendar array.
		/// </summary>
		static Delegate cb_getHighlightedDays;
#pragma warning disable 0169
		static Delegate GetGetHighlightedDaysHandler ()
		{
			if (cb_getHighlightedDays == null)
				cb_getHighlightedDays = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHighlightedDays);
			return cb_getHighlightedDays;
		}

		/// <summary>
		/// Builds a new Java Calendar[] from the C# method's result for the Java caller.
		/// </summary>
		static IntPtr n_GetHighlightedDays (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetHighlightedDays ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getHighlightedDays.
		/// </summary>
		static IntPtr id_getHighlightedDays;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getHighlightedDays' and count(parameter)=0]"
		[Register ("getHighlightedDays", "()[Ljava/util/Calendar;", "GetGetHighlightedDaysHandler")]
		public virtual global::Java.Util.Calendar[] GetHighlightedDays ()
		{
			// Converts the returned Java array into a new C# array, taking over the local array
			// reference.
			if (id_getHighlightedDays == IntPtr.Zero)
				id_getHighlightedDays = JNIEnv.GetMethodID (class_ref, "getHighlightedDays", "()[Ljava/util/Calendar;");
			try {

				if (GetType () == ThresholdType)
					return (global::Java.Util.Calendar[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getHighlightedDays), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Util.Calendar));
				else
					return (global::Java.Util.Calendar[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHighlightedDays", "()[Ljava/util/Calendar;")), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Util.Calendar));
			} finally {
			}
		}

		/// <summary>
		/// Callback for getSelectableDays, the third method that returns a Calendar array.
		/// </summary>
		static Delegate cb_getSelectableDays;
#pragma warning disable 0169
		static Delegate GetGetSelectableDaysHandler ()
		{
			if (cb_getSelectableDays == null)
				cb_getSelectableDays = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectableDays);
			return cb_getSelectableDays;
		}

		/// <summary>
		/// Builds a new Java array from the C# result so that Java gets an array of its own.
		/// </summary>
		static IntPtr n_GetSelectableDays (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetSelectableDays ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getSelectableDays.
		/// </summary>
		static IntPtr id_getSelectableDays;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getSelectableDays' and count(parameter)=0]"
		[Register ("getSelectableDays", "()[Ljava/util/Calendar;", "GetGetSelectableDaysHandler")]
		public virtual global::Java.Util.Calendar[] GetSelectableDays ()
		{
			// Copies the Java result into a fresh C# Calendar[]; changing that C# array later does
			// not alter the Java array.
			if (id_getSelectableDays == IntPtr.Zero)
				id_getSelectableDays = JNIEnv.GetMethodID (class_ref, "getSelectableDays", "()[Ljava/util/Calendar;");
			try {

				if (GetType () == ThresholdType)
					return (global::Java.Util.Calendar[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSelectableDays), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Util.Calendar));
				else
					return (global::Java.Util.Calendar[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectableDays", "()[Ljava/util/Calendar;")), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Util.Calendar));
			} finally {
			}
		}

		/// <summary>
		/// Callback for initialize(listener, int, int, int), which takes a date-set listener and
		/// three ints.
		/// </summary>
		static Delegate cb_initialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III;
#pragma warning disable 0169
		static Delegate GetInitialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_IIIHandler ()
		{
			if (cb_initialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III == null)
				cb_initialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_Initialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III);
			return cb_initialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III;
		}

		/// <summary>
		/// Wraps the borrowed listener handle as IOnDateSetListener, without taking ownership, and
		/// passes the three ints through unchanged to the virtual C# method.
		/// </summary>
		static void n_Initialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Initialize (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for initialize. Its signature names the nested Java interface
		/// DatePickerDialog$OnDateSetListener, followed by three ints.
		/// </summary>
		static IntPtr id_initialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='initialize' and count(parameter)=4 and parameter[1][@type='com.calrario.materialdatetimepicker.date.DatePickerDialog.OnDateSetListener'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("initialize", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener;III)V", "GetInitialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_IIIHandler")]
		public virtual unsafe void Initialize (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener p0, int p1, int p2, int p3)
		{
			if (id_initialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III == IntPtr.Zero)
				id_initialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III = JNIEnv.GetMethodID (class_ref, "initialize", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener;III)V");
			try {
				// Four JValue slots, filled in Java parameter order: the listener first, then p1,
				// p2 and p3 as given.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_initialize_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initialize", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener;III)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Two Java overloads share the name isOutOfRange. The _III and _Ljava_util_Calendar_
		/// suffixes keep their delegates, handlers and method IDs apart.
		/// </summary>
		static Delegate cb_isOutOfRange_III;
#pragma warning disable 0169
		static Delegate GetIsOutOfRange_IIIHandler ()
		{
			if (cb_isOutOfRange_III == null)
				cb_isOutOfRange_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, bool>) n_IsOutOfRange_III);
			return cb_isOutOfRange_III;
		}

		/// <summary>
		/// Answers a Java isOutOfRange(int, int, int) call on a subclass peer with the C#
		/// override's bool.
		/// </summary>
		static bool n_IsOutOfRange_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsOutOfRange (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the three-int overload, signature (III)Z.
		/// </summary>
		static IntPtr id_isOutOfRange_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='isOutOfRange' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("isOutOfRange", "(III)Z", "GetIsOutOfRange_IIIHandler")]
		public virtual unsafe bool IsOutOfRange (int p0, int p1, int p2)
		{
			if (id_isOutOfRange_III == IntPtr.Zero)
				id_isOutOfRange_III = JNIEnv.GetMethodID (class_ref, "isOutOfRange", "(III)Z");
			try {
				// The three ints go into three JValue slots in order. The result is whatever the
				// Java method returns; the C# side does no checking of its own.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isOutOfRange_III, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOutOfRange", "(III)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for the Calendar overload of isOutOfRange.
		/// </summary>
		static Delegate cb_isOutOfRange_Ljava_util_Calendar_;
#pragma warning disable 0169
		static Delegate GetIsOutOfRange_Ljava_util_Calendar_Handler ()
		{
			if (cb_isOutOfRange_Ljava_util_Calendar_ == null)
				cb_isOutOfRange_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsOutOfRange_Ljava_util_Calendar_);
			return cb_isOutOfRange_Ljava_util_Calendar_;
		}

		/// <summary>
		/// Wraps the borrowed Calendar, calls the Calendar overload explicitly, and returns its
		/// bool to Java.
		/// </summary>
		static bool n_IsOutOfRange_Ljava_util_Calendar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Calendar p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsOutOfRange (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the Calendar overload, signature (Ljava/util/Calendar;)Z.
		/// </summary>
		static IntPtr id_isOutOfRange_Ljava_util_Calendar_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='isOutOfRange' and count(parameter)=1 and parameter[1][@type='java.util.Calendar']]"
		[Register ("isOutOfRange", "(Ljava/util/Calendar;)Z", "GetIsOutOfRange_Ljava_util_Calendar_Handler")]
		public virtual unsafe bool IsOutOfRange (global::Java.Util.Calendar p0)
		{
			if (id_isOutOfRange_Ljava_util_Calendar_ == IntPtr.Zero)
				id_isOutOfRange_Ljava_util_Calendar_ = JNIEnv.GetMethodID (class_ref, "isOutOfRange", "(Ljava/util/Calendar;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// The result is held in __ret so that both dispatch branches share one return
				// statement.
				bool __ret;
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_isOutOfRange_Ljava_util_Calendar_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOutOfRange", "(Ljava/util/Calendar;)Z"), __args);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Method ID for the static factory newInstance. No callback or handler exists for it
		/// because static members cannot be overridden, which is also why its Register attribute
		/// has an empty connector.
		/// </summary>
		static IntPtr id_newInstance_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='newInstance' and count(parameter)=4 and parameter[1][@type='com.calrario.materialdatetimepicker.date.DatePickerDialog.OnDateSetListener'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("newInstance", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener;III)Lcom/calrario/materialdatetimepicker/date/DatePickerDialog;", "")]
		public static unsafe global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog NewInstance (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener p0, int p1, int p2, int p3)
		{
			// newInstance is static on the Java class, so its ID comes from GetStaticMethodID.
			if (id_newInstance_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III == IntPtr.Zero)
				id_newInstance_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III = JNIEnv.GetStaticMethodID (class_ref, "newInstance", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener;III)Lcom/calrario/materialdatetimepicker/date/DatePickerDialog;");
			try {
				// The listener and the three ints are packed in Java parameter order, as in
				// Initialize.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// CallStaticObjectMethod returns a local reference to the dialog that the Java
				// factory built. GetObject wraps it as a DatePickerDialog and takes ownership of
				// that local reference.
				global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __ret = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newInstance_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_III, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Callback for notifyOnDateListener, which takes no arguments and returns nothing.
		/// </summary>
		static Delegate cb_notifyOnDateListener;
#pragma warning disable 0169
		static Delegate GetNotifyOnDateListenerHandler ()
		{
			if (cb_notifyOnDateListener == null)
				cb_notifyOnDateListener = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_NotifyOnDateListener);
			return cb_notifyOnDateListener;
		}

		/// <summary>
		/// Routes a Java notifyOnDateListener call on a subclass peer to the virtual C# method.
		/// </summary>
		static void n_NotifyOnDateListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NotifyOnDateListener ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for notifyOnDateListener, signature ()V.
		/// </summary>
		static IntPtr id_notifyOnDateListener;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='notifyOnDateListener' and count(parameter)=0]"
		[Register ("notifyOnDateListener", "()V", "GetNotifyOnDateListenerHandler")]
		public virtual void NotifyOnDateListener ()
		{
			// With no arguments, the call uses the JNI overloads without an argument buffer, so no
			// stack space is allocated.
			if (id_notifyOnDateListener == IntPtr.Zero)
				id_notifyOnDateListener = JNIEnv.GetMethodID (class_ref, "notifyOnDateListener", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_notifyOnDateListener);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "notifyOnDateListener", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Callback for onClick(View), the method that View.IOnClickListener on this class
		/// requires.
		/// </summary>
		static Delegate cb_onClick_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetOnClick_Landroid_view_View_Handler ()
		{
			if (cb_onClick_Landroid_view_View_ == null)
				cb_onClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClick_Landroid_view_View_);
			return cb_onClick_Landroid_view_View_;
		}

		/// <summary>
		/// Wraps the clicked View as a borrowed reference and passes it to the virtual OnClick.
		/// </summary>
		static void n_OnClick_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnClick (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onClick, resolved with the Android View class in its signature.
		/// </summary>
		static IntPtr id_onClick_Landroid_view_View_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='onClick' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("onClick", "(Landroid/view/View;)V", "GetOnClick_Landroid_view_View_Handler")]
		public virtual unsafe void OnClick (global::Android.Views.View p0)
		{
			// Sends the View's handle to Java onClick. A C# subclass overriding OnClick reaches
			// the base Java handler through the nonvirtual branch.
			if (id_onClick_Landroid_view_View_ == IntPtr.Zero)
				id_onClick_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onClick", "(Landroid/view/View;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onClick_Landroid_view_View_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onClick", "(Landroid/view/View;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for onDayOfMonthSelected(int, int, int).
		/// </summary>
		static Delegate cb_onDayOfMonthSelected_III;
#pragma warning disable 0169
		static Delegate GetOnDayOfMonthSelected_IIIHandler ()
		{
			if (cb_onDayOfMonthSelected_III == null)
				cb_onDayOfMonthSelected_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_OnDayOfMonthSelected_III);
			return cb_onDayOfMonthSelected_III;
		}

		/// <summary>
		/// Forwards the three ints from Java, in the same order, to the virtual C# method.
		/// </summary>
		static void n_OnDayOfMonthSelected_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDayOfMonthSelected (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onDayOfMonthSelected, signature (III)V.
		/// </summary>
		static IntPtr id_onDayOfMonthSelected_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='onDayOfMonthSelected' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("onDayOfMonthSelected", "(III)V", "GetOnDayOfMonthSelected_IIIHandler")]
		public virtual unsafe void OnDayOfMonthSelected (int p0, int p1, int p2)
		{
			// Three ints are packed in order and passed to the Java method without any change.
			if (id_onDayOfMonthSelected_III == IntPtr.Zero)
				id_onDayOfMonthSelected_III = JNIEnv.GetMethodID (class_ref, "onDayOfMonthSelected", "(III)V");
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onDayOfMonthSelected_III, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDayOfMonthSelected", "(III)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for onYearSelected(int).
		/// </summary>
		static Delegate cb_onYearSelected_I;
#pragma warning disable 0169
		static Delegate GetOnYearSelected_IHandler ()
		{
			if (cb_onYearSelected_I == null)
				cb_onYearSelected_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnYearSelected_I);
			return cb_onYearSelected_I;
		}

		/// <summary>
		/// Forwards the int from Java unchanged to the virtual C# method.
		/// </summary>
		static void n_OnYearSelected_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnYearSelected (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onYearSelected, signature (I)V.
		/// </summary>
		static IntPtr id_onYearSelected_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='onYearSelected' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onYearSelected", "(I)V", "GetOnYearSelected_IHandler")]
		public virtual unsafe void OnYearSelected (int p0)
		{
			// Passes the single int to Java onYearSelected.
			if (id_onYearSelected_I == IntPtr.Zero)
				id_onYearSelected_I = JNIEnv.GetMethodID (class_ref, "onYearSelected", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onYearSelected_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onYearSelected", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for the String overload of setAccentColor. Java hands over a String reference,
		/// which is turned into a C# string before the call.
		/// </summary>
		static Delegate cb_setAccentColor_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetAccentColor_Ljava_lang_String_Handler ()
		{
			if (cb_setAccentColor_Ljava_lang_String_ == null)
				cb_setAccentColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAccentColor_Ljava_lang_String_);
			return cb_setAccentColor_Ljava_lang_String_;
		}

		/// <summary>
		/// GetString copies the Java string's characters into a C# string and leaves the borrowed
		/// reference alone, because ownership is DoNotTransfer.
		/// </summary>
		static void n_SetAccentColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAccentColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setAccentColor(String), kept separate from the int setter's ID used by the
		/// AccentColor property.
		/// </summary>
		static IntPtr id_setAccentColor_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setAccentColor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAccentColor", "(Ljava/lang/String;)V", "GetSetAccentColor_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAccentColor (string p0)
		{
			// A Java string is created from p0 before the try block, and the finally block deletes
			// that local reference, so it is released even when the Java method throws.
			if (id_setAccentColor_Ljava_lang_String_ == IntPtr.Zero)
				id_setAccentColor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAccentColor", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAccentColor_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAccentColor", "(Ljava/lang/String;)V"), __args);
			} finally {
				// The local reference from NewString belongs to this method; without this delete,
				// each call would hold one more local reference in the current JNI frame.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback for the int overload of setCancelColor.
		/// </summary>
		static Delegate cb_setCancelColor_I;
#pragma warning disable 0169
		static Delegate GetSetCancelColor_IHandler ()
		{
			if (cb_setCancelColor_I == null)
				cb_setCancelColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCancelColor_I);
			return cb_setCancelColor_I;
		}

		/// <summary>
		/// Forwards the int from Java unchanged to the virtual C# method.
		/// </summary>
		static void n_SetCancelColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCancelColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setCancelColor(int).
		/// </summary>
		static IntPtr id_setCancelColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setCancelColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCancelColor", "(I)V", "GetSetCancelColor_IHandler")]
		public virtual unsafe void SetCancelColor (int p0)
		{
			// Passes the int to Java setCancelColor in one slot.
			if (id_setCancelColor_I == IntPtr.Zero)
				id_setCancelColor_I = JNIEnv.GetMethodID (class_ref, "setCancelColor", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCancelColor_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCancelColor", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for the String overload of setCancelColor.
		/// </summary>
		static Delegate cb_setCancelColor_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCancelColor_Ljava_lang_String_Handler ()
		{
			if (cb_setCancelColor_Ljava_lang_String_ == null)
				cb_setCancelColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCancelColor_Ljava_lang_String_);
			return cb_setCancelColor_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into a C# string and calls the string overload of SetCancelColor.
		/// </summary>
		static void n_SetCancelColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCancelColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setCancelColor(String).
		/// </summary>
		static IntPtr id_setCancelColor_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setCancelColor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCancelColor", "(Ljava/lang/String;)V", "GetSetCancelColor_Ljava_lang_String_Handler")]
		public virtual unsafe void SetCancelColor (string p0)
		{
			// Creates a Java string from p0 for this call only, and the finally block below
			// releases it.
			if (id_setCancelColor_Ljava_lang_String_ == IntPtr.Zero)
				id_setCancelColor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCancelColor", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCancelColor_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCancelColor", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback for the int overload of setCancelText.
		/// </summary>
		static Delegate cb_setCancelText_I;
#pragma warning disable 0169
		static Delegate GetSetCancelText_IHandler ()
		{
			if (cb_setCancelText_I == null)
				cb_setCancelText_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCancelText_I);
			return cb_setCancelText_I;
		}

		/// <summary>
		/// Forwards the int from Java to the virtual C# method.
		/// </summary>
		static void n_SetCancelText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCancelText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setCancelText(int).
		/// </summary>
		static IntPtr id_setCancelText_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setCancelText' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCancelText", "(I)V", "GetSetCancelText_IHandler")]
		public virtual unsafe void SetCancelText (int p0)
		{
			// Passes the int through unchanged; how it is read is left to the Java method.
			if (id_setCancelText_I == IntPtr.Zero)
				id_setCancelText_I = JNIEnv.GetMethodID (class_ref, "setCancelText", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCancelText_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCancelText", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for the String overload of setCancelText.
		/// </summary>
		static Delegate cb_setCancelText_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCancelText_Ljava_lang_String_Handler ()
		{
			if (cb_setCancelText_Ljava_lang_String_ == null)
				cb_setCancelText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCancelText_Ljava_lang_String_);
			return cb_setCancelText_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the borrowed Java string and calls the string overload of SetCancelText.
		/// </summary>
		static void n_SetCancelText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCancelText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setCancelText(String).
		/// </summary>
		static IntPtr id_setCancelText_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setCancelText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCancelText", "(Ljava/lang/String;)V", "GetSetCancelText_Ljava_lang_String_Handler")]
		public virtual unsafe void SetCancelText (string p0)
		{
			// Same string lifetime as SetAccentColor(string): a local reference is created before
			// the call and deleted in finally.
			if (id_setCancelText_Ljava_lang_String_ == IntPtr.Zero)
				id_setCancelText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCancelText", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCancelText_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCancelText", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback for setDisabledDays(Calendar[]), which receives an array reference from Java.
		/// </summary>
		static Delegate cb_setDisabledDays_arrayLjava_util_Calendar_;
#pragma warning disable 0169
		static Delegate GetSetDisabledDays_arrayLjava_util_Calendar_Handler ()
		{
			if (cb_setDisabledDays_arrayLjava_util_Calendar_ == null)
				cb_setDisabledDays_arrayLjava_util_Calendar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDisabledDays_arrayLjava_util_Calendar_);
			return cb_setDisabledDays_arrayLjava_util_Calendar_;
		}

		/// <summary>
		/// Java passes an array that it still owns. Its elements are copied into a new C# array for
		/// the override, and afterwards the C# elements are copied back into the same Java array,
		/// so slots replaced by the override show up on the Java side. A null array skips the copy
		/// back.
		/// </summary>
		static void n_SetDisabledDays_arrayLjava_util_Calendar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Calendar[] p0 = (global::Java.Util.Calendar[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.Calendar));
			__this.SetDisabledDays (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setDisabledDays, signature ([Ljava/util/Calendar;)V.
		/// </summary>
		static IntPtr id_setDisabledDays_arrayLjava_util_Calendar_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setDisabledDays' and count(parameter)=1 and parameter[1][@type='java.util.Calendar[]']]"
		[Register ("setDisabledDays", "([Ljava/util/Calendar;)V", "GetSetDisabledDays_arrayLjava_util_Calendar_Handler")]
		public virtual unsafe void SetDisabledDays (global::Java.Util.Calendar[] p0)
		{
			// NewArray builds a fresh Java Calendar[] from p0, so the Java method receives that
			// new array rather than p0 itself.
			if (id_setDisabledDays_arrayLjava_util_Calendar_ == IntPtr.Zero)
				id_setDisabledDays_arrayLjava_util_Calendar_ = JNIEnv.GetMethodID (class_ref, "setDisabledDays", "([Ljava/util/Calendar;)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDisabledDays_arrayLjava_util_Calendar_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDisabledDays", "([Ljava/util/Calendar;)V"), __args);
			} finally {
				// Only when p0 is non-null are the Java array's slots copied back into p0 and the
				// local array reference deleted. That way any element Java replaced during the
				// call also appears in the caller's C# array.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Callback for setHighlightedDays(Calendar[]), which follows the same array round trip as
		/// setDisabledDays.
		/// </summary>
		static Delegate cb_setHighlightedDays_arrayLjava_util_Calendar_;
#pragma warning disable 0169
		static Delegate GetSetHighlightedDays_arrayLjava_util_Calendar_Handler ()
		{
			if (cb_setHighlightedDays_arrayLjava_util_Calendar_ == null)
				cb_setHighlightedDays_arrayLjava_util_Calendar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetHighlightedDays_arrayLjava_util_Calendar_);
			return cb_setHighlightedDays_arrayLjava_util_Calendar_;
		}

		/// <summary>
		/// Copies the borrowed Java array into C#, calls the override, then writes the C# elements
		/// back into the Java array when it is not null.
		/// </summary>
		static void n_SetHighlightedDays_arrayLjava_util_Calendar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Calendar[] p0 = (global::Java.Util.Calendar[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.Calendar));
			__this.SetHighlightedDays (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setHighlightedDays.
		/// </summary>
		static IntPtr id_setHighlightedDays_arrayLjava_util_Calendar_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setHighlightedDays' and count(parameter)=1 and parameter[1][@type='java.util.Calendar[]']]"
		[Register ("setHighlightedDays", "([Ljava/util/Calendar;)V", "GetSetHighlightedDays_arrayLjava_util_Calendar_Handler")]
		public virtual unsafe void SetHighlightedDays (global::Java.Util.Calendar[] p0)
		{
			// A new Java array is made from p0 for the call. Its contents are copied back into p0
			// before it is released.
			if (id_setHighlightedDays_arrayLjava_util_Calendar_ == IntPtr.Zero)
				id_setHighlightedDays_arrayLjava_util_Calendar_ = JNIEnv.GetMethodID (class_ref, "setHighlightedDays", "([Ljava/util/Calendar;)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setHighlightedDays_arrayLjava_util_Calendar_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHighlightedDays", "([Ljava/util/Calendar;)V"), __args);
			} finally {
				// Copy back and release happen only for a non-null p0.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Callback for the int overload of setOkColor.
		/// </summary>
		static Delegate cb_setOkColor_I;
#pragma warning disable 0169
		static Delegate GetSetOkColor_IHandler ()
		{
			if (cb_setOkColor_I == null)
				cb_setOkColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOkColor_I);
			return cb_setOkColor_I;
		}

		/// <summary>
		/// Forwards the int from Java unchanged.
		/// </summary>
		static void n_SetOkColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOkColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setOkColor(int).
		/// </summary>
		static IntPtr id_setOkColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setOkColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setOkColor", "(I)V", "GetSetOkColor_IHandler")]
		public virtual unsafe void SetOkColor (int p0)
		{
			// Passes the int to Java setOkColor.
			if (id_setOkColor_I == IntPtr.Zero)
				id_setOkColor_I = JNIEnv.GetMethodID (class_ref, "setOkColor", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOkColor_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOkColor", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for the String overload of setOkColor.
		/// </summary>
		static Delegate cb_setOkColor_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetOkColor_Ljava_lang_String_Handler ()
		{
			if (cb_setOkColor_Ljava_lang_String_ == null)
				cb_setOkColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOkColor_Ljava_lang_String_);
			return cb_setOkColor_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string and calls the string overload of SetOkColor.
		/// </summary>
		static void n_SetOkColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOkColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setOkColor(String).
		/// </summary>
		static IntPtr id_setOkColor_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setOkColor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setOkColor", "(Ljava/lang/String;)V", "GetSetOkColor_Ljava_lang_String_Handler")]
		public virtual unsafe void SetOkColor (string p0)
		{
			// The temporary Java string lives only for this call and is deleted in finally.
			if (id_setOkColor_Ljava_lang_String_ == IntPtr.Zero)
				id_setOkColor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setOkColor", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOkColor_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOkColor", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback for the int overload of setOkText.
		/// </summary>
		static Delegate cb_setOkText_I;
#pragma warning disable 0169
		static Delegate GetSetOkText_IHandler ()
		{
			if (cb_setOkText_I == null)
				cb_setOkText_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOkText_I);
			return cb_setOkText_I;
		}

		/// <summary>
		/// Forwards the int from Java to the virtual C# method.
		/// </summary>
		static void n_SetOkText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOkText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setOkText(int).
		/// </summary>
		static IntPtr id_setOkText_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setOkText' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setOkText", "(I)V", "GetSetOkText_IHandler")]
		public virtual unsafe void SetOkText (int p0)
		{
			// Passes the int through to Java setOkText.
			if (id_setOkText_I == IntPtr.Zero)
				id_setOkText_I = JNIEnv.GetMethodID (class_ref, "setOkText", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOkText_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOkText", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for the String overload of setOkText.
		/// </summary>
		static Delegate cb_setOkText_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetOkText_Ljava_lang_String_Handler ()
		{
			if (cb_setOkText_Ljava_lang_String_ == null)
				cb_setOkText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOkText_Ljava_lang_String_);
			return cb_setOkText_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the borrowed Java string and calls the string overload of SetOkText.
		/// </summary>
		static void n_SetOkText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOkText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setOkText(String).
		/// </summary>
		static IntPtr id_setOkText_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setOkText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setOkText", "(Ljava/lang/String;)V", "GetSetOkText_Ljava_lang_String_Handler")]
		public virtual unsafe void SetOkText (string p0)
		{
			// Creates the Java string argument; the finally block releases it once the call
			// returns or throws.
			if (id_setOkText_Ljava_lang_String_ == IntPtr.Zero)
				id_setOkText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setOkText", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOkText_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOkText", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback for setOnCancelListener, which takes the platform's DialogInterface cancel
		/// listener.
		/// </summary>
		static Delegate cb_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_;
#pragma warning disable 0169
		static Delegate GetSetOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_Handler ()
		{
			if (cb_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_ == null)
				cb_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_);
			return cb_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_;
		}

		/// <summary>
		/// Wraps the borrowed listener as IDialogInterfaceOnCancelListener and hands it to the
		/// virtual C# method.
		/// </summary>
		static void n_SetOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.IDialogInterfaceOnCancelListener p0 = global::Java.Lang.Object.GetObject<global::Android.Content.IDialogInterfaceOnCancelListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnCancelListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setOnCancelListener. The $ in DialogInterface$OnCancelListener names the
		/// nested Java interface.
		/// </summary>
		static IntPtr id_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setOnCancelListener' and count(parameter)=1 and parameter[1][@type='android.content.DialogInterface.OnCancelListener']]"
		[Register ("setOnCancelListener", "(Landroid/content/DialogInterface$OnCancelListener;)V", "GetSetOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_Handler")]
		public virtual unsafe void SetOnCancelListener (global::Android.Content.IDialogInterfaceOnCancelListener p0)
		{
			// JValue carries the listener's JNI handle, so Java receives the same listener object
			// that the caller passed in.
			if (id_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_ == IntPtr.Zero)
				id_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_ = JNIEnv.GetMethodID (class_ref, "setOnCancelListener", "(Landroid/content/DialogInterface$OnCancelListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnCancelListener", "(Landroid/content/DialogInterface$OnCancelListener;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for setOnDateSetListener, whose argument is the date-set listener interface
		/// nested in this class.
		/// </summary>
		static Delegate cb_setOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_;
#pragma warning disable 0169
		static Delegate GetSetOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_Handler ()
		{
			if (cb_setOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_ == null)
				cb_setOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_);
			return cb_setOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_;
		}

		/// <summary>
		/// Wraps the borrowed listener handle as IOnDateSetListener before calling the virtual C#
		/// method.
		/// </summary>
		static void n_SetOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDateSetListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setOnDateSetListener. The DateSet event registers its implementor through
		/// this method and clears it by passing null.
		/// </summary>
		static IntPtr id_setOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setOnDateSetListener' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.date.DatePickerDialog.OnDateSetListener']]"
		[Register ("setOnDateSetListener", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener;)V", "GetSetOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_Handler")]
		public virtual unsafe void SetOnDateSetListener (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener p0)
		{
			// Passes the listener's handle to Java. The add and remove accessors of DateSet both
			// call this method, so an override here also runs for those event subscriptions.
			if (id_setOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_ == IntPtr.Zero)
				id_setOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_ = JNIEnv.GetMethodID (class_ref, "setOnDateSetListener", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOnDateSetListener_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_OnDateSetListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnDateSetListener", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for setOnDismissListener, which takes the platform's DialogInterface dismiss
		/// listener.
		/// </summary>
		static Delegate cb_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_;
#pragma warning disable 0169
		static Delegate GetSetOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_Handler ()
		{
			if (cb_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_ == null)
				cb_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_);
			return cb_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_;
		}

		/// <summary>
		/// Wraps the borrowed dismiss listener and hands it to the virtual C# method.
		/// </summary>
		static void n_SetOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.IDialogInterfaceOnDismissListener p0 = global::Java.Lang.Object.GetObject<global::Android.Content.IDialogInterfaceOnDismissListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDismissListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setOnDismissListener.
		/// </summary>
		static IntPtr id_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setOnDismissListener' and count(parameter)=1 and parameter[1][@type='android.content.DialogInterface.OnDismissListener']]"
		[Register ("setOnDismissListener", "(Landroid/content/DialogInterface$OnDismissListener;)V", "GetSetOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_Handler")]
		public virtual unsafe void SetOnDismissListener (global::Android.Content.IDialogInterfaceOnDismissListener p0)
		{
			// Sends the listener's handle in one argument slot.
			if (id_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_ == IntPtr.Zero)
				id_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_ = JNIEnv.GetMethodID (class_ref, "setOnDismissListener", "(Landroid/content/DialogInterface$OnDismissListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnDismissListener", "(Landroid/content/DialogInterface$OnDismissListener;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for setSelectableDays(Calendar[]), the third array setter. It has the same
		/// copy-in and copy-back handling as the other two.
		/// </summary>
		static Delegate cb_setSelectableDays_arrayLjava_util_Calendar_;
#pragma warning disable 0169
		static Delegate GetSetSelectableDays_arrayLjava_util_Calendar_Handler ()
		{
			if (cb_setSelectableDays_arrayLjava_util_Calendar_ == null)
				cb_setSelectableDays_arrayLjava_util_Calendar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSelectableDays_arrayLjava_util_Calendar_);
			return cb_setSelectableDays_arrayLjava_util_Calendar_;
		}

		/// <summary>
		/// Copies the Java array in, runs the override, and writes the C# elements back when the
		/// array is not null.
		/// </summary>
		static void n_SetSelectableDays_arrayLjava_util_Calendar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Calendar[] p0 = (global::Java.Util.Calendar[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.Calendar));
			__this.SetSelectableDays (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setSelectableDays.
		/// </summary>
		static IntPtr id_setSelectableDays_arrayLjava_util_Calendar_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setSelectableDays' and count(parameter)=1 and parameter[1][@type='java.util.Calendar[]']]"
		[Register ("setSelectableDays", "([Ljava/util/Calendar;)V", "GetSetSelectableDays_arrayLjava_util_Calendar_Handler")]
		public virtual unsafe void SetSelectableDays (global::Java.Util.Calendar[] p0)
		{
			// The Java method works on a new array built from p0. Its slots are written back into
			// p0 in finally.
			if (id_setSelectableDays_arrayLjava_util_Calendar_ == IntPtr.Zero)
				id_setSelectableDays_arrayLjava_util_Calendar_ = JNIEnv.GetMethodID (class_ref, "setSelectableDays", "([Ljava/util/Calendar;)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSelectableDays_arrayLjava_util_Calendar_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectableDays", "([Ljava/util/Calendar;)V"), __args);
			} finally {
				// The null check guards both the copy back and the delete; for a null p0 neither
				// step runs.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Callback for setThemeDark(boolean), the setter that matches the IsThemeDark getter.
		/// </summary>
		static Delegate cb_setThemeDark_Z;
#pragma warning disable 0169
		static Delegate GetSetThemeDark_ZHandler ()
		{
			if (cb_setThemeDark_Z == null)
				cb_setThemeDark_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetThemeDark_Z);
			return cb_setThemeDark_Z;
		}

		/// <summary>
		/// Forwards the bool from Java to the virtual C# method.
		/// </summary>
		static void n_SetThemeDark_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThemeDark (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setThemeDark, signature (Z)V.
		/// </summary>
		static IntPtr id_setThemeDark_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setThemeDark' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setThemeDark", "(Z)V", "GetSetThemeDark_ZHandler")]
		public virtual unsafe void SetThemeDark (bool p0)
		{
			// Passes the flag to Java setThemeDark. A later IsThemeDark read asks Java again
			// instead of using any C# copy.
			if (id_setThemeDark_Z == IntPtr.Zero)
				id_setThemeDark_Z = JNIEnv.GetMethodID (class_ref, "setThemeDark", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setThemeDark_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setThemeDark", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for setTitle(String).
		/// </summary>
		static Delegate cb_setTitle_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTitle_Ljava_lang_String_Handler ()
		{
			if (cb_setTitle_Ljava_lang_String_ == null)
				cb_setTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTitle_Ljava_lang_String_);
			return cb_setTitle_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into C# and calls SetTitle.
		/// </summary>
		static void n_SetTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTitle (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setTitle(String).
		/// </summary>
		static IntPtr id_setTitle_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setTitle' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTitle", "(Ljava/lang/String;)V", "GetSetTitle_Ljava_lang_String_Handler")]
		public virtual unsafe void SetTitle (string p0)
		{
			// A Java string is created from p0, and its local reference is released in finally
			// after the call.
			if (id_setTitle_Ljava_lang_String_ == IntPtr.Zero)
				id_setTitle_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTitle", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTitle_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTitle", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback for setVersion, whose argument is the nested Version enum.
		/// </summary>
		static Delegate cb_setVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_;
#pragma warning disable 0169
		static Delegate GetSetVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_Handler ()
		{
			if (cb_setVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_ == null)
				cb_setVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_);
			return cb_setVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_;
		}

		/// <summary>
		/// Wraps the borrowed enum reference as the C# Version type before calling the virtual
		/// method.
		/// </summary>
		static void n_SetVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetVersion (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setVersion. Its signature names the nested Java enum
		/// DatePickerDialog$Version.
		/// </summary>
		static IntPtr id_setVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setVersion' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.date.DatePickerDialog.Version']]"
		[Register ("setVersion", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$Version;)V", "GetSetVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_Handler")]
		public virtual unsafe void SetVersion (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version p0)
		{
			// Passes a Version wrapper, such as Version.Version1, by its JNI handle to Java
			// setVersion.
			if (id_setVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_ == IntPtr.Zero)
				id_setVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_ = JNIEnv.GetMethodID (class_ref, "setVersion", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$Version;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setVersion_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_Version_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVersion", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$Version;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for setYearRange(int, int).
		/// </summary>
		static Delegate cb_setYearRange_II;
#pragma warning disable 0169
		static Delegate GetSetYearRange_IIHandler ()
		{
			if (cb_setYearRange_II == null)
				cb_setYearRange_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetYearRange_II);
			return cb_setYearRange_II;
		}

		/// <summary>
		/// Forwards both ints from Java, in order, to the virtual C# method.
		/// </summary>
		static void n_SetYearRange_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetYearRange (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setYearRange, signature (II)V.
		/// </summary>
		static IntPtr id_setYearRange_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setYearRange' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setYearRange", "(II)V", "GetSetYearRange_IIHandler")]
		public virtual unsafe void SetYearRange (int p0, int p1)
		{
			if (id_setYearRange_II == IntPtr.Zero)
				id_setYearRange_II = JNIEnv.GetMethodID (class_ref, "setYearRange", "(II)V");
			try {
				// Two slots hold p0 and p1 in the order given. The C# side does not check how the
				// two values relate to each other.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setYearRange_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setYearRange", "(II)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for showYearPickerFirst(boolean).
		/// </summary>
		static Delegate cb_showYearPickerFirst_Z;
#pragma warning disable 0169
		static Delegate GetShowYearPickerFirst_ZHandler ()
		{
			if (cb_showYearPickerFirst_Z == null)
				cb_showYearPickerFirst_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowYearPickerFirst_Z);
			return cb_showYearPickerFirst_Z;
		}

		/// <summary>
		/// Forwards the flag from Java to the virtual C# method.
		/// </summary>
		static void n_ShowYearPickerFirst_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowYearPickerFirst (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for showYearPickerFirst.
		/// </summary>
		static IntPtr id_showYearPickerFirst_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='showYearPickerFirst' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("showYearPickerFirst", "(Z)V", "GetShowYearPickerFirst_ZHandler")]
		public virtual unsafe void ShowYearPickerFirst (bool p0)
		{
			// Passes the flag to Java in one boolean slot.
			if (id_showYearPickerFirst_Z == IntPtr.Zero)
				id_showYearPickerFirst_Z = JNIEnv.GetMethodID (class_ref, "showYearPickerFirst", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_showYearPickerFirst_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showYearPickerFirst", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback for tryVibrate, which takes no arguments.
		/// </summary>
		static Delegate cb_tryVibrate;
#pragma warning disable 0169
		static Delegate GetTryVibrateHandler ()
		{
			if (cb_tryVibrate == null)
				cb_tryVibrate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TryVibrate);
			return cb_tryVibrate;
		}

		/// <summary>
		/// Routes a Java tryVibrate call on a subclass peer to the virtual C# method.
		/// </summary>
		static void n_TryVibrate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TryVibrate ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for tryVibrate, signature ()V.
		/// </summary>
		static IntPtr id_tryVibrate;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='tryVibrate' and count(parameter)=0]"
		[Register ("tryVibrate", "()V", "GetTryVibrateHandler")]
		public virtual void TryVibrate ()
		{
			// Calls the Java method without an argument buffer.
			if (id_tryVibrate == IntPtr.Zero)
				id_tryVibrate = JNIEnv.GetMethodID (class_ref, "tryVibrate", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_tryVibrate);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "tryVibrate", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Callback for vibrate(boolean), which is separate from the argument-less tryVibrate.
		/// </summary>
		static Delegate cb_vibrate_Z;
#pragma warning disable 0169
		static Delegate GetVibrate_ZHandler ()
		{
			if (cb_vibrate_Z == null)
				cb_vibrate_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Vibrate_Z);
			return cb_vibrate_Z;
		}

		/// <summary>
		/// Forwards the flag from Java to the virtual C# method.
		/// </summary>
		static void n_Vibrate_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Vibrate (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for vibrate, signature (Z)V.
		/// </summary>
		static IntPtr id_vibrate_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog']/method[@name='vibrate' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("vibrate", "(Z)V", "GetVibrate_ZHandler")]
		public virtual unsafe void Vibrate (bool p0)
		{
			// Passes the flag to Java vibrate.
			if (id_vibrate_Z == IntPtr.Zero)
				id_vibrate_Z = JNIEnv.GetMethodID (class_ref, "vibrate", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_vibrate_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "vibrate", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the current listener implementor only weakly. The add and remove accessors reuse
		/// the implementor while it is still alive and make a new one when none can be found.
		/// </summary>
		WeakReference weak_implementor_SetOnDateSetListener;

		/// <summary>
		/// Turns Java onDateSet callbacks into a C# event. Subscribing installs a Java listener on
		/// this dialog, and removing the last handler clears it.
		/// </summary>
		public event EventHandler<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.DateSetEventArgs> DateSet {
			// AddEventHandler reuses a live implementor if the weak reference still points to one.
			// Otherwise it creates one through __CreateIOnDateSetListenerImplementor and registers
			// it with SetOnDateSetListener. The last argument then adds value to that
			// implementor's Handler.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener, global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListenerImplementor>(
						ref weak_implementor_SetOnDateSetListener,
						__CreateIOnDateSetListenerImplementor,
						SetOnDateSetListener,
						__h => __h.Handler += value);
			}
			// Removes value from the implementor's Handler. When __IsEmpty reports that no
			// handlers are left, __UnsetIOnDateSetListener clears the Java registration.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener, global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListenerImplementor>(
						ref weak_implementor_SetOnDateSetListener,
						global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListenerImplementor.__IsEmpty,
						__UnsetIOnDateSetListener,
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passing this makes the dialog the sender of every DateSet event raised through the new
		/// implementor.
		/// </summary>
		private global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListenerImplementor __CreateIOnDateSetListenerImplementor ()
		{
			return new global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListenerImplementor (this);
		}

		/// <summary>
		/// The value argument is not used: clearing is done by passing null to
		/// SetOnDateSetListener.
		/// </summary>
		void __UnsetIOnDateSetListener (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener value)
		{
			SetOnDateSetListener (null);
		}

		/// <summary>
		/// Wraps a Java object that implements OnDateSetListener without a C# implementation behind
		/// it, so C# can call its onDateSet. The Register attribute on IOnDateSetListener names
		/// this type as the interface's invoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener", DoNotGenerateAcw=true)]
		internal class IOnDateSetListenerInvoker : global::Java.Lang.Object, global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener {
			/// <summary>
			/// Global reference to the wrapped object's own Java class. It is taken in the
			/// constructor and released in Dispose, and method IDs are resolved against it so that
			/// the concrete Java implementation is found.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Gives the runtime the class of the wrapped object rather than the interface's class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnDateSetListenerInvoker); }
			}

			/// <summary>
			/// Typed shortcut over Java.Lang.Object.GetObject for callers that hold a raw handle
			/// and want it as IOnDateSetListener.
			/// </summary>
			public static global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle. A Java object that is not an
			/// OnDateSetListener raises InvalidCastException naming both its actual Java class and
			/// the expected interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.calrario.materialdatetimepicker.date.DatePickerDialog.OnDateSetListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference and zeroes the field, so a second Dispose finds
			/// zero and skips the delete. The base class then releases the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// By the time the body runs, the base constructor has set Handle, so the object's
			/// class can be fetched. The local class reference is promoted to a global one and then
			/// freed, because a local reference would not stay valid beyond the current JNI frame.
			/// </summary>
			public IOnDateSetListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate for Java onDateSet calls on a C# class that implements IOnDateSetListener.
			/// The interface method's Register attribute finds this handler by its name, the
			/// invoker type and the assembly.
			/// </summary>
			static Delegate cb_onDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_III;
#pragma warning disable 0169
			static Delegate GetOnDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_IIIHandler ()
			{
				if (cb_onDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_III == null)
					cb_onDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_OnDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_III);
				return cb_onDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_III;
			}

			/// <summary>
			/// Wraps the listener and the dialog argument as borrowed references and then calls
			/// through the interface, so whichever C# class implements it handles the callback.
			/// </summary>
			static void n_OnDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
			{
				global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnDateSet (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			/// <summary>
			/// Kept per instance because it is resolved against this instance's class_ref, which
			/// can differ from one wrapped Java object to the next.
			/// </summary>
			IntPtr id_onDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_III;
			public unsafe void OnDateSet (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog p0, int p1, int p2, int p3)
			{
				// No ThresholdType check is made here: the call always goes virtually to the Java
				// implementation behind the handle.
				if (id_onDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_III == IntPtr.Zero)
					id_onDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_III = JNIEnv.GetMethodID (class_ref, "onDateSet", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog;III)V");
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				JNIEnv.CallVoidMethod  (Handle, id_onDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_III, __args);
			}

			/// <summary>
			/// Class handle for the listener interface, resolved once when the invoker type is
			/// initialized and read only by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener");
		}

		/// <summary>
		/// Carries the four onDateSet arguments to DateSet handlers unchanged: the dialog as P0 and
		/// the three ints as P1 to P3, in Java argument order.
		/// </summary>
		public class DateSetEventArgs : global::System.EventArgs {

			/// <summary>
			/// All four values are set here and exposed through get-only properties, so handlers
			/// cannot change them.
			/// </summary>
			public DateSetEventArgs (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog p0, int p1, int p2, int p3)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
				this.p3 = p3;
			}
			global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog p0;
			public global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}

			int p2;
			public int P2 {
				get { return p2; }
			}

			int p3;
			public int P3 {
				get { return p3; }
			}
		}

		/// <summary>
		/// C# implementation of the listener with a Java peer of its own, registered under the Java
		/// type name shown in the attribute. Java holds this object as the dialog's listener, and
		/// its OnDateSet raises the DateSet event.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/calrario/materialdatetimepicker/date/DatePickerDialog_OnDateSetListenerImplementor")]
		internal sealed class IOnDateSetListenerImplementor : global::Java.Lang.Object, global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.IOnDateSetListener {

			/// <summary>
			/// The object passed as sender to every handler; it is set once in the constructor.
			/// </summary>
			object sender;

			/// <summary>
			/// The base constructor receives a Java peer freshly allocated by StartCreateInstance,
			/// and the body runs that peer's no-argument constructor once the handle is bound.
			/// </summary>
			public IOnDateSetListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/calrario/materialdatetimepicker/date/DatePickerDialog_OnDateSetListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			/// <summary>
			/// Multicast delegate that the event's add and remove accessors combine into; null
			/// means that no handlers remain.
			/// </summary>
			public EventHandler<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.DateSetEventArgs> Handler;
#pragma warning restore 0649

			/// <summary>
			/// Copies Handler to a local first, so that a handler removed between the null check
			/// and the call cannot cause a null invocation. With no handlers, the Java callback
			/// does nothing.
			/// </summary>
			public void OnDateSet (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog p0, int p1, int p2, int p3)
			{
				EventHandler<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.DateSetEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.DateSetEventArgs (p0, p1, p2, p3));
			}
			
			/// <summary>
			/// RemoveEventHandler checks this after each removal to decide whether the Java
			/// listener should be cleared.
			/// </summary>
			internal static bool __IsEmpty (IOnDateSetListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/interface[@name='DatePickerDialog.OnDateSetListener']"
		[Register ("com/calrario/materialdatetimepicker/date/DatePickerDialog$OnDateSetListener", "", "Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog/IOnDateSetListenerInvoker")]
		public interface IOnDateSetListener : global::Android.Runtime.IJavaObject, IDisposable {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/interface[@name='DatePickerDialog.OnDateSetListener']/method[@name='onDateSet' and count(parameter)=4 and parameter[1][@type='com.calrario.materialdatetimepicker.date.DatePickerDialog'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("onDateSet", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog;III)V", "GetOnDateSet_Lcom_calrario_materialdatetimepicker_date_DatePickerDialog_IIIHandler:Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog/IOnDateSetListenerInvoker, MaterialDateTimePicker")]
			void OnDateSet (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog p0, int p1, int p2, int p3);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog.Version']"
		[global::Android.Runtime.Register ("com/calrario/materialdatetimepicker/date/DatePickerDialog$Version", DoNotGenerateAcw=true)]
		public sealed class Version : global::Java.Lang.Enum {
			/// <summary>
			/// Field ID of the VERSION_1 enum constant, looked up once against Version's own
			/// class_ref.
			/// </summary>
			static IntPtr VERSION_1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog.Version']/field[@name='VERSION_1']"
			[Register ("VERSION_1")]
			public static global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version Version1 {
				// Each read fetches the static field from Java again and wraps the returned local
				// reference with TransferLocalRef, taking ownership of it.
				get {
					if (VERSION_1_jfieldId == IntPtr.Zero)
						VERSION_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VERSION_1", "Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$Version;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VERSION_1_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID of the VERSION_2 constant, cached the same way as VERSION_1.
			/// </summary>
			static IntPtr VERSION_2_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog.Version']/field[@name='VERSION_2']"
			[Register ("VERSION_2")]
			public static global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version Version2 {
				// Reads VERSION_2 from Java on every access and wraps it as a Version.
				get {
					if (VERSION_2_jfieldId == IntPtr.Zero)
						VERSION_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VERSION_2", "Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$Version;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VERSION_2_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Class handle for the Java enum DatePickerDialog$Version, cached apart from the outer
			/// dialog's class handle.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Inside Version this property hides the outer class_ref, so the field and method
			/// lookups here resolve against the enum class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/date/DatePickerDialog$Version", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Version); }
			}

			/// <summary>
			/// Internal, so C# cannot create new constants; wrappers only come from existing Java
			/// enum objects.
			/// </summary>
			internal Version (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Static method ID for the enum's valueOf(String).
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog.Version']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$Version;", "")]
			public static unsafe global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version ValueOf (string p0)
			{
				// Converts p0 to a Java string, calls the static valueOf, and deletes the string's
				// local reference in finally. A name that matches no constant makes the Java
				// enum's valueOf throw, and that surfaces here as an exception.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$Version;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version __ret = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Static method ID for the enum's values().
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DatePickerDialog.Version']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$Version;", "")]
			public static unsafe global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version[] Values ()
			{
				// Calls Java values() and copies the returned array into a new C# Version[],
				// taking ownership of the local array reference.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/calrario/materialdatetimepicker/date/DatePickerDialog$Version;");
				try {
					return (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Calrario.Materialdatetimepicker.Date.DatePickerDialog.Version));
				} finally {
				}
			}

		}
	}
}
