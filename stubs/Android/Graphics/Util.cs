// Stands in for Android.Util (Mono.Android): attribute sets of inflated views, display metrics, units and the log.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Android.Util
{
	public interface IAttributeSet : Android.Runtime.IJavaObject
	{
		int AttributeCount { get; }
		string GetAttributeName(int index);
		string GetAttributeValue(int index);
		/// <summary>The value of an attribute by namespace URI (null for any) and local name, e.g. (res-auto, "MvxBind").</summary>
		string GetAttributeValue(string namespaceUri, string name);
	}

	/// <summary>The attributes of one layout element, as written (references unresolved).</summary>
	sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		readonly XAttribute[] attributes;
		internal XmlAttributeSet(XElement element) { attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray(); }

		public int AttributeCount => attributes.Length;
		public string GetAttributeName(int index) => attributes[index].Name.LocalName;
		public string GetAttributeValue(int index) => attributes[index].Value;
		public string GetAttributeValue(string namespaceUri, string name) =>
			attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri))?.Value;
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density => 1f;
		public float ScaledDensity => 1f;

		/// <summary>"12dp", "14sp", "3px" to pixels.</summary>
		internal float ToPixels(string dimension)
		{
			var number = new string(dimension.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
			float value = float.Parse(number, CultureInfo.InvariantCulture);
			return dimension.EndsWith("sp") ? value * ScaledDensity : dimension.EndsWith("px") ? value : value * Density;
		}
	}

	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

	public static class TypedValue
	{
		public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) =>
			unit == ComplexUnitType.Dip ? value * metrics.Density : unit == ComplexUnitType.Sp ? value * metrics.ScaledDensity : value;
	}

	public static class Log
	{
		public static int Debug(string tag, string msg) { Console.WriteLine($"D/{tag}: {msg}"); return 0; }
	}
}
