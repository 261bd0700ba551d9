// Plays an app's part: binds a view model to stand-in Android views and uses each part of the library once.
using Android.App;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Views;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

var activity = new Activity();
// The holder gets the activity so that GoBack near the end has one to act on.
CurrentActivityHolder.CurrentActivity = activity;
var vm = new PersonViewModel();
var view = new MVVMLightAndroidView(activity);
var title = new TextView();
var nameBox = new TextView();
var badge = new View();
var list = new ListView();
var save = new View();
var items = new ObservableCollection<string> { "first" };

view.Bind(() => vm.Title, () => title.Text, BindingMode.OneWay);
// Title is OneWay and Name TwoWay, so only the name box can write back.
view.Bind(() => vm.Name, () => nameBox.Text, BindingMode.TwoWay);
view.Bind(() => vm.Active, () => badge.Visibility, sourceToTargetConverter: AndroidConverters.BoolToGoneViewStateConverter);
view.BindList(list, items, (position, item, convertView) => new TextView { Text = item });
// Name is still null here, so SaveCommand.CanExecute is false when the click is bound.
view.BindClick(save, new SaveCommand(vm));
Show("bound");
vm.Title = "Profile";
vm.Name = "Ada";
vm.Active = true;
Show("view model changed");
// Setting Text raises TextChanged, the event the TwoWay Name binding can follow.
nameBox.Text = "Grace";
Show("typed into the name box");
items.Add("second");
Show("item added");
// Name is not empty now, so the click runs Execute and Saves goes from 0 to 1.
save.PerformClick();
Show("save clicked");
view.ClearBindings();
vm.Title = "Unbound";
save.PerformClick();
Show("cleared, then title changed and save clicked");
CurrentActivityHolder.GoBack();
Console.WriteLine($"went back: activity finishing={activity.IsFinishing}");
// The task is completed before it is awaited, so the await returns true at once.
vm.DialogResult.SetResult(true);
Console.WriteLine($"dialog result: {await vm.DialogResult.Task}");

// Reads list.Adapter, so it must only run after BindList has given the list an adapter.
void Show(string step) => Console.WriteLine($"{step}: title={title.Text}, name={nameBox.Text}, badge={badge.Visibility}, rows={list.Adapter.Count}, save enabled={save.Enabled}; vm name={vm.Name}, saves={vm.Saves}");

class PersonViewModel : DialogResultModel<bool>
{
	private string title, name;
	private bool active;
	public int Saves;
	public string Title { get => title; set { title = value; RaisePropertyChanged(); } }
	public string Name { get => name; set { name = value; RaisePropertyChanged(); } }
	public bool Active { get => active; set { active = value; RaisePropertyChanged(); } }
}

class SaveCommand : ICommand
{
	private readonly PersonViewModel vm;

	public SaveCommand(PersonViewModel vm)
	{
		this.vm = vm;
		// Every change of the view model is passed on as CanExecuteChanged, not only changes of
		// Name.
		vm.PropertyChanged += (s, e) => CanExecuteChanged?.Invoke(this, e);
	}

	public event EventHandler CanExecuteChanged;
	public bool CanExecute(object parameter) => !string.IsNullOrEmpty(vm.Name);
	public void Execute(object parameter) => vm.Saves++;
}
