/*
 * Static mapping functions that turn booleans, integers, references and strings into Android
 * ViewStates or booleans, in a shape that fits binding converter delegates. Each one is a pure
 * choice between two or three outcomes and keeps no state.
 */
using Android.Views;
using System;

namespace GalaSoft.MvvmLight.Helpers
{
	public static class AndroidConverters
	{

		public static ViewStates BoolToViewStatesConverter(bool sourceValue)
		{
			return sourceValue ? ViewStates.Visible : ViewStates.Invisible;
		}

		public static ViewStates BoolToGoneViewStateConverter(bool sourceValue)
		{
			return sourceValue ? ViewStates.Visible : ViewStates.Gone;
		}

		public static ViewStates ReverseBoolGoneViewStateConverter(bool sourceValue)
		{
			return sourceValue ? ViewStates.Gone : ViewStates.Visible;
		}

		/// <summary>
		/// Swaps Gone and Visible. Any other value, such as Invisible, maps to Invisible.
		/// </summary>
		public static ViewStates ReverseViewStateConverter(ViewStates sourceValue)
		{
			if (sourceValue == ViewStates.Gone)
				return ViewStates.Visible;
			
			if (sourceValue == ViewStates.Visible)
				return ViewStates.Gone;

			return ViewStates.Invisible;
		}

		public static ViewStates InverseBoolToViewStatesConverter(bool sourceValue)
		{
			return sourceValue ? ViewStates.Invisible : ViewStates.Visible;
		}

		/// <summary>
		/// Only exactly zero shows the view, so both 5 and -1 give Invisible.
		/// </summary>
		public static ViewStates IntToViewStatesConverter(int sourceValue)
		{
			return sourceValue == 0 ? ViewStates.Visible : ViewStates.Invisible;
		}

		public static ViewStates ReferenceToViewStatesConverter(object sourceValue)
		{
			return sourceValue != null ? ViewStates.Visible : ViewStates.Invisible;
		}

		public static ViewStates ReverseReferenceToViewStatesConverter(object sourceValue)
		{
			return sourceValue == null ? ViewStates.Visible : ViewStates.Invisible;
		}

		public static ViewStates ReferenceToGoneViewStatesConverter(object sourceValue)
		{
			return sourceValue != null ? ViewStates.Visible : ViewStates.Gone;
		}


		/// <summary>
		/// Whitespace counts as empty here, so "  " gives Invisible. In
		/// StringToGoneViewStatesConverter, IsNullOrEmpty makes the same "  " Visible.
		/// </summary>
		public static ViewStates StringToViewStatesConverter(String sourceValue)
		{
			return !String.IsNullOrWhiteSpace(sourceValue) ? ViewStates.Visible : ViewStates.Invisible;
		}

		public static ViewStates StringToGoneViewStatesConverter(string sourceValue)
		{
			return !String.IsNullOrEmpty(sourceValue) ? ViewStates.Visible : ViewStates.Gone;
		}

		/// <summary>
		/// Uses the same test as StringToGoneViewStatesConverter, so a whitespace-only string gives
		/// true.
		/// </summary>
		public static bool StringToBoolConverter(string sourceValue)
		{
			return !String.IsNullOrEmpty(sourceValue);
		}

		public static bool ReverseBoolConverter(bool sourceValue)
		{
			return !sourceValue;
		}
	}
}
