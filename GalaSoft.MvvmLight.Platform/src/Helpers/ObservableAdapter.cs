using Android.Views;
using Android.Widget;
using System;
using System.Collections.ObjectModel;

namespace GalaSoft.MvvmLight.Helpers
{
	/// <summary>
	/// Shows an ObservableCollection in a list, one template view per item, and tells the list to
	/// redraw when the collection changes.
	/// </summary>
	public class ObservableAdapter<T> : BaseAdapter<T>
	{
		internal ObservableCollection<T> collection;
		internal Func<int, T, View, View> getTemplateDelegate;

		public override int Count => collection.Count;

		public override T this[int position] => collection[position];

		public override long GetItemId(int position) => position;

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return getTemplateDelegate(position, collection[position], convertView);
		}
	}
}
