/*
 * Chooses whether updates run on the calling thread or the UI thread.
 */
namespace GalaSoft.MvvmLight.Helpers
{
    public enum DispatchMode { DispatchOnCurrentThread, DispatchOnUIThread }
}
