// Stands in for Xam.Plugin.Connectivity's CrossConnectivity: reports this machine's network changes.
using System;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
	public class CrossConnectivity : IConnectivity
	{
		public static IConnectivity Current { get; } = new CrossConnectivity();

		public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

		public CrossConnectivity()
		{
			// Event arguments here carry no IsConnected, unlike the plugin's.
			NetworkChange.NetworkAvailabilityChanged += (s, e) => ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs());
		}
	}
}
