// Stands in for Xam.Plugins.DownloadManager's CrossDownloadManager: fetches the URL over the phone's network into the app's data folder.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ModernHttpClient;
using Plugin.DownloadManager.Abstractions;

namespace Plugin.DownloadManager
{
	public class CrossDownloadManager : IDownloadManager
	{
		public static IDownloadManager Current { get; } = new CrossDownloadManager();

		readonly HttpClient client = new HttpClient(new NativeMessageHandler());

		class DownloadFile : IDownloadFile
		{
			public string Url;
			public IDictionary<string, string> Headers;
			public event PropertyChangedEventHandler PropertyChanged;
			public DownloadFileStatus Status { get; private set; }

			public void SetStatus(DownloadFileStatus status, SynchronizationContext context)
			{
				Status = status;
				void raise(object _) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Status)));
				if (context != null) context.Post(raise, null); else raise(null);
			}
		}

		public IDownloadFile CreateDownloadFile(string url, IDictionary<string, string> headers)
		{
			return new DownloadFile { Url = url, Headers = headers ?? new Dictionary<string, string>() };
		}

		/// <summary>
		/// mobileNetworkAllowed is ignored and the download always starts. The plugin on Android
		/// limits the download to Wi-Fi when the argument is false.
		/// </summary>
		public void Start(IDownloadFile file, bool mobileNetworkAllowed)
		{
			var download = (DownloadFile)file;
			var context = SynchronizationContext.Current;
			download.SetStatus(DownloadFileStatus.RUNNING, null);
			Task.Run(async () =>
			{
				var status = DownloadFileStatus.COMPLETED;
				try
				{
					var request = new HttpRequestMessage(HttpMethod.Get, download.Url);
					foreach (var header in download.Headers)
						request.Headers.TryAddWithoutValidation(header.Key, header.Value);
					using var response = await client.SendAsync(request);
					response.EnsureSuccessStatusCode();
					var path = PathNameForDownloadedFile(file);
					File.WriteAllBytes(path, await response.Content.ReadAsByteArrayAsync());
				}
				catch (Exception)
				{
					status = DownloadFileStatus.FAILED;
				}
				download.SetStatus(status, context);
			});
		}

		public string PathNameForDownloadedFile(IDownloadFile file)
		{
			var download = (DownloadFile)file;
			var name = download.Headers.TryGetValue("filename", out var filename) && filename != "" ? filename : new Uri(download.Url).Segments.Last();
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), name);
		}
	}
}
