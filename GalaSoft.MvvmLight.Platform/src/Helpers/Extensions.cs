using Android.OS;
using Android.Views;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;

namespace GalaSoft.MvvmLight.Helpers
{
	/// <summary>
	/// Creates property bindings, list adapters and event-to-command links.
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// Sets the target property from the source property at once and, unless OneTime, on each
		/// PropertyChanged for it; TwoWay also writes the target's value back on its change event.
		/// </summary>
		public static Binding<TSource, TTarget> SetBinding<TSource, TTarget>(this object target, Expression<Func<TSource>> sourcePropertyExpression, Expression<Func<TTarget>> targetPropertyExpression, BindingMode mode, TSource fallbackValue, TSource targetNullValue, Func<TSource, TTarget> sourceToTargetConverter, Func<TTarget, TSource> targetToSourceConverter, DispatchMode dispatchMode)
		{
			var binding = new Binding<TSource, TTarget>();
			if (targetPropertyExpression == null)
				return binding;

			var sourceMember = (MemberExpression)sourcePropertyExpression.Body;
			var targetMember = (MemberExpression)targetPropertyExpression.Body;
			var sourceProperty = (PropertyInfo)sourceMember.Member;
			var targetProperty = (PropertyInfo)targetMember.Member;
			object source = Owner(sourceMember), view = Owner(targetMember);
			// Set while one side is written, so that its change event is not echoed back.
			bool updating = false;

			Action updateTarget = () =>
			{
				TSource value = source == null ? fallbackValue : (TSource)sourceProperty.GetValue(source) ?? targetNullValue;
				updating = true;
				targetProperty.SetValue(view, sourceToTargetConverter != null ? sourceToTargetConverter(value) : value);
				updating = false;
			};
			updateTarget();

			var notifier = source as INotifyPropertyChanged;
			if (mode == BindingMode.OneTime || notifier == null)
				return binding;

			PropertyChangedEventHandler sourceChanged = (s, e) =>
			{
				if (!updating && e.PropertyName == sourceProperty.Name)
					Dispatch(dispatchMode, updateTarget);
			};
			notifier.PropertyChanged += sourceChanged;
			binding.detach = () => notifier.PropertyChanged -= sourceChanged;

			if (mode != BindingMode.TwoWay)
				return binding;

			EventInfo targetEvent = view.GetType().GetEvent(targetProperty.Name + "Changed");
			Delegate targetChanged = CreateHandler(targetEvent, () =>
			{
				if (updating)
					return;
				var value = (TTarget)targetProperty.GetValue(view);
				updating = true;
				sourceProperty.SetValue(source, targetToSourceConverter != null ? targetToSourceConverter(value) : value);
				updating = false;
			});
			targetEvent.AddEventHandler(view, targetChanged);
			binding.detach += () => targetEvent.RemoveEventHandler(view, targetChanged);
			return binding;
		}

		public static ObservableAdapter<T> GetAdapter<T>(this ObservableCollection<T> collection, Func<int, T, View, View> getTemplateDelegate, DispatchMode dispatchMode)
		{
			var adapter = new ObservableAdapter<T> { collection = collection, getTemplateDelegate = getTemplateDelegate };
			collection.CollectionChanged += (s, e) => Dispatch(dispatchMode, adapter.NotifyDataSetChanged);
			return adapter;
		}

		/// <summary>
		/// Runs the command on the view's event when it can execute, and keeps view.Enabled as
		/// CanExecute says.
		/// </summary>
		public static CommandBinding SetCommand(this View view, string eventName, ICommand command)
		{
			var binding = new CommandBinding
			{
				Command = command,
				CommandEventInfo = view.GetType().GetEvent(eventName),
				CanExecuteChangedHandler = (s, e) => view.Enabled = command.CanExecute(null)
			};
			binding.CommandHandler = CreateHandler(binding.CommandEventInfo, () =>
			{
				if (command.CanExecute(null))
					command.Execute(null);
			});
			binding.CommandEventInfo.AddEventHandler(view, binding.CommandHandler);
			command.CanExecuteChanged += binding.CanExecuteChangedHandler;
			view.Enabled = command.CanExecute(null);
			return binding;
		}

		public static void RemoveBinding(this CommandBinding binding, View view)
		{
			binding.CommandEventInfo.RemoveEventHandler(view, binding.CommandHandler);
			binding.Command.CanExecuteChanged -= binding.CanExecuteChangedHandler;
		}

		internal static void Dispatch(DispatchMode dispatchMode, Action action)
		{
			if (dispatchMode == DispatchMode.DispatchOnUIThread)
				new Handler(Looper.MainLooper).Post(action);
			else
				action();
		}

		// A delegate of the event's handler type that ignores its arguments and runs the action.
		internal static Delegate CreateHandler(EventInfo eventInfo, Action action)
		{
			ParameterExpression[] parameters = Array.ConvertAll(eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters(), p => Expression.Parameter(p.ParameterType));
			return Expression.Lambda(eventInfo.EventHandlerType, Expression.Invoke(Expression.Constant(action)), parameters).Compile();
		}

		// The object left of the member, or null where an object along the path is null.
		private static object Owner(MemberExpression member)
		{
			try
			{
				return Expression.Lambda<Func<object>>(Expression.Convert(member.Expression, typeof(object))).Compile()();
			}
			catch (NullReferenceException)
			{
				return null;
			}
		}
	}
}
