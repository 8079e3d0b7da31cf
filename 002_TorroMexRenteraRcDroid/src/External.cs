/*
 * Lets JavaScript in a web view call back into the app: notify and alert are exported to Java
 * under those names. notify raises GotHybrid with the given URL, and alert shows a short toast.
 */
using System;
using Android.Content;

namespace TorroMex.Rentera.Rc.Droid
{
    public class HybridResponseEventArgs : EventArgs
    {
        private readonly string _url;

        public HybridResponseEventArgs(string url)
        {
            _url = url;
        }
        public string Url { get { return _url; } }
    }
    public class External : Java.Lang.Object, Java.Lang.IRunnable {
        public event EventHandler<HybridResponseEventArgs> GotHybrid;
        private Context _context;

        //For external access from our JS code
        public External(Context context)
        {
            _context = context;
        }

        [Java.Interop.Export("notify")]
        public void notify(string url)
        {
            // With no subscriber the URL is dropped.
            if (GotHybrid != null)
                GotHybrid(this, new HybridResponseEventArgs(url));
        }

        [Java.Interop.Export("alert")]
        public void alert(string message)
        {
            Android.Widget.Toast.MakeText(_context, message, Android.Widget.ToastLength.Short).Show();
        }

        /// <summary>
        /// Run has an empty body; it only satisfies IRunnable.
        /// </summary>
        public void Run() {}
    }
}
