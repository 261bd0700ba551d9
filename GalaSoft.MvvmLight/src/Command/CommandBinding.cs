using System;
using System.Reflection;
using System.Windows.Input;

namespace GalaSoft.MvvmLight.Command
{
    /// <summary>
    /// Holds plain public fields for one event-to-command link; nothing here validates or connects
    /// them.
    /// </summary>
    public class CommandBinding
    {
        /// <summary>
        /// The delegate attached to the event named by CommandEventInfo.
        /// </summary>
        public Delegate CommandHandler;
        //info for the event to which the command is to be bound (e.g. Button.Click)
        public EventInfo CommandEventInfo;
        //delegate to an event handler in the command object
        public EventHandler CanExecuteChangedHandler;
        //the command to be linked to
        public ICommand Command;
    }
}
