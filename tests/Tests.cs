/*
 * Tests the helpers through MVVMLightAndroidView and the static converters: property bindings in
 * each mode, list adapters, click commands, ClearBindings, going back, dialog results and error
 * arguments. Vm counts its Name writes and Command counts its runs, so the tests can tell how many
 * times each side was written. xUnit creates a new LibraryTests instance for every test, so the
 * vm, view, text and button fields start fresh each time.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Views;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xunit;

public class Vm : DialogResultModel<int>
{
	private string name;
	private bool shown;
	public int NameSets;
	public string Name { get => name; set { name = value; NameSets++; RaisePropertyChanged(); } }
	public bool Shown { get => shown; set { shown = value; RaisePropertyChanged(); } }
	public Vm Child { get; set; }
}

public class Command : ICommand
{
	public bool Can;
	public int Runs;
	public event EventHandler CanExecuteChanged;
	public bool CanExecute(object parameter) => Can;
	public void Execute(object parameter) => Runs++;
	/// <summary>
	/// Changes the answer of CanExecute and raises CanExecuteChanged in one step.
	/// </summary>
	public void Set(bool can) { Can = can; CanExecuteChanged?.Invoke(this, EventArgs.Empty); }
}

public class LibraryTests
{
	private readonly Vm vm = new Vm();
	private readonly MVVMLightAndroidView view = new MVVMLightAndroidView(new object());
	private readonly TextView text = new TextView();
	private readonly View button = new View();

	[Fact]
	public void BindFollowsTheSourceAndWritesTwoWayBackWithoutEcho()
	{
		view.Bind(() => vm.Shown, () => text.Visibility, sourceToTargetConverter: AndroidConverters.BoolToViewStatesConverter);
		Assert.Equal(ViewStates.Invisible, text.Visibility);
		vm.Shown = true;
		Assert.Equal(ViewStates.Visible, text.Visibility);

		view.Bind(() => vm.Name, () => text.Text, BindingMode.TwoWay);
		int textSets = 0;
		text.TextChanged += (s, e) => textSets++;
		vm.Name = "source";
		Assert.Equal("source", text.Text);
		text.Text = "typed";
		// Traced: vm.Name = "source" sets NameSets to 1 and textSets to 1; typing sets textSets to
		// 2 and writes back once, so NameSets is 2; the write-back raises PropertyChanged but must
		// not set the text again.
		Assert.Equal(("typed", 2, 2), (vm.Name, vm.NameSets, textSets));
	}

	[Fact]
	public void BindRulesForOneTimeNullAndUnreadablePaths()
	{
		vm.Name = "first";
		view.Bind(() => vm.Name, () => text.Text, BindingMode.OneTime);
		// OneTime, so this later null is expected not to reach the text.
		vm.Name = null;
		Assert.Equal("first", text.Text);

		var other = new TextView();
		// Name is null at this point, so the target null value "none" is what the test expects.
		view.Bind(() => vm.Name, () => other.Text, targetNullValue: "none");
		Assert.Equal("none", other.Text);
		view.Bind(() => vm.Child.Name, () => other.Text, fallbackValue: "fallback");
		Assert.Equal("fallback", other.Text);
		// No target is given; the test only expects this call not to throw.
		view.Bind<string, string>(() => vm.Name);
	}

	[Fact]
	public void BindListMakesRowsAndTellsTheListOfChanges()
	{
		var items = new ObservableCollection<string> { "a" };
		var list = new ListView();
		view.BindList(list, items, (position, item, convertView) => new TextView { Text = position + item });
		int redraws = 0;
		list.Adapter.DataSetChanged += (s, e) => redraws++;
		items.Add("b");
		Assert.Equal("1b", ((TextView)list.Adapter.GetView(1, null, list)).Text);
		items.RemoveAt(0);
		// Traced: RemoveAt(0) moves "b" to position 0, so the row reads "0b"; Add and RemoveAt
		// each cause one redraw, giving 2.
		Assert.Equal((1, 2, "0b"), (list.Adapter.Count, redraws, ((TextView)list.Adapter.GetView(0, null, list)).Text));
	}

	[Fact]
	public void BindClickRunsTheCommandWhenItCanAndReplacesTheEarlierOne()
	{
		var first = new Command();
		// Can starts false, so the button is expected to be disabled and the first click to run
		// nothing.
		view.BindClick(button, first);
		button.PerformClick();
		Assert.Equal((false, 0), (button.Enabled, first.Runs));
		first.Set(true);
		button.PerformClick();
		Assert.Equal((true, 1), (button.Enabled, first.Runs));

		var second = new Command { Can = true };
		view.BindClick(button, second);
		button.PerformClick();
		// The first command should be detached by now: setting it false leaves the button enabled
		// and its Runs at 1.
		first.Set(false);
		Assert.Equal((true, 1, 1), (button.Enabled, first.Runs, second.Runs));
	}

	[Fact]
	public void ClearBindingsReleasesEverythingAndAllowsBindingAgain()
	{
		var command = new Command { Can = true };
		view.Bind(() => vm.Name, () => text.Text, BindingMode.TwoWay);
		view.BindClick(button, command);
		view.ClearBindings();
		vm.Name = "source";
		text.Text = "typed";
		button.PerformClick();
		Assert.Equal(("source", 0), (vm.Name, command.Runs));

		// Default mode, so the text is expected to take "source" at once.
		view.Bind(() => vm.Name, () => text.Text);
		view.BindClick(button, command);
		button.PerformClick();
		Assert.Equal(("source", 1), (text.Text, command.Runs));
	}

	[Fact]
	public void ConvertersFollowTheirStatedRules()
	{
		Assert.Equal(ViewStates.Invisible, AndroidConverters.StringToViewStatesConverter("  "));
		Assert.Equal(ViewStates.Visible, AndroidConverters.StringToGoneViewStatesConverter("  "));
		Assert.True(AndroidConverters.StringToBoolConverter("  "));
		Assert.Equal(ViewStates.Invisible, AndroidConverters.ReverseViewStateConverter(ViewStates.Invisible));
		Assert.Equal(ViewStates.Invisible, AndroidConverters.IntToViewStatesConverter(-1));
		Assert.False(MVVMConverters.BoolInverter(true));
	}

	[Fact]
	public void GoBackPressesBackOnTheHeldActivityOnly()
	{
		// A null activity is expected to make GoBack do nothing rather than throw.
		CurrentActivityHolder.CurrentActivity = null;
		CurrentActivityHolder.GoBack();
		var activity = new Activity();
		CurrentActivityHolder.CurrentActivity = activity;
		CurrentActivityHolder.GoBack();
		Assert.True(activity.IsFinishing);
	}

	[Fact]
	public async Task DialogResultReachesTheAwaitingCode()
	{
		vm.DialogResult.SetResult(7);
		Assert.Equal(7, await vm.DialogResult.Task);
	}

	[Fact]
	public void CollectErrorsHandsOnTheSameDictionary()
	{
		var errors = new ConcurrentDictionary<string, List<string>>();
		// Assert.Same checks that the arguments hold the same dictionary, not a copy.
		Assert.Same(errors, new CollectErrorsEventArgs(errors).Errors);
	}
}
