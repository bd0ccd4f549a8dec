/*
 * Exposes the Java TimePickerDialog, a DialogFragment that also acts as a value-selected listener
 * for a radial picker layout, to managed code through JNI. For each Java method there is a cached
 * method ID, a public virtual wrapper that calls into Java, and a static cb_ delegate with an n_
 * callback that lets Java reach a managed override. Wrappers dispatch virtually for an exact
 * TimePickerDialog and non-virtually to the Java code for managed subclasses. Nested types bind
 * the Version enum, the OnTimeSetListener interface with its invoker and implementor, and
 * KeyboardListener. The TimeSet event turns listener callbacks into .NET events.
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
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']"
	[global::Android.Runtime.Register ("com/calrario/materialdatetimepicker/time/TimePickerDialog", DoNotGenerateAcw=true)]
	public partial class TimePickerDialog : global::Android.App.DialogFragment, global::Com.Calrario.Materialdatetimepicker.Time.RadialPickerLayout.IOnValueSelectedListener
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/field[@name='Am']"
	    [Register("AM")]
	    public const int Am = 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/field[@name='HourIndex']"
	    [Register("HOUR_INDEX")]
	    public const int HourIndex = 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/field[@name='MinuteIndex']"
	    [Register("MINUTE_INDEX")]
	    public const int MinuteIndex = 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/field[@name='Pm']"
	    [Register("PM")]
	    public const int Pm = 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/field[@name='SecondIndex']"
	    [Register("SECOND_INDEX")]
	    public const int SecondIndex = 2;
		/// <summary>
		/// Global reference to the Java TimePickerDialog class, stored by FindClass the first time
		/// class_ref is read; every method ID lookup below resolves against it.
		/// </summary>
		internal	static	IntPtr	java_class_handle;
		/// <summary>
		/// Read before each method ID lookup and static call, so the class is resolved lazily on
		/// first use and then shared by all instances.
		/// </summary>
		internal	static	IntPtr	class_ref {
			get {
				return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/time/TimePickerDialog", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own implementation the non-virtual branch calls when a managed
		/// subclass invokes one of the wrappers.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each wrapper compares this with GetType(). Equal means a plain TimePickerDialog and a
		/// normal virtual Java call. A subclass type means the call must skip virtual dispatch, or
		/// a managed override that calls base would be routed back into itself through Java.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TimePickerDialog); }
		}

		/// <summary>
		/// Wraps a Java dialog that already exists; the runtime uses it when a Java reference
		/// reaches managed code, and transfer decides who releases that reference.
		/// </summary>
		protected TimePickerDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the no-argument &lt;init&gt;. It is cached on first construction of an
		/// exact TimePickerDialog and unused for subclasses.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/constructor[@name='TimePickerDialog' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public TimePickerDialog () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle set before this body runs means the Java object already exists, so the
			// constructor returns rather than making a second one.
			if (Handle != IntPtr.Zero)
				return;
		
			try {
				// For a subclass, the Java callable wrapper of GetType() is instantiated instead
				// of the bound class, so that Java-side virtual calls reach the subclass.
				if (GetType () != typeof (TimePickerDialog)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
		
				// Plain instances are created through the cached <init> ID on the bound class.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef gives the new local reference to this wrapper, which keeps its
				// own reference and releases the local one.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Construction is split in two steps: the handle is registered first, and the Java
				// constructor body runs only after that, so the managed peer already exists if
				// Java calls back during construction.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate through which Java calls getAccentColor on a managed subclass; null
		/// until the runtime first asks for it.
		/// </summary>
		static Delegate cb_getAccentColor;
#pragma warning disable 0169
		static Delegate GetGetAccentColorHandler ()
		{
			if (cb_getAccentColor == null)
				cb_getAccentColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAccentColor);
			return cb_getAccentColor;
		}

		/// <summary>
		/// Java-to-managed entry for getAccentColor. It looks up the peer for native__this with
		/// DoNotTransfer, because the reference belongs to the caller's JNI frame, then reads the
		/// possibly overridden property.
		/// </summary>
		static int n_GetAccentColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AccentColor;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setAccentColor(int); it is separate from the string
		/// overload's delegate because the JNI signatures differ.
		/// </summary>
		static Delegate cb_setAccentColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the AccentColor setter; it builds the delegate on the
		/// first request and returns the cached one afterwards.
		/// </summary>
		static Delegate GetSetAccentColor_IHandler ()
		{
			if (cb_setAccentColor_I == null)
				cb_setAccentColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAccentColor_I);
			return cb_setAccentColor_I;
		}

		/// <summary>
		/// Routes Java's int through the managed setter, so a subclass that overrides AccentColor
		/// sees calls coming from Java as well.
		/// </summary>
		static void n_SetAccentColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AccentColor = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of getAccentColor, looked up on the first read of AccentColor.
		/// </summary>
		static IntPtr id_getAccentColor;
		/// <summary>
		/// Method ID of setAccentColor(int), separate from the getter's because they are distinct
		/// Java methods.
		/// </summary>
		static IntPtr id_setAccentColor_I;
		/// <summary>
		/// Joins Java's getAccentColor and setAccentColor(int) into one property; the string form
		/// lives in SetAccentColor(string), which takes a different JNI signature.
		/// </summary>
		public virtual unsafe int AccentColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='getAccentColor' and count(parameter)=0]"
			[Register ("getAccentColor", "()I", "GetGetAccentColorHandler")]
			get {
				if (id_getAccentColor == IntPtr.Zero)
					id_getAccentColor = JNIEnv.GetMethodID (class_ref, "getAccentColor", "()I");
				try {

					// The subclass branch resolves the method ID against ThresholdClass on every
					// call instead of using the cache.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getAccentColor);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAccentColor", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setAccentColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setAccentColor", "(I)V", "GetSetAccentColor_IHandler")]
			set {
				if (id_setAccentColor_I == IntPtr.Zero)
					id_setAccentColor_I = JNIEnv.GetMethodID (class_ref, "setAccentColor", "(I)V");
				try {
					// One stack-allocated JValue carries the int. It is freed when the method
					// returns, so the finally block has nothing to release.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setAccentColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAccentColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to isAmDisabled; it is created only when a managed subclass
		/// needs it registered.
		/// </summary>
		static Delegate cb_isAmDisabled;
#pragma warning disable 0169
		/// <summary>
		/// Registered through the IsAmDisabled getter's attribute. The null check keeps a single
		/// delegate instance for the whole process.
		/// </summary>
		static Delegate GetIsAmDisabledHandler ()
		{
			if (cb_isAmDisabled == null)
				cb_isAmDisabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAmDisabled);
			return cb_isAmDisabled;
		}

		/// <summary>
		/// Calls back into the managed IsAmDisabled getter; the returned bool goes straight back to
		/// Java as a JNI boolean.
		/// </summary>
		static bool n_IsAmDisabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAmDisabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of isAmDisabled(), which takes no arguments and returns a boolean ("()Z").
		/// </summary>
		static IntPtr id_isAmDisabled;
		/// <summary>
		/// Read-only: Java defines only isAmDisabled, so no setter or setter callback exists.
		/// </summary>
		public virtual bool IsAmDisabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='isAmDisabled' and count(parameter)=0]"
			[Register ("isAmDisabled", "()Z", "GetIsAmDisabledHandler")]
			get {
				// The ID is resolved the first time the property is read and reused after that.
				if (id_isAmDisabled == IntPtr.Zero)
					id_isAmDisabled = JNIEnv.GetMethodID (class_ref, "isAmDisabled", "()Z");
				try {

					// No arguments, so no JValue array is built; the call passes only the handle
					// and the method ID.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isAmDisabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAmDisabled", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to isPmDisabled, kept in its own field just as the AM variant
		/// is.
		/// </summary>
		static Delegate cb_isPmDisabled;
#pragma warning disable 0169
		/// <summary>
		/// Looked up through the Register attribute on IsPmDisabled; it caches the delegate in
		/// cb_isPmDisabled.
		/// </summary>
		static Delegate GetIsPmDisabledHandler ()
		{
			if (cb_isPmDisabled == null)
				cb_isPmDisabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPmDisabled);
			return cb_isPmDisabled;
		}

		/// <summary>
		/// Resolves the managed peer and returns the value of its IsPmDisabled property to Java.
		/// </summary>
		static bool n_IsPmDisabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPmDisabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of isPmDisabled(), zero until the first read.
		/// </summary>
		static IntPtr id_isPmDisabled;
		/// <summary>
		/// Read-only counterpart of IsAmDisabled, backed by the Java isPmDisabled method.
		/// </summary>
		public virtual bool IsPmDisabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='isPmDisabled' and count(parameter)=0]"
			[Register ("isPmDisabled", "()Z", "GetIsPmDisabledHandler")]
			get {
				if (id_isPmDisabled == IntPtr.Zero)
					id_isPmDisabled = JNIEnv.GetMethodID (class_ref, "isPmDisabled", "()Z");
				try {

					// An exact TimePickerDialog goes through the cached ID; a subclass instead
					// calls the Java implementation on ThresholdClass directly.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isPmDisabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isPmDisabled", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate through which Java reads SelectedTime from a managed subclass.
		/// </summary>
		static Delegate cb_getSelectedTime;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the SelectedTime getter's Register attribute; the delegate is built
		/// once.
		/// </summary>
		static Delegate GetGetSelectedTimeHandler ()
		{
			if (cb_getSelectedTime == null)
				cb_getSelectedTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectedTime);
			return cb_getSelectedTime;
		}

		/// <summary>
		/// Returns a JNI handle instead of an object, because Java expects a Timepoint reference.
		/// </summary>
		static IntPtr n_GetSelectedTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a fresh local reference to the Timepoint the managed
			// getter returns, or zero when it returns null.
			return JNIEnv.ToLocalJniHandle (__this.SelectedTime);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of getSelectedTime, whose JNI signature returns a Timepoint object.
		/// </summary>
		static IntPtr id_getSelectedTime;
		public virtual global::Com.Calrario.Materialdatetimepicker.Time.Timepoint SelectedTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='getSelectedTime' and count(parameter)=0]"
			[Register ("getSelectedTime", "()Lcom/calrario/materialdatetimepicker/time/Timepoint;", "GetGetSelectedTimeHandler")]
			get {
				if (id_getSelectedTime == IntPtr.Zero)
					id_getSelectedTime = JNIEnv.GetMethodID (class_ref, "getSelectedTime", "()Lcom/calrario/materialdatetimepicker/time/Timepoint;");
				try {

					// GetObject wraps the returned reference and, under TransferLocalRef, takes
					// over deleting it; a null Java result becomes a null Timepoint.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (JNIEnv.CallObjectMethod  (Handle, id_getSelectedTime), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectedTime", "()Lcom/calrario/materialdatetimepicker/time/Timepoint;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to isThemeDark.
		/// </summary>
		static Delegate cb_isThemeDark;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the ThemeDark getter; it caches the delegate after the first request.
		/// </summary>
		static Delegate GetIsThemeDarkHandler ()
		{
			if (cb_isThemeDark == null)
				cb_isThemeDark = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsThemeDark);
			return cb_isThemeDark;
		}

		/// <summary>
		/// Reads the managed ThemeDark property for Java, so an override of the getter is honoured.
		/// </summary>
		static bool n_IsThemeDark (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ThemeDark;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setThemeDark(boolean).
		/// </summary>
		static Delegate cb_setThemeDark_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the ThemeDark setter, named in its Register attribute.
		/// </summary>
		static Delegate GetSetThemeDark_ZHandler ()
		{
			if (cb_setThemeDark_Z == null)
				cb_setThemeDark_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetThemeDark_Z);
			return cb_setThemeDark_Z;
		}

		/// <summary>
		/// Java's boolean arrives as a managed bool and is assigned through the virtual setter.
		/// </summary>
		static void n_SetThemeDark_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ThemeDark = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID, bound to the Java name isThemeDark and not getThemeDark.
		/// </summary>
		static IntPtr id_isThemeDark;
		/// <summary>
		/// Setter ID for setThemeDark(boolean), cached separately from the getter's.
		/// </summary>
		static IntPtr id_setThemeDark_Z;
		/// <summary>
		/// Maps the isThemeDark/setThemeDark pair onto one managed property named ThemeDark.
		/// </summary>
		public virtual unsafe bool ThemeDark {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='isThemeDark' and count(parameter)=0]"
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
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setThemeDark' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setThemeDark", "(Z)V", "GetSetThemeDark_ZHandler")]
			set {
				if (id_setThemeDark_Z == IntPtr.Zero)
					id_setThemeDark_Z = JNIEnv.GetMethodID (class_ref, "setThemeDark", "(Z)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The bool is placed in the single argument slot as a JNI boolean.
					__args [0] = new JValue (value);
					// Same dispatch rule as the getter: virtual for an exact TimePickerDialog,
					// non-virtual for a subclass.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setThemeDark_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setThemeDark", "(Z)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getTitle.
		/// </summary>
		static Delegate cb_getTitle;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the Title getter; created once and then reused.
		/// </summary>
		static Delegate GetGetTitleHandler ()
		{
			if (cb_getTitle == null)
				cb_getTitle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTitle);
			return cb_getTitle;
		}

		/// <summary>
		/// Returns a Java string handle built from the managed title.
		/// </summary>
		static IntPtr n_GetTitle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a Java string that Java receives as the return value; a null Title
			// gives a null reference.
			return JNIEnv.NewString (__this.Title);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setTitle(String).
		/// </summary>
		static Delegate cb_setTitle_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the Title setter, named in its Register attribute.
		/// </summary>
		static Delegate GetSetTitle_Ljava_lang_String_Handler ()
		{
			if (cb_setTitle_Ljava_lang_String_ == null)
				cb_setTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTitle_Ljava_lang_String_);
			return cb_setTitle_Ljava_lang_String_;
		}

		/// <summary>
		/// Receives a Java string handle that must be turned into a managed string before the
		/// setter runs.
		/// </summary>
		static void n_SetTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string; DoNotTransfer leaves the caller's
			// reference alone.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Title = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of getTitle, which returns java.lang.String.
		/// </summary>
		static IntPtr id_getTitle;
		/// <summary>
		/// Method ID of setTitle(String), cached on the first assignment to Title.
		/// </summary>
		static IntPtr id_setTitle_Ljava_lang_String_;
		/// <summary>
		/// Title strings cross the boundary by copy in both directions: reads copy the Java string
		/// out, and writes build a new Java string from value.
		/// </summary>
		public virtual unsafe string Title {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='getTitle' and count(parameter)=0]"
			[Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
			get {
				if (id_getTitle == IntPtr.Zero)
					id_getTitle = JNIEnv.GetMethodID (class_ref, "getTitle", "()Ljava/lang/String;");
				try {

					// GetString copies the returned Java string, and TransferLocalRef makes it
					// delete the local reference afterwards.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTitle), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTitle", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setTitle' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setTitle", "(Ljava/lang/String;)V", "GetSetTitle_Ljava_lang_String_Handler")]
			set {
				if (id_setTitle_Ljava_lang_String_ == IntPtr.Zero)
					id_setTitle_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTitle", "(Ljava/lang/String;)V");
				// The Java string is created before the try, so the finally block can always
				// delete it, even if the Java call throws.
				IntPtr native_p0 = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTitle_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTitle", "(Ljava/lang/String;)V"), __args);
				} finally {
					// Releases the temporary Java string once the call is done; the Java side
					// keeps its own reference if it stored the title.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to advancePicker(int).
		/// </summary>
		static Delegate cb_advancePicker_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in AdvancePicker's Register attribute; the delegate is created once.
		/// </summary>
		static Delegate GetAdvancePicker_IHandler ()
		{
			if (cb_advancePicker_I == null)
				cb_advancePicker_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AdvancePicker_I);
			return cb_advancePicker_I;
		}

		/// <summary>
		/// Forwards the int from Java to the virtual AdvancePicker, so a managed override runs.
		/// </summary>
		static void n_AdvancePicker_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AdvancePicker (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of advancePicker(int), zero until the first call.
		/// </summary>
		static IntPtr id_advancePicker_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='advancePicker' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("advancePicker", "(I)V", "GetAdvancePicker_IHandler")]
		public virtual unsafe void AdvancePicker (int p0)
		{
			if (id_advancePicker_I == IntPtr.Zero)
				id_advancePicker_I = JNIEnv.GetMethodID (class_ref, "advancePicker", "(I)V");
			try {
				// A single int argument, carried in one stack JValue.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// An exact TimePickerDialog uses the cached ID, while a subclass resolves the ID
				// on ThresholdClass each time and calls it non-virtually.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_advancePicker_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "advancePicker", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to dismissOnPause(boolean).
		/// </summary>
		static Delegate cb_dismissOnPause_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for DismissOnPause; built once on the first request.
		/// </summary>
		static Delegate GetDismissOnPause_ZHandler ()
		{
			if (cb_dismissOnPause_Z == null)
				cb_dismissOnPause_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_DismissOnPause_Z);
			return cb_dismissOnPause_Z;
		}

		/// <summary>
		/// Passes the boolean flag from Java on to the managed DismissOnPause.
		/// </summary>
		static void n_DismissOnPause_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DismissOnPause (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of dismissOnPause(boolean).
		/// </summary>
		static IntPtr id_dismissOnPause_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='dismissOnPause' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("dismissOnPause", "(Z)V", "GetDismissOnPause_ZHandler")]
		public virtual unsafe void DismissOnPause (bool p0)
		{
			if (id_dismissOnPause_Z == IntPtr.Zero)
				id_dismissOnPause_Z = JNIEnv.GetMethodID (class_ref, "dismissOnPause", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The flag is the only argument and fills slot 0.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_dismissOnPause_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dismissOnPause", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to enableMinutes(boolean).
		/// </summary>
		static Delegate cb_enableMinutes_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for EnableMinutes, named in its Register attribute.
		/// </summary>
		static Delegate GetEnableMinutes_ZHandler ()
		{
			if (cb_enableMinutes_Z == null)
				cb_enableMinutes_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_EnableMinutes_Z);
			return cb_enableMinutes_Z;
		}

		/// <summary>
		/// Forwards Java's flag to the virtual EnableMinutes.
		/// </summary>
		static void n_EnableMinutes_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableMinutes (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of enableMinutes(boolean), looked up on first use.
		/// </summary>
		static IntPtr id_enableMinutes_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='enableMinutes' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableMinutes", "(Z)V", "GetEnableMinutes_ZHandler")]
		public virtual unsafe void EnableMinutes (bool p0)
		{
			if (id_enableMinutes_Z == IntPtr.Zero)
				id_enableMinutes_Z = JNIEnv.GetMethodID (class_ref, "enableMinutes", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// One boolean argument, placed in slot 0.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_enableMinutes_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableMinutes", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to enablePicker(), a method with no arguments.
		/// </summary>
		static Delegate cb_enablePicker;
#pragma warning disable 0169
		/// <summary>
		/// Connector for EnablePicker; it wraps an Action taking only the environment and instance
		/// handles.
		/// </summary>
		static Delegate GetEnablePickerHandler ()
		{
			if (cb_enablePicker == null)
				cb_enablePicker = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EnablePicker);
			return cb_enablePicker;
		}

		/// <summary>
		/// No arguments to convert, so the callback only finds the peer and calls EnablePicker.
		/// </summary>
		static void n_EnablePicker (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnablePicker ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of enablePicker(), whose signature is "()V".
		/// </summary>
		static IntPtr id_enablePicker;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='enablePicker' and count(parameter)=0]"
		[Register ("enablePicker", "()V", "GetEnablePickerHandler")]
		public virtual void EnablePicker ()
		{
			if (id_enablePicker == IntPtr.Zero)
				id_enablePicker = JNIEnv.GetMethodID (class_ref, "enablePicker", "()V");
			try {

				// With no arguments there is no JValue array, and both branches pass only the
				// handle and the method ID.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_enablePicker);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enablePicker", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to enableSeconds(boolean).
		/// </summary>
		static Delegate cb_enableSeconds_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for EnableSeconds, cached after the first request.
		/// </summary>
		static Delegate GetEnableSeconds_ZHandler ()
		{
			if (cb_enableSeconds_Z == null)
				cb_enableSeconds_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_EnableSeconds_Z);
			return cb_enableSeconds_Z;
		}

		/// <summary>
		/// Passes Java's flag on to the managed EnableSeconds.
		/// </summary>
		static void n_EnableSeconds_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableSeconds (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of enableSeconds(boolean).
		/// </summary>
		static IntPtr id_enableSeconds_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='enableSeconds' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableSeconds", "(Z)V", "GetEnableSeconds_ZHandler")]
		public virtual unsafe void EnableSeconds (bool p0)
		{
			if (id_enableSeconds_Z == IntPtr.Zero)
				id_enableSeconds_Z = JNIEnv.GetMethodID (class_ref, "enableSeconds", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The boolean fills the single argument slot.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_enableSeconds_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableSeconds", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to initialize with a listener, three ints and a boolean.
		/// </summary>
		static Delegate cb_initialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Initialize; its delegate type lists the two JNI handles and then the five
		/// parameters in Java order.
		/// </summary>
		static Delegate GetInitialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZHandler ()
		{
			if (cb_initialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ == null)
				cb_initialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, bool>) n_Initialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ);
			return cb_initialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ;
		}

		/// <summary>
		/// Converts each Java argument before forwarding: the listener handle becomes a managed
		/// object, and the ints and boolean pass through unchanged.
		/// </summary>
		static void n_Initialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, bool p4)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the listener as the managed interface. A listener implemented in Java comes
			// back through the invoker type named in the interface's Register attribute.
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Initialize (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of initialize(OnTimeSetListener, int, int, int, boolean).
		/// </summary>
		static IntPtr id_initialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='initialize' and count(parameter)=5 and parameter[1][@type='com.calrario.materialdatetimepicker.time.TimePickerDialog.OnTimeSetListener'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='boolean']]"
		[Register ("initialize", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener;IIIZ)V", "GetInitialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZHandler")]
		public virtual unsafe void Initialize (global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener p0, int p1, int p2, int p3, bool p4)
		{
			if (id_initialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ == IntPtr.Zero)
				id_initialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ = JNIEnv.GetMethodID (class_ref, "initialize", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener;IIIZ)V");
			try {
				// Five stack slots in Java parameter order: listener, then p1, p2, p3, then the
				// boolean p4. For example, Initialize(l, 9, 30, 0, true) fills slots 0 to 4 with
				// l, 9, 30, 0 and true.
				JValue* __args = stackalloc JValue [5];
				// JValue of a Java object passes its handle, so the listener must be a Java-backed
				// object.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_initialize_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initialize", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener;IIIZ)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to is24HourMode().
		/// </summary>
		static Delegate cb_is24HourMode;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Is24HourMode, created once.
		/// </summary>
		static Delegate GetIs24HourModeHandler ()
		{
			if (cb_is24HourMode == null)
				cb_is24HourMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Is24HourMode);
			return cb_is24HourMode;
		}

		/// <summary>
		/// Returns the result of the managed Is24HourMode to Java.
		/// </summary>
		static bool n_Is24HourMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Is24HourMode ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of is24HourMode(), returning a boolean.
		/// </summary>
		static IntPtr id_is24HourMode;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='is24HourMode' and count(parameter)=0]"
		[Register ("is24HourMode", "()Z", "GetIs24HourModeHandler")]
		public virtual bool Is24HourMode ()
		{
			if (id_is24HourMode == IntPtr.Zero)
				id_is24HourMode = JNIEnv.GetMethodID (class_ref, "is24HourMode", "()Z");
			try {

				// Returns straight from the branch; there is no local to release afterwards.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_is24HourMode);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "is24HourMode", "()Z"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the one-argument isOutOfRange(Timepoint).
		/// </summary>
		static Delegate cb_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the single-Timepoint overload; it is kept apart from the two-argument
		/// overload because the JNI signatures differ.
		/// </summary>
		static Delegate GetIsOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_Handler ()
		{
			if (cb_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_ == null)
				cb_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_);
			return cb_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
		}

		/// <summary>
		/// Wraps the incoming Timepoint without taking ownership and forwards it to the
		/// one-argument overload.
		/// </summary>
		static bool n_IsOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsOutOfRange (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for isOutOfRange(Timepoint, int).
		/// </summary>
		static Delegate cb_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the two-argument overload.
		/// </summary>
		static Delegate GetIsOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_IHandler ()
		{
			if (cb_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_I == null)
				cb_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, bool>) n_IsOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_I);
			return cb_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_I;
		}

		/// <summary>
		/// Forwards the Timepoint and the int to the two-argument managed overload.
		/// </summary>
		static bool n_IsOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsOutOfRange (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of isOutOfRange(Timepoint).
		/// </summary>
		static IntPtr id_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
		/// <summary>
		/// Method ID of isOutOfRange(Timepoint, int); each overload keeps its own cached ID.
		/// </summary>
		static IntPtr id_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='isOutOfRange' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.time.Timepoint']]"
		[Register ("isOutOfRange", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)Z", "GetIsOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_Handler")]
		public virtual unsafe bool IsOutOfRange (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0)
		{
			if (id_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_ == IntPtr.Zero)
				id_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_ = JNIEnv.GetMethodID (class_ref, "isOutOfRange", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)Z");
			try {
				// One slot holding the Timepoint's handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				bool __ret;
				// The boolean result is kept in __ret and returned after the dispatch choice.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOutOfRange", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)Z"), __args);
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='isOutOfRange' and count(parameter)=2 and parameter[1][@type='com.calrario.materialdatetimepicker.time.Timepoint'] and parameter[2][@type='int']]"
		[Register ("isOutOfRange", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;I)Z", "GetIsOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_IHandler")]
		public virtual unsafe bool IsOutOfRange (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0, int p1)
		{
			if (id_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_I == IntPtr.Zero)
				id_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_I = JNIEnv.GetMethodID (class_ref, "isOutOfRange", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;I)Z");
			try {
				// Two slots: the Timepoint in slot 0 and the int in slot 1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				bool __ret;
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_isOutOfRange_Lcom_calrario_materialdatetimepicker_time_Timepoint_I, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOutOfRange", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;I)Z"), __args);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Static method ID of newInstance(listener, int, int, boolean).
		/// </summary>
		static IntPtr id_newInstance_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ;
		/// <summary>
		/// Static method ID of newInstance(listener, int, int, int, boolean).
		/// </summary>
		static IntPtr id_newInstance_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='newInstance' and count(parameter)=4 and parameter[1][@type='com.calrario.materialdatetimepicker.time.TimePickerDialog.OnTimeSetListener'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("newInstance", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)Lcom/calrario/materialdatetimepicker/time/TimePickerDialog;", "")]
		public static unsafe global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog NewInstance (global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener p0, int p1, int p2, bool p3)
		{
			// Static methods need GetStaticMethodID; an instance method ID would not resolve here.
			if (id_newInstance_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ == IntPtr.Zero)
				id_newInstance_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ = JNIEnv.GetStaticMethodID (class_ref, "newInstance", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)Lcom/calrario/materialdatetimepicker/time/TimePickerDialog;");
			try {
				// Four slots in Java order: listener, p1, p2, p3. For example, NewInstance(l, 9,
				// 30, false) passes l, 9, 30 and false.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// Calls the static method on class_ref with no threshold check, then wraps the
				// returned local reference, which the new wrapper takes over.
				global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __ret = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newInstance_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='newInstance' and count(parameter)=5 and parameter[1][@type='com.calrario.materialdatetimepicker.time.TimePickerDialog.OnTimeSetListener'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='boolean']]"
		[Register ("newInstance", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener;IIIZ)Lcom/calrario/materialdatetimepicker/time/TimePickerDialog;", "")]
		public static unsafe global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog NewInstance (global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener p0, int p1, int p2, int p3, bool p4)
		{
			if (id_newInstance_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ == IntPtr.Zero)
				id_newInstance_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ = JNIEnv.GetStaticMethodID (class_ref, "newInstance", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener;IIIZ)Lcom/calrario/materialdatetimepicker/time/TimePickerDialog;");
			try {
				// Five slots: listener, p1, p2, p3 and the boolean p4, in the order given.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				// The result is wrapped with TransferLocalRef, so no local reference is left
				// behind.
				global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __ret = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newInstance_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_IIIZ, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to notifyOnDateListener().
		/// </summary>
		static Delegate cb_notifyOnDateListener;
#pragma warning disable 0169
		/// <summary>
		/// Connector for NotifyOnDateListener; built once.
		/// </summary>
		static Delegate GetNotifyOnDateListenerHandler ()
		{
			if (cb_notifyOnDateListener == null)
				cb_notifyOnDateListener = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_NotifyOnDateListener);
			return cb_notifyOnDateListener;
		}

		/// <summary>
		/// No arguments; it only resolves the peer and calls the virtual method.
		/// </summary>
		static void n_NotifyOnDateListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NotifyOnDateListener ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of notifyOnDateListener().
		/// </summary>
		static IntPtr id_notifyOnDateListener;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='notifyOnDateListener' and count(parameter)=0]"
		[Register ("notifyOnDateListener", "()V", "GetNotifyOnDateListenerHandler")]
		public virtual void NotifyOnDateListener ()
		{
			if (id_notifyOnDateListener == IntPtr.Zero)
				id_notifyOnDateListener = JNIEnv.GetMethodID (class_ref, "notifyOnDateListener", "()V");
			try {

				// Without arguments, both branches call with just the handle and the method ID.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_notifyOnDateListener);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "notifyOnDateListener", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to onValueSelected(Timepoint).
		/// </summary>
		static Delegate cb_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for OnValueSelected; it is what lets a managed subclass override the listener
		/// callback the class implements.
		/// </summary>
		static Delegate GetOnValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_Handler ()
		{
			if (cb_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_ == null)
				cb_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_);
			return cb_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
		}

		/// <summary>
		/// Wraps the selected Timepoint from Java and hands it to the managed OnValueSelected.
		/// </summary>
		static void n_OnValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnValueSelected (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of onValueSelected(Timepoint).
		/// </summary>
		static IntPtr id_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='onValueSelected' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.time.Timepoint']]"
		[Register ("onValueSelected", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V", "GetOnValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_Handler")]
		public virtual unsafe void OnValueSelected (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0)
		{
			if (id_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_ == IntPtr.Zero)
				id_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_ = JNIEnv.GetMethodID (class_ref, "onValueSelected", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// One slot holding the Timepoint's handle.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onValueSelected_Lcom_calrario_materialdatetimepicker_time_Timepoint_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onValueSelected", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to roundToNearest(Timepoint, Timepoint.TYPE).
		/// </summary>
		static Delegate cb_roundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for RoundToNearest; its delegate returns an IntPtr because the Java method
		/// returns an object.
		/// </summary>
		static Delegate GetRoundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_Handler ()
		{
			if (cb_roundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_ == null)
				cb_roundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RoundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_);
			return cb_roundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_;
		}

		/// <summary>
		/// Converts both object arguments, calls the managed method, and returns a JNI handle to
		/// its result.
		/// </summary>
		static IntPtr n_RoundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The TYPE argument is a Java object too, wrapped like the Timepoint.
			global::Com.Calrario.Materialdatetimepicker.Time.Timepoint.TYPE p1 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint.TYPE> (native_p1, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the resulting Timepoint, or
			// zero for null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RoundToNearest (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of roundToNearest, whose signature takes Timepoint and Timepoint$TYPE and
		/// returns Timepoint.
		/// </summary>
		static IntPtr id_roundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='roundToNearest' and count(parameter)=2 and parameter[1][@type='com.calrario.materialdatetimepicker.time.Timepoint'] and parameter[2][@type='com.calrario.materialdatetimepicker.time.Timepoint.TYPE']]"
		[Register ("roundToNearest", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;Lcom/calrario/materialdatetimepicker/time/Timepoint$TYPE;)Lcom/calrario/materialdatetimepicker/time/Timepoint;", "GetRoundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_Handler")]
		public virtual unsafe global::Com.Calrario.Materialdatetimepicker.Time.Timepoint RoundToNearest (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0, global::Com.Calrario.Materialdatetimepicker.Time.Timepoint.TYPE p1)
		{
			if (id_roundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_ == IntPtr.Zero)
				id_roundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_ = JNIEnv.GetMethodID (class_ref, "roundToNearest", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;Lcom/calrario/materialdatetimepicker/time/Timepoint$TYPE;)Lcom/calrario/materialdatetimepicker/time/Timepoint;");
			try {
				// Two slots: the Timepoint first, the TYPE second.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Declared before the branch so that both dispatch paths can assign it.
				global::Com.Calrario.Materialdatetimepicker.Time.Timepoint __ret;
				// Both paths wrap the returned reference under TransferLocalRef, so this method
				// owns no leftover local reference.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (JNIEnv.CallObjectMethod  (Handle, id_roundToNearest_Lcom_calrario_materialdatetimepicker_time_Timepoint_Lcom_calrario_materialdatetimepicker_time_Timepoint_TYPE_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "roundToNearest", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;Lcom/calrario/materialdatetimepicker/time/Timepoint$TYPE;)Lcom/calrario/materialdatetimepicker/time/Timepoint;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setAccentColor(String).
		/// </summary>
		static Delegate cb_setAccentColor_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the string overload of SetAccentColor.
		/// </summary>
		static Delegate GetSetAccentColor_Ljava_lang_String_Handler ()
		{
			if (cb_setAccentColor_Ljava_lang_String_ == null)
				cb_setAccentColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAccentColor_Ljava_lang_String_);
			return cb_setAccentColor_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string to a managed string before calling SetAccentColor(string).
		/// </summary>
		static void n_SetAccentColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAccentColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setAccentColor(String), distinct from the int setter's ID.
		/// </summary>
		static IntPtr id_setAccentColor_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setAccentColor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAccentColor", "(Ljava/lang/String;)V", "GetSetAccentColor_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAccentColor (string p0)
		{
			// The ID is looked up on the first call only.
			if (id_setAccentColor_Ljava_lang_String_ == IntPtr.Zero)
				id_setAccentColor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAccentColor", "(Ljava/lang/String;)V");
			// The temporary Java string is created outside the try and always deleted in the
			// finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAccentColor_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAccentColor", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the local reference to the Java string made for this call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for Java calls to setCancelColor(int).
		/// </summary>
		static Delegate cb_setCancelColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the int overload of SetCancelColor.
		/// </summary>
		static Delegate GetSetCancelColor_IHandler ()
		{
			if (cb_setCancelColor_I == null)
				cb_setCancelColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCancelColor_I);
			return cb_setCancelColor_I;
		}

		/// <summary>
		/// Passes Java's int to the managed SetCancelColor(int).
		/// </summary>
		static void n_SetCancelColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCancelColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setCancelColor(int).
		/// </summary>
		static IntPtr id_setCancelColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setCancelColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCancelColor", "(I)V", "GetSetCancelColor_IHandler")]
		public virtual unsafe void SetCancelColor (int p0)
		{
			if (id_setCancelColor_I == IntPtr.Zero)
				id_setCancelColor_I = JNIEnv.GetMethodID (class_ref, "setCancelColor", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The int is the only argument.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCancelColor_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCancelColor", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setCancelColor(String).
		/// </summary>
		static Delegate cb_setCancelColor_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the string overload of SetCancelColor.
		/// </summary>
		static Delegate GetSetCancelColor_Ljava_lang_String_Handler ()
		{
			if (cb_setCancelColor_Ljava_lang_String_ == null)
				cb_setCancelColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCancelColor_Ljava_lang_String_);
			return cb_setCancelColor_Ljava_lang_String_;
		}

		/// <summary>
		/// Turns the Java string into a managed string and picks the string overload.
		/// </summary>
		static void n_SetCancelColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCancelColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setCancelColor(String).
		/// </summary>
		static IntPtr id_setCancelColor_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setCancelColor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCancelColor", "(Ljava/lang/String;)V", "GetSetCancelColor_Ljava_lang_String_Handler")]
		public virtual unsafe void SetCancelColor (string p0)
		{
			if (id_setCancelColor_Ljava_lang_String_ == IntPtr.Zero)
				id_setCancelColor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCancelColor", "(Ljava/lang/String;)V");
			// Creates a Java copy of p0, released in the finally block whether or not the call
			// succeeds.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCancelColor_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCancelColor", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the temporary Java string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for Java calls to setCancelText(int).
		/// </summary>
		static Delegate cb_setCancelText_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the int overload of SetCancelText.
		/// </summary>
		static Delegate GetSetCancelText_IHandler ()
		{
			if (cb_setCancelText_I == null)
				cb_setCancelText_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCancelText_I);
			return cb_setCancelText_I;
		}

		/// <summary>
		/// Forwards Java's int to SetCancelText(int).
		/// </summary>
		static void n_SetCancelText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCancelText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setCancelText(int).
		/// </summary>
		static IntPtr id_setCancelText_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setCancelText' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCancelText", "(I)V", "GetSetCancelText_IHandler")]
		public virtual unsafe void SetCancelText (int p0)
		{
			if (id_setCancelText_I == IntPtr.Zero)
				id_setCancelText_I = JNIEnv.GetMethodID (class_ref, "setCancelText", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// One int argument.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCancelText_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCancelText", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setCancelText(String).
		/// </summary>
		static Delegate cb_setCancelText_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the string overload of SetCancelText.
		/// </summary>
		static Delegate GetSetCancelText_Ljava_lang_String_Handler ()
		{
			if (cb_setCancelText_Ljava_lang_String_ == null)
				cb_setCancelText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCancelText_Ljava_lang_String_);
			return cb_setCancelText_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the incoming string and calls the string overload.
		/// </summary>
		static void n_SetCancelText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCancelText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setCancelText(String).
		/// </summary>
		static IntPtr id_setCancelText_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setCancelText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCancelText", "(Ljava/lang/String;)V", "GetSetCancelText_Ljava_lang_String_Handler")]
		public virtual unsafe void SetCancelText (string p0)
		{
			if (id_setCancelText_Ljava_lang_String_ == IntPtr.Zero)
				id_setCancelText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCancelText", "(Ljava/lang/String;)V");
			// A Java string is made from p0 for the call and deleted afterwards.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCancelText_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCancelText", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the temporary Java string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for Java calls to setMaxTime(Timepoint).
		/// </summary>
		static Delegate cb_setMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the Timepoint overload of SetMaxTime.
		/// </summary>
		static Delegate GetSetMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_Handler ()
		{
			if (cb_setMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_ == null)
				cb_setMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_);
			return cb_setMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
		}

		/// <summary>
		/// Wraps the Timepoint and forwards it to SetMaxTime(Timepoint).
		/// </summary>
		static void n_SetMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxTime (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setMaxTime(Timepoint).
		/// </summary>
		static IntPtr id_setMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setMaxTime' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.time.Timepoint']]"
		[Register ("setMaxTime", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V", "GetSetMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_Handler")]
		public virtual unsafe void SetMaxTime (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0)
		{
			if (id_setMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_ == IntPtr.Zero)
				id_setMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_ = JNIEnv.GetMethodID (class_ref, "setMaxTime", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// Passes the Timepoint's handle in slot 0.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setMaxTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaxTime", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setMaxTime(int, int, int).
		/// </summary>
		static Delegate cb_setMaxTime_III;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the three-int overload of SetMaxTime.
		/// </summary>
		static Delegate GetSetMaxTime_IIIHandler ()
		{
			if (cb_setMaxTime_III == null)
				cb_setMaxTime_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_SetMaxTime_III);
			return cb_setMaxTime_III;
		}

		/// <summary>
		/// Forwards the three ints unchanged and in order.
		/// </summary>
		static void n_SetMaxTime_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxTime (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setMaxTime(int, int, int).
		/// </summary>
		static IntPtr id_setMaxTime_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setMaxTime' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setMaxTime", "(III)V", "GetSetMaxTime_IIIHandler")]
		public virtual unsafe void SetMaxTime (int p0, int p1, int p2)
		{
			if (id_setMaxTime_III == IntPtr.Zero)
				id_setMaxTime_III = JNIEnv.GetMethodID (class_ref, "setMaxTime", "(III)V");
			try {
				// Three slots filled in order. For example, SetMaxTime(17, 30, 0) puts 17, 30 and
				// 0 in slots 0, 1 and 2.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setMaxTime_III, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaxTime", "(III)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setMinTime(Timepoint).
		/// </summary>
		static Delegate cb_setMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the Timepoint overload of SetMinTime.
		/// </summary>
		static Delegate GetSetMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_Handler ()
		{
			if (cb_setMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_ == null)
				cb_setMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_);
			return cb_setMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
		}

		/// <summary>
		/// Wraps the incoming Timepoint and calls SetMinTime(Timepoint).
		/// </summary>
		static void n_SetMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.Timepoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetMinTime (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setMinTime(Timepoint).
		/// </summary>
		static IntPtr id_setMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setMinTime' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.time.Timepoint']]"
		[Register ("setMinTime", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V", "GetSetMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_Handler")]
		public virtual unsafe void SetMinTime (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint p0)
		{
			if (id_setMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_ == IntPtr.Zero)
				id_setMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_ = JNIEnv.GetMethodID (class_ref, "setMinTime", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// Slot 0 holds the Timepoint's handle.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setMinTime_Lcom_calrario_materialdatetimepicker_time_Timepoint_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinTime", "(Lcom/calrario/materialdatetimepicker/time/Timepoint;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setMinTime(int, int, int).
		/// </summary>
		static Delegate cb_setMinTime_III;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the three-int overload of SetMinTime.
		/// </summary>
		static Delegate GetSetMinTime_IIIHandler ()
		{
			if (cb_setMinTime_III == null)
				cb_setMinTime_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_SetMinTime_III);
			return cb_setMinTime_III;
		}

		/// <summary>
		/// Passes the three ints through in their original order.
		/// </summary>
		static void n_SetMinTime_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMinTime (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setMinTime(int, int, int).
		/// </summary>
		static IntPtr id_setMinTime_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setMinTime' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setMinTime", "(III)V", "GetSetMinTime_IIIHandler")]
		public virtual unsafe void SetMinTime (int p0, int p1, int p2)
		{
			if (id_setMinTime_III == IntPtr.Zero)
				id_setMinTime_III = JNIEnv.GetMethodID (class_ref, "setMinTime", "(III)V");
			try {
				// Three slots in argument order, just as in the SetMaxTime(int, int, int)
				// overload.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setMinTime_III, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinTime", "(III)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setOkColor(int).
		/// </summary>
		static Delegate cb_setOkColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the int overload of SetOkColor.
		/// </summary>
		static Delegate GetSetOkColor_IHandler ()
		{
			if (cb_setOkColor_I == null)
				cb_setOkColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOkColor_I);
			return cb_setOkColor_I;
		}

		/// <summary>
		/// Forwards Java's int to SetOkColor(int).
		/// </summary>
		static void n_SetOkColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOkColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setOkColor(int).
		/// </summary>
		static IntPtr id_setOkColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setOkColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setOkColor", "(I)V", "GetSetOkColor_IHandler")]
		public virtual unsafe void SetOkColor (int p0)
		{
			if (id_setOkColor_I == IntPtr.Zero)
				id_setOkColor_I = JNIEnv.GetMethodID (class_ref, "setOkColor", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// Single int argument.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOkColor_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOkColor", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setOkColor(String).
		/// </summary>
		static Delegate cb_setOkColor_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the string overload of SetOkColor.
		/// </summary>
		static Delegate GetSetOkColor_Ljava_lang_String_Handler ()
		{
			if (cb_setOkColor_Ljava_lang_String_ == null)
				cb_setOkColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOkColor_Ljava_lang_String_);
			return cb_setOkColor_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string and calls SetOkColor(string).
		/// </summary>
		static void n_SetOkColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOkColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setOkColor(String).
		/// </summary>
		static IntPtr id_setOkColor_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setOkColor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setOkColor", "(Ljava/lang/String;)V", "GetSetOkColor_Ljava_lang_String_Handler")]
		public virtual unsafe void SetOkColor (string p0)
		{
			if (id_setOkColor_Ljava_lang_String_ == IntPtr.Zero)
				id_setOkColor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setOkColor", "(Ljava/lang/String;)V");
			// The temporary Java string lives only for this call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOkColor_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOkColor", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Deletes the local reference made from p0.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for Java calls to setOkText(int).
		/// </summary>
		static Delegate cb_setOkText_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the int overload of SetOkText.
		/// </summary>
		static Delegate GetSetOkText_IHandler ()
		{
			if (cb_setOkText_I == null)
				cb_setOkText_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOkText_I);
			return cb_setOkText_I;
		}

		/// <summary>
		/// Forwards Java's int to SetOkText(int).
		/// </summary>
		static void n_SetOkText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOkText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setOkText(int).
		/// </summary>
		static IntPtr id_setOkText_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setOkText' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setOkText", "(I)V", "GetSetOkText_IHandler")]
		public virtual unsafe void SetOkText (int p0)
		{
			if (id_setOkText_I == IntPtr.Zero)
				id_setOkText_I = JNIEnv.GetMethodID (class_ref, "setOkText", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// Single int argument.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOkText_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOkText", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setOkText(String).
		/// </summary>
		static Delegate cb_setOkText_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the string overload of SetOkText.
		/// </summary>
		static Delegate GetSetOkText_Ljava_lang_String_Handler ()
		{
			if (cb_setOkText_Ljava_lang_String_ == null)
				cb_setOkText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOkText_Ljava_lang_String_);
			return cb_setOkText_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the incoming Java string, then calls SetOkText(string).
		/// </summary>
		static void n_SetOkText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOkText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setOkText(String).
		/// </summary>
		static IntPtr id_setOkText_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setOkText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setOkText", "(Ljava/lang/String;)V", "GetSetOkText_Ljava_lang_String_Handler")]
		public virtual unsafe void SetOkText (string p0)
		{
			if (id_setOkText_Ljava_lang_String_ == IntPtr.Zero)
				id_setOkText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setOkText", "(Ljava/lang/String;)V");
			// A Java copy of p0 is made here and released in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOkText_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOkText", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the temporary Java string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for Java calls to setOnCancelListener(DialogInterface.OnCancelListener).
		/// </summary>
		static Delegate cb_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetOnCancelListener.
		/// </summary>
		static Delegate GetSetOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_Handler ()
		{
			if (cb_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_ == null)
				cb_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_);
			return cb_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_;
		}

		/// <summary>
		/// Wraps the Android cancel listener and passes it to the managed method.
		/// </summary>
		static void n_SetOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener comes through the platform's IDialogInterfaceOnCancelListener binding.
			global::Android.Content.IDialogInterfaceOnCancelListener p0 = global::Java.Lang.Object.GetObject<global::Android.Content.IDialogInterfaceOnCancelListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnCancelListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setOnCancelListener, resolved on this class.
		/// </summary>
		static IntPtr id_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setOnCancelListener' and count(parameter)=1 and parameter[1][@type='android.content.DialogInterface.OnCancelListener']]"
		[Register ("setOnCancelListener", "(Landroid/content/DialogInterface$OnCancelListener;)V", "GetSetOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_Handler")]
		public virtual unsafe void SetOnCancelListener (global::Android.Content.IDialogInterfaceOnCancelListener p0)
		{
			if (id_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_ == IntPtr.Zero)
				id_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_ = JNIEnv.GetMethodID (class_ref, "setOnCancelListener", "(Landroid/content/DialogInterface$OnCancelListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// Passes the listener's handle in the single slot.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOnCancelListener_Landroid_content_DialogInterface_OnCancelListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnCancelListener", "(Landroid/content/DialogInterface$OnCancelListener;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setOnDismissListener(DialogInterface.OnDismissListener).
		/// </summary>
		static Delegate cb_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetOnDismissListener.
		/// </summary>
		static Delegate GetSetOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_Handler ()
		{
			if (cb_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_ == null)
				cb_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_);
			return cb_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_;
		}

		/// <summary>
		/// Wraps the Android dismiss listener and forwards it.
		/// </summary>
		static void n_SetOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.IDialogInterfaceOnDismissListener p0 = global::Java.Lang.Object.GetObject<global::Android.Content.IDialogInterfaceOnDismissListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDismissListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setOnDismissListener.
		/// </summary>
		static IntPtr id_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setOnDismissListener' and count(parameter)=1 and parameter[1][@type='android.content.DialogInterface.OnDismissListener']]"
		[Register ("setOnDismissListener", "(Landroid/content/DialogInterface$OnDismissListener;)V", "GetSetOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_Handler")]
		public virtual unsafe void SetOnDismissListener (global::Android.Content.IDialogInterfaceOnDismissListener p0)
		{
			if (id_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_ == IntPtr.Zero)
				id_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_ = JNIEnv.GetMethodID (class_ref, "setOnDismissListener", "(Landroid/content/DialogInterface$OnDismissListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The listener's handle fills slot 0.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOnDismissListener_Landroid_content_DialogInterface_OnDismissListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnDismissListener", "(Landroid/content/DialogInterface$OnDismissListener;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setOnTimeSetListener.
		/// </summary>
		static Delegate cb_setOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetOnTimeSetListener. The TimeSet event also calls SetOnTimeSetListener,
		/// so an override affects that path too.
		/// </summary>
		static Delegate GetSetOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_Handler ()
		{
			if (cb_setOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_ == null)
				cb_setOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_);
			return cb_setOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_;
		}

		/// <summary>
		/// Wraps the incoming listener as IOnTimeSetListener; a Java-implemented one arrives
		/// through the invoker type.
		/// </summary>
		static void n_SetOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnTimeSetListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setOnTimeSetListener(OnTimeSetListener).
		/// </summary>
		static IntPtr id_setOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setOnTimeSetListener' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.time.TimePickerDialog.OnTimeSetListener']]"
		[Register ("setOnTimeSetListener", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener;)V", "GetSetOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_Handler")]
		public virtual unsafe void SetOnTimeSetListener (global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener p0)
		{
			if (id_setOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_ == IntPtr.Zero)
				id_setOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_ = JNIEnv.GetMethodID (class_ref, "setOnTimeSetListener", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// Slot 0 carries the listener handle; the remove path of TimeSet passes null here.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOnTimeSetListener_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_OnTimeSetListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnTimeSetListener", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setSelectableTimes(Timepoint[]).
		/// </summary>
		static Delegate cb_setSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetSelectableTimes.
		/// </summary>
		static Delegate GetSetSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_Handler ()
		{
			if (cb_setSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_ == null)
				cb_setSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_);
			return cb_setSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_;
		}

		/// <summary>
		/// Java hands over an array reference, which is converted in both directions around the
		/// managed call.
		/// </summary>
		static void n_SetSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java array into a new managed Timepoint[] without taking over
			// the caller's reference.
			global::Com.Calrario.Materialdatetimepicker.Time.Timepoint[] p0 = (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint));
			__this.SetSelectableTimes (p0);
			// After the managed call, elements changed in p0 are written back to the Java array,
			// so Java sees the update; a null array is skipped.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setSelectableTimes(Timepoint[]).
		/// </summary>
		static IntPtr id_setSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setSelectableTimes' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.time.Timepoint[]']]"
		[Register ("setSelectableTimes", "([Lcom/calrario/materialdatetimepicker/time/Timepoint;)V", "GetSetSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_Handler")]
		public virtual unsafe void SetSelectableTimes (global::Com.Calrario.Materialdatetimepicker.Time.Timepoint[] p0)
		{
			if (id_setSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_ == IntPtr.Zero)
				id_setSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_ = JNIEnv.GetMethodID (class_ref, "setSelectableTimes", "([Lcom/calrario/materialdatetimepicker/time/Timepoint;)V");
			// Builds a Java array holding p0's elements before the call.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSelectableTimes_arrayLcom_calrario_materialdatetimepicker_time_Timepoint_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectableTimes", "([Lcom/calrario/materialdatetimepicker/time/Timepoint;)V"), __args);
			} finally {
				// Only a non-null p0 produced a Java array, so only then is it copied back into p0
				// and its local reference deleted.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to setStartTime(int, int).
		/// </summary>
		static Delegate cb_setStartTime_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the two-int overload of SetStartTime.
		/// </summary>
		static Delegate GetSetStartTime_IIHandler ()
		{
			if (cb_setStartTime_II == null)
				cb_setStartTime_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetStartTime_II);
			return cb_setStartTime_II;
		}

		/// <summary>
		/// Forwards the two ints in order.
		/// </summary>
		static void n_SetStartTime_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetStartTime (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setStartTime(int, int).
		/// </summary>
		static IntPtr id_setStartTime_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setStartTime' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setStartTime", "(II)V", "GetSetStartTime_IIHandler")]
		public virtual unsafe void SetStartTime (int p0, int p1)
		{
			if (id_setStartTime_II == IntPtr.Zero)
				id_setStartTime_II = JNIEnv.GetMethodID (class_ref, "setStartTime", "(II)V");
			try {
				// Two slots. For example, SetStartTime(8, 15) puts 8 in slot 0 and 15 in slot 1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setStartTime_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStartTime", "(II)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setStartTime(int, int, int).
		/// </summary>
		static Delegate cb_setStartTime_III;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the three-int overload of SetStartTime.
		/// </summary>
		static Delegate GetSetStartTime_IIIHandler ()
		{
			if (cb_setStartTime_III == null)
				cb_setStartTime_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_SetStartTime_III);
			return cb_setStartTime_III;
		}

		/// <summary>
		/// Forwards the three ints unchanged.
		/// </summary>
		static void n_SetStartTime_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetStartTime (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setStartTime(int, int, int), separate from the two-int overload's.
		/// </summary>
		static IntPtr id_setStartTime_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setStartTime' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setStartTime", "(III)V", "GetSetStartTime_IIIHandler")]
		public virtual unsafe void SetStartTime (int p0, int p1, int p2)
		{
			if (id_setStartTime_III == IntPtr.Zero)
				id_setStartTime_III = JNIEnv.GetMethodID (class_ref, "setStartTime", "(III)V");
			try {
				// Three slots in the order p0, p1, p2.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setStartTime_III, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStartTime", "(III)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setTimeInterval(int).
		/// </summary>
		static Delegate cb_setTimeInterval_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the one-int overload of SetTimeInterval.
		/// </summary>
		static Delegate GetSetTimeInterval_IHandler ()
		{
			if (cb_setTimeInterval_I == null)
				cb_setTimeInterval_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTimeInterval_I);
			return cb_setTimeInterval_I;
		}

		/// <summary>
		/// Passes Java's single int to SetTimeInterval(int).
		/// </summary>
		static void n_SetTimeInterval_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTimeInterval (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setTimeInterval(int).
		/// </summary>
		static IntPtr id_setTimeInterval_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setTimeInterval' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTimeInterval", "(I)V", "GetSetTimeInterval_IHandler")]
		public virtual unsafe void SetTimeInterval (int p0)
		{
			if (id_setTimeInterval_I == IntPtr.Zero)
				id_setTimeInterval_I = JNIEnv.GetMethodID (class_ref, "setTimeInterval", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// One int in slot 0.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTimeInterval_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimeInterval", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setTimeInterval(int, int).
		/// </summary>
		static Delegate cb_setTimeInterval_II;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the two-int overload of SetTimeInterval.
		/// </summary>
		static Delegate GetSetTimeInterval_IIHandler ()
		{
			if (cb_setTimeInterval_II == null)
				cb_setTimeInterval_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetTimeInterval_II);
			return cb_setTimeInterval_II;
		}

		/// <summary>
		/// Forwards both ints in order.
		/// </summary>
		static void n_SetTimeInterval_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTimeInterval (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setTimeInterval(int, int).
		/// </summary>
		static IntPtr id_setTimeInterval_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setTimeInterval' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setTimeInterval", "(II)V", "GetSetTimeInterval_IIHandler")]
		public virtual unsafe void SetTimeInterval (int p0, int p1)
		{
			if (id_setTimeInterval_II == IntPtr.Zero)
				id_setTimeInterval_II = JNIEnv.GetMethodID (class_ref, "setTimeInterval", "(II)V");
			try {
				// Two slots, filled with p0 then p1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTimeInterval_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimeInterval", "(II)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to setTimeInterval(int, int, int).
		/// </summary>
		static Delegate cb_setTimeInterval_III;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the three-int overload of SetTimeInterval.
		/// </summary>
		static Delegate GetSetTimeInterval_IIIHandler ()
		{
			if (cb_setTimeInterval_III == null)
				cb_setTimeInterval_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_SetTimeInterval_III);
			return cb_setTimeInterval_III;
		}

		/// <summary>
		/// Forwards all three ints in order.
		/// </summary>
		static void n_SetTimeInterval_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTimeInterval (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of setTimeInterval(int, int, int); each of the three overloads caches its own
		/// ID.
		/// </summary>
		static IntPtr id_setTimeInterval_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setTimeInterval' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setTimeInterval", "(III)V", "GetSetTimeInterval_IIIHandler")]
		public virtual unsafe void SetTimeInterval (int p0, int p1, int p2)
		{
			if (id_setTimeInterval_III == IntPtr.Zero)
				id_setTimeInterval_III = JNIEnv.GetMethodID (class_ref, "setTimeInterval", "(III)V");
			try {
				// Three slots. For example, SetTimeInterval(1, 5, 10) passes 1, 5 and 10 in that
				// order.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTimeInterval_III, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimeInterval", "(III)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to tryVibrate().
		/// </summary>
		static Delegate cb_tryVibrate;
#pragma warning disable 0169
		/// <summary>
		/// Connector for TryVibrate, created once.
		/// </summary>
		static Delegate GetTryVibrateHandler ()
		{
			if (cb_tryVibrate == null)
				cb_tryVibrate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TryVibrate);
			return cb_tryVibrate;
		}

		/// <summary>
		/// No arguments; it resolves the peer and calls TryVibrate.
		/// </summary>
		static void n_TryVibrate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TryVibrate ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of tryVibrate().
		/// </summary>
		static IntPtr id_tryVibrate;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='tryVibrate' and count(parameter)=0]"
		[Register ("tryVibrate", "()V", "GetTryVibrateHandler")]
		public virtual void TryVibrate ()
		{
			if (id_tryVibrate == IntPtr.Zero)
				id_tryVibrate = JNIEnv.GetMethodID (class_ref, "tryVibrate", "()V");
			try {

				// Both branches pass only the handle and the method ID.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_tryVibrate);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "tryVibrate", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to vibrate(boolean).
		/// </summary>
		static Delegate cb_vibrate_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Vibrate.
		/// </summary>
		static Delegate GetVibrate_ZHandler ()
		{
			if (cb_vibrate_Z == null)
				cb_vibrate_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Vibrate_Z);
			return cb_vibrate_Z;
		}

		/// <summary>
		/// Forwards Java's flag to the managed Vibrate.
		/// </summary>
		static void n_Vibrate_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Vibrate (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of vibrate(boolean).
		/// </summary>
		static IntPtr id_vibrate_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='vibrate' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("vibrate", "(Z)V", "GetVibrate_ZHandler")]
		public virtual unsafe void Vibrate (bool p0)
		{
			if (id_vibrate_Z == IntPtr.Zero)
				id_vibrate_Z = JNIEnv.GetMethodID (class_ref, "vibrate", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The flag fills the single slot.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_vibrate_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "vibrate", "(Z)V"), __args);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']"
		[Register ("com/calrario/materialdatetimepicker/time/TimePickerDialog$Version", DoNotGenerateAcw=true)]
		public sealed partial class Version : global::Java.Lang.Enum {
			/// <summary>
			/// Global class reference for the Version enum, filled in on first use.
			/// </summary>
			internal	static	IntPtr	java_class_handle;
			/// <summary>
			/// Resolves TimePickerDialog$Version; the static members below use it for their method
			/// and field lookups.
			/// </summary>
			internal	static	IntPtr	class_ref {
				get {
					return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/time/TimePickerDialog$Version", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Version is sealed, so GetType() always matches this type.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Version); }
			}

			/// <summary>
			/// Internal: Version values come only from the Java enum, through ValueOf, Values or
			/// the static properties.
			/// </summary>
			internal Version (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Static method ID of Version.valueOf(String).
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$Version;", "")]
			public static unsafe global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Version ValueOf (string p0)
			{
				// valueOf is static, so its ID comes from GetStaticMethodID.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$Version;");
				// The Java string for the name is released in the finally block once valueOf
				// returns or throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// Wraps the returned enum constant and takes over its local reference.
					global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Version __ret = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Version> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}


			/// <summary>
			/// Static method ID of Version.values().
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$Version;", "")]
			public static global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Version[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$Version;");
				try {
					// GetArray copies the returned Java array into a managed Version[] and, under
					// TransferLocalRef, deletes the Java array's local reference.
					return (global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Version[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Version));
				} finally {
				}
			}

			/// <summary>
			/// Field ID of the static VERSION_1 constant, cached on first read.
			/// </summary>
			static IntPtr VERSION_1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/field[@name='Version.VERSION_1']"
			[Register ("VERSION_1")]
			public static global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Version Version1 {
				// Every read fetches the static field again and wraps the resulting reference.
				get {
					if (VERSION_1_jfieldId == IntPtr.Zero)
						VERSION_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VERSION_1", "Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$Version;");
					// GetStaticObjectField returns a local reference, which the next line passes
					// on to the wrapper.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VERSION_1_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Version> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID of the static VERSION_2 constant.
			/// </summary>
			static IntPtr VERSION_2_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/field[@name='Version.VERSION_2']"
			[Register ("VERSION_2")]
			public static global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Version Version2 {
				// Looked up like Version1, only with the VERSION_2 field name.
				get {
					if (VERSION_2_jfieldId == IntPtr.Zero)
						VERSION_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VERSION_2", "Lcom/calrario/materialdatetimepicker/time/TimePickerDialog$Version;");
					// Reads the current value of the Java static field.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VERSION_2_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.Version> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/interface[@name='TimePickerDialog.OnTimeSetListener']"
		[Register ("com/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener", "", "Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog/IOnTimeSetListenerInvoker")]
		public partial interface IOnTimeSetListener : IJavaObject, IDisposable {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/interface[@name='TimePickerDialog.OnTimeSetListener']/method[@name='onTimeSet' and count(parameter)=4 and parameter[1][@type='com.calrario.materialdatetimepicker.time.TimePickerDialog'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("onTimeSet", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog;III)V", "GetOnTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_IIIHandler:Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog/IOnTimeSetListenerInvoker, MaterialDateTimePicker")]
			void OnTimeSet (global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog p0, int p1, int p2, int p3);

		}

		/// <summary>
		/// Wraps a Java object that implements OnTimeSetListener, so managed code can call it
		/// through IOnTimeSetListener.
		/// </summary>
		[Register ("com/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener", DoNotGenerateAcw=true)]
		internal class IOnTimeSetListenerInvoker : global::Java.Lang.Object, IOnTimeSetListener {

			/// <summary>
			/// Interface class resolved once when the type initializes; Validate uses it to check
			/// that a handle implements the interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/calrario/materialdatetimepicker/time/TimePickerDialog$OnTimeSetListener");

			/// <summary>
			/// Returns the per-instance class_ref, the wrapped object's concrete class, instead of
			/// a fixed class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnTimeSetListenerInvoker); }
			}

			/// <summary>
			/// Global reference to the wrapped object's own class, owned by this invoker and
			/// released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed object for a handle, typed as the interface.
			/// </summary>
			public static IOnTimeSetListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnTimeSetListener> (handle, transfer);
			}
			
			/// <summary>
			/// Runs before the base constructor takes the handle. It throws InvalidCastException,
			/// naming both classes, when the object does not implement the interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.calrario.materialdatetimepicker.time.TimePickerDialog.OnTimeSetListener"));
				return handle;
			}
			
			/// <summary>
			/// Deletes the class global reference before base disposal. Resetting it to zero keeps
			/// a second Dispose from deleting it twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs inside the base call, so a wrong handle fails before any reference is
			/// kept.
			/// </summary>
			public IOnTimeSetListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The object's class comes back as a local reference; it is promoted to a global
				// one so that it lasts as long as the invoker, and the local one is then released.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}


			static Delegate cb_onTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_III;
#pragma warning disable 0169
			/// <summary>
			/// Connector named in the interface's Register attribute. It lets Java reach a managed
			/// IOnTimeSetListener through this invoker type.
			/// </summary>
			static Delegate GetOnTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_IIIHandler ()
			{
				if (cb_onTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_III == null)
					cb_onTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_OnTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_III);
				return cb_onTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_III;
			}

			/// <summary>
			/// Resolves the managed listener and the dialog argument, then calls OnTimeSet with the
			/// three ints unchanged.
			/// </summary>
			static void n_OnTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
			{
				global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog p0 = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnTimeSet (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per instance rather than static, because the ID is looked up on each wrapped
			/// object's own class.
			/// </summary>
			IntPtr id_onTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_III;
			public unsafe void OnTimeSet (global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog p0, int p1, int p2, int p3)
			{
				// Resolved against class_ref, the concrete class of the wrapped object.
				if (id_onTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_III == IntPtr.Zero)
					id_onTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_III = JNIEnv.GetMethodID (class_ref, "onTimeSet", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog;III)V");
				// Four slots: the dialog handle, then the three ints in order.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// Always a virtual call, because the invoker only forwards to the Java
				// implementation and has no override to skip.
				JNIEnv.CallVoidMethod  (Handle, id_onTimeSet_Lcom_calrario_materialdatetimepicker_time_TimePickerDialog_III, __args);
			}

		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/interface[@name='TimePickerDialog.OnTimeSetListener']"
		[Register ("mono/com/calrario/materialdatetimepicker/time/TimePickerDialog_OnTimeSetListenerImplementor")]
		internal sealed partial class IOnTimeSetListenerImplementor : global::Java.Lang.Object, IOnTimeSetListener {
			
			/// <summary>
			/// Object passed as sender to each handler; the TimeSet event sets it to the dialog.
			/// </summary>
			object sender;
			
			/// <summary>
			/// Creates the Java peer of this class first, then finishes construction before storing
			/// the sender.
			/// </summary>
			public IOnTimeSetListenerImplementor (object sender) : base (
				JNIEnv.StartCreateInstance ("mono/com/calrario/materialdatetimepicker/time/TimePickerDialog_OnTimeSetListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}
			
			#pragma warning disable 0649
			/// <summary>
			/// Multicast handler list that TimeSet edits through += and -=; null when no handlers
			/// remain.
			/// </summary>
			public System.EventHandler<TimePickerDialog.TimeSetEventArgs> Handler;
			#pragma warning restore 0649
			
			public void OnTimeSet (global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog p0, int p1, int p2, int p3)
			{
				// Copying to a local means the null check and the call see the same list, even if
				// a handler is removed in between.
				var __h = Handler;
				if (__h != null)
					__h (sender, new TimePickerDialog.TimeSetEventArgs (p0, p1, p2, p3));
			}

			/// <summary>
			/// Tells RemoveEventHandler that no handlers remain, so the Java listener can be
			/// cleared.
			/// </summary>
			internal static bool __IsEmpty (IOnTimeSetListenerImplementor value)
			{
				return value.Handler == null;
			}
			
		}

		/// <summary>
		/// Exposes Java's time-set callback as a .NET event by wiring an implementor into
		/// SetOnTimeSetListener.
		/// </summary>
		public event EventHandler<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.TimeSetEventArgs> TimeSet {
			add {
				// Reuses the implementor held in the weak reference if it is still alive.
				// Otherwise it creates one, installs it with SetOnTimeSetListener and stores it,
				// then adds the handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener, global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListenerImplementor>(
						ref weak_implementor_SetOnTimeSetListener,
						__CreateIOnTimeSetListenerImplementor,
						SetOnTimeSetListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the handler; when __IsEmpty reports none left,
				// SetOnTimeSetListener(null) detaches the Java listener.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListener, global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListenerImplementor>(
						ref weak_implementor_SetOnTimeSetListener,
						global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.IOnTimeSetListenerImplementor.__IsEmpty,
						__v => SetOnTimeSetListener (null),
						__h => __h.Handler -= value);
			}
		}
		
		/// <summary>
		/// Weak reference to the implementor in use, so the dialog's managed side does not keep it
		/// alive by itself.
		/// </summary>
		System.WeakReference weak_implementor_SetOnTimeSetListener;
		
		/// <summary>
		/// Factory passed to AddEventHandler, with this dialog set as the sender.
		/// </summary>
		TimePickerDialog.IOnTimeSetListenerImplementor __CreateIOnTimeSetListenerImplementor ()
		{
			return new TimePickerDialog.IOnTimeSetListenerImplementor (this);
		}
		
		/// <summary>
		/// Holds the four onTimeSet arguments unchanged, in Java order, as P0 to P3.
		/// </summary>
		public class TimeSetEventArgs : EventArgs {
			
			public TimeSetEventArgs (global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog p0, int p1, int p2, int p3)
			{
				// Stores the dialog the callback came from.
				this.p0 = p0;
				// Stores the first int, which becomes P1.
				this.p1 = p1;
				// Stores the second int, which becomes P2.
				this.p2 = p2;
				// Stores the third int, which becomes P3.
				this.p3 = p3;
			}
			
			global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog p0;
			/// <summary>
			/// The dialog that raised the callback.
			/// </summary>
			public global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog P0 {
				get { return p0; }
			}
			
			int p1;
			/// <summary>
			/// First int from onTimeSet.
			/// </summary>
			public int P1 {
				get { return p1; }
			}
			
			int p2;
			/// <summary>
			/// Second int from onTimeSet.
			/// </summary>
			public int P2 {
				get { return p2; }
			}
			
			int p3;
			/// <summary>
			/// Third int from onTimeSet.
			/// </summary>
			public int P3 {
				get { return p3; }
			}
		}
	}

	public partial class TimePickerDialog
	{

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/interface[@name='TimePickerDialog.KeyboardListener']"
		[Register ("com/calrario/materialdatetimepicker/time/TimePickerDialog$KeyboardListener", DoNotGenerateAcw=true)]
		public partial class KeyboardListener : global::Java.Lang.Object, global::Android.Views.View.IOnKeyListener {
			/// <summary>
			/// Global class reference for TimePickerDialog$KeyboardListener, filled in on first
			/// use.
			/// </summary>
			internal	static	IntPtr	java_class_handle;
			/// <summary>
			/// Used by the onKey method ID lookup below.
			/// </summary>
			internal	static	IntPtr	class_ref {
				get {
					return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/time/TimePickerDialog$KeyboardListener", ref java_class_handle);
				}
			}

			/// <summary>
			/// Lets OnKey choose non-virtual dispatch for managed subclasses.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType() in OnKey to choose the dispatch path.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (KeyboardListener); }
			}

			/// <summary>
			/// Wraps an existing Java KeyboardListener; no public constructor is bound.
			/// </summary>
			protected KeyboardListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Delegate for Java calls to onKey, used when a managed subclass overrides OnKey.
			/// </summary>
			static Delegate cb_onKey_Landroid_view_View_ILandroid_view_KeyEvent_;
#pragma warning disable 0169
			/// <summary>
			/// Connector named in OnKey's Register attribute; created once.
			/// </summary>
			static Delegate GetOnKey_Landroid_view_View_ILandroid_view_KeyEvent_Handler ()
			{
				if (cb_onKey_Landroid_view_View_ILandroid_view_KeyEvent_ == null)
					cb_onKey_Landroid_view_View_ILandroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr, bool>) n_OnKey_Landroid_view_View_ILandroid_view_KeyEvent_);
				return cb_onKey_Landroid_view_View_ILandroid_view_KeyEvent_;
			}

			/// <summary>
			/// Converts the view, key code and event from JNI values before calling the managed
			/// OnKey.
			/// </summary>
			static bool n_OnKey_Landroid_view_View_ILandroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1, IntPtr native_p2)
			{
				global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.KeyboardListener __this = global::Java.Lang.Object.GetObject<global::Com.Calrario.Materialdatetimepicker.Time.TimePickerDialog.KeyboardListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The Java int key code is cast unchanged to the Keycode enum.
				global::Android.Views.Keycode p1 = (global::Android.Views.Keycode) native_p1;
				global::Android.Views.KeyEvent p2 = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_p2, JniHandleOwnership.DoNotTransfer);
				// Goes through the virtual OnKey, so a subclass override decides the returned
				// boolean.
				bool __ret = __this.OnKey (p0, p1, p2);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID of onKey(View, int, KeyEvent).
			/// </summary>
			static IntPtr id_onKey_Landroid_view_View_ILandroid_view_KeyEvent_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.time']/class[@name='TimePickerDialog']/interface[@name='TimePickerDialog.KeyboardListener']/method[@name='onKey' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='android.view.KeyEvent']]"
			[Register ("onKey", "(Landroid/view/View;ILandroid/view/KeyEvent;)Z", "GetOnKey_Landroid_view_View_ILandroid_view_KeyEvent_Handler")]
			public virtual unsafe bool OnKey (global::Android.Views.View p0, [global::Android.Runtime.GeneratedEnum] global::Android.Views.Keycode p1, global::Android.Views.KeyEvent p2)
			{
				if (id_onKey_Landroid_view_View_ILandroid_view_KeyEvent_ == IntPtr.Zero)
					id_onKey_Landroid_view_View_ILandroid_view_KeyEvent_ = JNIEnv.GetMethodID (class_ref, "onKey", "(Landroid/view/View;ILandroid/view/KeyEvent;)Z");
				try {
					// Three slots: view handle, key code and event handle.
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (p0);
					// Keycode is turned back into its int value, which is what the Java signature
					// takes.
					__args [1] = new JValue ((int) p1);
					__args [2] = new JValue (p2);
					bool __ret;
					// An exact KeyboardListener calls virtually; a subclass calls the Java
					// implementation on ThresholdClass directly.
					if (GetType () == ThresholdType)
						__ret = JNIEnv.CallBooleanMethod  (Handle, id_onKey_Landroid_view_View_ILandroid_view_KeyEvent_, __args);
					else
						__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onKey", "(Landroid/view/View;ILandroid/view/KeyEvent;)Z"), __args);
					return __ret;
				} finally {
				}
			}
		}
		
	}
}
