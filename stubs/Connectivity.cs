// Stand-in for the Xam.Plugin.Connectivity package, which no registry here serves. It raises
// ConnectivityChanged when this machine's network availability changes, and when the stand-in
// phone is told that the connection is lost or back.
using System;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}

namespace Plugin.Connectivity
{
    public class CrossConnectivity
    {
        public static CrossConnectivity Current { get; } = new CrossConnectivity();

        CrossConnectivity()
        {
            NetworkChange.NetworkAvailabilityChanged += (sender, e) => Raise(e.IsAvailable);
        }

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public void Raise(bool isConnected)
        {
            ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = isConnected });
        }
    }
}
