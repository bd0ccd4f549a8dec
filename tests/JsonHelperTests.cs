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
	}
}
