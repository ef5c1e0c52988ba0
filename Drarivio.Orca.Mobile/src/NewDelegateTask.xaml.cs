/*
 * Code-behind for a Xamarin.Forms page whose static helpers let outside code build string lists
 * and bind them to the page's picker and its Telerik autocomplete view. A caller constructs the
 * page, fetches a control through a getter, fills a list with the create and add helpers, then
 * assigns it with SetItemsSource.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewDelegateTask : ContentPage
	{
		public NewDelegateTask()
		{
			// Loads the compiled XAML, which creates taskPicker and autoCompleteView; the getters
			// read these fields.
			InitializeComponent();
		}

		public static void InitializePage(NewDelegateTask newDelegateTask)
		{
			newDelegateTask.InitializeComponent();
		}

		public static System.Collections.Generic.List<string> GetCategory() { return new System.Collections.Generic.List<string>(); }

		public static void AddCategory(System.Collections.Generic.List<string> categories, string x) { categories.Add(x); }

		/// <summary>
		/// Returns the XAML-declared picker so callers can bind a category list to it.
		/// </summary>
		public static Xamarin.Forms.Picker GetTaskPicker(NewDelegateTask newDelegateTask) { return newDelegateTask.taskPicker;  }

		public static void SetItemsSource(Xamarin.Forms.Picker target, System.Collections.IList items) { target.ItemsSource = items; }

		public static Telerik.XamarinForms.Input.RadAutoCompleteView GetAutoCompleteView(NewDelegateTask newDelegateTask) { return newDelegateTask.autoCompleteView; }

		public static System.Collections.Generic.List<string> CreatePeopleList() { return new System.Collections.Generic.List<string>(); }

		public static void AddPerson(System.Collections.Generic.List<string> people, string x) { people.Add(x); }

		/// <summary>
		/// Overload taking IEnumerable rather than IList, so any sequence can be bound to the
		/// autocomplete view.
		/// </summary>
		public static void SetItemsSource(Telerik.XamarinForms.Input.RadAutoCompleteView target, System.Collections.IEnumerable enumerable) { target.ItemsSource = enumerable;  }
	}
}
