/*
 * YearPickerView wraps a Java ListView subclass that also acts as its own item-click listener. The
 * constructor creates the Java object, and it creates the class registered for the runtime type
 * when that type is a managed subclass. Each overridable member has three parts: a static n_
 * callback that Java can call, a handler getter named in the Register attribute that builds and
 * caches that callback's delegate, and a public virtual method that calls into Java. The public
 * methods compare GetType() with ThresholdType. Java's virtual dispatch is used only for the exact
 * type, while subclasses reach the Java base implementation through a nonvirtual call.
 */
using System;
using Android.Runtime;
using Android.Text.Format;


namespace Com.Calrario.Materialdatetimepicker.Date
{
    /// <summary>
    /// Year picker view.
    /// </summary>
    [Register ("com/calrario/materialdatetimepicker/date/YearPickerView", DoNotGenerateAcw = true)]
    public partial class YearPickerView : global::Android.Widget.ListView, global::Android.Widget.AdapterView.IOnItemClickListener
    {
        // Class: Com.Calrario.Materialdatetimepicker.Date.YearPickerView
        // Extends: ListView
        // Implements: AdapterView.IOnItemClickListener
        // Native Registration: Com/Calrario/Materialdatetimepicker/Date/YearPickerView
        internal static IntPtr java_class_handle;

        /// <summary>
        /// The class reference is cached in java_class_handle through the ref argument to
        /// FindClass.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/date/YearPickerView", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (YearPickerView); }
        }

        /// <summary>
        /// Used to wrap a Java object that already exists. The transfer argument decides whether
        /// this wrapper owns the reference.
        /// </summary>
        protected YearPickerView (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Constructor method ID, cached only for the exact YearPickerView type.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_;

        /// <summary>The constructor matching Java: YearPickerView(Context, DatePickerController).</summary>
        // Method: .ctor (Landroid/content/Context;Lcom/calrario/materialdatetimepicker/date/DatePickerController;)V
        [Register (".ctor", "(Landroid/content/Context;Lcom/calrario/materialdatetimepicker/date/DatePickerController;)V", "")]
        public unsafe YearPickerView (global::Android.Content.Context p0, global::Com.Calrario.Materialdatetimepicker.Date.IDatePickerController p1)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The same signature is used both to look up the constructor and to create the object.
            const string signature = "(Landroid/content/Context;Lcom/calrario/materialdatetimepicker/date/DatePickerController;)V";

            // When a Java object is already attached to this wrapper, no second Java instance is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JValue* args = stackalloc JValue [2];
                args [0] = new JValue ((IJavaObject) p0);
                args [1] = new JValue ((IJavaObject) p1);

                // For a managed subclass, StartCreateInstance uses the runtime type, so the Java
                // class registered for that subclass is created and its overrides can be called
                // from Java. The cached ID is not used here because it belongs to YearPickerView's
                // own constructor.
                if (GetType () != typeof (YearPickerView)) {
                    SetHandle (JNIEnv.StartCreateInstance (GetType (), signature, args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, signature, args);
                    return;
                }

                // Looked up once and reused by every later YearPickerView constructed directly.
                if (id_ctor_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ == IntPtr.Zero)
                    id_ctor_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_ = JNIEnv.GetMethodID (class_ref, "<init>", signature);

                // StartCreateInstance sets this wrapper's handle first. FinishCreateInstance then
                // runs the Java constructor on that handle with the same Context and controller
                // arguments.
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_, args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_calrario_materialdatetimepicker_date_DatePickerController_, args);
            } finally {
            }
        }

        static Delegate cb_getFirstPositionOffset;

        /// <summary>
        /// The delegate is created on the first request and kept in cb_getFirstPositionOffset. The
        /// Register attribute names this method so the runtime can fetch the callback for Java
        /// calls.
        /// </summary>
        static Delegate GetGetFirstPositionOffsetHandler ()
        {
            if (cb_getFirstPositionOffset == null)
                cb_getFirstPositionOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFirstPositionOffset);
            return cb_getFirstPositionOffset;
        }

        static int n_GetFirstPositionOffset (IntPtr jnienv, IntPtr native__this)
        {
            // native__this comes from the current call, so DoNotTransfer leaves that reference
            // unowned by the looked-up wrapper.
            YearPickerView view = global::Java.Lang.Object.GetObject<YearPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls through the virtual property, so a managed override answers the Java call.
            return view.FirstPositionOffset;
        }

        static IntPtr id_getFirstPositionOffset;

        /// <summary>Gets the first position offset managed class backing.</summary>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='YearPickerView']/method[@name='getFirstPositionOffset' and count(parameter)=0]"
            // Return: I
            // Method: getFirstPositionOffset ()I
            public virtual int FirstPositionOffset {
            [Register ("getFirstPositionOffset", "()I", "GetGetFirstPositionOffsetHandler")]
            get {
                if (id_getFirstPositionOffset == IntPtr.Zero)
                    id_getFirstPositionOffset = JNIEnv.GetMethodID (class_ref, "getFirstPositionOffset", "()I");
                try {
                    // For example, a subclass overrides FirstPositionOffset and calls base. A
                    // virtual Java call would dispatch back to n_GetFirstPositionOffset and then
                    // to the override again, without end. The nonvirtual call on ThresholdClass
                    // runs Java's own getter instead.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getFirstPositionOffset);
                    // The nonvirtual path looks up its method ID on each call and does not store
                    // it.
                    return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFirstPositionOffset", "()I"));
                } finally {
                }
            }
        }

        static Delegate cb_onDateChanged;

        static Delegate GetOnDateChangedHandler ()
        {
            // Built on first request and cached, like the other handler getters.
            if (cb_onDateChanged == null)
                cb_onDateChanged = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDateChanged);
            return cb_onDateChanged;
        }

        static void n_OnDateChanged (IntPtr jnienv, IntPtr native__this)
        {
            YearPickerView view = global::Java.Lang.Object.GetObject<YearPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Routes the Java notification to the virtual OnDateChanged, so a managed override
            // handles it.
            view.OnDateChanged ();
        }

        static IntPtr id_onDateChanged;

        /// <summary>The OnDateChanged method.</summary>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='YearPickerView']/method[@name='onDateChanged' and count(parameter)=0]"
            // Return: V
            // Method: onDateChanged ()V
            [Register ("onDateChanged", "()V", "GetOnDateChangedHandler")]
            public virtual void OnDateChanged ()
            {
                if (id_onDateChanged == IntPtr.Zero)
                    id_onDateChanged = JNIEnv.GetMethodID (class_ref, "onDateChanged", "()V");
                try {
                    // For the exact type, Java's normal dispatch applies. Subclasses call
                    // YearPickerView's Java onDateChanged directly, so their base calls do not
                    // loop back.
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod (Handle, id_onDateChanged);
                    else
                        JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDateChanged", "()V"));
                } finally {
                }
            }

        static Delegate cb_onItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJ;

        static Delegate GetOnItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJHandler ()
        {
            if (cb_onItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJ == null)
                cb_onItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, long>) n_OnItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJ);
            return cb_onItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJ;
        }

        static void n_OnItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, long p3)
        {
            YearPickerView view = global::Java.Lang.Object.GetObject<YearPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The AdapterView and row View are wrapped without taking over their references,
            // because Java still owns them for the length of the callback.
            global::Android.Widget.AdapterView parent = global::Java.Lang.Object.GetObject<global::Android.Widget.AdapterView> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View item = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p1, JniHandleOwnership.DoNotTransfer);
            // The int position and the long row ID are passed through unchanged.
            view.OnItemClick (parent, item, p2, p3);
        }

        static IntPtr id_onItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJ;

        /// <summary>The OnItemClick method.</summary>
        /// <param name="p0">P0.</param>
        /// <param name="p1">P1.</param>
        /// <param name="p2">P2.</param>
        /// <param name="p3">P3.</param>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='YearPickerView']/method[@name='onItemClick' and count(parameter)=4 and parameter[1][@type='android.widget.AdapterView'] and parameter[2][@type='android.view.View'] and parameter[3][@type='int'] and parameter[4][@type='long']]"
            // Return: V
            // Method: onItemClick (Landroid/widget/AdapterView;Landroid/view/View;IJ)V
            [Register ("onItemClick", "(Landroid/widget/AdapterView;Landroid/view/View;IJ)V", "GetOnItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJHandler")]
            public virtual unsafe void OnItemClick (global::Android.Widget.AdapterView p0, global::Android.Views.View p1, int p2, long p3)
        {
            if (id_onItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJ == IntPtr.Zero)
                id_onItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJ = JNIEnv.GetMethodID (class_ref, "onItemClick", "(Landroid/widget/AdapterView;Landroid/view/View;IJ)V");
            try {
                // Four slots in Java signature order: AdapterView, View, int position, long ID.
                JValue* args = stackalloc JValue [4];
                args [0] = new JValue ((IJavaObject) p0);
                args [1] = new JValue ((IJavaObject) p1);
                args [2] = new JValue (p2);
                args [3] = new JValue (p3);

                // Same exact-type check as the other methods. It keeps a subclass's
                // base.OnItemClick from re-entering its own override through Java.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (Handle, id_onItemClick_Landroid_widget_AdapterView_Landroid_view_View_IJ, args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onItemClick", "(Landroid/widget/AdapterView;Landroid/view/View;IJ)V"), args);
            } finally {
            }
        }

        static Delegate cb_postSetSelectionCentered_I;

        static Delegate GetPostSetSelectionCentered_IHandler ()
        {
            if (cb_postSetSelectionCentered_I == null)
                cb_postSetSelectionCentered_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_PostSetSelectionCentered_I);
            return cb_postSetSelectionCentered_I;
        }

        /// <summary>
        /// The int argument arrives as a plain value and is forwarded without conversion.
        /// </summary>
        static void n_PostSetSelectionCentered_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            YearPickerView view = global::Java.Lang.Object.GetObject<YearPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards to the virtual method, so a managed override of PostSetSelectionCentered
            // receives the Java call.
            view.PostSetSelectionCentered (p0);
        }

        static IntPtr id_postSetSelectionCentered_I;

        /// <summary>The PostSetSelectionCentered method.</summary>
        /// <param name="p0">P0.</param>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='YearPickerView']/method[@name='postSetSelectionCentered' and count(parameter)=1 and parameter[1][@type='int']]"
            // Return: V
            // Method: postSetSelectionCentered (I)V
            [Register ("postSetSelectionCentered", "(I)V", "GetPostSetSelectionCentered_IHandler")]
            public virtual unsafe void PostSetSelectionCentered (int p0)
        {
            if (id_postSetSelectionCentered_I == IntPtr.Zero)
                id_postSetSelectionCentered_I = JNIEnv.GetMethodID (class_ref, "postSetSelectionCentered", "(I)V");
            try {
                // One slot carries the int argument to postSetSelectionCentered.
                JValue* args = stackalloc JValue [1];
                args [0] = new JValue (p0);

                // Subclasses take the nonvirtual path, so base.PostSetSelectionCentered runs the
                // Java implementation rather than calling back into managed code.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (Handle, id_postSetSelectionCentered_I, args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "postSetSelectionCentered", "(I)V"), args);
            } finally {
            }
        }

        static Delegate cb_postSetSelectionFromTop_II;

        static Delegate GetPostSetSelectionFromTop_IIHandler ()
        {
            if (cb_postSetSelectionFromTop_II == null)
                cb_postSetSelectionFromTop_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_PostSetSelectionFromTop_II);
            return cb_postSetSelectionFromTop_II;
        }

        static void n_PostSetSelectionFromTop_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            YearPickerView view = global::Java.Lang.Object.GetObject<YearPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Both int arguments are forwarded in the order Java passed them.
            view.PostSetSelectionFromTop (p0, p1);
        }

        static IntPtr id_postSetSelectionFromTop_II;

        /// <summary>The PostSetSelectionFromTop method.</summary>
        /// <param name="p0">P0.</param>
        /// <param name="p1">P1.</param>
        // Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='YearPickerView']/method[@name='postSetSelectionFromTop' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
            // Return: V
            // Method: postSetSelectionFromTop (II)V
            [Register ("postSetSelectionFromTop", "(II)V", "GetPostSetSelectionFromTop_IIHandler")]
            public virtual unsafe void PostSetSelectionFromTop (int p0, int p1)
        {
            if (id_postSetSelectionFromTop_II == IntPtr.Zero)
                id_postSetSelectionFromTop_II = JNIEnv.GetMethodID (class_ref, "postSetSelectionFromTop", "(II)V");
            try {
                // The two int arguments are stored in the order the "(II)V" signature expects, so
                // p0 and p1 keep their positions.
                JValue* args = stackalloc JValue [2];
                args [0] = new JValue (p0);
                args [1] = new JValue (p1);

                // The exact type uses a virtual call with the cached ID. Any subclass uses a
                // nonvirtual call on ThresholdClass with an ID looked up on each call.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (Handle, id_postSetSelectionFromTop_II, args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "postSetSelectionFromTop", "(II)V"), args);
            } finally {
            }
        }
    }
}
