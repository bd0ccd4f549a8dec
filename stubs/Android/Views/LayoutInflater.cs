// Stands in for Android.Views.LayoutInflater (Mono.Android): builds view trees from the app's Resources/layout/*.xml at run time.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public class LayoutInflater : Java.Lang.Object
	{
		const string AndroidNs = "http://schemas.android.com/apk/res/android";
		static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();

		internal LayoutInflater(Context context) { Context = context; }

		public Context Context { get; }

		public static LayoutInflater From(Context context) => new LayoutInflater(context);

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

		/// <summary>Builds the layout; with attachToRoot it is added to root and root is returned.</summary>
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			// Any id of the android package (top byte 0x01) gives a bare TextView with id text1,
			// whatever framework layout it names. Android inflates that layout itself.
			if (resource >> 24 == 0x01)
				return Attach(new TextView(Context) { Id = Android.Resource.Id.Text1 }, root, attachToRoot);
			var xml = ResourceTable.Xml(resource);
			// Android throws InflateException for a merge root unless a root is given and
			// attachToRoot is true. Here attachToRoot is not checked.
			if (xml.Name.LocalName == "merge")
			{
				AddChildren(xml, root);
				return root;
			}
			var view = Create(xml);
			AddChildren(xml, view as ViewGroup);
			return Attach(view, root, attachToRoot);
		}

		static View Attach(View view, ViewGroup root, bool attachToRoot)
		{
			if (root == null || !attachToRoot) return view;
			root.AddView(view);
			return root;
		}

		void AddChildren(XElement parent, ViewGroup group)
		{
			foreach (var e in parent.Elements())
			{
				if (e.Name.LocalName == "include")
				{
					var id = ResourceTable.Id("layout", e.Attribute("layout").Value.Split('/').Last());
					// Only android:id is carried over from the include tag. Android also applies
					// the tag's layout_width, layout_height and visibility to the included view.
					var included = Inflate(id, group, false);
					if (included != group)
					{
						int newId = IdOf(e);
						if (newId != -1) included.Id = newId;
						group.AddView(included);
					}
					continue;
				}
				var child = Create(e);
				AddChildren(e, child as ViewGroup);
				group.AddView(child);
			}
		}

		static int IdOf(XElement e)
		{
			var id = e.Attribute(XName.Get("id", AndroidNs))?.Value;
			if (id == null) return -1;
			var parts = id.Split('/');
			return parts[0].Contains("android:") ? ResourceTable.Id("id", parts[1]) : ResourceTable.Id("id", parts.Last());
		}

		/// <summary>Makes one view: the element name is a widget of this stand-in or a view class of a loaded assembly, built with (Context, IAttributeSet).</summary>
		View Create(XElement e)
		{
			var name = e.Name.LocalName == "view" ? e.Attribute("class").Value : e.Name.LocalName;
			var type = TypeOf(name) ?? throw new InflateException($"Binary XML: error inflating class {name}");
			var attrs = new XmlAttributeSet(e);
			var view = (View)Activator.CreateInstance(type, Context, attrs);
			view.Attributes = attrs;
			view.Id = IdOf(e);
			string Attr(string a) => ResourceTable.Resolve(e.Attribute(XName.Get(a, AndroidNs))?.Value);
			view.LayoutParameters = new ViewGroup.LayoutParams(Size(Attr("layout_width")), Size(Attr("layout_height")));
			view.Visibility = Attr("visibility") == "gone" ? ViewStates.Gone : Attr("visibility") == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			if (Attr("enabled") == "false") view.Enabled = false;
			if (view is TextView text)
			{
				if (Attr("text") != null) text.Text = Attr("text");
				if (Attr("hint") != null) text.Hint = Attr("hint");
			}
			if (view is CompoundButton button && Attr("checked") == "true") button.Checked = true;
			return view;
		}

		static int Size(string value) =>
			value == null || value == "wrap_content" ? ViewGroup.LayoutParams.WrapContent :
			value == "match_parent" || value == "fill_parent" ? ViewGroup.LayoutParams.MatchParent :
			(int)Resources.Instance.DisplayMetrics.ToPixels(value);

		/// <summary>Plain names are Android widgets; dotted ones are matched by full name (any case, so java package names match),
		/// then by [Register] name, then by their last part.</summary>
		internal static Type TypeOf(string name) => types.GetOrAdd(name, FindType);

		static Type FindType(string name)
		{
			var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types).Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract).ToList();
			if (!name.Contains('.'))
				return new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => typeof(View).Assembly.GetType(ns + name)).FirstOrDefault(t => t != null)
					?? all.FirstOrDefault(t => t.GetCustomAttribute<Android.Runtime.RegisterAttribute>()?.Name == name)
					?? all.FirstOrDefault(t => t.Name == name);
			var simple = name.Split('.').Last();
			return all.FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
				?? all.FirstOrDefault(t => t.GetCustomAttribute<Android.Runtime.RegisterAttribute>()?.Name.Replace('/', '.') == name)
				?? all.FirstOrDefault(t => t.Name == simple);
		}

		static Type[] Types(Assembly a)
		{
			try { return a.GetTypes(); }
			catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
		}
	}

	public class InflateException : Java.Lang.Exception
	{
		public InflateException(string message) : base(message) { }
	}
}
