using System;

namespace GalaSoft.MvvmLight.Helpers
{
	/// <summary>
	/// Which way a binding carries values. Default acts as OneWay.
	/// </summary>
	public enum BindingMode { Default, OneTime, OneWay, TwoWay }

	/// <summary>
	/// A link between a source property and a target property that can be released.
	/// </summary>
	public abstract class Binding
	{
		public abstract void Detach();
	}

	/// <summary>
	/// A binding made by Extensions.SetBinding.
	/// </summary>
	public class Binding<TSource, TTarget> : Binding
	{
		internal Action detach = () => { };

		public override void Detach()
		{
			detach();
		}
	}
}
