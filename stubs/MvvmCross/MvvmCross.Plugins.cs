// Stands in for the portable parts of MvvmCross's Json, Color, Network.Rest and DownloadCache plugins and of MvvmCross.Localization.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.UI;
using Newtonsoft.Json;

namespace MvvmCross.Plugins.Json
{
	public class MvxJsonConverter : IMvxJsonConverter
	{
		public string SerializeObject(object toSerialise) => JsonConvert.SerializeObject(toSerialise);

		public T DeserializeObject<T>(string inputText) => JsonConvert.DeserializeObject<T>(inputText);
	}
}

namespace MvvmCross.Plugins.Color
{
	// The platform's colour plugin registers this to turn an MvxColor into its own colour.
	public interface IMvxNativeColor
	{
		object ToNative(MvxColor color);
	}

	public abstract class MvxColorValueConverter<T> : MvxValueConverter<T>
	{
		protected abstract MvxColor Convert(T value, object parameter, CultureInfo culture);

		protected override object Convert(T value, Type targetType, object parameter, CultureInfo culture)
		{
			var color = Convert(value, parameter, culture);
			return Mvx.CanResolve<IMvxNativeColor>() ? Mvx.Resolve<IMvxNativeColor>().ToNative(color) : color;
		}
	}
}

namespace MvvmCross.Plugins.Network.Rest
{
	// Registered by the core, never resolved.
	public interface IMvxRestClient
	{
	}

	public class MvxRestClient : IMvxRestClient
	{
	}
}

namespace MvvmCross.Plugins.DownloadCache
{
	public interface IMvxImageCache<T>
	{
		Task<T> RequestImage(string url);
	}

	// Fetches each URL once and keeps the image; the platform gives the network handler and how bytes become a T.
	public class MvxImageCache<T> : IMvxImageCache<T>
	{
		readonly Dictionary<string, Task<T>> _images = new Dictionary<string, Task<T>>();
		readonly HttpClient _client;
		readonly Func<byte[], T> _decode;

		public MvxImageCache(HttpMessageHandler handler, Func<byte[], T> decode)
		{
			_client = new HttpClient(handler);
			_decode = decode;
		}

		public Task<T> RequestImage(string url)
		{
			lock (_images)
			{
				if (!_images.TryGetValue(url, out var image) || image.IsFaulted)
					_images[url] = image = Fetch(url);
				return image;
			}
		}

		async Task<T> Fetch(string url) => _decode(await _client.GetByteArrayAsync(url));
	}
}

namespace MvvmCross.Localization
{
	public interface IMvxTextProvider
	{
		string GetText(string namespaceKey, string typeKey, string name);
		string GetText(string namespaceKey, string typeKey, string name, params object[] formatArgs);
	}

	public interface IMvxLanguageBinder
	{
		string GetText(string entryKey);
	}

	public interface IMvxLocalizedTextSourceOwner
	{
		IMvxLanguageBinder LocalizedTextSource { get; }
	}

	// Looks its keys up in the text provider under its namespace and type names.
	public class MvxLanguageBinder : IMvxLanguageBinder
	{
		readonly string _namespaceName;
		readonly string _typeName;

		public MvxLanguageBinder(Type owningObject) : this(owningObject.Namespace, owningObject.Name) { }

		public MvxLanguageBinder(string namespaceName = null, string typeName = null)
		{
			_namespaceName = namespaceName;
			_typeName = typeName;
		}

		protected virtual IMvxTextProvider TextProvider => Mvx.Resolve<IMvxTextProvider>();

		public string GetText(string entryKey) => TextProvider.GetText(_namespaceName, _typeName, entryKey);
	}

	// Binds a text: the value is the binder, the parameter the key.
	public class MvxLanguageConverter : MvxValueConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> (value as IMvxLanguageBinder)?.GetText(parameter as string);
	}
}
