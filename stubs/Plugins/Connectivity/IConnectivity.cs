// Stands in for Xam.Plugin.Connectivity's IConnectivity and its event arguments (Plugin.Connectivity.Abstractions).
using System;

namespace Plugin.Connectivity.Abstractions
{
	public interface IConnectivity
	{
		event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
	}

	public class ConnectivityChangedEventArgs : EventArgs
	{
	}
}
