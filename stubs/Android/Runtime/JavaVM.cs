// Stands in for the Java VM behind JNIEnv (Mono.Android): Java objects in a table of handles, classes by JNI name, member ids, managed peers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Android.Runtime
{
	/// <summary>A Java object behind a handle. The Java side of a library class derives from it under the class's JNI name (Register):
	/// its methods named like the Java ones (first letter upper) and its fields answer JNI calls. Other objects keep fields in a table.</summary>
	[Register("java/lang/Object")]
	class JavaObject
	{
		static readonly ConcurrentDictionary<IntPtr, JavaObject> table = new ConcurrentDictionary<IntPtr, JavaObject>();
		static long last;
		JavaClass javaClass;

		internal readonly ConcurrentDictionary<string, object> Fields = new ConcurrentDictionary<string, object>();
		/// <summary>The managed object bound to this one: the first made with its handle.</summary>
		internal Java.Lang.Object Peer;
		/// <summary>A string's text or an array's elements.</summary>
		internal object Value;

		public JavaObject()
		{
			Handle = (IntPtr)Interlocked.Increment(ref last);
			table[Handle] = this;
		}

		public IntPtr Handle { get; }
		internal JavaClass Class { get => javaClass ??= JavaClass.For(GetType()); set => javaClass = value; }

		/// <summary>References are the handles themselves; objects stay in the table for the life of the process.</summary>
		internal static JavaObject Get(IntPtr handle) => handle != IntPtr.Zero && table.TryGetValue(handle, out var o) ? o : null;
	}

	/// <summary>A Java class: its JNI name and the Java-side type answering for it (its own, else its nearest superclass's).</summary>
	[Register("java/lang/Class")]
	sealed class JavaClass : JavaObject
	{
		static readonly ConcurrentDictionary<string, JavaClass> classes = new ConcurrentDictionary<string, JavaClass>();
		static readonly Dictionary<string, Type> sides = typeof(JavaObject).Assembly.GetTypes()
			.Where(t => t.IsSubclassOf(typeof(JavaObject)) && t.IsDefined(typeof(RegisterAttribute), false)).ToDictionary(JNIEnv.GetJniName);

		internal string Name;
		internal Type Side;

		internal static JavaClass For(Type type) => For(JNIEnv.GetJniName(type), type);
		internal static JavaClass For(string name, Type type = null) => classes.GetOrAdd(name, n => new JavaClass
		{
			Name = n,
			Side = JNIEnv.Chain(type).Select(JNIEnv.GetJniName).Prepend(n).Select(s => sides.GetValueOrDefault(s)).FirstOrDefault(s => s != null),
		});
	}

	/// <summary>A method or field id, the same for the same class, name, signature and staticness.</summary>
	sealed class JavaMember : JavaObject
	{
		static readonly ConcurrentDictionary<(IntPtr, string, string, bool), JavaMember> ids = new ConcurrentDictionary<(IntPtr, string, string, bool), JavaMember>();

		internal string Name, Signature;
		internal bool Static;

		internal static IntPtr Id(IntPtr cls, string name, string signature, bool isStatic) =>
			ids.GetOrAdd((cls, name, signature, isStatic), k => new JavaMember { Name = name, Signature = signature, Static = isStatic }).Handle;
	}

	public static partial class JNIEnv
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		internal static IEnumerable<Type> Chain(Type type) { for (; type != null; type = type.BaseType) yield return type; }

		static Type Named(Type near, string name) => string.IsNullOrEmpty(name) ? null : near.Assembly.GetType(name.Split(',')[0].Trim().Replace('/', '+'));

		/// <summary>A call on a Java object. A virtual call on an object made for a managed type that isn't a bound Java class (a callable wrapper:
		/// implementors, managed subclasses) goes to the handler its Register attributes name; other calls go to the Java side, which answers
		/// a default for what it lacks.</summary>
		static object Dispatch(IntPtr obj, IntPtr method, object[] args, bool isVirtual)
		{
			var m = (JavaMember)JavaObject.Get(method);
			var target = JavaObject.Get(obj);
			var peer = target?.Peer?.GetType();
			if (isVirtual && peer != null && peer.GetCustomAttribute<RegisterAttribute>(false)?.DoNotGenerateAcw != true && Handler(peer, m) is Delegate handler)
				return handler.Method.Invoke(handler.Target, BindingFlags.DoNotWrapExceptions, null, new object[] { IntPtr.Zero, obj }.Concat(args).ToArray(), null);
			string name = char.ToUpperInvariant(m.Name[0]) + m.Name.Substring(1);
			var code = (m.Static ? (target as JavaClass)?.Side : target?.GetType())?.GetMethods(Any).FirstOrDefault(c => c.Name == name && c.IsStatic == m.Static
				&& c.DeclaringType.IsSubclassOf(typeof(JavaObject)) && c.GetParameters().Length == args.Length);
			return ToJni(code?.Invoke(m.Static ? null : target, BindingFlags.DoNotWrapExceptions, null, code.GetParameters().Select((p, i) => FromJni(args[i], p.ParameterType)).ToArray(), null));
		}

		/// <summary>A virtual call made by the Java side.</summary>
		internal static object Call(JavaObject target, string name, string signature, params object[] args) =>
			target == null ? null : Dispatch(target.Handle, JavaMember.Id(target.Class.Handle, name, signature, false), args.Select(ToJni).ToArray(), true);

		static Delegate Handler(Type type, JavaMember m)
		{
			var member = type.GetInterfaces().Prepend(type).SelectMany(t => t.GetMethods(Any))
				.FirstOrDefault(c => c.GetCustomAttribute<RegisterAttribute>() is RegisterAttribute r && r.Name == m.Name && r.Signature == m.Signature);
			var connector = member?.GetCustomAttribute<RegisterAttribute>().Connector?.Split(':', 2);
			var declaring = connector?.Length > 1 ? Named(member.DeclaringType, connector[1]) : member?.DeclaringType;
			return declaring?.GetMethod(connector[0], Any)?.Invoke(null, null) as Delegate;
		}

		static object ToJni(object value) => value is JavaObject o ? o.Handle : value is IJavaObject j ? j.Handle : value is string s ? NewString(s) : value ?? IntPtr.Zero;

		static object FromJni(object value, Type type) =>
			typeof(JavaObject).IsAssignableFrom(type) ? JavaObject.Get((IntPtr)value) :
			typeof(IJavaObject).IsAssignableFrom(type) ? GetObject((IntPtr)value, JniHandleOwnership.DoNotTransfer, type) :
			type == typeof(string) ? GetString((IntPtr)value, JniHandleOwnership.DoNotTransfer) : value;

		static T As<T>(object value) => value is T t ? t : default;

		static FieldInfo FieldOf(JavaObject target, JavaMember m) =>
			(m.Static ? (target as JavaClass)?.Side : target.GetType())?.GetField(m.Name, Any) is FieldInfo f && f.IsStatic == m.Static && f.DeclaringType.IsSubclassOf(typeof(JavaObject)) ? f : null;

		static object GetField(IntPtr obj, IntPtr id)
		{
			var (target, m) = (JavaObject.Get(obj), (JavaMember)JavaObject.Get(id));
			if (target == null) return null;
			return FieldOf(target, m) is FieldInfo f ? ToJni(f.GetValue(m.Static ? null : target)) : target.Fields.GetValueOrDefault(m.Name);
		}

		static void SetFieldValue(IntPtr obj, IntPtr id, object value)
		{
			var (target, m) = (JavaObject.Get(obj), (JavaMember)JavaObject.Get(id));
			if (target == null) return;
			if (FieldOf(target, m) is FieldInfo f) f.SetValue(m.Static ? null : target, FromJni(value, f.FieldType));
			else target.Fields[m.Name] = value;
		}

		static IntPtr New(JavaClass cls)
		{
			var o = cls.Side == null ? new JavaObject() : (JavaObject)Activator.CreateInstance(cls.Side, true);
			o.Class = cls;
			return o.Handle;
		}

		internal static void Bind(IntPtr handle, Java.Lang.Object peer)
		{
			if (JavaObject.Get(handle) is JavaObject o && o.Peer == null) o.Peer = peer;
		}

		/// <summary>The managed peer of a Java object: the one bound to it, else a new one of the type (an interface's invoker)
		/// made through its activation constructor.</summary>
		internal static object GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			var java = JavaObject.Get(handle);
			if (java == null || type.IsInstanceOfType(java.Peer)) return java?.Peer;
			var make = type.IsInterface ? Named(type, type.GetCustomAttribute<RegisterAttribute>()?.Connector) : type;
			return make is { IsAbstract: false } ? make.GetConstructor(Any & ~BindingFlags.Static, new[] { typeof(IntPtr), typeof(JniHandleOwnership) })?.Invoke(BindingFlags.DoNotWrapExceptions, null, new object[] { handle, transfer }, null) : null;
		}
	}
}

namespace Java.Lang
{
	using Android.Runtime;

	public partial class Object
	{
		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T>(handle, transfer);
		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => (T)JNIEnv.GetObject(handle, transfer, typeof(T));
	}
}
