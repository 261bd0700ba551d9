// Stand-in for the Android host (Mono.Android), which can't be had here: only the members that the
// library, its example and its tests call.
using System;

namespace Android.App
{
	public class Activity
	{
		public bool IsFinishing { get; private set; }

		// As on a device, pressing back finishes the activity.
		public virtual void OnBackPressed() => IsFinishing = true;
	}
}

namespace Android.OS
{
	public class Looper
	{
		public static Looper MainLooper { get; } = new Looper();
	}

	public class Handler
	{
		public Handler(Looper looper) { }

		// The stand-in has no message loop, so posted work runs at once.
		public bool Post(Action action)
		{
			action();
			return true;
		}
	}
}

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public class View
	{
		public event EventHandler Click;
		public bool Enabled { get; set; } = true;
		public ViewStates Visibility { get; set; }

		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}
	}

	public class ViewGroup : View { }
}

namespace Android.Widget
{
	using Android.Views;

	public class TextView : View
	{
		private string text;
		public event EventHandler TextChanged;

		public string Text
		{
			get => text;
			set { text = value; TextChanged?.Invoke(this, EventArgs.Empty); }
		}
	}

	public abstract class BaseAdapter
	{
		public event EventHandler DataSetChanged;
		public abstract int Count { get; }
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }
	}

	public class ListView : ViewGroup { public BaseAdapter Adapter { get; set; } }

	public class Spinner : ViewGroup { public BaseAdapter Adapter { get; set; } }
}
