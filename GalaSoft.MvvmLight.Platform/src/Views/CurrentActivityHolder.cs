/*
 * Holds app-wide static navigation state: the current activity and a pending page key, plus a back
 * action that goes through that activity.
 */
using Android.App;

namespace GalaSoft.MvvmLight.Views
{
	public class CurrentActivityHolder
	{
		public static bool CanAbsorbNotifications = false;


		public static Activity CurrentActivity { get; set; }

		public static string NextPageKey { get; set; }

	    /// <summary>
	    /// Does nothing when no activity has been set.
	    /// </summary>
	    public static void GoBack() 
		{
            if (CurrentActivity != null)
		        CurrentActivity.OnBackPressed();
		}
	}
}
