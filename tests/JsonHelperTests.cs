using lanlaVo.cs.app.opt.helpers.json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lanlaVo.Tests
{
	// The lenient readers every reply of the server goes through.
	public class JsonHelperTests
	{
		[Fact]
		public void ReadsNumbersAndFlagsFromTextOrNumbers_AndFallsBackOnBlankOrBadValues()
		{
			var json = JObject.Parse("{\"n\":12,\"s\":\"34\",\"blank\":\"\",\"bad\":\"x\",\"f\":\"12.5\",\"zero\":\"0\",\"one\":1,\"t\":\"true\"}");
			Assert.Equal(12, JsonHelper.getInt(json, "n", 5));
			Assert.Equal(34, JsonHelper.getInt(json, "s", 5));
			Assert.Equal(5, JsonHelper.getInt(json, "blank", 5));
			Assert.Equal(5, JsonHelper.getInt(json, "bad", 5));
			Assert.Equal(5, JsonHelper.getInt(json, "missing", 5));
			Assert.Null(JsonHelper.getInt(json, "f", (int?)null));
			Assert.False(JsonHelper.getBoolean(json, "zero", true));
			Assert.True(JsonHelper.getBoolean(json, "one", false));
			Assert.True(JsonHelper.getBoolean(json, "t", false));
			Assert.Equal("34", JsonHelper.getString(json, "s", "d"));
			Assert.Equal("d", JsonHelper.getString(json, "missing", "d"));
		}

		// Timestamps (seconds or milliseconds), the timezone and the nested parts of a reply: JSON
		// null, wrong types and bad text give the default, never an exception.
		[Fact]
		public void ReadsLongsDoublesAndParts_AndFallsBackOnNullWrongTypeOrBadText()
		{
			var json = JObject.Parse("{\"ms\":1700000000000,\"tz\":\"5.5\",\"tzn\":8,\"yes\":\"yes\",\"nil\":null,\"o\":{\"a\":1},\"arr\":[1]}");
			Assert.Equal(1700000000000L, JsonHelper.getLong(json, "ms", 0));
			Assert.Equal(5.5, JsonHelper.getDouble(json, "tz", 8d));
			Assert.Equal(8d, JsonHelper.getDouble(json, "tzn", 0d));
			Assert.Equal(8d, JsonHelper.getDouble(json, "nil", 8d));
			Assert.False(JsonHelper.getBoolean(json, "yes", false));
			Assert.Equal(1, (int)JsonHelper.getJSONObject(json, "o")["a"]);
			Assert.Empty(JsonHelper.getJSONObject(json, "arr"));
			Assert.Empty(JsonHelper.getJSONArray(json, "o"));
			Assert.Empty(JsonHelper.getJSONArray(json, "missing"));
		}

		// The server writes numbers with a point, whatever the phone's locale.
		[Fact]
		public void ReadsDecimalTextTheSameWhereCommaIsTheDecimalMark()
		{
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				Assert.Equal(5.5, JsonHelper.getDouble(JObject.Parse("{\"tz\":\"5.5\"}"), "tz", 8d));
			}
			finally
			{
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}
	}
}
