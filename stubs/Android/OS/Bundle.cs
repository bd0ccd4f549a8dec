// Stands in for Android.OS Bundle, Parcel and the parcelable interfaces (Mono.Android): values kept in memory.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object, IParcelable
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		T Get<T>(string key, T fallback) => values.TryGetValue(key, out var v) && v is T t ? t : fallback;

		public void PutInt(string key, int value) => values[key] = value;
		public void PutString(string key, string value) => values[key] = value;
		public void PutBoolean(string key, bool value) => values[key] = value;
		public void PutLong(string key, long value) => values[key] = value;
		public void PutParcelable(string key, IParcelable value) => values[key] = value;
		public void PutParcelableArrayList(string key, IList<IParcelable> value) => values[key] = value?.ToList();
		public bool ContainsKey(string key) => values.ContainsKey(key);
		public ICollection<string> KeySet() => values.Keys.ToList();
		public int GetInt(string key, int fallback = 0) => Get(key, fallback);
		public string GetString(string key, string fallback = null) => Get(key, fallback);
		public bool GetBoolean(string key) => Get(key, false);
		public long GetLong(string key, long fallback = 0) => Get(key, fallback);
		public Java.Lang.Object GetParcelable(string key) => Get<object>(key, null) as Java.Lang.Object;
		public IList<IParcelable> GetParcelableArrayList(string key) => Get<List<IParcelable>>(key, null);

		public int DescribeContents() => 0;
		/// <summary>
		/// Queues this very instance in the parcel, whereas Android writes the bundle's keys and
		/// values into it.
		/// </summary>
		public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags) => dest.Write(this);
	}

	public class PersistableBundle : Java.Lang.Object { }

	public enum ParcelableWriteFlags { None = 0 }

	public interface IParcelable : IJavaObject
	{
		int DescribeContents();
		void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
	}

	public interface IParcelableCreator : IJavaObject
	{
		Java.Lang.Object CreateFromParcel(Parcel source);
		Java.Lang.Object[] NewArray(int size);
	}

	/// <summary>Values read back in the order they were written.</summary>
	public sealed class Parcel : Java.Lang.Object
	{
		readonly Queue<object> data = new Queue<object>();

		internal void Write(object value) => data.Enqueue(value);
		T Read<T>() => data.Count > 0 ? (T)data.Dequeue() : default(T);

		public void WriteString(string value) => Write(value);
		public void WriteInt(int value) => Write(value);
		public void WriteLong(long value) => Write(value);
		public string ReadString() => Read<string>();
		public int ReadInt() => Read<int>();
		public long ReadLong() => Read<long>();

		public void WriteTypedList<T>(IList<T> list) where T : IParcelable
		{
			Write(list?.Count ?? -1);
			// Items follow the count directly here; Android's writeTypedList writes 1, or 0 for a
			// null item, before each one.
			foreach (var item in list ?? new T[0])
				item.WriteToParcel(this, ParcelableWriteFlags.None);
		}

		public void ReadTypedList(IList list, IParcelableCreator creator)
		{
			list.Clear();
			for (int n = ReadInt(); n > 0; n--)
				list.Add(creator.CreateFromParcel(this));
		}
	}

	public class CancellationSignal : Java.Lang.Object
	{
		public bool IsCanceled { get; internal set; }
	}

	public class ParcelFileDescriptor : Java.Lang.Object
	{
		internal ParcelFileDescriptor(string path) { FileDescriptor = new Java.IO.FileDescriptor { Path = path }; }
		public Java.IO.FileDescriptor FileDescriptor { get; }
	}

	public interface IBinder : IJavaObject { }

	public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, O = 26 }

	public static class Build
	{
		public static class VERSION
		{
			/// <summary>A phone on Android 8 (API 26): new enough for the run-time permission flow.</summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.O;
		}
	}
}
