/*
 * Static helper that returns the negation of a boolean.
 */
namespace GalaSoft.MvvmLight.Helpers
{
    public class MVVMConverters
    {
        /// <summary>
        /// Passing true returns false, and false returns true.
        /// </summary>
        public static bool BoolInverter(bool source)
        {
            return !source;
        }
    }
}
