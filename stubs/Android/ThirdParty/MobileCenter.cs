// Stands in for the Mobile Center binding (Microsoft.Azure.Mobile): Start records the app secret and services and sends nothing.
using System;

namespace Microsoft.Azure.Mobile
{
	public static class MobileCenter
	{
		public static string AppSecret { get; private set; }
		public static Type[] Services { get; private set; }

		public static void Start(string appSecret, params Type[] services) { AppSecret = appSecret; Services = services; }
	}
}

namespace Microsoft.Azure.Mobile.Analytics
{
	public static class Analytics { }
}

namespace Microsoft.Azure.Mobile.Crashes
{
	public static class Crashes { }
}
