// Stand-in for Mindscape.Raygun4Net's Xamarin.Android client and for FacebookMonoDroid's Resource
// class: there is no crash-report server here, so reports go to the standard error stream.
using System;

namespace Mindscape.Raygun4Net
{
	public class RaygunClient
	{
		static bool _attached;

		public RaygunClient(string apiKey) { }

		/// <summary>Reports every exception that crashes the main thread.</summary>
		public static void Attach(string apiKey)
		{
			if (_attached) return;
			_attached = true;
			global::Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser += (s, e) => new RaygunClient(apiKey).SendInBackground(e.Exception);
		}

		public void SendInBackground(Exception exception) =>
			Console.Error.WriteLine($"Raygun report: {exception.GetType().FullName}: {exception.Message}");
	}
}

namespace Mindscape.Raygun4Net.Xamarin.Android
{
	public class Resource
	{
		public class String
		{
			public static int library_name;
		}
	}
}

namespace FacebookMonoDroid
{
	public class Resource
	{
		public class String
		{
			public static int library_name;
		}
	}
}
