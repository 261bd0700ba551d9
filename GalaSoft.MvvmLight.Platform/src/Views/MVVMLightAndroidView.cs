/*
 * Tracks the bindings made for one Android screen so they can be undone together. Bind and
 * BindClick record what they create in per-instance collections. ClearBindings detaches every
 * recorded property binding and removes every recorded click command. BindList only assigns an
 * adapter and records nothing, so ClearBindings leaves list adapters in place. Property bindings
 * and list views dispatch on the UI thread, while spinners dispatch on the current thread.
 */
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows.Input;

namespace GalaSoft.MvvmLight.Views
{
	public class MVVMLightAndroidView
	{
		/// <summary>
		/// Source object that every Bind call hands to SetBinding.
		/// </summary>
		private object Context;

		List<Binding> Bindings = new List<Binding>();
		/// <summary>
		/// Keyed by view, so each view holds at most one tracked click command.
		/// </summary>
		Dictionary<View, CommandBinding> CommandBindings = new Dictionary<View, CommandBinding>();

		public List<object> Converters = new List<object>();

		public MVVMLightAndroidView(object context)
		{
			this.Context = context;
		}

		/// <summary>
		/// The converters are passed to SetBinding in the opposite order from this signature, with
		/// source-to-target first.
		/// </summary>
		public void Bind<TSource, TTarget>
		(
			Expression<Func<TSource>> sourcePropertyExpression, 
			Expression<Func<TTarget>> targetPropertyExpression = null, 
			BindingMode mode = BindingMode.Default,
			Func<TTarget, TSource> targetToSourceConverter = null, 
            Func<TSource, TTarget> sourceToTargetConverter = null,
			TSource fallbackValue = default(TSource),
			TSource targetNullValue = default(TSource)
		)
		{
			Bindings.Add(Context.SetBinding(
				sourcePropertyExpression, 
				targetPropertyExpression, 
				mode, 
				fallbackValue, 
				targetNullValue, 
				sourceToTargetConverter, 
				targetToSourceConverter,
				DispatchMode.DispatchOnUIThread
            ));
		}

		public void BindList<T>(ListView targetListView, ObservableCollection<T> observableCollection, Func<int, T, View, View> viewTemplateFunction)
		{
			targetListView.Adapter = observableCollection.GetAdapter(viewTemplateFunction, DispatchMode.DispatchOnUIThread);
		}

		public void BindList<T>(Spinner targetSpinner, ObservableCollection<T> observableCollection, Func<int, T, View, View> viewTemplateFunction)
		{
            targetSpinner.Adapter = observableCollection.GetAdapter(viewTemplateFunction, DispatchMode.DispatchOnCurrentThread);
		}

		public void BindClick(View view, ICommand command)
		{
            // Binding the same view again first removes its earlier command, so only the newest
            // command stays attached and tracked.
            if (CommandBindings.TryGetValue(view, out CommandBinding earlierBinding))
                earlierBinding.RemoveBinding(view);

            view.Click += (s, e) => { /* do nothing */ };

			CommandBindings[view] = view.SetCommand("Click", command);
		}

		public virtual void ClearBindings()
		{
			foreach (Binding binding in Bindings)
				binding.Detach();

			// Both collections are emptied after detaching, so the instance can take new bindings
			// afterwards.
			Bindings.Clear();

			// Removes each click command from the view it was set on.
			foreach (KeyValuePair<View, CommandBinding> entry in CommandBindings)
				entry.Value.RemoveBinding(entry.Key);

			CommandBindings.Clear();
		}
	}
}
