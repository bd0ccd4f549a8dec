// Stands in for Xam.Plugins.DownloadManager's IDownloadManager, IDownloadFile and DownloadFileStatus (Plugin.DownloadManager.Abstractions).
using System.Collections.Generic;
using System.ComponentModel;

namespace Plugin.DownloadManager.Abstractions
{
	public interface IDownloadManager
	{
		IDownloadFile CreateDownloadFile(string url, IDictionary<string, string> headers);
		void Start(IDownloadFile file, bool mobileNetworkAllowed);
		/// <summary>
		/// A method here, where the plugin has a settable Func property.
		/// </summary>
		string PathNameForDownloadedFile(IDownloadFile file);
	}

	public interface IDownloadFile : INotifyPropertyChanged
	{
		DownloadFileStatus Status { get; }
	}

	public enum DownloadFileStatus
	{
		INITIALIZED, RUNNING, COMPLETED, CANCELED, FAILED
	}
}
