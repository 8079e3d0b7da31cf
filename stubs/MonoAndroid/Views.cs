// Stand-in for Mono.Android's views and widgets (Android.Views, Android.Widget, Android.Webkit,
// Android.Util): no drawing or measuring, only the state that a screen shows and the taps it takes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Util
{
	public interface IAttributeSet { }

	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

	public class DisplayMetrics
	{
		public float Density { get; set; } = 1;
	}
}

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public enum Keycode { Back = 4 }

	public enum KeyEventActions { Down = 0, Up = 1 }

	public class KeyEvent
	{
		public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
	}

	public class Display
	{
		/// <summary>
		/// Unlike Android, where GetMetrics fills the metrics from the screen, this stub leaves
		/// them untouched, so Density keeps its default of 1.
		/// </summary>
		public void GetMetrics(Util.DisplayMetrics metrics) { }
	}

	public interface IWindowManager
	{
		Display DefaultDisplay { get; }
	}

	internal class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display();
	}

	public class View : Java.Lang.Object
	{
		public View(Context context) { Context = context; }
		public Context Context { get; }
		public int Id { get; set; }
		public ViewGroup Parent { get; internal set; }
		public ViewStates Visibility { get; set; }
		public object Tag { get; set; }
		public Color? Background { get; private set; }
		public Animations.Animation Animation { get; private set; }
		public event EventHandler Click;

		public void SetBackgroundColor(Color color) => Background = color;
		public void StartAnimation(Animations.Animation animation) => Animation = animation;

		internal bool PerformTap()
		{
			if (Click == null) return Parent != null && Parent.PerformTap();
			Click(this, EventArgs.Empty);
			return true;
		}

		internal IEnumerable<View> All() =>
			new[] { this }.Concat(this is ViewGroup g ? g.Children.SelectMany(c => c.All()) : Enumerable.Empty<View>());

		internal View Find(int id) => All().FirstOrDefault(v => v.Id == id);

		public override string ToString() => Tag == null ? "" : $" tag={Tag}";
	}

	public class ViewGroup : View
	{
		public ViewGroup(Context context) : base(context) { }
		public List<View> Children { get; } = new List<View>();
		public void AddView(View child) { child.Parent = this; Children.Add(child); }
	}
}

namespace Android.Views.Animations
{
	public class Animation
	{
		internal Animation(string name) { Name = name; }
		public string Name { get; }
	}

	public static class AnimationUtils
	{
		public static Animation LoadAnimation(Context context, int id) =>
			new Animation(System.IO.Path.GetFileNameWithoutExtension(AndroidHost.Current.ResourceFile("Animation", "anim", id, ".xml")));
	}
}

namespace Android.Widget
{
	using Android.Util;
	using Android.Views;

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context) { }
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }
		public FrameLayout(Context context, IAttributeSet attrs) : base(context) { }
		public FrameLayout(Context context, IAttributeSet attrs, int defStyle) : base(context) { }
		protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(null) { }
	}

	public class TextView : View
	{
		public TextView(Context context) : base(context) { }
		public string Text { get; set; }
		public Color TextColor { get; private set; }
		public Typeface Typeface { get; private set; }
		public float TextSize { get; private set; }

		public void SetTextColor(Color color) => TextColor = color;
		/// <summary>
		/// Unlike Android, this stub ignores the style and the unit when setting the typeface and
		/// the size, so the stored size is the raw number passed in.
		/// </summary>
		public void SetTypeface(Typeface typeface, TypefaceStyle style) => Typeface = typeface;
		public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;

		public override string ToString() => $" \"{Text}\"" + base.ToString();
	}

	public class ImageView : View
	{
		public ImageView(Context context) : base(context) { }

		/// <summary>The drawable's name or the bitmap's size.</summary>
		public string Image { get; private set; }
		public Bitmap Bitmap { get; private set; }

		public void SetImageResource(int resId) =>
			Image = System.IO.Path.GetFileNameWithoutExtension(AndroidHost.Current.ResourceFile("Drawable", "drawable", resId, ".png"));

		public void SetImageBitmap(Bitmap bitmap)
		{
			Bitmap = bitmap;
			Image = bitmap == null ? null : $"bitmap {bitmap.Width}x{bitmap.Height}";
		}

		public override string ToString() => Image == null ? base.ToString() : $" [{Image}]" + base.ToString();
	}

	public enum ToastLength { Short = 0, Long = 1 }

	public class Toast
	{
		string _text;
		/// <summary>
		/// The duration is ignored, and Show only records the text on the host instead of putting
		/// anything on screen as Android does.
		/// </summary>
		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { _text = text };
		public void Show() => AndroidHost.Current.LastToast = _text;
	}

	public class ArrayAdapter
	{
		readonly IList _items;

		/// <summary>The item layout must exist, as on a device.</summary>
		public ArrayAdapter(Context context, int textViewResourceId, IList items)
		{
			AndroidHost.Current.ResourceFile("Layout", "layout", textViewResourceId, ".axml");
			_items = items;
		}

		public int Count => _items.Count;
		public object GetItem(int position) => _items[position];
		/// <summary>
		/// Unlike Android, which keeps this layout for the drop-down items, this stub discards the
		/// resource.
		/// </summary>
		public void SetDropDownViewResource(int resource) { }
	}

	public class AdapterView : ViewGroup
	{
		public AdapterView(Context context) : base(context) { }

		public class ItemSelectedEventArgs : EventArgs
		{
			public ItemSelectedEventArgs(int position) { Position = position; }
			public int Position { get; }
		}
	}

	public class Spinner : AdapterView
	{
		public Spinner(Context context) : base(context) { }
		public ArrayAdapter Adapter { get; set; }
		public int SelectedItemPosition { get; private set; }
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		public object GetItemAtPosition(int position) => Adapter.GetItem(position);

		/// <summary>The selection is reported through the main thread's queue, as on a device.</summary>
		public void SetSelection(int position)
		{
			SelectedItemPosition = position;
			AndroidHost.Current.Post(_ => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position)), null);
		}

		public override string ToString() =>
			$" <{string.Join(", ", Enumerable.Range(0, Adapter?.Count ?? 0).Select(i => i == SelectedItemPosition ? $"*{GetItemAtPosition(i)}" : $"{GetItemAtPosition(i)}"))}>";
	}
}

namespace Android.Webkit
{
	public class WebChromeClient : Java.Lang.Object { }

	public class WebViewClient : Java.Lang.Object { }

	public class WebSettings
	{
		public enum PluginState { On = 0, OnDemand = 1, Off = 2 }
		public bool JavaScriptEnabled { get; set; }
		public PluginState Plugins { get; private set; }
		public void SetPluginState(PluginState state) => Plugins = state;
	}

	/// <summary>Keeps the page's address, its history and the scripts run in it; runs no script itself.</summary>
	public class WebView : Views.ViewGroup
	{
		public WebView(Context context) : base(context) { }
		public WebSettings Settings { get; } = new WebSettings();
		public List<string> History { get; } = new List<string>();
		public List<string> Scripts { get; } = new List<string>();
		public Dictionary<string, Java.Lang.Object> Interfaces { get; } = new Dictionary<string, Java.Lang.Object>();
		public string Url => History.LastOrDefault();

		/// <summary>
		/// Android installs these clients to receive page and browser callbacks; this stub discards
		/// them, so nothing is called back.
		/// </summary>
		public void SetWebChromeClient(WebChromeClient client) { }
		public void SetWebViewClient(WebViewClient client) { }
		public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => Interfaces[interfaceName] = obj;

		public void LoadUrl(string url)
		{
			if (url.StartsWith("javascript:")) { Scripts.Add(url.Substring("javascript:".Length)); return; }
			const string assets = "file:///android_asset/";
			if (url.StartsWith(assets)) AndroidHost.Current.AssetPath(url.Substring(assets.Length));
			History.Add(url);
			Scripts.Clear();
		}

		public bool CanGoBack() => History.Count > 1;

		public void GoBack()
		{
			// Android's GoBack does nothing when there is no earlier page; this stub always
			// removes the last entry, so it throws on an empty history.
			History.RemoveAt(History.Count - 1);
			Scripts.Clear();
		}

		public override string ToString() => $" url={Url}" + string.Concat(Scripts.Select(s => "\n      script: " + s));
	}
}
