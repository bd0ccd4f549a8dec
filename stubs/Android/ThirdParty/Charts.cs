// Stands in for the MikePhil charting binding (MikePhil.Charting, MPAndroidChart): bar and pie chart views that keep their data, description, axes and legend; nothing is drawn.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MikePhil.Charting.Components;
using MikePhil.Charting.Data;
using MikePhil.Charting.Formatter;
using MikePhil.Charting.Interfaces.Datasets;
using MikePhil.Charting.Listener;

namespace MikePhil.Charting.Charts
{
	public abstract class Chart<TData> : ViewGroup where TData : Java.Lang.Object
	{
		protected Chart(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public TData Data { get; set; }
		public Description Description { get; } = new Description();
		public Legend Legend { get; } = new Legend();
		public bool TouchEnabled { get; private set; } = true;
		public IOnChartValueSelectedListenerSupport ValueSelectedListener { get; private set; }
		public Highlight.Highlight[] Highlighted { get; private set; }

		public void SetTouchEnabled(bool enabled) => TouchEnabled = enabled;
		/// <summary>
		/// Does nothing with the offsets. The library pads the chart's drawing area by them.
		/// </summary>
		public void SetExtraOffsets(float left, float top, float right, float bottom) { }
		/// <summary>
		/// The listener is only stored, and nothing in this stub calls it. The library calls it
		/// when a value is tapped or the selection is cleared.
		/// </summary>
		public void SetOnChartValueSelectedListener(IOnChartValueSelectedListenerSupport listener) => ValueSelectedListener = listener;
		public void HighlightValues(Highlight.Highlight[] highs) => Highlighted = highs;
		/// <summary>
		/// This is empty, like NotifyDataChanged and both Animate calls. The library recomputes the
		/// data's bounds and redraws, or animates the drawing over durationMillis.
		/// </summary>
		public void NotifyDataSetChanged() { }
		public void AnimateX(int durationMillis, Animation.Easing.EasingOption easing) { }
		public void AnimateY(int durationMillis, Animation.Easing.EasingOption easing) { }
	}

	[Register("com/github/mikephil/charting/charts/BarChart", DoNotGenerateAcw = true)]
	public class BarChart : Chart<BarData>
	{
		public BarChart(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public BarData BarData => Data;
		public XAxis XAxis { get; } = new XAxis();
		public YAxis AxisLeft { get; } = new YAxis();
		public YAxis AxisRight { get; } = new YAxis();
		public bool DrawBarShadow { get; private set; }
		public bool DrawValueAboveBar { get; private set; }

		public void SetDrawBarShadow(bool enabled) => DrawBarShadow = enabled;
		public void SetDrawValueAboveBar(bool enabled) => DrawValueAboveBar = enabled;
	}

	[Register("com/github/mikephil/charting/charts/PieChart", DoNotGenerateAcw = true)]
	public class PieChart : Chart<PieData>
	{
		public PieChart(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public bool UsePercentValues { get; private set; }
		public bool DrawEntryLabels { get; private set; }
		public bool DrawHoleEnabled { get; set; }
		public float RotationAngle { get; set; }
		public bool RotationEnabled { get; set; }
		public bool HighlightPerTapEnabled { get; set; }

		public void SetUsePercentValues(bool enabled) => UsePercentValues = enabled;
		public void SetDrawEntryLabels(bool enabled) => DrawEntryLabels = enabled;
	}
}

namespace MikePhil.Charting.Components
{
	public abstract class ComponentBase : Java.Lang.Object
	{
		public bool Enabled { get; set; } = true;
		public float TextSize { get; set; }
	}

	public class Description : ComponentBase { }

	public class AxisBase : ComponentBase
	{
		public int LabelCount { get; set; }
		public bool DrawGridLines { get; private set; } = true;
		public IAxisValueFormatter ValueFormatter { get; set; }
		public float AxisMinimum { get; set; }

		public void SetDrawGridLines(bool enabled) => DrawGridLines = enabled;
	}

	public class XAxis : AxisBase
	{
		public enum XAxisPosition { Top, Bottom }

		public XAxisPosition Position { get; set; }
	}

	public class YAxis : AxisBase
	{
		public enum YAxisLabelPosition { OutsideChart, InsideChart }

		public YAxisLabelPosition Position { get; private set; }
		public float SpaceTop { get; set; }

		/// <summary>
		/// The force flag is ignored and the count is kept as given. The library clamps the count
		/// to between 2 and 25 and, with force, draws exactly that many labels.
		/// </summary>
		public void SetLabelCount(int count, bool force) => LabelCount = count;
		public void SetPosition(YAxisLabelPosition position) => Position = position;
	}

	public class Legend : ComponentBase
	{
		public enum LegendVerticalAlignment { Top, Center, Bottom }
		public enum LegendHorizontalAlignment { Left, Center, Right }
		public enum LegendOrientation { Horizontal, Vertical }
		public enum LegendForm { Square, Circle, Line }

		public LegendVerticalAlignment VerticalAlignment { get; set; }
		public LegendHorizontalAlignment HorizontalAlignment { get; set; }
		public LegendOrientation Orientation { get; set; }
		public LegendForm Form { get; set; }
		public bool DrawInside { get; private set; }
		public float FormSize { get; set; }
		public float XEntrySpace { get; set; }
		public float YEntrySpace { get; set; }

		public void SetDrawInside(bool value) => DrawInside = value;
	}
}

namespace MikePhil.Charting.Interfaces.Datasets
{
	public interface IDataSet : IJavaObject
	{
		string Label { get; }
	}
}

namespace MikePhil.Charting.Data
{
	public class Entry : Java.Lang.Object
	{
		public Entry(float x, float y, object data = null) { X = x; Y = y; Data = data; }
		public float X { get; }
		public float Y { get; }
		public object Data { get; }
	}

	public class BarEntry : Entry
	{
		public BarEntry(float x, float y, object data) : base(x, y, data) { }
	}

	public class PieEntry : Entry
	{
		public PieEntry(float value, string label) : base(0, value) { Label = label; }
		public string Label { get; }
		public float Value => Y;
	}

	/// <summary>The entries of one series with its label, colours and value formatter.</summary>
	public abstract class DataSet<T> : Java.Lang.Object, IDataSet where T : Entry
	{
		protected DataSet(List<T> values, string label) { Values = values; Label = label; }
		public List<T> Values { get; set; }
		public string Label { get; }
		public int[] Colors { get; private set; }
		public IValueFormatter ValueFormatter { get; set; }

		public void SetColors(int[] colors) => Colors = colors;
	}

	/// <summary>The bar series; it stays in this namespace, where the app's code that names it looks.</summary>
	public interface IBarDataSet : IDataSet { }

	public class BarDataSet : DataSet<BarEntry>, IBarDataSet
	{
		public BarDataSet(List<BarEntry> values, string label) : base(values, label) { }
	}

	public class PieDataSet : DataSet<PieEntry>
	{
		public enum ValuePosition { InsideSlice, OutsideSlice }

		public PieDataSet(List<PieEntry> values, string label) : base(values, label) { }
		public float SliceSpace { get; set; }
		public float SelectionShift { get; set; }
		public float ValueLinePart1OffsetPercentage { get; set; }
		public float ValueLinePart1Length { get; set; }
		public float ValueLinePart2Length { get; set; }
		public ValuePosition YValuePosition { get; set; }
	}

	/// <summary>The series a chart shows and how their values are written.</summary>
	public abstract class ChartData<T> : Java.Lang.Object where T : IDataSet
	{
		protected ChartData(IList<T> dataSets) { DataSets = dataSets; }
		public IList<T> DataSets { get; }
		public int DataSetCount => DataSets.Count;
		public float ValueTextSize { get; private set; }
		public Color ValueTextColor { get; private set; }
		public IValueFormatter ValueFormatter { get; private set; }

		public T GetDataSetByIndex(int index) => DataSets[index];
		public void SetValueTextSize(float size) => ValueTextSize = size;
		public void SetValueTextColor(Color color) => ValueTextColor = color;
		public void SetValueFormatter(IValueFormatter formatter) => ValueFormatter = formatter;
		public void NotifyDataChanged() { }
	}

	public class BarData : ChartData<IBarDataSet>
	{
		public BarData(List<IBarDataSet> dataSets) : base(dataSets) { }
		public float BarWidth { get; set; }
	}

	public class PieData : ChartData<PieDataSet>
	{
		public PieData(PieDataSet dataSet) : base(new List<PieDataSet> { dataSet }) { }
	}
}

namespace MikePhil.Charting.Formatter
{
	public interface IValueFormatter : IJavaObject
	{
		string GetFormattedValue(float value, Entry entry, int dataSetIndex, Util.ViewPortHandler viewPortHandler);
	}

	public interface IAxisValueFormatter : IJavaObject
	{
		string GetFormattedValue(float value, AxisBase axis);
	}

	/// <summary>Writes a value as a percentage with one decimal, e.g. "42.5 %".</summary>
	public class PercentFormatter : Java.Lang.Object, IValueFormatter
	{
		/// <summary>
		/// The library's percent formatter groups thousands, as in "1,234.5 %". This one writes
		/// "1234.5 %".
		/// </summary>
		public string GetFormattedValue(float value, Entry entry, int dataSetIndex, Util.ViewPortHandler viewPortHandler) => value.ToString("0.0") + " %";
	}
}

namespace MikePhil.Charting.Listener
{
	public interface IOnChartValueSelectedListenerSupport : IJavaObject
	{
		void OnNothingSelected();
		void OnValueSelected(Entry e, Highlight.Highlight h);
	}
}

namespace MikePhil.Charting.Highlight
{
	public class Highlight : Java.Lang.Object { }
}

namespace MikePhil.Charting.Util
{
	public class ViewPortHandler : Java.Lang.Object { }

	public static class ColorTemplate
	{
		public static int HoloBlue => unchecked((int)0xFF33B5E5);
		public static IEnumerable<int> PastelColors => Argb(0xFFB3CDE3, 0xFFFBB4AE, 0xFFCCEBC5, 0xFFDECBE4, 0xFFFED9A6);
		public static IEnumerable<int> JoyfulColors => Argb(0xFFFF7043, 0xFF42A5F5, 0xFFFFCA28, 0xFF66BB6A, 0xFFAB47BC);
		public static IEnumerable<int> MaterialColors => Argb(0xFF26A69A, 0xFFEF5350, 0xFF5C6BC0, 0xFFFFA726, 0xFF8D6E63);

		static IEnumerable<int> Argb(params uint[] colors) { foreach (var c in colors) yield return unchecked((int)c); }
	}
}

namespace MikePhil.Charting.Animation
{
	public static class Easing
	{
		public enum EasingOption { EaseInSine }
	}
}
