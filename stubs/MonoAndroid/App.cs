// Stand-in for Mono.Android's Android.App, Android.Content, Android.OS and Android.Net types that
// the app calls: activities, intents, context services and dialogs, run by AndroidHost.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public bool HardwareAccelerated { get; set; }
	}

	public enum Result { Canceled = 0, Ok = -1 }

	public class Activity : Content.Context
	{
		internal View Root;
		public Content.Intent Intent { get; set; }
		public ScreenOrientation RequestedOrientation { get; set; }

		protected virtual void OnCreate(OS.Bundle savedInstanceState) { }
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Content.Intent data) { }
		protected virtual void OnDestroy() { }
		/// <summary>
		/// The saved state is always null here, while Android passes the bundle saved before it
		/// recreates an activity.
		/// </summary>
		internal void PerformCreate() => OnCreate(null);
		internal void PerformDestroy() => OnDestroy();
		internal void PerformResult(int requestCode, Result resultCode, Content.Intent data) => OnActivityResult(requestCode, resultCode, data);

		/// <summary>The back key finishes the activity unless a subclass handles it.</summary>
		public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			// This stub finishes on key-down, while Android's activity only starts tracking the
			// back key here and finishes through OnBackPressed on key-up.
			if (keyCode != Keycode.Back) return false;
			Finish();
			return true;
		}

		public void SetContentView(int layoutResId) => Root = AndroidHost.Current.Inflate(this, layoutResId);

		public T FindViewById<T>(int id) where T : View => (T)Root?.Find(id);

		public void StartActivityForResult(Content.Intent intent, int requestCode) => AndroidHost.Current.StartActivity(this, intent, requestCode);

		public void Finish() => AndroidHost.Current.Finish(this);
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) { Which = which; }
		public int Which { get; }
	}

	public class Dialog
	{
		public bool IsShowing => AndroidHost.Current.Dialogs.Contains(this);
		public void Show() => AndroidHost.Current.RunOnMain(() => { if (!IsShowing) AndroidHost.Current.Dialogs.Add(this); });
		public void Hide() => AndroidHost.Current.RunOnMain(() => AndroidHost.Current.Dialogs.Remove(this));
		public void Dismiss() => Hide();
	}

	public class AlertDialog : Dialog
	{
		string _title, _message;
		readonly List<(string Text, EventHandler<DialogClickEventArgs> Handler, int Which)> _buttons = new List<(string, EventHandler<DialogClickEventArgs>, int)>();

		int ButtonIndex(string text) => _buttons.FindIndex(b => string.Equals(b.Text, text, StringComparison.OrdinalIgnoreCase));

		internal bool HasButton(string text) => ButtonIndex(text) >= 0;

		/// <summary>A button dismisses the dialog, then its handler runs.</summary>
		internal void Press(string text)
		{
			var button = _buttons[ButtonIndex(text)];
			// Android runs the click listener first and dismisses the dialog after it.
			Hide();
			button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
		}

		public override string ToString() =>
			$"{_title}: {_message} " + string.Join(" ", _buttons.Select(b => $"[{b.Text}]"));

		public class Builder
		{
			readonly AlertDialog _dialog = new AlertDialog();
			public Builder(Content.Context context) { }
			public Builder SetTitle(string title) { _dialog._title = title; return this; }
			public Builder SetMessage(string message) { _dialog._message = message; return this; }
			/// <summary>
			/// Ignored: the host never closes a dialog on the back key, while Android closes a
			/// cancelable one, and dialogs are cancelable by default.
			/// </summary>
			public Builder SetCancelable(bool cancelable) => this;
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _dialog._buttons.Add((text, handler, -1)); return this; }
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _dialog._buttons.Add((text, handler, -2)); return this; }
			public AlertDialog Create() => _dialog;
		}
	}

	public class ProgressDialog : AlertDialog
	{
		public static ProgressDialog Show(Content.Context context, string title, string message, bool indeterminate)
		{
			// The title and message are dropped, so the screen text shows only "progress".
			var dialog = new ProgressDialog();
			dialog.Show();
			return dialog;
		}

		public override string ToString() => "progress";
	}
}

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x4000000, ClearTask = 0x8000 }

	public class ComponentName
	{
		public ComponentName(string className) { ClassName = className; }
		public string ClassName { get; }
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

		public Intent() { }
		public Intent(Context context, Type type) { Component = new ComponentName(type.FullName); }
		public Intent(string action, Net.Uri uri = null) { Action = action; Data = uri; }

		public string Action { get; set; }
		public Net.Uri Data { get; set; }
		public ComponentName Component { get; }
		public ActivityFlags Flags { get; private set; }

		/// <summary>Stand-in only: how an outside screen opened by this intent answers the driver; null means cancelled.</summary>
		public Func<string, Intent> Answer { get; set; }

		public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
		public Intent PutExtra(string name, string value) { _extras[name] = value; return this; }
		public Intent PutExtra(string name, int value) { _extras[name] = value; return this; }
		public string GetStringExtra(string name) => _extras.TryGetValue(name, out var v) ? v as string : null;
		public int GetIntExtra(string name, int defaultValue) => _extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
	}

	public class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string WindowService = "window";

		/// <summary>
		/// Gives the activity itself, while Android gives the process-wide Application.
		/// </summary>
		public Context ApplicationContext => this;
		public Res.AssetManager Assets => Resources.Assets;
		public Res.Resources Resources { get; } = new Res.Resources();
		public string PackageName => AndroidHost.Current.PackageName;
		public PackageManager PackageManager { get; } = new PackageManager();

		/// <summary>
		/// Only these two names give a service, a new one on each call, while Android serves many
		/// more, such as layout_inflater.
		/// </summary>
		public Java.Lang.Object GetSystemService(string name) =>
			name == ConnectivityService ? new Net.ConnectivityManager() : name == WindowService ? new WindowManager() : null;

		public void StartActivity(Intent intent) => AndroidHost.Current.StartActivity(this as App.Activity, intent, -1);
		public void StartActivity(Type type) => StartActivity(new Intent(this, type));
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Unspecified = -1, Portrait = 1 }

	public class PackageInfo
	{
		public string VersionName { get; set; }
	}

	public class PackageManager
	{
		/// <summary>
		/// Ignores the package name and flags, while Android throws NameNotFoundException for a
		/// package that is not installed.
		/// </summary>
		public PackageInfo GetPackageInfo(string packageName, int flags) => new PackageInfo { VersionName = AndroidHost.Current.VersionName };
	}
}

namespace Android.Content.Res
{
	public class AssetManager
	{
		public Stream Open(string path) => File.OpenRead(AndroidHost.Current.AssetPath(path));
	}

	public class Configuration
	{
		public Java.Util.Locale Locale { get; } = new Java.Util.Locale();
	}

	public class Resources
	{
		public static Resources System { get; } = new Resources();
		public AssetManager Assets { get; } = new AssetManager();
		public Configuration Configuration { get; } = new Configuration();
	}
}

namespace Android.OS
{
	public class Bundle { }
}

namespace Android.Net
{
	public class Uri
	{
		readonly string _value;
		Uri(string value) { _value = value; }
		public static Uri Parse(string value) => new Uri(value);
		public override string ToString() => _value;
	}

	public class NetworkInfo
	{
		public bool IsConnected { get; internal set; }
	}

	/// <summary>No active network while the host is switched offline.</summary>
	public class ConnectivityManager : Java.Lang.Object
	{
		public NetworkInfo ActiveNetworkInfo => AndroidHost.Current.Online ? new NetworkInfo { IsConnected = true } : null;
	}
}

namespace Android.Provider
{
	internal static class MediaStore { }
}

namespace Android.Text
{
	internal static class TextUtils { }
}

namespace Android.Text.Method
{
	internal static class MovementMethod { }
}

namespace Android
{
	public class Resource
	{
		public class Layout
		{
			public const int SimpleSpinnerDropDownItem = 17367049;
		}
	}
}

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0 }

	public static class ResourceIdManager
	{
		static bool _updated;

		/// <summary>Lets the app's Resource class hand its values to the libraries' Resource classes, once.</summary>
		public static void UpdateIdValues()
		{
			if (_updated || AndroidHost.Current == null) return;
			_updated = true;
			AndroidHost.Current.Resource.GetMethod("UpdateIdValues").Invoke(null, null);
		}
	}

	public static class Extensions
	{
		public static T JavaCast<T>(this Java.Lang.Object instance) => (T)(object)instance;
	}

	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs(Exception exception) { Exception = exception; }
		public Exception Exception { get; }
	}

	public static class AndroidEnvironment
	{
		/// <summary>Raised for an exception that crashes the main thread.</summary>
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;
		internal static void Raise(Exception e) => UnhandledExceptionRaiser?.Invoke(null, new RaiseThrowableEventArgs(e));
	}
}

namespace Java.Lang
{
	public class Object : IDisposable
	{
		public virtual void Dispose() { }
	}

	public interface IRunnable
	{
		void Run();
	}
}

namespace Java.Interop
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute(string name) { Name = name; }
		public string Name { get; }
	}
}

namespace Java.Util
{
	public class Locale
	{
		/// <summary>The language of the current culture, e.g. "fr" for fr-CA.</summary>
		public string Language => System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
	}
}
