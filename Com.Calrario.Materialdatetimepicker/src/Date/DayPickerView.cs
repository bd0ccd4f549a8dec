/*
 * Lets managed code use and subclass a Java list view that shows months as rows of selectable
 * days, by passing its methods and fields across JNI to the Java object whose handle this peer
 * holds. A managed-to-Java call looks up a Java method or field ID on first use and caches it in a
 * static field, packs the arguments into a stack array, and invokes Java. When Java calls a method
 * that a managed subclass overrides, the call arrives through a static n_ callback, which finds
 * the managed peer and calls the virtual member. The protected M-properties read and write the
 * Java object's instance fields directly, so managed and Java code share one set of state. The
 * nested runnable type is bound the same way, with its own class reference and caches.
 */
using System;
using Android.Runtime;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Com.Calrario.Materialdatetimepicker.Date {
	/**
	 * This displays a list of months in a calendar format with selectable days.
	 */
	[Register ("com/calrario/materialdatetimepicker/date/DayPickerView", DoNotGenerateAcw=true)]
	public abstract class DayPickerView : ListView, AbsListView.IOnScrollListener {
		/// <summary>
		/// These constants are compiled into managed callers as literal values, so reading them
		/// never crosses JNI. The Register name only ties each one to the Java member of that name.
		/// If the Java side changes its value, managed code keeps the old number until the literal
		/// here is edited to match.
		/// </summary>
		[Register ("DAYS_PER_WEEK")]
		public const int DaysPerWeek = 7;
		/// <summary>
		/// This is protected, like the two constants after it, so only DayPickerView subclasses can
		/// use it. It is a plain literal copy, with no lookup at run time.
		/// </summary>
		[Register ("GOTO_SCROLL_DURATION")]
		protected const int GotoScrollDuration = 250;
		[Register ("SCROLL_CHANGE_DELAY")]
		protected const int ScrollChangeDelay = 40;
		[Register ("SCROLL_HYST_WEEKS")]
		protected const int ScrollHystWeeks = 2;

		#region Binding

		/// <summary>
		/// Holds the cached reference to the Java class. It starts as IntPtr.Zero and is filled in
		/// by JNIEnv.FindClass the first time class_ref is read, then reused.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup, every static field access and the exact-type constructor path go
		/// through this property. The Java class is therefore resolved once and cached, not looked
		/// up on each call.
		/// </summary>
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/date/DayPickerView", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the line between this binding and any managed
		/// subclass. Each Java-calling member below compares GetType() with ThresholdType to choose
		/// a virtual or a nonvirtual Java call. ThresholdClass returns class_ref, so both kinds of
		/// call look up the method on the same Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// This returns the binding's own type rather than GetType(), which is what lets a derived
		/// managed type be detected. Any subclass compares unequal to it, and that sends calls down
		/// the nonvirtual path.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof(DayPickerView); }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists, for example when Java
		/// hands such a view to managed code. The transfer argument says whether the wrapper takes
		/// over the incoming JNI reference or leaves it with the caller.
		/// </summary>
		protected DayPickerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the Java constructor ID for the (Context, AttributeSet) signature. Only the
		/// exact-type path below looks it up, and all instances share it once it is found.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		// Metadata.xml XPath constructor reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/constructor[@name='DayPickerView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe DayPickerView (Android.Content.Context p0, Android.Util.IAttributeSet p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, for instance when Java
			// built the object and the runtime is now activating its managed peer. Creating a
			// second Java instance in that case would leave a Java object that no peer wraps, so
			// the constructor stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The arguments live in stack memory only while this constructor runs. That is
				// enough, because the JNI calls below read them synchronously and keep no pointer
				// to the array.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// A managed subclass has its own Java class, which routes overridden methods back
				// to managed code. The instance must be of that class, so it is created from the
				// runtime type and the signature string, not from this binding's cached
				// constructor ID. Otherwise Java would build a plain DayPickerView and no override
				// would ever run.
				if (GetType () != typeof (DayPickerView)) {
					// TransferLocalRef hands the local reference from StartCreateInstance to this
					// peer. The peer keeps its own reference to the Java object, so the object
					// stays alive after the current JNI frame ends.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// Creation is split into two steps. StartCreateInstance allocates the object
					// and SetHandle binds it first, and only then does FinishCreateInstance run
					// the Java constructor. Any overridable method that the Java constructor calls
					// can therefore already find this managed peer.
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
					return;
				}

				// This path is reached only when the runtime type is exactly this binding type.
				// The constructor ID is looked up on class_ref the first time and reused after
				// that.
				if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
			} finally {
			}
		}
	
		/// <summary>
		/// Caches the constructor ID for the (Context, DatePickerController) overload. That
		/// constructor follows the same two-step creation as the attribute-set one; only its second
		/// argument and the JNI descriptor differ.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_;
		// Metadata.xml XPath constructor reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/constructor[@name='DayPickerView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.calrario.materialdatetimepicker.date.DatePickerController']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/calrario/materialdatetimepicker/date/DatePickerController;)V", "")]
		public unsafe DayPickerView (Android.Content.Context p0, IDatePickerController p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// JValue takes the controller's Java handle, so the Java constructor receives a
				// reference to the same object and not a copy. Java and managed code then see the
				// same controller.
				__args [1] = new JValue (p1);
				// Same choice as in the first constructor: a subclass is created from its own Java
				// class and this exact signature string. The signature must match a Java
				// constructor of that class, or the creation fails.
				if (GetType () != typeof (DayPickerView)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Lcom/calrario/materialdatetimepicker/date/DatePickerController;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Lcom/calrario/materialdatetimepicker/date/DatePickerController;)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/calrario/materialdatetimepicker/date/DatePickerController;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate that Java uses to call getMostVisiblePosition on managed subclasses.
		/// A static field means it is built only once, and it stays reachable for as long as native
		/// code may hold a pointer to it.
		/// </summary>
		static Delegate cb_getMostVisiblePosition;
#pragma warning disable 0169
		/// <summary>
		/// The getter's Register attribute names this method, so the runtime calls it when it
		/// registers native methods for a managed subclass's Java class.
		/// JNINativeWrapper.CreateDelegate wraps the callback so that a managed exception is
		/// handled at the JNI boundary and does not unwind through Java frames.
		/// </summary>
		static Delegate GetGetMostVisiblePositionHandler ()
		{
			if (cb_getMostVisiblePosition == null)
				cb_getMostVisiblePosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMostVisiblePosition);
			return cb_getMostVisiblePosition;
		}

		/// <summary>
		/// Java enters managed code here when it calls getMostVisiblePosition on an instance whose
		/// managed type overrides MostVisiblePosition. The method finds the managed peer for the
		/// Java this pointer and reads the virtual property, which runs the override.
		/// </summary>
		static int n_GetMostVisiblePosition (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because this reference belongs to the JNI caller's frame.
			// Taking ownership would delete a reference that Java is still using.
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MostVisiblePosition;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the method ID for getMostVisiblePosition, which takes no arguments and returns a
		/// Java int.
		/// </summary>
		static IntPtr id_getMostVisiblePosition;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='getMostVisiblePosition' and count(parameter)=0]"
		public virtual unsafe int MostVisiblePosition {
			// The Register attribute sits on the getter because the Java side is the method
			// getMostVisiblePosition, exposed here as a read-only property.
			[Register ("getMostVisiblePosition", "()I", "GetGetMostVisiblePositionHandler")]
			get {
				if (id_getMostVisiblePosition == IntPtr.Zero)
					id_getMostVisiblePosition = JNIEnv.GetMethodID (class_ref, "getMostVisiblePosition", "()I");
				try {

					// For the exact binding type, an ordinary virtual call lets Java pick the
					// implementation. For a subclass, a nonvirtual call runs the Java
					// DayPickerView body directly. Without that, a managed override that calls
					// base would be sent back into itself through Java's dispatch and recurse
					// without end.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getMostVisiblePosition);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMostVisiblePosition", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Binds a static Java field, so it is read and written on class_ref rather than on Handle.
		/// It works before any view exists, and a write changes the value that every instance in
		/// the process sees.
		/// </summary>
		[Register ("LIST_TOP_OFFSET")]
		public static int ListTopOffset {
			get {
				if (LIST_TOP_OFFSET_jfieldId == IntPtr.Zero)
					LIST_TOP_OFFSET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIST_TOP_OFFSET", "I");
				return JNIEnv.GetStaticIntField (class_ref, LIST_TOP_OFFSET_jfieldId);
			}
			set {
				if (LIST_TOP_OFFSET_jfieldId == IntPtr.Zero)
					LIST_TOP_OFFSET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIST_TOP_OFFSET", "I");
				try {
					JNIEnv.SetStaticField (class_ref, LIST_TOP_OFFSET_jfieldId, value);
				} finally {
				}
			}
		}
		static IntPtr LIST_TOP_OFFSET_jfieldId;

		/// <summary>
		/// Holds the callback delegate for createMonthAdapter, the abstract member that every
		/// concrete subclass must supply. This type has no body that calls Java for it, so Java
		/// reaches the managed implementation only through this callback.
		/// </summary>
		static Delegate cb_createMonthAdapter_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_;
#pragma warning disable 0169
		static Delegate GetCreateMonthAdapter_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_Handler ()
		{
			if (cb_createMonthAdapter_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ == null)
				cb_createMonthAdapter_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMonthAdapter_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_);
			return cb_createMonthAdapter_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_;
		}

		/// <summary>
		/// Resolves the view peer, the context and the controller without taking ownership, then
		/// calls the managed CreateMonthAdapter. The adapter it returns goes back as a new local
		/// reference, which Java receives as the return value, so it is not deleted here.
		/// </summary>
		static IntPtr n_CreateMonthAdapter_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = Java.Lang.Object.GetObject<IDatePickerController> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMonthAdapter (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='createMonthAdapter' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.calrario.materialdatetimepicker.date.DatePickerController']]"
		[Register ("createMonthAdapter", "(Landroid/content/Context;Lcom/calrario/materialdatetimepicker/date/DatePickerController;)Lcom/calrario/materialdatetimepicker/date/MonthAdapter;", "GetCreateMonthAdapter_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_Handler")]
		public abstract MonthAdapter CreateMonthAdapter (Android.Content.Context p0, IDatePickerController p1);

		/// <summary>
		/// The Func type lists three bool parameters after the object pointer, matching the ZZZ
		/// part of the Java signature. JNI jboolean values are marshalled to C# bool in both
		/// directions.
		/// </summary>
		static Delegate cb_goTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZ;
#pragma warning disable 0169
		static Delegate GetGoTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZHandler ()
		{
			if (cb_goTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZ == null)
				cb_goTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, bool, bool, bool>) n_GoTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZ);
			return cb_goTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZ;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides GoTo. The CalendarDay is wrapped
		/// without taking ownership, the three flags pass through unchanged, and the override's
		/// bool result becomes Java's return value.
		/// </summary>
		static bool n_GoTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, bool p2, bool p3)
		{
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// MonthAdapter.CalendarDay maps to the Java nested class MonthAdapter$CalendarDay, the
			// dollar form that appears in every signature string in this file.
			var p0 = Java.Lang.Object.GetObject<MonthAdapter.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.GoTo (p0, p1, p2, p3);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_goTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZ;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='goTo' and count(parameter)=4 and parameter[1][@type='com.calrario.materialdatetimepicker.date.MonthAdapter.CalendarDay'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
		[Register ("goTo", "(Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;ZZZ)Z", "GetGoTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZHandler")]
		public virtual unsafe bool GoTo (MonthAdapter.CalendarDay p0, bool p1, bool p2, bool p3)
		{
			// The $ in the descriptor is required, because JNI names a nested Java class with it.
			// A dotted name would match no method, and the ID lookup would fail.
			if (id_goTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZ == IntPtr.Zero)
				id_goTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZ = JNIEnv.GetMethodID (class_ref, "goTo", "(Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;ZZZ)Z");
			try {
				// There are four slots, one for each Java parameter in declaration order. The
				// JValue bool constructor stores each flag as a jboolean.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// The Java method's boolean result comes back as it is. What the three flags do
				// and what the result means are decided entirely by the Java implementation or by
				// a managed override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_goTo_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ZZZ, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "goTo", "(Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;ZZZ)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the callback delegate for init(Context). Because Init is virtual and has this
		/// handler, a subclass override also runs when Java code itself calls init.
		/// </summary>
		static Delegate cb_init_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetInit_Landroid_content_Context_Handler ()
		{
			if (cb_init_Landroid_content_Context_ == null)
				cb_init_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Init_Landroid_content_Context_);
			return cb_init_Landroid_content_Context_;
		}

		/// <summary>
		/// Java enters managed code here for init. It wraps the Java view and the context without
		/// taking ownership and calls the virtual Init.
		/// </summary>
		static void n_Init_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Init (p0);
		}
#pragma warning restore 0169

		static IntPtr id_init_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='init' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("init", "(Landroid/content/Context;)V", "GetInit_Landroid_content_Context_Handler")]
		public virtual unsafe void Init (Android.Content.Context p0)
		{
			// The cached ID here belongs to class_ref. The subclass branch below resolves its ID
			// on ThresholdClass, which returns the same class, so both branches target the same
			// Java method and differ only in virtual or nonvirtual dispatch.
			if (id_init_Landroid_content_Context_ == IntPtr.Zero)
				id_init_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "init", "(Landroid/content/Context;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_init_Landroid_content_Context_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Landroid/content/Context;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// OnChange and OnDateChanged take no arguments. Their callbacks therefore need only the
		/// JNI environment and the Java this pointer, and the outbound calls build no argument
		/// array.
		/// </summary>
		static Delegate cb_onChange;
#pragma warning disable 0169
		static Delegate GetOnChangeHandler ()
		{
			if (cb_onChange == null)
				cb_onChange = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnChange);
			return cb_onChange;
		}

		static void n_OnChange (IntPtr jnienv, IntPtr native__this)
		{
			// Java calls this through the registered handler for instances whose Java class
			// belongs to a managed subclass. It calls the virtual OnChange, which runs the
			// subclass override.
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChange ();
		}
#pragma warning restore 0169

		static IntPtr id_onChange;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='onChange' and count(parameter)=0]"
		[Register ("onChange", "()V", "GetOnChangeHandler")]
		public virtual void OnChange ()
		{
			if (id_onChange == IntPtr.Zero)
				id_onChange = JNIEnv.GetMethodID (class_ref, "onChange", "()V");
			try {

				// With no arguments, the JNIEnv overloads without a JValue array are used on both
				// branches.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onChange);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onChange", "()V"));
			} finally {
			}
		}

		static Delegate cb_onDateChanged;
#pragma warning disable 0169
		static Delegate GetOnDateChangedHandler ()
		{
			if (cb_onDateChanged == null)
				cb_onDateChanged = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDateChanged);
			return cb_onDateChanged;
		}

		/// <summary>
		/// This mirrors n_OnChange for onDateChanged. Java reaches it for instances of a managed
		/// subclass, and it calls the virtual OnDateChanged.
		/// </summary>
		static void n_OnDateChanged (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDateChanged ();
		}
#pragma warning restore 0169

		static IntPtr id_onDateChanged;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='onDateChanged' and count(parameter)=0]"
		[Register ("onDateChanged", "()V", "GetOnDateChangedHandler")]
		public virtual void OnDateChanged ()
		{
			// Caches the ID for onDateChanged, which takes no arguments and returns nothing.
			if (id_onDateChanged == IntPtr.Zero)
				id_onDateChanged = JNIEnv.GetMethodID (class_ref, "onDateChanged", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onDateChanged);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDateChanged", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Holds the callback for onScroll, a member of the AbsListView.IOnScrollListener interface
		/// that this class implements. Java list scrolling reaches a managed override through it.
		/// </summary>
		static Delegate cb_onScroll_Landroid_widget_AbsListView_III;
#pragma warning disable 0169
		static Delegate GetOnScroll_Landroid_widget_AbsListView_IIIHandler ()
		{
			if (cb_onScroll_Landroid_widget_AbsListView_III == null)
				cb_onScroll_Landroid_widget_AbsListView_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_OnScroll_Landroid_widget_AbsListView_III);
			return cb_onScroll_Landroid_widget_AbsListView_III;
		}

		/// <summary>
		/// The AbsListView argument is wrapped without taking ownership. The three ints are the
		/// standard onScroll values (first visible item, visible item count and total item count)
		/// and are forwarded unchanged, in Java's order.
		/// </summary>
		static void n_OnScroll_Landroid_widget_AbsListView_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
		{
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Android.Widget.AbsListView> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnScroll (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		static IntPtr id_onScroll_Landroid_widget_AbsListView_III;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='onScroll' and count(parameter)=4 and parameter[1][@type='android.widget.AbsListView'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("onScroll", "(Landroid/widget/AbsListView;III)V", "GetOnScroll_Landroid_widget_AbsListView_IIIHandler")]
		public virtual unsafe void OnScroll (Android.Widget.AbsListView p0, int p1, int p2, int p3)
		{
			if (id_onScroll_Landroid_widget_AbsListView_III == IntPtr.Zero)
				id_onScroll_Landroid_widget_AbsListView_III = JNIEnv.GetMethodID (class_ref, "onScroll", "(Landroid/widget/AbsListView;III)V");
			try {
				// There are four slots: the list view as an object reference, then the three ints
				// as jint values, in the same order as the Java signature.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onScroll_Landroid_widget_AbsListView_III, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScroll", "(Landroid/widget/AbsListView;III)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the callback for onScrollStateChanged, the other IOnScrollListener method. Its
		/// state argument crosses JNI as a plain int.
		/// </summary>
		static Delegate cb_onScrollStateChanged_Landroid_widget_AbsListView_I;
#pragma warning disable 0169
		static Delegate GetOnScrollStateChanged_Landroid_widget_AbsListView_IHandler ()
		{
			if (cb_onScrollStateChanged_Landroid_widget_AbsListView_I == null)
				cb_onScrollStateChanged_Landroid_widget_AbsListView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnScrollStateChanged_Landroid_widget_AbsListView_I);
			return cb_onScrollStateChanged_Landroid_widget_AbsListView_I;
		}

		static void n_OnScrollStateChanged_Landroid_widget_AbsListView_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
		{
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Android.Widget.AbsListView> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Java passes the scroll state as an int, and this cast turns it into
			// Android.Widget.ScrollState. A C# enum cast does not fail on unnamed values, so any
			// int Java sends reaches the managed override.
			var p1 = (Android.Widget.ScrollState) native_p1;
			__this.OnScrollStateChanged (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_onScrollStateChanged_Landroid_widget_AbsListView_I;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='onScrollStateChanged' and count(parameter)=2 and parameter[1][@type='android.widget.AbsListView'] and parameter[2][@type='int']]"
		[Register ("onScrollStateChanged", "(Landroid/widget/AbsListView;I)V", "GetOnScrollStateChanged_Landroid_widget_AbsListView_IHandler")]
		public virtual unsafe void OnScrollStateChanged (Android.Widget.AbsListView p0, [global::Android.Runtime.GeneratedEnum] Android.Widget.ScrollState p1)
		{
			if (id_onScrollStateChanged_Landroid_widget_AbsListView_I == IntPtr.Zero)
				id_onScrollStateChanged_Landroid_widget_AbsListView_I = JNIEnv.GetMethodID (class_ref, "onScrollStateChanged", "(Landroid/widget/AbsListView;I)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// The enum is cast back to int for JNI, so the value Java receives is exactly the
				// value the caller passed, whether or not it is a named ScrollState member.
				__args [1] = new JValue ((int) p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onScrollStateChanged_Landroid_widget_AbsListView_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScrollStateChanged", "(Landroid/widget/AbsListView;I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the callback for postSetSelection(int), so a subclass override of PostSetSelection
		/// also runs when Java calls it.
		/// </summary>
		static Delegate cb_postSetSelection_I;
#pragma warning disable 0169
		static Delegate GetPostSetSelection_IHandler ()
		{
			if (cb_postSetSelection_I == null)
				cb_postSetSelection_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_PostSetSelection_I);
			return cb_postSetSelection_I;
		}

		static void n_PostSetSelection_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PostSetSelection (p0);
		}
#pragma warning restore 0169

		static IntPtr id_postSetSelection_I;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='postSetSelection' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("postSetSelection", "(I)V", "GetPostSetSelection_IHandler")]
		public virtual unsafe void PostSetSelection (int p0)
		{
			// The position is passed as a jint, and nothing on the managed side checks its range.
			// Any validation or clamping is left to the Java implementation or to an override.
			if (id_postSetSelection_I == IntPtr.Zero)
				id_postSetSelection_I = JNIEnv.GetMethodID (class_ref, "postSetSelection", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_postSetSelection_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "postSetSelection", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Protected members such as RefreshAdapter, SetMonthDisplayed and SetUpListView still get
		/// callbacks. A subclass override is therefore reached both from C# and from Java's own
		/// internal calls.
		/// </summary>
		static Delegate cb_refreshAdapter;
#pragma warning disable 0169
		static Delegate GetRefreshAdapterHandler ()
		{
			if (cb_refreshAdapter == null)
				cb_refreshAdapter = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RefreshAdapter);
			return cb_refreshAdapter;
		}

		static void n_RefreshAdapter (IntPtr jnienv, IntPtr native__this)
		{
			// Java enters managed code here for refreshAdapter. It finds the peer without taking
			// ownership and calls the protected virtual RefreshAdapter.
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RefreshAdapter ();
		}
#pragma warning restore 0169

		static IntPtr id_refreshAdapter;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='refreshAdapter' and count(parameter)=0]"
		[Register ("refreshAdapter", "()V", "GetRefreshAdapterHandler")]
		protected virtual void RefreshAdapter ()
		{
			if (id_refreshAdapter == IntPtr.Zero)
				id_refreshAdapter = JNIEnv.GetMethodID (class_ref, "refreshAdapter", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_refreshAdapter);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "refreshAdapter", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Holds the callback for setController, which hands an IDatePickerController to a view
		/// that already exists, as opposed to the constructor that takes one at creation.
		/// </summary>
		static Delegate cb_setController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_;
#pragma warning disable 0169
		static Delegate GetSetController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_Handler ()
		{
			if (cb_setController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ == null)
				cb_setController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_);
			return cb_setController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_;
		}

		static void n_SetController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The controller is wrapped as IDatePickerController without taking ownership. A
			// managed override therefore receives the same Java object that Java passed.
			var p0 = Java.Lang.Object.GetObject<IDatePickerController> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetController (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='setController' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.date.DatePickerController']]"
		[Register ("setController", "(Lcom/calrario/materialdatetimepicker/date/DatePickerController;)V", "GetSetController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_Handler")]
		public virtual unsafe void SetController (IDatePickerController p0)
		{
			if (id_setController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ == IntPtr.Zero)
				id_setController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ = JNIEnv.GetMethodID (class_ref, "setController", "(Lcom/calrario/materialdatetimepicker/date/DatePickerController;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// JValue passes the controller's Java handle, so Java stores and uses the very
				// object the caller supplied.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setController_Lcom_calrario_materialdatetimepicker_date_DatePickerController_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setController", "(Lcom/calrario/materialdatetimepicker/date/DatePickerController;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the callback for setMonthDisplayed, whose CalendarDay argument crosses JNI as the
		/// nested Java class MonthAdapter$CalendarDay.
		/// </summary>
		static Delegate cb_setMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_;
#pragma warning disable 0169
		static Delegate GetSetMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_Handler ()
		{
			if (cb_setMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ == null)
				cb_setMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_);
			return cb_setMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_;
		}

		static void n_SetMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The CalendarDay wrapper refers to the same Java object Java passed in. Any change
			// the override makes through it is visible to the Java caller.
			var p0 = Java.Lang.Object.GetObject<MonthAdapter.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetMonthDisplayed (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='setMonthDisplayed' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.date.MonthAdapter.CalendarDay']]"
		[Register ("setMonthDisplayed", "(Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;)V", "GetSetMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_Handler")]
		protected virtual unsafe void SetMonthDisplayed (MonthAdapter.CalendarDay p0)
		{
			if (id_setMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ == IntPtr.Zero)
				id_setMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "setMonthDisplayed", "(Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setMonthDisplayed_Lcom_calrario_materialdatetimepicker_date_MonthAdapter_CalendarDay_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMonthDisplayed", "(Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the callback for setUpListView, a protected hook with no arguments. A subclass can
		/// override it, and Java's calls then reach that override.
		/// </summary>
		static Delegate cb_setUpListView;
#pragma warning disable 0169
		static Delegate GetSetUpListViewHandler ()
		{
			if (cb_setUpListView == null)
				cb_setUpListView = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetUpListView);
			return cb_setUpListView;
		}

		static void n_SetUpListView (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetUpListView ();
		}
#pragma warning restore 0169

		static IntPtr id_setUpListView;
		// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/method[@name='setUpListView' and count(parameter)=0]"
		[Register ("setUpListView", "()V", "GetSetUpListViewHandler")]
		protected virtual void SetUpListView ()
		{
			// Caches the ID for setUpListView, which takes no arguments and returns nothing.
			if (id_setUpListView == IntPtr.Zero)
				id_setUpListView = JNIEnv.GetMethodID (class_ref, "setUpListView", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setUpListView);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUpListView", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Caches the instance field ID for mAdapter. A field ID belongs to the class, so one
		/// lookup serves every instance, and the getter and setter share it.
		/// </summary>
		static IntPtr mAdapter_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mAdapter']"
		[Register ("mAdapter")]
		protected MonthAdapter MAdapter {
			// Each read fetches the field from Java again, so the result is the adapter the Java
			// object holds now, not a managed copy. GetObjectField returns a new local reference,
			// and GetObject takes it over with TransferLocalRef and releases it.
			get {
				if (mAdapter_jfieldId == IntPtr.Zero)
					mAdapter_jfieldId = JNIEnv.GetFieldID (class_ref, "mAdapter", "Lcom/calrario/materialdatetimepicker/date/MonthAdapter;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mAdapter_jfieldId);
				return Java.Lang.Object.GetObject<MonthAdapter> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mAdapter_jfieldId == IntPtr.Zero)
					mAdapter_jfieldId = JNIEnv.GetFieldID (class_ref, "mAdapter", "Lcom/calrario/materialdatetimepicker/date/MonthAdapter;");
				// The setter creates a temporary local reference only to hand the value to
				// SetField, and the Java field then holds its own reference. The temporary one is
				// deleted in finally even if SetField throws, so the limited local reference table
				// does not fill up.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mAdapter_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// mContext follows the same object-field pattern as mAdapter: a fresh lookup on each read
		/// and a temporary local reference on each write.
		/// </summary>
		static IntPtr mContext_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mContext']"
		[Register ("mContext")]
		protected Android.Content.Context MContext {
			get {
				if (mContext_jfieldId == IntPtr.Zero)
					mContext_jfieldId = JNIEnv.GetFieldID (class_ref, "mContext", "Landroid/content/Context;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mContext_jfieldId);
				return Java.Lang.Object.GetObject<Android.Content.Context> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mContext_jfieldId == IntPtr.Zero)
					mContext_jfieldId = JNIEnv.GetFieldID (class_ref, "mContext", "Landroid/content/Context;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mContext_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Primitive fields need no reference handling: the int is read and written by value
		/// straight into the Java object.
		/// </summary>
		static IntPtr mCurrentMonthDisplayed_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mCurrentMonthDisplayed']"
		[Register ("mCurrentMonthDisplayed")]
		protected int MCurrentMonthDisplayed {
			get {
				if (mCurrentMonthDisplayed_jfieldId == IntPtr.Zero)
					mCurrentMonthDisplayed_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentMonthDisplayed", "I");
				return JNIEnv.GetIntField (Handle, mCurrentMonthDisplayed_jfieldId);
			} set {
				if (mCurrentMonthDisplayed_jfieldId == IntPtr.Zero)
					mCurrentMonthDisplayed_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentMonthDisplayed", "I");
				try {
					JNIEnv.SetField (Handle, mCurrentMonthDisplayed_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the scroll state as a raw int, unlike the ScrollState enum parameter of
		/// OnScrollStateChanged. Comparing the two needs an explicit cast.
		/// </summary>
		static IntPtr mCurrentScrollState_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mCurrentScrollState']"
		[Register ("mCurrentScrollState")]
		protected int MCurrentScrollState {
			get {
				if (mCurrentScrollState_jfieldId == IntPtr.Zero)
					mCurrentScrollState_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentScrollState", "I");
				return JNIEnv.GetIntField (Handle, mCurrentScrollState_jfieldId);
			} set {
				if (mCurrentScrollState_jfieldId == IntPtr.Zero)
					mCurrentScrollState_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentScrollState", "I");
				try {
					JNIEnv.SetField (Handle, mCurrentScrollState_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// This is a per-instance Java field, separate from the DaysPerWeek constant. Writing it
		/// does not change the constant, so the two values can differ.
		/// </summary>
		static IntPtr mDaysPerWeek_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mDaysPerWeek']"
		[Register ("mDaysPerWeek")]
		protected int MDaysPerWeek {
			get {
				if (mDaysPerWeek_jfieldId == IntPtr.Zero)
					mDaysPerWeek_jfieldId = JNIEnv.GetFieldID (class_ref, "mDaysPerWeek", "I");
				return JNIEnv.GetIntField (Handle, mDaysPerWeek_jfieldId);
			} set {
				if (mDaysPerWeek_jfieldId == IntPtr.Zero)
					mDaysPerWeek_jfieldId = JNIEnv.GetFieldID (class_ref, "mDaysPerWeek", "I");
				try {
					JNIEnv.SetField (Handle, mDaysPerWeek_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// A plain int with no range check on the managed side. Whatever value is written lands in
		/// the Java field unchanged.
		/// </summary>
		static IntPtr mFirstDayOfWeek_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mFirstDayOfWeek']"
		[Register ("mFirstDayOfWeek")]
		protected int MFirstDayOfWeek {
			get {
				if (mFirstDayOfWeek_jfieldId == IntPtr.Zero)
					mFirstDayOfWeek_jfieldId = JNIEnv.GetFieldID (class_ref, "mFirstDayOfWeek", "I");
				return JNIEnv.GetIntField (Handle, mFirstDayOfWeek_jfieldId);
			} set {
				if (mFirstDayOfWeek_jfieldId == IntPtr.Zero)
					mFirstDayOfWeek_jfieldId = JNIEnv.GetFieldID (class_ref, "mFirstDayOfWeek", "I");
				try {
					JNIEnv.SetField (Handle, mFirstDayOfWeek_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// A float field, descriptor F, read with GetFloatField. The descriptor must match the Java
		/// field's type exactly, or the field ID lookup fails.
		/// </summary>
		static IntPtr mFriction_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mFriction']"
		[Register ("mFriction")]
		protected float MFriction {
			get {
				if (mFriction_jfieldId == IntPtr.Zero)
					mFriction_jfieldId = JNIEnv.GetFieldID (class_ref, "mFriction", "F");
				return JNIEnv.GetFloatField (Handle, mFriction_jfieldId);
			} set {
				if (mFriction_jfieldId == IntPtr.Zero)
					mFriction_jfieldId = JNIEnv.GetFieldID (class_ref, "mFriction", "F");
				try {
					JNIEnv.SetField (Handle, mFriction_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the Java Handler object stored on the view. It uses the same object-field pattern,
		/// so a write replaces the Handler that the Java code itself uses.
		/// </summary>
		static IntPtr mHandler_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mHandler']"
		[Register ("mHandler")]
		protected Android.OS.Handler MHandler {
			get {
				if (mHandler_jfieldId == IntPtr.Zero)
					mHandler_jfieldId = JNIEnv.GetFieldID (class_ref, "mHandler", "Landroid/os/Handler;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mHandler_jfieldId);
				return Java.Lang.Object.GetObject<Android.OS.Handler> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mHandler_jfieldId == IntPtr.Zero)
					mHandler_jfieldId = JNIEnv.GetFieldID (class_ref, "mHandler", "Landroid/os/Handler;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mHandler_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Another by-value int field. It is read fresh from Java each time, so it reflects changes
		/// the Java code has made since.
		/// </summary>
		static IntPtr mNumWeeks_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mNumWeeks']"
		[Register ("mNumWeeks")]
		protected int MNumWeeks {
			get {
				if (mNumWeeks_jfieldId == IntPtr.Zero)
					mNumWeeks_jfieldId = JNIEnv.GetFieldID (class_ref, "mNumWeeks", "I");
				return JNIEnv.GetIntField (Handle, mNumWeeks_jfieldId);
			} set {
				if (mNumWeeks_jfieldId == IntPtr.Zero)
					mNumWeeks_jfieldId = JNIEnv.GetFieldID (class_ref, "mNumWeeks", "I");
				try {
					JNIEnv.SetField (Handle, mNumWeeks_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Writes go through CharSequence.ToLocalJniHandle, which turns any ICharSequence into a
		/// Java reference. The result is still a temporary local reference and is deleted after
		/// SetField.
		/// </summary>
		static IntPtr mPrevMonthName_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mPrevMonthName']"
		[Register ("mPrevMonthName")]
		protected Java.Lang.ICharSequence MPrevMonthName {
			get {
				if (mPrevMonthName_jfieldId == IntPtr.Zero)
					mPrevMonthName_jfieldId = JNIEnv.GetFieldID (class_ref, "mPrevMonthName", "Ljava/lang/CharSequence;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mPrevMonthName_jfieldId);
				return Java.Lang.Object.GetObject<Java.Lang.ICharSequence> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mPrevMonthName_jfieldId == IntPtr.Zero)
					mPrevMonthName_jfieldId = JNIEnv.GetFieldID (class_ref, "mPrevMonthName", "Ljava/lang/CharSequence;");
				IntPtr native_value = CharSequence.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mPrevMonthName_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The Java long, descriptor J, maps to a C# long. GetLongField and SetField carry all 64
		/// bits, so nothing is truncated.
		/// </summary>
		static IntPtr mPreviousScrollPosition_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mPreviousScrollPosition']"
		[Register ("mPreviousScrollPosition")]
		protected long MPreviousScrollPosition {
			get {
				if (mPreviousScrollPosition_jfieldId == IntPtr.Zero)
					mPreviousScrollPosition_jfieldId = JNIEnv.GetFieldID (class_ref, "mPreviousScrollPosition", "J");
				return JNIEnv.GetLongField (Handle, mPreviousScrollPosition_jfieldId);
			} set {
				if (mPreviousScrollPosition_jfieldId == IntPtr.Zero)
					mPreviousScrollPosition_jfieldId = JNIEnv.GetFieldID (class_ref, "mPreviousScrollPosition", "J");
				try {
					JNIEnv.SetField (Handle, mPreviousScrollPosition_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// The int counterpart of MCurrentScrollState, kept as a raw int for the same reason.
		/// </summary>
		static IntPtr mPreviousScrollState_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mPreviousScrollState']"
		[Register ("mPreviousScrollState")]
		protected int MPreviousScrollState {
			get {
				if (mPreviousScrollState_jfieldId == IntPtr.Zero)
					mPreviousScrollState_jfieldId = JNIEnv.GetFieldID (class_ref, "mPreviousScrollState", "I");
				return JNIEnv.GetIntField (Handle, mPreviousScrollState_jfieldId);
			} set {
				if (mPreviousScrollState_jfieldId == IntPtr.Zero)
					mPreviousScrollState_jfieldId = JNIEnv.GetFieldID (class_ref, "mPreviousScrollState", "I");
				try {
					JNIEnv.SetField (Handle, mPreviousScrollState_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds an instance of the nested ScrollStateRunnable. Its descriptor uses
		/// DayPickerView$ScrollStateRunnable for the same nested-class reason as CalendarDay.
		/// </summary>
		static IntPtr mScrollStateChangedRunnable_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mScrollStateChangedRunnable']"
		[Register ("mScrollStateChangedRunnable")]
		protected DayPickerView.ScrollStateRunnable MScrollStateChangedRunnable {
			get {
				if (mScrollStateChangedRunnable_jfieldId == IntPtr.Zero)
					mScrollStateChangedRunnable_jfieldId = JNIEnv.GetFieldID (class_ref, "mScrollStateChangedRunnable", "Lcom/calrario/materialdatetimepicker/date/DayPickerView$ScrollStateRunnable;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mScrollStateChangedRunnable_jfieldId);
				return Java.Lang.Object.GetObject<DayPickerView.ScrollStateRunnable> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mScrollStateChangedRunnable_jfieldId == IntPtr.Zero)
					mScrollStateChangedRunnable_jfieldId = JNIEnv.GetFieldID (class_ref, "mScrollStateChangedRunnable", "Lcom/calrario/materialdatetimepicker/date/DayPickerView$ScrollStateRunnable;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mScrollStateChangedRunnable_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Reads return a wrapper around the CalendarDay object the Java field holds, not a copy.
		/// Writes store a reference to the caller's object.
		/// </summary>
		static IntPtr mSelectedDay_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mSelectedDay']"
		[Register ("mSelectedDay")]
		protected MonthAdapter.CalendarDay MSelectedDay {
			get {
				if (mSelectedDay_jfieldId == IntPtr.Zero)
					mSelectedDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedDay", "Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mSelectedDay_jfieldId);
				return Java.Lang.Object.GetObject<MonthAdapter.CalendarDay> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mSelectedDay_jfieldId == IntPtr.Zero)
					mSelectedDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedDay", "Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mSelectedDay_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A boolean field, descriptor Z, carried as a jboolean and seen as a C# bool.
		/// </summary>
		static IntPtr mShowWeekNumber_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mShowWeekNumber']"
		[Register ("mShowWeekNumber")]
		protected bool MShowWeekNumber {
			get {
				if (mShowWeekNumber_jfieldId == IntPtr.Zero)
					mShowWeekNumber_jfieldId = JNIEnv.GetFieldID (class_ref, "mShowWeekNumber", "Z");
				return JNIEnv.GetBooleanField (Handle, mShowWeekNumber_jfieldId);
			} set {
				if (mShowWeekNumber_jfieldId == IntPtr.Zero)
					mShowWeekNumber_jfieldId = JNIEnv.GetFieldID (class_ref, "mShowWeekNumber", "Z");
				try {
					JNIEnv.SetField (Handle, mShowWeekNumber_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// A second CalendarDay field, separate from mSelectedDay. Any change made through the
		/// wrapper a read returns affects the object this field holds.
		/// </summary>
		static IntPtr mTempDay_jfieldId;
		// Metadata.xml XPath field reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView']/field[@name='mTempDay']"
		[Register ("mTempDay")]
		protected MonthAdapter.CalendarDay MTempDay {
			get {
				if (mTempDay_jfieldId == IntPtr.Zero)
					mTempDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mTempDay", "Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mTempDay_jfieldId);
				return Java.Lang.Object.GetObject<MonthAdapter.CalendarDay> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mTempDay_jfieldId == IntPtr.Zero)
					mTempDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mTempDay", "Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mTempDay_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		#endregion

		/// <summary>
		/// Binds the Java inner class DayPickerView$ScrollStateRunnable as a runnable. It is
		/// protected internal, so DayPickerView subclasses and code in this assembly can use it,
		/// and it keeps its own class reference and ID caches.
		/// </summary>
		[Register ("com/calrario/materialdatetimepicker/date/DayPickerView$ScrollStateRunnable", DoNotGenerateAcw=true)]
		protected internal class ScrollStateRunnable : Java.Lang.Object, Java.Lang.IRunnable {
			#region Binding

			/// <summary>
			/// This is the nested type's own cache, and its class_ref hides the outer one inside
			/// this class. Every lookup below therefore targets the runnable's Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/date/DayPickerView$ScrollStateRunnable", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (DayPickerView.ScrollStateRunnable); }
			}

			/// <summary>
			/// Wraps an existing Java runnable. The transfer argument decides whether the incoming
			/// reference is taken over.
			/// </summary>
			protected ScrollStateRunnable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The Java inner class's constructor takes the enclosing DayPickerView as its only
			/// parameter, the way a Java non-static inner class receives its outer instance. __self
			/// supplies that instance.
			/// </summary>
			static IntPtr id_ctor_Lcom_calrario_materialdatetimepicker_date_DayPickerView_;
			// Metadata.xml XPath constructor reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView.ScrollStateRunnable']/constructor[@name='DayPickerView.ScrollStateRunnable' and count(parameter)=1 and parameter[1][@type='com.calrario.materialdatetimepicker.date.DayPickerView']]"
			[Register (".ctor", "(Lcom/calrario/materialdatetimepicker/date/DayPickerView;)V", "")]
			protected unsafe ScrollStateRunnable (DayPickerView __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The same early return as the outer constructors: if the runtime has already
				// attached a Java object, nothing more is created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (__self);
					// For a managed subclass, the descriptor is built from the JNI name of the
					// type that declares the runtime subclass, not fixed to DayPickerView. The
					// parameter type in the signature therefore follows where that subclass is
					// nested.
					if (GetType () != typeof (DayPickerView.ScrollStateRunnable)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __args),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __args);
						return;
					}

					// For the exact type, the fixed descriptor with the outer DayPickerView is
					// used, and its constructor ID is cached after the first lookup.
					if (id_ctor_Lcom_calrario_materialdatetimepicker_date_DayPickerView_ == IntPtr.Zero)
						id_ctor_Lcom_calrario_materialdatetimepicker_date_DayPickerView_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/calrario/materialdatetimepicker/date/DayPickerView;)V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_calrario_materialdatetimepicker_date_DayPickerView_, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_calrario_materialdatetimepicker_date_DayPickerView_, __args);
				} finally {
				}
			}

			/// <summary>
			/// Holds the callback for doScrollStateChange, which takes the scroll state as a plain
			/// int, unlike OnScrollStateChanged on the outer view, so neither side casts it to an
			/// enum.
			/// </summary>
			static Delegate cb_doScrollStateChange_Landroid_widget_AbsListView_I;
#pragma warning disable 0169
			static Delegate GetDoScrollStateChange_Landroid_widget_AbsListView_IHandler ()
			{
				if (cb_doScrollStateChange_Landroid_widget_AbsListView_I == null)
					cb_doScrollStateChange_Landroid_widget_AbsListView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_DoScrollStateChange_Landroid_widget_AbsListView_I);
				return cb_doScrollStateChange_Landroid_widget_AbsListView_I;
			}

			/// <summary>
			/// Finds the runnable peer and the list view without taking ownership, then calls the
			/// virtual DoScrollStateChange with the int unchanged.
			/// </summary>
			static void n_DoScrollStateChange_Landroid_widget_AbsListView_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				var __this = Java.Lang.Object.GetObject<DayPickerView.ScrollStateRunnable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = Java.Lang.Object.GetObject<Android.Widget.AbsListView> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.DoScrollStateChange (p0, p1);
			}
#pragma warning restore 0169

			static IntPtr id_doScrollStateChange_Landroid_widget_AbsListView_I;
			// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView.ScrollStateRunnable']/method[@name='doScrollStateChange' and count(parameter)=2 and parameter[1][@type='android.widget.AbsListView'] and parameter[2][@type='int']]"
			[Register ("doScrollStateChange", "(Landroid/widget/AbsListView;I)V", "GetDoScrollStateChange_Landroid_widget_AbsListView_IHandler")]
			public virtual unsafe void DoScrollStateChange (Android.Widget.AbsListView p0, int p1)
			{
				if (id_doScrollStateChange_Landroid_widget_AbsListView_I == IntPtr.Zero)
					id_doScrollStateChange_Landroid_widget_AbsListView_I = JNIEnv.GetMethodID (class_ref, "doScrollStateChange", "(Landroid/widget/AbsListView;I)V");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_doScrollStateChange_Landroid_widget_AbsListView_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doScrollStateChange", "(Landroid/widget/AbsListView;I)V"), __args);
				} finally {
				}
			}

			/// <summary>
			/// Holds the callback for run, the Java Runnable entry point. Whenever Java code
			/// invokes run on a managed subclass, the call comes through here.
			/// </summary>
			static Delegate cb_run;
#pragma warning disable 0169
			static Delegate GetRunHandler ()
			{
				if (cb_run == null)
					cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
				return cb_run;
			}

			static void n_Run (IntPtr jnienv, IntPtr native__this)
			{
				var __this = Java.Lang.Object.GetObject<DayPickerView.ScrollStateRunnable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual Run, so a subclass override runs in place of the Java body.
				__this.Run ();
			}
#pragma warning restore 0169

			static IntPtr id_run;
			// Metadata.xml XPath method reference: path="/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='DayPickerView.ScrollStateRunnable']/method[@name='run' and count(parameter)=0]"
			[Register ("run", "()V", "GetRunHandler")]
			public virtual void Run ()
			{
				if (id_run == IntPtr.Zero)
					id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
				try {

					// The same dispatch rule as the outer type, measured against the runnable's
					// own ThresholdType. A subclass gets a nonvirtual call to the Java run body,
					// so a base call from an override does not recurse.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_run);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
				} finally {
				}
			}

			#endregion
		}
		
	}
}
