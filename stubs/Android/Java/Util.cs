// Stands in for the Java.Util and Java.IO types (Mono.Android) the app calls: dates, files and streams over .NET.
using System;
using System.IO;

namespace Java.Util
{
	/// <summary>java.util.Date: year counted from 1900, month from 0.</summary>
	public class Date : Java.Lang.Object
	{
		readonly DateTime value;

		public Date(int year, int month, int day) { value = new DateTime(year + 1900, 1, 1).AddMonths(month).AddDays(day - 1); }
		internal Date(DateTime value) { this.value = value; }

		public long Time => new DateTimeOffset(value).ToUnixTimeMilliseconds();
		public int Year => value.Year - 1900;
		public int Month => value.Month - 1;
		internal DateTime Value => value;
	}

	public class Calendar : Java.Lang.Object { }
	public class TimeZone : Java.Lang.Object { }
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public File(string path) { AbsolutePath = path; }
		public string AbsolutePath { get; }
	}

	/// <summary>An open file; the print stand-in hands one out to be written.</summary>
	public class FileDescriptor : Java.Lang.Object
	{
		internal string Path;
	}

	public class IOException : Java.Lang.Exception
	{
		public IOException(string message) : base(message) { }
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}

	public abstract class InputStream : Java.Lang.Object
	{
		protected Stream stream;
		/// <summary>
		/// An empty buffer gives -1 here; Java's read returns 0 for it and -1 only at end of
		/// stream.
		/// </summary>
		public int Read(byte[] buffer) { int n = stream.Read(buffer, 0, buffer.Length); return n == 0 ? -1 : n; }
		public void Close() => stream.Dispose();
	}

	public abstract class OutputStream : Java.Lang.Object
	{
		protected Stream stream;
		public void Write(byte[] buffer, int offset, int count) => stream.Write(buffer, offset, count);
		public void Close() => stream.Dispose();
	}

	public class FileInputStream : InputStream
	{
		public FileInputStream(File file)
		{
			if (file == null || !System.IO.File.Exists(file.AbsolutePath))
				throw new FileNotFoundException(file?.AbsolutePath);
			stream = System.IO.File.OpenRead(file.AbsolutePath);
		}
	}

	public class FileOutputStream : OutputStream
	{
		/// <summary>
		/// Creates or empties the file at the path; Java writes to the open descriptor as it is.
		/// </summary>
		public FileOutputStream(FileDescriptor fd) { stream = System.IO.File.Create(fd.Path); }
	}
}
