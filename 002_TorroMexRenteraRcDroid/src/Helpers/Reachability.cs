/*
 * Reports whether the device currently has an active, connected network, using the system
 * connectivity service.
 */
using Android.Net;
using Android.Content;

namespace TorroMex.Rentera.Rc.Droid.Helpers
{
    public static class Reachability
    {
        public static bool HasInternetConnection(Android.Content.Context context)
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)context.GetSystemService(Android.Content.Context.ConnectivityService);
            NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
            // No active network gives null, which counts as offline instead of being dereferenced.
            return (activeConnection != null) && activeConnection.IsConnected;
        }
    }
}
