// Stands in for the Android framework's Android.Resource ids and Android.Manifest permission names (Mono.Android).
namespace Android
{
	public sealed class Resource
	{
		public sealed class Id
		{
			public const int Message = 0x0102000b, Title = 0x01020016, Content = 0x01020002, Text1 = 0x01020014, Button1 = 0x01020019, Button2 = 0x0102001a, Home = 0x0102002c;
		}

		/// <summary>Framework layouts: each is one TextView with id Text1.</summary>
		public sealed class Layout
		{
			public const int SimpleListItem1 = 0x01090003, SimpleSpinnerItem = 0x01090008, SimpleSpinnerDropDownItem = 0x01090009;
		}
	}

	public sealed class Manifest
	{
		public sealed class Permission
		{
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION", ReadPhoneState = "android.permission.READ_PHONE_STATE",
				CallPhone = "android.permission.CALL_PHONE", ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE",
				WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}
