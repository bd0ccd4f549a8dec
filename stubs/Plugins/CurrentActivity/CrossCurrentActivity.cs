// Stands in for Plugin.CurrentActivity: the activity in front, as the Android stand-in's back stack knows it.
using Android.App;

namespace Plugin.CurrentActivity
{
	public interface ICurrentActivity
	{
		Activity Activity { get; }
	}

	public static class CrossCurrentActivity
	{
		public static ICurrentActivity Current { get; } = new TopActivity();

		sealed class TopActivity : ICurrentActivity
		{
			public Activity Activity => AndroidHost.Device.TopActivity;
		}
	}
}
