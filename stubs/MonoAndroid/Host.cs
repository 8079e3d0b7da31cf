// Stand-in for the Android host (the device's runtime): the main thread with its message queue,
// the activity back stack, outside screens, dialogs, resources and assets of the app, and what a
// driver (the launcher or a test) needs to tap, answer and read a screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.Runtime
{
	/// <summary>A screen of another app, opened by an intent that names no activity of this app.</summary>
	public class OutsideScreen
	{
		public Intent Intent;
		public Activity Caller;
		public int RequestCode;
	}

	public sealed class AndroidHost : SynchronizationContext
	{
		static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
		public static new AndroidHost Current { get; private set; }

		readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
		readonly Thread _thread;
		readonly MeterListener _http = new MeterListener();
		long _activeHttp, _asyncVoids, _lastWork = Environment.TickCount64;
		int _shownCrashes;
		volatile bool _busy;

		public Assembly App { get; }
		public string AppDir { get; }
		public string DataDir { get; }
		public string PackageName { get; }
		public string VersionName { get; }
		public bool Online { get; set; } = true;
		public List<Activity> Stack { get; } = new List<Activity>();
		public List<Dialog> Dialogs { get; } = new List<Dialog>();
		public List<string> Crashes { get; } = new List<string>();
		public OutsideScreen Outside { get; private set; }
		public string LastToast { get; internal set; }
		public Activity Top => Stack.LastOrDefault();

		public AndroidHost(Assembly app, string dataDir)
		{
			Current = this;
			App = app;
			AppDir = Path.GetDirectoryName(app.Location);
			DataDir = Path.GetFullPath(dataDir);
			Directory.CreateDirectory(DataDir);
			// System.Environment's Personal folder on Linux follows XDG_DOCUMENTS_DIR.
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", DataDir);
			var manifest = XDocument.Load(Path.Combine(AppDir, "Properties", "AndroidManifest.xml")).Root;
			PackageName = (string)manifest.Attribute("package");
			VersionName = (string)manifest.Attribute(A + "versionName");
			_http.InstrumentPublished = (i, l) => { if (i.Name == "http.client.active_requests") l.EnableMeasurementEvents(i); };
			_http.SetMeasurementEventCallback<long>((i, v, t, s) => { Interlocked.Add(ref _activeHttp, v); Touch(); });
			_http.Start();
			// Like a device, the pool does not make the app wait for threads.
			ThreadPool.SetMinThreads(32, 32);
			_thread = new Thread(Loop) { IsBackground = true, Name = "main" };
			_thread.Start();
		}

		void Touch() => Interlocked.Exchange(ref _lastWork, Environment.TickCount64);

		void Loop()
		{
			SetSynchronizationContext(this);
			foreach (var action in _queue.GetConsumingEnumerable())
			{
				_busy = true;
				try { action(); }
				catch (Exception e) { Crash(e); }
				_busy = false;
				Touch();
			}
		}

		/// <summary>An exception that escapes on the main thread is a crash, as on a device.</summary>
		void Crash(Exception e)
		{
			Crashes.Add($"{e.GetBaseException().GetType().Name}: {e.GetBaseException().Message}");
			Console.Error.WriteLine("CRASH: " + e);
			AndroidEnvironment.Raise(e);
		}

		public bool IsMainThread => Thread.CurrentThread == _thread;
		public override void Post(SendOrPostCallback d, object state) { Touch(); _queue.Add(() => d(state)); }
		public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));
		public override SynchronizationContext CreateCopy() => this;
		public override void OperationStarted() => Interlocked.Increment(ref _asyncVoids);
		public override void OperationCompleted() { Interlocked.Decrement(ref _asyncVoids); Touch(); }

		/// <summary>Runs the action on the main thread: at once when already there, else queued.</summary>
		public void RunOnMain(Action action)
		{
			if (IsMainThread) action();
			else Post(_ => action(), null);
		}

		/// <summary>For the driver: runs the action on the main thread and waits for it.</summary>
		public void Run(Action action)
		{
			if (IsMainThread) { action(); return; }
			var done = new ManualResetEventSlim();
			Post(_ => { try { action(); } finally { done.Set(); } }, null);
			done.Wait();
		}

		/// <summary>Waits until the main thread has had nothing to do for a while, with no request open
		/// and no async void method running unless it waits for the user (a dialog or an outside screen).</summary>
		public void WaitIdle(int quietMs = 100, int timeoutMs = 30000)
		{
			var end = Environment.TickCount64 + timeoutMs;
			while (Environment.TickCount64 < end)
			{
				if (_queue.Count == 0 && !_busy && Interlocked.Read(ref _activeHttp) == 0
					&& (Interlocked.Read(ref _asyncVoids) == 0 || Dialogs.Count > 0 || Outside != null)
					&& Environment.TickCount64 - Interlocked.Read(ref _lastWork) >= quietMs)
					return;
				Thread.Sleep(20);
			}
		}

		public void Launch()
		{
			var launcher = App.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			Run(() => StartActivity(null, new Intent(null, launcher), -1));
		}

		internal void StartActivity(Activity caller, Intent intent, int requestCode)
		{
			RunOnMain(() =>
			{
				var type = intent.Component == null ? null : App.GetType(intent.Component.ClassName);
				if (type == null)
				{
					Outside = new OutsideScreen { Intent = intent, Caller = caller, RequestCode = requestCode };
					return;
				}
				var activity = (Activity)Activator.CreateInstance(type);
				activity.Intent = intent;
				if (Top != null && Top.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
					Destroy(Top);
				// The app's one task, in standard launch mode: ClearTask with NewTask finishes every
				// activity; ClearTop finishes one of the same class and those above it.
				var from = intent.Flags.HasFlag(ActivityFlags.NewTask | ActivityFlags.ClearTask) ? 0
					: intent.Flags.HasFlag(ActivityFlags.ClearTop) ? Stack.FindLastIndex(a => a.GetType() == type) : -1;
				if (from >= 0) Stack.GetRange(from, Stack.Count - from).ForEach(Destroy);
				Stack.Add(activity);
				activity.PerformCreate();
			});
		}

		internal void Finish(Activity activity) => RunOnMain(() => { if (Stack.Contains(activity)) Destroy(activity); });

		/// <summary>Takes the activity off the back stack and destroys it.</summary>
		void Destroy(Activity activity)
		{
			Stack.Remove(activity);
			activity.PerformDestroy();
		}

		/// <summary>Answers the open outside screen whose action starts with kind; "cancel" cancels it.</summary>
		public void Answer(string kind, string answer)
		{
			var screen = Outside;
			if (screen == null || !screen.Intent.Action.StartsWith(kind))
				throw new InvalidOperationException($"no {kind} screen is open");
			Run(() =>
			{
				Outside = null;
				var data = screen.Intent.Answer?.Invoke(answer);
				if (screen.RequestCode >= 0 && screen.Caller != null)
					screen.Caller.PerformResult(screen.RequestCode, data == null ? Result.Canceled : Result.Ok, data);
			});
		}

		/// <summary>The back key: closes an outside screen, does nothing while one of the app's dialogs
		/// (none of them cancelable) is open, else goes to the top activity.</summary>
		public void Back()
		{
			if (Outside != null) { Answer(Outside.Intent.Action, "cancel"); return; }
			if (Dialogs.Count > 0) return;
			Run(() => Top?.OnKeyDown(Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back)));
		}

		/// <summary>Presses a button of the newest dialog that has it.</summary>
		public void Press(string button)
		{
			var dialog = Dialogs.OfType<AlertDialog>().LastOrDefault(d => d.HasButton(button))
				?? throw new InvalidOperationException($"no dialog has a {button} button");
			Run(() => dialog.Press(button));
		}

		/// <summary>A tap on a shown view: a view with no click handler passes it to its parent.</summary>
		public void Tap(string idName) => Run(() =>
		{
			var view = View(idName);
			for (var v = view; v != null; v = v.Parent)
				if (v.Visibility != ViewStates.Visible) throw new InvalidOperationException($"{idName} is not shown");
			if (!view.PerformTap()) throw new InvalidOperationException($"{idName} takes no tap");
		});

		public View View(string idName) => Top?.Root?.Find(ResourceValue("Id", idName))
			?? throw new InvalidOperationException($"no view {idName} on {Top?.GetType().Name}");

		public WebView Web => (WebView)Top?.Root?.All().FirstOrDefault(v => v is WebView) ?? throw new InvalidOperationException("no web view");

		/// <summary>The page's script calls a method of an object it was given, by its exported name.</summary>
		public void Script(string objectName, string method, params object[] args) => Run(() =>
		{
			var target = Web.Interfaces[objectName];
			target.GetType().GetMethods().First(m => m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name == method).Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		});

		/// <summary>One of the launcher's typed commands (see the README).</summary>
		public void Command(string line)
		{
			var w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			string Arg(int i) => w.Length > i ? w[i] : throw new ArgumentException($"{w[0]} needs {i} argument(s)");
			switch (w[0])
			{
				case "tap": Tap(Arg(1)); break;
				case "select": Run(() => ((Spinner)View(Arg(1))).SetSelection(int.Parse(Arg(2)))); break;
				case "page": Script("External", "notify", Arg(1)); break;
				case "link": Run(() => Web.LoadUrl(Arg(1))); break;
				case "signin": case "media": case "share": Answer(w[0], Arg(1)); break;
				case "dialog": Press(Arg(1)); break;
				case "back": Back(); break;
				case "offline": Online = false; break;
				case "online": Online = true; break;
				default: throw new ArgumentException($"unknown command {w[0]}");
			}
		}

		// Resources: the app's Resource class gives each name its value.
		Type _resource;
		internal Type Resource => _resource ??= App.GetTypes().First(t => t.Name == "Resource" && t.GetMethod("UpdateIdValues") != null);
		Type ResourceClass(string kind) => Resource.GetNestedType(kind);

		public int ResourceValue(string kind, string name) =>
			(int)(ResourceClass(kind).GetField(name)?.GetValue(null) ?? throw new InvalidOperationException($"no Resource.{kind}.{name}"));

		public string ResourceName(string kind, int value) =>
			ResourceClass(kind).GetFields().FirstOrDefault(f => f.GetValue(null) is int v && v == value)?.Name;

		/// <summary>The file of a resource, which must exist, as on a device.</summary>
		public string ResourceFile(string kind, string folder, int value, string extension)
		{
			var name = ResourceName(kind, value) ?? throw new InvalidOperationException($"no Resource.{kind} with value {value}");
			var path = Path.Combine(AppDir, "Resources", folder, name + extension);
			if (!File.Exists(path)) throw new FileNotFoundException($"resource {folder}/{name} is missing", path);
			return path;
		}

		public string AssetPath(string path)
		{
			var full = Path.Combine(AppDir, "Assets", path);
			if (!File.Exists(full)) throw new FileNotFoundException($"asset {path} is missing", full);
			return full;
		}

		internal View Inflate(Context context, int layoutId) =>
			Build(context, XDocument.Load(ResourceFile("Layout", "layout", layoutId, ".axml")).Root);

		View Build(Context context, XElement element)
		{
			if (element.Name.LocalName == "include")
				return Inflate(context, ResourceValue("Layout", ((string)element.Attribute("layout")).Split('/')[1]));
			var name = element.Name.LocalName;
			var type = name.Contains('.') ? App.GetType(name) : typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(View).IsAssignableFrom(t));
			if (type == null) throw new InvalidOperationException($"no view class {name}");
			var withAttributes = type.GetConstructor(new[] { typeof(Context), typeof(Android.Util.IAttributeSet) });
			var view = (View)(withAttributes != null ? withAttributes.Invoke(new object[] { context, null }) : Activator.CreateInstance(type, context));
			var id = (string)element.Attribute(A + "id");
			if (id != null) view.Id = ResourceValue("Id", id.Split('/')[1]);
			if (view is TextView text) text.Text = (string)element.Attribute(A + "text");
			foreach (var child in element.Elements())
				((ViewGroup)view).AddView(Build(context, child));
			return view;
		}

		/// <summary>The screen as text: the top activity's visible views, dialogs, toast, outside screen and new crashes.</summary>
		public string Describe()
		{
			var sb = new StringBuilder();
			Run(() =>
			{
				sb.AppendLine("== " + (Top?.GetType().FullName ?? "(no activity)"));
				if (Top?.Root != null) Describe(Top.Root, sb, "  ");
				foreach (var d in Dialogs) sb.AppendLine("dialog: " + d);
				if (LastToast != null) sb.AppendLine("toast: " + LastToast);
				if (Outside != null) sb.AppendLine($"outside screen: {Outside.Intent.Action} {Outside.Intent.Data}");
				foreach (var c in Crashes.Skip(_shownCrashes)) sb.AppendLine("crash: " + c);
				_shownCrashes = Crashes.Count;
			});
			return sb.ToString();
		}

		void Describe(View view, StringBuilder sb, string indent)
		{
			if (view.Visibility != ViewStates.Visible) return;
			var line = view.ToString();
			var id = view.Id == 0 ? null : ResourceName("Id", view.Id);
			if (id != null || line.Length > 0) sb.AppendLine(indent + (id ?? view.GetType().Name) + line);
			if (view is ViewGroup group)
				foreach (var child in group.Children) Describe(child, sb, indent + "  ");
		}
	}
}
