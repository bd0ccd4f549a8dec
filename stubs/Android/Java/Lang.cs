// Stands in for the Java.Lang, Java.Util, Java.IO and Java.Interop types (Mono.Android) the app calls: plain managed classes.
using System;
using System.Linq;
using Android.Runtime;

namespace Java.Lang
{
	/// <summary>Base of every Java peer; here a plain managed object with an optional handle.</summary>
	public partial class Object : IJavaObject, IDisposable
	{
		System.Array items;

		public Object() { }
		public Object(IntPtr handle, JniHandleOwnership transfer) { SetHandle(handle, transfer); }

		public IntPtr Handle { get; private set; }
		protected void SetHandle(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; JNIEnv.Bind(handle, this); }
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual System.Type ThresholdType => GetType();
		public Class Class => new Class(GetType());

		public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
		protected virtual void Dispose(bool disposing) { }

		public static Object FromArray(Object[] values) => new Object { items = values };
		public static implicit operator Object(Object[] values) => values == null ? null : FromArray(values);
		public T[] ToArray<T>() => items == null ? new T[0] : items.Cast<T>().ToArray();
	}

	public class Class : Object
	{
		readonly System.Type type;
		internal Class(System.Type type) { this.type = type; }
		/// <summary>
		/// This gives the .NET type's full name. The real Class.Name gives the Java class name,
		/// such as java.lang.String.
		/// </summary>
		public string Name => type.FullName;
	}

	public class Throwable : System.Exception, IJavaObject
	{
		public Throwable() { }
		public Throwable(string message) : base(message) { }
		public IntPtr Handle => IntPtr.Zero;
		public void Dispose() { }
	}

	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
	}

	public interface ICharSequence : IJavaObject, IDisposable
	{
		int Length();
	}

	public interface IRunnable : IJavaObject, IDisposable
	{
		void Run();
	}

	public class Enum : Object
	{
		public Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
	}

	public sealed class Void : Object { }
}

namespace Java.Interop
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ExportAttribute : Attribute { }
}

namespace Java.Sql { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }

namespace Java.Nio.Channels { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }
