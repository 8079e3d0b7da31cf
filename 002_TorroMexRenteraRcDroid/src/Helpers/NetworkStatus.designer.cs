#pragma warning disable 1591

namespace TorroMex.Rentera.Rc.Droid.Helpers {
	
	
	/// <summary>Represents the type of network connection.</summary>
	public enum NetworkStatus:int {
		/// <summary>Network currently unavailable.</summary>
		NotReachable = 0,
		/// <summary>Using a mobile network.</summary>
		ReachableViaCarrierDataNetwork = 1,
		/// <summary>Using a Wi-Fi network.</summary>
		ReachableViaWiFiNetwork = 2,
	}
}
#pragma warning restore 1591
