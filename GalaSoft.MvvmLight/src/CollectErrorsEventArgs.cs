using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace GalaSoft.MvvmLight
{
    /// <summary>
    /// Event arguments that contain the <see cref="Errors"/> property.
    /// </summary>
    public class CollectErrorsEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CollectErrorsEventArgs"/> class.
        /// </summary>
        /// <param name="errors">The <see cref="Errors"/> property.</param>
        public CollectErrorsEventArgs(ConcurrentDictionary<string, List<string>> errors)
        {
            // The reference is stored as is, with no copy and no null check, so handlers see
            // changes made to the same dictionary and a null argument leaves Errors null. Only the
            // dictionary is concurrent; each List<string> is not.
            Errors = errors;
        }

        /// <summary>
        ///  Gets the list of properties and their respective list of errors.
        /// </summary>
        /// <value>
        /// The <see cref="ConcurrentDictionary{TKey, TValue}"/> passed to
        /// the constructor. 
        /// </value>
        public ConcurrentDictionary<string, List<string>> Errors { get; private set; }
    }
}
