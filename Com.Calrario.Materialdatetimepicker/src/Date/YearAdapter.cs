/*
 * YearAdapter is a managed wrapper around a Java adapter object that lives inside YearPickerView,
 * and every member forwards to that Java object over JNI. Each member looks up its Java method ID
 * on first use and keeps it in a static field. It then calls the Java method on the wrapped
 * object's Handle and converts any returned Java reference into a managed wrapper. Instances can
 * only wrap a Java object that already exists, because the only constructor takes a raw reference.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Com.Calrario.Materialdatetimepicker.Date
{
    public partial class YearPickerView
    {
        /// <summary>
        /// Adapter that supplies the rows of the year list.
        /// </summary>
        [Register ("com/calrario/materialdatetimepicker/date/YearPickerView$YearAdapter", DoNotGenerateAcw = true)]
        public sealed class YearAdapter : BaseAdapter
        {
            // Metadata.xml XPath class reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='YearPickerView.YearAdapter']"
            // Native Registration: Com/Calrario/Materialdatetimepicker/Date/YearPickerView$YearAdapter
            // Extends: BaseAdapter
            internal static IntPtr java_class_handle;

            /// <summary>
            /// FindClass stores the class reference in java_class_handle through the ref argument.
            /// Later reads then reuse the stored handle instead of searching again.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/calrario/materialdatetimepicker/date/YearPickerView$YearAdapter", ref java_class_handle);
                }
            }

            /// <summary>
            /// These overrides tell the Java.Lang.Object base which Java class and which managed
            /// type this wrapper binds.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (YearPickerView.YearAdapter); }
            }

            /// <summary>
            /// Wraps an existing Java adapter. The transfer argument says whether this wrapper
            /// takes over the given reference or leaves it with the caller. The constructor is
            /// internal, so outside code gets instances from Java rather than creating them.
            /// </summary>
            internal YearAdapter (IntPtr javaReference, JniHandleOwnership transfer)
                : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Holds the JNI method ID for getCount. It stays IntPtr.Zero until the first read of
            /// Count.
            /// </summary>
            static IntPtr id_getCount;

            public override int Count {
                [Register ("getCount", "()I", "GetGetCountHandler")]
                get {
                    // The ID is looked up only when none is stored, so later reads skip the
                    // lookup.
                    if (id_getCount == IntPtr.Zero)
                        id_getCount = JNIEnv.GetMethodID (class_ref, "getCount", "()I");
                    try {
                        return JNIEnv.CallIntMethod (Handle, id_getCount);
                    } finally {
                    }
                }
            }

            static IntPtr id_getItem_I;

            // Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='YearPickerView.YearAdapter']/method[@name='getItem' and count(parameter)=1 and parameter[1][@type='int']]"
            // Return: Ljava/lang/Object;
            // Method: getItem (I)Ljava/lang/Object;
            /// <summary>
            /// The GetItem method.
            /// </summary>
            /// <param name="p0">The P0 parameter.</param>
            [Register ("getItem", "(I)Ljava/lang/Object;", "")]
            public override unsafe global::Java.Lang.Object GetItem (int p0)
            {
                // Same lazy lookup pattern as Count, keyed by the full Java signature
                // "(I)Ljava/lang/Object;".
                if (id_getItem_I == IntPtr.Zero)
                    id_getItem_I = JNIEnv.GetMethodID (class_ref, "getItem", "(I)Ljava/lang/Object;");
                try {
                    // A single-slot JValue array on the stack carries the int position to the Java
                    // call and is freed when the method returns.
                    JValue* args = stackalloc JValue [1];
                    args [0] = new JValue (p0);
                    // TransferLocalRef hands the local reference returned by the call to the new
                    // wrapper, so the reference does not stay held by the current JNI frame.
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getItem_I, args), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }

            static IntPtr id_getItemId_I;

            // Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='YearPickerView.YearAdapter']/method[@name='getItemId' and count(parameter)=1 and parameter[1][@type='int']]"
            // Return: J
            // Method: getItemId (I)J
            /// <summary>
            /// The GetItemId method.
            /// </summary>
            /// <param name="p0">The P0 parameter.</param>
            [Register ("getItemId", "(I)J", "")]
            public override unsafe long GetItemId (int p0)
            {
                if (id_getItemId_I == IntPtr.Zero)
                    id_getItemId_I = JNIEnv.GetMethodID (class_ref, "getItemId", "(I)J");
                try {
                    JValue* args = stackalloc JValue [1];
                    args [0] = new JValue (p0);
                    // The Java long row ID is returned unchanged, with no conversion.
                    return JNIEnv.CallLongMethod (Handle, id_getItemId_I, args);
                } finally {
                }
            }

            static IntPtr id_getView_ILandroid_view_View_Landroid_view_ViewGroup_;

            // Metadata.xml XPath method reference: path="/api/package[@name='com.calrario.materialdatetimepicker.date']/class[@name='YearPickerView.YearAdapter']/method[@name='getView' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.view.View'] and parameter[3][@type='android.view.ViewGroup']]"
            // Return: Landroid/view/View;
            // Method: getView (ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;
            /// <summary>
            /// The GetView method.
            /// </summary>
            /// <param name="p0">The P0 parameter.</param>
            /// <param name="p1">The P1 parameter.</param>
            /// <param name="p2">The P2 parameter.</param>
            [Register ("getView", "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "")]
            public override unsafe View GetView (int p0, View p1, ViewGroup p2)
            {
                if (id_getView_ILandroid_view_View_Landroid_view_ViewGroup_ == IntPtr.Zero)
                    id_getView_ILandroid_view_View_Landroid_view_ViewGroup_ = JNIEnv.GetMethodID (class_ref, "getView", "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;");
                try {
                    // Three slots in Java signature order: position, the view that can be reused,
                    // and the parent group.
                    JValue* args = stackalloc JValue [3];
                    args [0] = new JValue (p0);
                    // The casts to IJavaObject make JValue carry the Java handles of the managed
                    // View and ViewGroup.
                    args [1] = new JValue ((IJavaObject) p1);
                    args [2] = new JValue ((IJavaObject) p2);
                    // The returned Java view is wrapped as a managed View, and this wrapper takes
                    // over the local reference.
                    View result = global::Java.Lang.Object.GetObject<View> (JNIEnv.CallObjectMethod (Handle, id_getView_ILandroid_view_View_Landroid_view_ViewGroup_, args), JniHandleOwnership.TransferLocalRef);
                    return result;
                } finally {
                }
            }
        }
    }
}
