// The phone's screen and touch, for stubs/Host and the tests: the page that is shown, its named
// elements, and the touches a person makes (tap, tap in a list's row, type, pick, scroll, tab, back, the
// title bar's back arrow). Nothing of the app lives here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Rg.Plugins.Popup.Services;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public static class Phone
    {
        static Page _printed;

        public static Activity Activity { get; private set; }

        // As Android starts an activity: an intent with the extras (key=value), then create, start, resume.
        public static T Start<T>(params string[] extras) where T : Activity, new()
        {
            var intent = new Intent();
            foreach (var extra in extras)
            {
                var i = extra.IndexOf('=');
                intent.PutExtra(extra.Substring(0, i), extra.Substring(i + 1));
            }
            var activity = new T { Intent = intent };
            Activity = activity;
            _printed = null;
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            return activity;
        }

        // The pages on screen, outermost first: the top modal page (else the main page) and each container's current page.
        public static List<Page> Pages()
        {
            var pages = new List<Page>();
            var modals = Application.Current.NavigationProxy.ModalStack;
            for (var page = modals.Count > 0 ? modals[modals.Count - 1] : Application.Current.MainPage; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                pages.Add(page);
            return pages;
        }

        // The page a touch lands on: the top popup, else the innermost shown page.
        public static Page CurrentPage()
        {
            var popups = PopupNavigation.PopupStack;
            // The stand-in's stack changes under its own lock, from whichever thread an await resumes on.
            lock (popups)
                if (popups.Count > 0)
                    return popups[popups.Count - 1];
            return Pages().LastOrDefault();
        }

        public static T WaitFor<T>(int milliseconds = 10000) where T : Page
        {
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!(CurrentPage() is T) && DateTime.UtcNow < end)
                Thread.Sleep(50);
            return CurrentPage() as T;
        }

        // Waits until the shown page has stayed the same for half a second (at most ten seconds).
        public static void Settle()
        {
            var end = DateTime.UtcNow.AddSeconds(10);
            var page = CurrentPage();
            var since = DateTime.UtcNow;
            while (DateTime.UtcNow < end && DateTime.UtcNow - since < TimeSpan.FromMilliseconds(500))
            {
                Thread.Sleep(50);
                if (CurrentPage() != page)
                {
                    page = CurrentPage();
                    since = DateTime.UtcNow;
                }
            }
        }

        public static void PrintPageIfChanged()
        {
            var page = CurrentPage();
            if (page != _printed)
                Console.WriteLine(Title(page));
            _printed = page;
        }

        public static string Title(Page page) => "PAGE " + page?.GetType().Name + (string.IsNullOrEmpty(page?.Title) ? "" : " \"" + page.Title + "\"");

        // Named elements: the names of the page's NameScope (x:Name, or names the page registers in code), else
        // the StyleId, else (for views built in code) the page's field holding them.
        public static List<KeyValuePair<string, Element>> NamedElements(Page page)
        {
            var scope = NameScope.GetNameScope(page) as NameScope;
            var names = scope == null ? new Dictionary<object, string>()
                : (Dictionary<object, string>)typeof(NameScope).GetField("_values", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scope);
            var fields = new Dictionary<Element, string>();
            for (var type = page.GetType(); type != null && type.Assembly != typeof(Page).Assembly; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.GetValue(page) is Element element && !fields.ContainsKey(element))
                        fields[element] = field.Name;
            var named = new List<KeyValuePair<string, Element>>();
            void Walk(Element element)
            {
                foreach (var child in ((IElementController)element).LogicalChildren)
                {
                    var name = names.TryGetValue(child, out var scoped) ? scoped : child.StyleId ?? (fields.TryGetValue(child, out var field) ? field : null);
                    if (name != null && !(child is Page))
                        named.Add(new KeyValuePair<string, Element>(name, child));
                    if (!(child is Page))
                        Walk(child);
                }
            }
            Walk(page);
            // Named parts outside the view tree: spans of a label's text, gesture recognizers.
            foreach (var scoped in names)
                if (scoped.Key is Element element && !named.Any(n => n.Value == element))
                    named.Add(new KeyValuePair<string, Element>(scoped.Value, element));
            foreach (var shown in page is Rg.Plugins.Popup.Pages.PopupPage ? new List<Page> { page } : Pages())
                foreach (var item in shown.ToolbarItems.Where(item => !named.Any(n => n.Value == item)))
                    named.Add(new KeyValuePair<string, Element>(item.StyleId ?? item.Text, item));
            return named;
        }

        public static Element Find(string name)
        {
            var found = NamedElements(CurrentPage()).FirstOrDefault(n => n.Key == name).Value;
            return found ?? throw new ArgumentException("no element named " + name + " on " + CurrentPage()?.GetType().Name);
        }

        public static string Show()
        {
            var page = CurrentPage();
            var text = new StringBuilder(Title(page)).AppendLine();
            foreach (var tabbed in Pages().OfType<TabbedPage>())
                text.AppendLine("  tabs: " + string.Join(" | ", tabbed.Children.Select(c => c == tabbed.CurrentPage ? "[" + c.Title + "]" : c.Title)));
            foreach (var named in NamedElements(page))
            {
                var element = named.Value;
                var state = (IsShown(element) ? "" : " (hidden)") + (element is VisualElement v && !v.IsEnabled ? " (disabled)" : "");
                text.AppendLine("  " + named.Key + " " + element.GetType().Name + state + ": " + Value(element));
                foreach (var item in Items(element).Cast<object>().Select((item, i) => "    [" + i + "] " + Describe(item)))
                    text.AppendLine(item);
            }
            return text.ToString().TrimEnd();
        }

        static bool IsShown(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e is VisualElement v && !v.IsVisible)
                    return false;
            return true;
        }

        public static string Value(Element element)
        {
            if (element is Label label)
                return label.FormattedText?.ToString() ?? label.Text;
            if (element is Picker picker)
                return picker.SelectedIndex < 0 ? "" : picker.Items[picker.SelectedIndex];
            foreach (var name in new[] { "Text", "IsToggled", "IsChecked", "Date", "SelectedItem", "Source" })
            {
                var property = element.GetType().GetProperties().FirstOrDefault(p => p.Name == name);
                if (property != null)
                    return Describe(property.GetValue(element));
            }
            var items = Items(element);
            return items.Count > 0 ? items.Count + " items" : "";
        }

        static IList Items(Element element)
        {
            if (element is Picker picker)
                return picker.Items.ToList();
            if (element is RadAutoCompleteView box)
                return box.FilteredItems.ToList();
            var property = element.GetType().GetProperties().FirstOrDefault(p => p.Name == "ItemsSource");
            return (property?.GetValue(element) as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
        }

        // An item's own text, else the texts of its string properties.
        static string Describe(object value)
        {
            if (value == null || value is string || value.GetType().GetMethod("ToString", System.Type.EmptyTypes).DeclaringType != typeof(object))
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            return string.Join(", ", value.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.GetIndexParameters().Length == 0)
                .Select(p => p.GetValue(value) as string).Where(s => !string.IsNullOrEmpty(s)));
        }

        // A list's row as the screen draws it: the list's item template filled with the index-th item, the list as its parent.
        public static Element Row(Element list, int index)
        {
            var item = Items(list)[index];
            var template = list.GetType().GetProperty("ItemTemplate")?.GetValue(list) as DataTemplate ?? throw new InvalidOperationException("no rows drawn");
            var row = (Element)(template is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : template).CreateContent();
            row.BindingContext = item;
            row.Parent = list;
            return row;
        }

        // A tap lands on the named view; a button takes it, else the nearest view (it or around it) with a tap gesture.
        public static void Tap(string name) => Tap(Find(name), name);

        // A tap on the named view in the index-th row of the first list of the page whose rows hold that name.
        public static void Tap(string name, int index)
        {
            foreach (var list in NamedElements(CurrentPage()).Select(n => n.Value).Where(e => e.GetType().GetProperty("ItemTemplate")?.GetValue(e) != null).Distinct())
                if (index < Items(list).Count && NameScope.GetNameScope(Row(list, index)) is INameScope scope && scope.FindByName(name) is Element found)
                {
                    Tap(found, name);
                    return;
                }
            throw new ArgumentException("no row " + index + " with an element named " + name + " on " + CurrentPage()?.GetType().Name);
        }

        static void Tap(Element found, string name)
        {
            if (!IsShown(found))
                throw new InvalidOperationException(name + " is hidden");
            for (var element = found; element != null && !(element is Page); element = element.Parent)
            {
                if (element is VisualElement visual && !visual.IsEnabled)
                    throw new InvalidOperationException(name + " is disabled");
                switch (element)
                {
                    case IButtonController button:
                        button.SendClicked();
                        return;
                    case MenuItem item:
                        ((IMenuItemController)item).Activate();
                        return;
                    case Switch toggle:
                        toggle.IsToggled = !toggle.IsToggled;
                        return;
                    case CheckBox box:
                        box.IsChecked = !box.IsChecked;
                        return;
                    case View view when view.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
                        view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);
                        return;
                }
            }
            throw new InvalidOperationException(name + " takes no tap");
        }

        // Typing into an entry, editor or autocomplete box; a date picker takes a date.
        public static void Type(string name, string text)
        {
            var element = Find(name);
            var property = element.GetType().GetProperties().FirstOrDefault(p => p.Name == "Text" && p.CanWrite)
                ?? element.GetType().GetProperties().FirstOrDefault(p => p.Name == "Date" && p.CanWrite)
                ?? throw new InvalidOperationException(name + " takes no text");
            property.SetValue(element, property.PropertyType == typeof(string) ? text : (object)DateTime.Parse(text, CultureInfo.InvariantCulture));
        }

        // Picking the index-th choice: a list row (tapped), a picker entry, a collection item, a suggestion.
        public static void Pick(string name, int index)
        {
            switch (Find(name))
            {
                case Picker picker:
                    picker.SelectedIndex = index;
                    break;
                case ListView list:
                    list.NotifyRowTapped(index, null);
                    break;
                case RadListView list:
                    list.TapItem(Items(list)[index]);
                    break;
                case RadAutoCompleteView box:
                    box.SelectSuggestion(box.FilteredItems[index]);
                    break;
                case SelectableItemsView items:
                    items.SelectedItem = Items(items)[index];
                    break;
                default:
                    throw new InvalidOperationException(name + " has nothing to pick");
            }
        }

        // A finger scrolls the list to its end.
        public static void Scroll(string name)
        {
            if (!(Find(name) is RadListView list))
                throw new InvalidOperationException(name + " does not scroll");
            list.ScrollToEnd();
        }

        public static void Tab(string title)
        {
            var tabbed = Pages().OfType<TabbedPage>().LastOrDefault() ?? throw new InvalidOperationException("no tabs shown");
            tabbed.CurrentPage = tabbed.Children.FirstOrDefault(c => c.Title == title) ?? throw new ArgumentException("no tab " + title);
        }

        // The back key goes to Forms, as MainActivity leaves OnBackPressed to it: the top modal page or the main page
        // handles it (a NavigationPage pops); unhandled, Android closes the activity.
        public static void Back()
        {
            if (!Pages().First().SendBackButtonPressed())
                Activity.Finish();
        }

        // The title bar's back arrow: the innermost navigation page showing its bar over a pushed page pops it.
        public static void Up()
        {
            var navigation = Pages().OfType<NavigationPage>().LastOrDefault(n => n.Navigation.NavigationStack.Count > 1 && NavigationPage.GetHasNavigationBar(n.CurrentPage))
                ?? throw new InvalidOperationException("no back arrow shown");
            navigation.PopAsync();
        }

        // Runs one command line; false when the phone is put away (quit, or the activity finished).
        public static bool Run(string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            try
            {
                switch (words[0])
                {
                    case "quit":
                        return false;
                    case "show":
                        Console.WriteLine(Show());
                        return true;
                    case "tap" when words.Length > 2:
                        Tap(words[1], int.Parse(words[2], CultureInfo.InvariantCulture));
                        break;
                    case "tap":
                        Tap(words[1]);
                        break;
                    case "type":
                        Type(words[1], words.Length > 2 ? words[2] : "");
                        break;
                    case "pick":
                        Pick(words[1], int.Parse(words[2], CultureInfo.InvariantCulture));
                        break;
                    case "tab":
                        Tab(line.Trim().Substring(3).Trim());
                        break;
                    case "scroll":
                        Scroll(words[1]);
                        break;
                    case "back":
                        Back();
                        break;
                    case "up":
                        Up();
                        break;
                    case "camera":
                        // What is held in front of the camera from now on (nothing, without text).
                        Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", line.Trim().Substring(6).Trim() is var text && text.Length > 0 ? text : null);
                        return true;
                    default:
                        Console.WriteLine("commands: show, tap NAME [ROW], type NAME TEXT, pick NAME INDEX, scroll NAME, tab TITLE, back, up, camera [TEXT], quit");
                        return true;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is IndexOutOfRangeException || e is FormatException)
            {
                Console.WriteLine("ERROR " + e.Message);
                return true;
            }
            Settle();
            PrintPageIfChanged();
            return !Activity.IsFinishing;
        }
    }
}
