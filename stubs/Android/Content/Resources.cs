// Stands in for Android.Content.Res (Mono.Android): resources read at run time from the app's Resource class and its Resources folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
	/// <summary>The app's resource ids (its generated Resource class, by reflection) and its Resources folder beside the app's assembly.</summary>
	static class ResourceTable
	{
		static Assembly app;
		static Dictionary<int, (string kind, string name)> names;
		static Dictionary<string, string> values;

		internal static Assembly App
		{
			get => app;
			set { app = value; names = null; values = null; }
		}

		internal static string Folder => System.IO.Path.Combine(System.IO.Path.GetDirectoryName(App.Location), "Resources");

		static IEnumerable<(string kind, string name, int id)> Fields(Type resource) =>
			resource == null ? Enumerable.Empty<(string, string, int)>() :
			from nested in resource.GetNestedTypes()
			from f in nested.GetFields(BindingFlags.Public | BindingFlags.Static)
			where f.FieldType == typeof(int)
			select (Kind(nested.Name), f.Name, (int)f.GetValue(null));

		static string Kind(string nestedName) => nestedName == "Dimension" ? "dimen" : nestedName.ToLowerInvariant();

		static Dictionary<int, (string, string)> Names
		{
			get
			{
				if (names != null) return names;
				var resource = App?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
				names = new Dictionary<int, (string, string)>();
				foreach (var (kind, name, id) in Fields(resource).Concat(Fields(typeof(Android.Resource))))
					names.TryAdd(id, (kind, name));
				return names;
			}
		}

		/// <summary>The id of a resource of one kind ("id", "layout", "string", ...), 0 when none has that name.</summary>
		internal static int Id(string kind, string name) =>
			Names.Where(p => p.Value.Item1 == kind && p.Value.Item2 == name).Select(p => p.Key).FirstOrDefault();

		internal static (string kind, string name) Name(int id) => Names.TryGetValue(id, out var n) ? n : (null, null);

		/// <summary>Reads Resources/&lt;kind&gt;/&lt;name&gt;.xml for a layout or menu id.</summary>
		internal static XElement Xml(int id)
		{
			var (kind, name) = Name(id);
			var path = kind == null ? null : System.IO.Path.Combine(Folder, kind, name + ".xml");
			if (path == null || !File.Exists(path))
				throw new Resources.NotFoundException($"Resource 0x{id:X8} ({kind}/{name}) has no file");
			return XElement.Load(path);
		}

		/// <summary>A value of Resources/values/*.xml (string, color, dimen, integer), following @kind/name references.</summary>
		internal static string Value(string kind, string name)
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				var dir = System.IO.Path.Combine(Folder, "values");
				foreach (var file in Directory.Exists(dir) ? Directory.GetFiles(dir, "*.xml") : new string[0])
					foreach (var e in XElement.Load(file).Elements())
						values[(e.Attribute("type")?.Value ?? e.Name.LocalName) + "/" + e.Attribute("name")?.Value] = e.Value;
			}
			values.TryGetValue(kind + "/" + name, out var v);
			return v;
		}

		/// <summary>Resolves "@string/x" style references in a layout attribute; other text is kept.</summary>
		internal static string Resolve(string text)
		{
			for (int depth = 0; text != null && text.StartsWith("@") && !text.StartsWith("@+") && text.Contains('/') && depth < 8; depth++)
			{
				var parts = text.Substring(1).Split('/');
				var v = Value(parts[0].Replace("android:", ""), parts[1]);
				if (v == null) break;
				text = v;
			}
			return text;
		}

		internal static string Value(int id)
		{
			var (kind, name) = Name(id);
			return Resolve(kind == null ? null : Value(kind, name)) ?? throw new Resources.NotFoundException($"Resource 0x{id:X8} ({kind}/{name}) has no value");
		}
	}

	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources();

		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

		public Color GetColor(int id) => Color.ParseColor(ResourceTable.Value(id));
		public float GetDimension(int id) => DisplayMetrics.ToPixels(ResourceTable.Value(id));
		public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));
		public int GetInteger(int id) => int.Parse(ResourceTable.Value(id), CultureInfo.InvariantCulture);
		/// <summary>
		/// Loads nothing: the drawable only records its id, whereas Android decodes the resource
		/// and throws NotFoundException for an id it lacks.
		/// </summary>
		public Drawable GetDrawable(int id) => new Drawable { ResourceId = id };
		/// <summary>
		/// defPackage is ignored and name must be a bare entry name; Android also accepts the
		/// "package:type/name" form here.
		/// </summary>
		public int GetIdentifier(string name, string defType, string defPackage) => ResourceTable.Id(defType, name);
		public string GetResourceEntryName(int resid) => ResourceTable.Name(resid).name ?? throw new NotFoundException($"Resource 0x{resid:X8} has no name");

		public class Theme : Java.Lang.Object { }

		public class NotFoundException : Java.Lang.Exception
		{
			public NotFoundException(string message) : base(message) { }
		}
	}

	public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

	public class Configuration : Java.Lang.Object
	{
		/// <summary>
		/// Always portrait in this stub; Android reports the screen's current orientation.
		/// </summary>
		public Orientation Orientation => Orientation.Portrait;
	}
}
