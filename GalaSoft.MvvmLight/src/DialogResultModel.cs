namespace GalaSoft.MvvmLight
{
    using System.Threading.Tasks;

    /// <summary>
    /// Represents a generic model that can return a result of type <typeparamref name="T"/> after a dialog or 
    /// operation is completed.
    /// </summary>
    /// <typeparam name="T">Query result type.</typeparam>
    public abstract class DialogResultModel<T> : ViewModelBase
    {
        /// <summary>
        /// Gets or sets TaskCompletionSource instance storing task dialog result.
        /// </summary>
        public TaskCompletionSource<T> DialogResult { get; set; } = new TaskCompletionSource<T>();
    }
}
