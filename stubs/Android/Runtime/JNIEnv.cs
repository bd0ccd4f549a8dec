// Stands in for the JNI calls of Android.Runtime (Mono.Android) and Java.Interop's EventHelper: ids, references, calls, fields, instances, strings, arrays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	/// <summary>One JNI argument; the method's signature says which member holds it.</summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset(0)] internal bool z;
		[FieldOffset(0)] internal int i;
		[FieldOffset(0)] internal long j;
		[FieldOffset(0)] internal float f;
		[FieldOffset(0)] internal double d;
		[FieldOffset(0)] internal IntPtr l;

		public JValue(bool value) : this() { z = value; }
		public JValue(int value) : this() { i = value; }
		public JValue(long value) : this() { j = value; }
		public JValue(IntPtr value) : this() { l = value; }
		public JValue(IJavaObject value) : this() { l = value?.Handle ?? IntPtr.Zero; }
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the handler unchanged; Xamarin.Android wraps it in a try/catch that passes
		/// exceptions to its unhandled-exception handling, so here they reach the caller directly.
		/// </summary>
		public static Delegate CreateDelegate(Delegate handler) => handler;
	}

	public static class CharSequence
	{
		public static IntPtr ToLocalJniHandle(Java.Lang.ICharSequence value) => JNIEnv.NewString(value?.ToString());
	}

	public static unsafe partial class JNIEnv
	{
		/// <summary>
		/// A type with no Register attribute gets its lower-cased namespace as package, with '.'
		/// turned into '/'; Xamarin.Android by default builds that package from a hash instead.
		/// </summary>
		public static string GetJniName(Type type) =>
			type.GetCustomAttribute<RegisterAttribute>(false)?.Name ?? type.Namespace?.ToLowerInvariant().Replace('.', '/') + "/" + type.Name;

		public static IntPtr FindClass(string name) => JavaClass.For(name).Handle;
		public static IntPtr FindClass(string name, ref IntPtr cached) => cached != IntPtr.Zero ? cached : cached = FindClass(name);
		public static IntPtr FindClass(Type type) => JavaClass.For(type).Handle;
		public static IntPtr GetObjectClass(IntPtr obj) => JavaObject.Get(obj)?.Class.Handle ?? IntPtr.Zero;
		public static string GetClassNameFromInstance(IntPtr obj) => JavaObject.Get(obj)?.Class.Name;

		public static bool IsInstanceOf(IntPtr obj, IntPtr cls) => JavaObject.Get(obj) is JavaObject o && JavaObject.Get(cls) is JavaClass c
			&& (o.Class == c || Chain(o.GetType()).Concat(Chain(o.Peer?.GetType())).SelectMany(t => t.GetInterfaces().Prepend(t)).Any(t => GetJniName(t) == c.Name));

		public static IntPtr GetMethodID(IntPtr cls, string name, string sig) => JavaMember.Id(cls, name, sig, false);
		public static IntPtr GetStaticMethodID(IntPtr cls, string name, string sig) => JavaMember.Id(cls, name, sig, true);
		public static IntPtr GetFieldID(IntPtr cls, string name, string sig) => JavaMember.Id(cls, name, sig, false);
		public static IntPtr GetStaticFieldID(IntPtr cls, string name, string sig) => JavaMember.Id(cls, name, sig, true);

		/// <summary>
		/// Gives back the same handle and counts no reference, and the two delete calls below do
		/// nothing, unlike JNI, where each new reference is a distinct one that must be deleted.
		/// </summary>
		public static IntPtr NewGlobalRef(IntPtr obj) => obj;
		public static void DeleteGlobalRef(IntPtr obj) { }
		public static void DeleteLocalRef(IntPtr obj) { }
		public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;

		/// <summary>The arguments as the signature's parameter types give them.</summary>
		static object Invoke(IntPtr obj, IntPtr method, JValue* a, bool isVirtual)
		{
			string sig = ((JavaMember)JavaObject.Get(method)).Signature;
			var args = new List<object>();
			for (int k = 1; sig[k] != ')'; k++)
			{
				char c = sig[k];
				while (sig[k] == '[') k++;
				if (sig[k] == 'L') k = sig.IndexOf(';', k);
				var v = a[args.Count];
				args.Add(c switch { 'Z' => v.z, 'J' => v.j, 'F' => v.f, 'D' => v.d, 'L' or '[' => v.l, _ => (object)v.i });
			}
			return Dispatch(obj, method, args.ToArray(), isVirtual);
		}

		public static void CallVoidMethod(IntPtr obj, IntPtr method) => Invoke(obj, method, null, true);
		public static void CallVoidMethod(IntPtr obj, IntPtr method, JValue* args) => Invoke(obj, method, args, true);
		public static bool CallBooleanMethod(IntPtr obj, IntPtr method) => CallBooleanMethod(obj, method, null);
		public static bool CallBooleanMethod(IntPtr obj, IntPtr method, JValue* args) => As<bool>(Invoke(obj, method, args, true));
		public static int CallIntMethod(IntPtr obj, IntPtr method) => As<int>(Invoke(obj, method, null, true));
		public static long CallLongMethod(IntPtr obj, IntPtr method, JValue* args) => As<long>(Invoke(obj, method, args, true));
		public static IntPtr CallObjectMethod(IntPtr obj, IntPtr method) => CallObjectMethod(obj, method, null);
		public static IntPtr CallObjectMethod(IntPtr obj, IntPtr method, JValue* args) => As<IntPtr>(Invoke(obj, method, args, true));
		public static void CallNonvirtualVoidMethod(IntPtr obj, IntPtr cls, IntPtr method) => Invoke(obj, method, null, false);
		public static void CallNonvirtualVoidMethod(IntPtr obj, IntPtr cls, IntPtr method, JValue* args) => Invoke(obj, method, args, false);
		public static bool CallNonvirtualBooleanMethod(IntPtr obj, IntPtr cls, IntPtr method) => CallNonvirtualBooleanMethod(obj, cls, method, null);
		public static bool CallNonvirtualBooleanMethod(IntPtr obj, IntPtr cls, IntPtr method, JValue* args) => As<bool>(Invoke(obj, method, args, false));
		public static int CallNonvirtualIntMethod(IntPtr obj, IntPtr cls, IntPtr method) => As<int>(Invoke(obj, method, null, false));
		public static IntPtr CallNonvirtualObjectMethod(IntPtr obj, IntPtr cls, IntPtr method) => CallNonvirtualObjectMethod(obj, cls, method, null);
		public static IntPtr CallNonvirtualObjectMethod(IntPtr obj, IntPtr cls, IntPtr method, JValue* args) => As<IntPtr>(Invoke(obj, method, args, false));
		public static IntPtr CallStaticObjectMethod(IntPtr cls, IntPtr method) => CallStaticObjectMethod(cls, method, null);
		public static IntPtr CallStaticObjectMethod(IntPtr cls, IntPtr method, JValue* args) => As<IntPtr>(Invoke(cls, method, args, false));

		public static IntPtr GetObjectField(IntPtr obj, IntPtr field) => As<IntPtr>(GetField(obj, field));
		public static int GetIntField(IntPtr obj, IntPtr field) => As<int>(GetField(obj, field));
		public static float GetFloatField(IntPtr obj, IntPtr field) => As<float>(GetField(obj, field));
		public static long GetLongField(IntPtr obj, IntPtr field) => As<long>(GetField(obj, field));
		public static bool GetBooleanField(IntPtr obj, IntPtr field) => As<bool>(GetField(obj, field));
		public static int GetStaticIntField(IntPtr cls, IntPtr field) => As<int>(GetField(cls, field));
		public static IntPtr GetStaticObjectField(IntPtr cls, IntPtr field) => As<IntPtr>(GetField(cls, field));
		public static void SetField(IntPtr obj, IntPtr field, int value) => SetFieldValue(obj, field, value);
		public static void SetField(IntPtr obj, IntPtr field, float value) => SetFieldValue(obj, field, value);
		public static void SetField(IntPtr obj, IntPtr field, long value) => SetFieldValue(obj, field, value);
		public static void SetField(IntPtr obj, IntPtr field, bool value) => SetFieldValue(obj, field, value);
		public static void SetField(IntPtr obj, IntPtr field, IntPtr value) => SetFieldValue(obj, field, value);
		public static void SetStaticField(IntPtr cls, IntPtr field, int value) => SetFieldValue(cls, field, value);

		/// <summary>Makes the Java object (the Java side's, else a plain one) that the caller binds its peer to.</summary>
		public static IntPtr StartCreateInstance(Type type, string sig) => New(JavaClass.For(type));
		/// <summary>
		/// The signature and arguments are ignored in each overload here; Xamarin.Android hands
		/// them to the Java constructor that the signature names.
		/// </summary>
		public static IntPtr StartCreateInstance(Type type, string sig, JValue* args) => New(JavaClass.For(type));
		public static IntPtr StartCreateInstance(IntPtr cls, IntPtr ctor) => New((JavaClass)JavaObject.Get(cls));
		public static IntPtr StartCreateInstance(IntPtr cls, IntPtr ctor, JValue* args) => New((JavaClass)JavaObject.Get(cls));
		public static IntPtr StartCreateInstance(string jniClassName, string sig) => New(JavaClass.For(jniClassName));
		/// <summary>The Java side's constructors take no arguments and ran in StartCreateInstance.</summary>
		public static void FinishCreateInstance(IntPtr obj, string sig) { }
		public static void FinishCreateInstance(IntPtr obj, string sig, JValue* args) { }
		public static void FinishCreateInstance(IntPtr obj, IntPtr cls, IntPtr ctor) { }
		public static void FinishCreateInstance(IntPtr obj, IntPtr cls, IntPtr ctor, JValue* args) { }

		public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : new JavaObject { Class = JavaClass.For("java/lang/String"), Value = text }.Handle;
		public static string GetString(IntPtr str, JniHandleOwnership transfer) => JavaObject.Get(str)?.Value as string;

		public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : new JavaObject { Value = array.Select(e => ToJni(e)).ToArray() }.Handle;

		public static Array GetArray(IntPtr array, JniHandleOwnership transfer, Type element)
		{
			if (!(JavaObject.Get(array)?.Value is object[] items)) return null;
			var result = Array.CreateInstance(element, items.Length);
			for (int k = 0; k < items.Length; k++) result.SetValue(FromJni(items[k], element), k);
			return result;
		}

		public static void CopyArray<T>(IntPtr src, T[] dest) => GetArray(src, JniHandleOwnership.DoNotTransfer, typeof(T))?.CopyTo(dest, 0);

		public static void CopyArray<T>(T[] src, IntPtr dest)
		{
			if (JavaObject.Get(dest)?.Value is object[] items)
				for (int k = 0; k < items.Length && k < src.Length; k++) items[k] = ToJni(src[k]);
		}
	}
}

namespace Java.Interop
{
	/// <summary>Keeps one implementor of a listener interface per event source: made and set as the listener with the first handler,
	/// unset with the last.</summary>
	public static class EventHelper
	{
		public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			if (!(implementor?.Target is TImplementor impl))
			{
				impl = creator();
				implementor = new WeakReference(impl, true);
				setListener(impl);
			}
			add(impl);
		}

		public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> isEmpty, Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			if (!(implementor?.Target is TImplementor impl)) return;
			remove(impl);
			if (!isEmpty(impl)) return;
			unsetListener(impl);
			implementor = null;
			impl.Dispose();
		}
	}
}
