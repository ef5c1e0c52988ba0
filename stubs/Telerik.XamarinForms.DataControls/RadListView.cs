// Stands in for Telerik UI's RadListView (Telerik.XamarinForms.DataControls): a Forms view that holds
// its items, item template, layout, styles, selection and user commands; the host taps an item with TapItem
// and scrolls to the end of the list with ScrollToEnd.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Xamarin.Forms;
using SelectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode;

namespace Telerik.XamarinForms.DataControls
{
    /// <summary>
    /// Nothing draws this view: items, templates, layout, styles, scroll bar and swipe settings are
    /// only stored, whereas Telerik's control renders them through its native list.
    /// </summary>
    public class RadListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadListView), null,
                propertyChanged: (b, o, n) => ((RadListView)b).OnItemsSourceChanged(o as INotifyCollectionChanged, n as INotifyCollectionChanged));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RadListView), null);

        public static readonly BindableProperty ItemSwipeContentTemplateProperty =
            BindableProperty.Create(nameof(ItemSwipeContentTemplate), typeof(DataTemplate), typeof(RadListView), null);

        public static readonly BindableProperty LayoutDefinitionProperty =
            BindableProperty.Create(nameof(LayoutDefinition), typeof(ListViewLayoutBase), typeof(RadListView), null);

        public static readonly BindableProperty ItemStyleProperty =
            BindableProperty.Create(nameof(ItemStyle), typeof(ListViewItemStyle), typeof(RadListView), null);

        public static readonly BindableProperty IsItemSwipeEnabledProperty =
            BindableProperty.Create(nameof(IsItemSwipeEnabled), typeof(bool), typeof(RadListView), false);

        public static readonly BindableProperty SwipeOffsetProperty =
            BindableProperty.Create(nameof(SwipeOffset), typeof(Thickness), typeof(RadListView), default(Thickness));

        public static readonly BindableProperty SwipeThresholdProperty =
            BindableProperty.Create(nameof(SwipeThreshold), typeof(double), typeof(RadListView), 0d);

        public static readonly BindableProperty SelectionGestureProperty =
            BindableProperty.Create(nameof(SelectionGesture), typeof(SelectionGesture), typeof(RadListView), SelectionGesture.Tap);

        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(RadListView), SelectionMode.Single,
                propertyChanged: (b, o, n) => { if ((SelectionMode)n == SelectionMode.None) ((RadListView)b).SelectedItems.Clear(); });

        public static readonly BindableProperty IsLoadOnDemandEnabledProperty =
            BindableProperty.Create(nameof(IsLoadOnDemandEnabled), typeof(bool), typeof(RadListView), false);

        public static readonly BindableProperty LoadOnDemandModeProperty =
            BindableProperty.Create(nameof(LoadOnDemandMode), typeof(LoadOnDemandMode), typeof(RadListView), LoadOnDemandMode.Automatic);

        public static readonly BindableProperty VerticalScrollBarVisibilityProperty =
            BindableProperty.Create(nameof(VerticalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(RadListView), ScrollBarVisibility.Default);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate ItemSwipeContentTemplate
        {
            get => (DataTemplate)GetValue(ItemSwipeContentTemplateProperty);
            set => SetValue(ItemSwipeContentTemplateProperty, value);
        }

        public ListViewLayoutBase LayoutDefinition
        {
            get => (ListViewLayoutBase)GetValue(LayoutDefinitionProperty);
            set => SetValue(LayoutDefinitionProperty, value);
        }

        public ListViewItemStyle ItemStyle
        {
            get => (ListViewItemStyle)GetValue(ItemStyleProperty);
            set => SetValue(ItemStyleProperty, value);
        }

        public bool IsItemSwipeEnabled
        {
            get => (bool)GetValue(IsItemSwipeEnabledProperty);
            set => SetValue(IsItemSwipeEnabledProperty, value);
        }

        public Thickness SwipeOffset
        {
            get => (Thickness)GetValue(SwipeOffsetProperty);
            set => SetValue(SwipeOffsetProperty, value);
        }

        public double SwipeThreshold
        {
            get => (double)GetValue(SwipeThresholdProperty);
            set => SetValue(SwipeThresholdProperty, value);
        }

        public SelectionGesture SelectionGesture
        {
            get => (SelectionGesture)GetValue(SelectionGestureProperty);
            set => SetValue(SelectionGestureProperty, value);
        }

        public SelectionMode SelectionMode
        {
            get => (SelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        public bool IsLoadOnDemandEnabled
        {
            get => (bool)GetValue(IsLoadOnDemandEnabledProperty);
            set => SetValue(IsLoadOnDemandEnabledProperty, value);
        }

        public LoadOnDemandMode LoadOnDemandMode
        {
            get => (LoadOnDemandMode)GetValue(LoadOnDemandModeProperty);
            set => SetValue(LoadOnDemandModeProperty, value);
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty);
            set => SetValue(VerticalScrollBarVisibilityProperty, value);
        }

        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        public ObservableCollection<ListViewUserCommand> Commands { get; } = new ObservableCollection<ListViewUserCommand>();

        public RadListView()
        {
            Commands.CollectionChanged += (s, e) => OnBindingContextChanged();
        }

        // The user commands take the list's binding context, as its children would.
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var command in Commands)
                SetInheritedBindingContext(command, BindingContext);
        }

        // Items that leave the list leave the selection too.
        void OnItemsSourceChanged(INotifyCollectionChanged oldItems, INotifyCollectionChanged newItems)
        {
            if (oldItems != null)
                oldItems.CollectionChanged -= OnItemsChanged;
            if (newItems != null)
                newItems.CollectionChanged += OnItemsChanged;
            OnItemsChanged(this, null);
        }

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var items = ItemsSource?.Cast<object>().ToList();
            foreach (var item in SelectedItems.ToList())
                if (items == null || !items.Contains(item))
                    SelectedItems.Remove(item);
        }

        public event EventHandler<ItemTapEventArgs> ItemTapped;

        /// <summary>
        /// Never raised in this stub; Telerik raises it when a swipe on an item finishes.
        /// </summary>
        public event EventHandler<ItemSwipeCompletedEventArgs> ItemSwipeCompleted;

        /// <summary>A finger taps an item (called by the host): it is selected as SelectionMode says, then ItemTapped is raised.</summary>
        public void TapItem(object item)
        {
            if (SelectionMode == SelectionMode.Single)
            {
                SelectedItems.Clear();
                SelectedItems.Add(item);
            }
            else if (SelectionMode == SelectionMode.Multiple && !SelectedItems.Remove(item))
                SelectedItems.Add(item);
            ItemTapped?.Invoke(this, new ItemTapEventArgs(item));
        }

        /// <summary>A finger scrolls to the end of the list (called by the host): with load on demand on, the
        /// LoadOnDemand user commands run to fetch more items.</summary>
        public void ScrollToEnd()
        {
            if (!IsLoadOnDemandEnabled)
                return;
            foreach (var command in Commands.Where(c => c.Id == CommandId.LoadOnDemand && c.Command != null && c.Command.CanExecute(null)))
                command.Command.Execute(null);
        }
    }

    public class ItemStyle : BindableObject
    {
        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(ItemStyle), Color.Default);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ItemStyle), Color.Default);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(ItemStyle), 0d);

        public static readonly BindableProperty BorderLocationProperty =
            BindableProperty.Create(nameof(BorderLocation), typeof(Location), typeof(ItemStyle), Location.None);

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public Location BorderLocation
        {
            get => (Location)GetValue(BorderLocationProperty);
            set => SetValue(BorderLocationProperty, value);
        }
    }
}

namespace Telerik.XamarinForms.DataControls.ListView
{
    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    /// <summary>
    /// Only Tap here; Telerik's enum also offers LongPress.
    /// </summary>
    public enum SelectionGesture
    {
        Tap
    }

    /// <summary>
    /// Only Automatic here; Telerik also has Manual, which shows a load-more button instead of
    /// fetching on scroll. Here ScrollToEnd runs the commands without consulting the mode.
    /// </summary>
    public enum LoadOnDemandMode
    {
        Automatic
    }

    public enum Location
    {
        None
    }

    public class ItemTapEventArgs : EventArgs
    {
        public ItemTapEventArgs(object item) => Item = item;

        public object Item { get; }
    }

    /// <summary>
    /// Empty in this stub; Telerik's arguments carry the swiped item and its offset.
    /// </summary>
    public class ItemSwipeCompletedEventArgs : EventArgs
    {
    }

    public class ListViewTemplateCell : ViewCell
    {
    }

    public class ListViewItemStyle : ItemStyle
    {
    }

    public abstract class ListViewLayoutBase : BindableObject
    {
        public static readonly BindableProperty VerticalItemSpacingProperty =
            BindableProperty.Create(nameof(VerticalItemSpacing), typeof(double), typeof(ListViewLayoutBase), 0d);

        public double VerticalItemSpacing
        {
            get => (double)GetValue(VerticalItemSpacingProperty);
            set => SetValue(VerticalItemSpacingProperty, value);
        }
    }

    public class ListViewLinearLayout : ListViewLayoutBase
    {
    }

    /// <summary>
    /// Has no SpanCount in this stub; Telerik's grid layout sets its number of columns with it.
    /// </summary>
    public class ListViewGridLayout : ListViewLayoutBase
    {
    }
}

namespace Telerik.XamarinForms.DataControls.ListView.Commands
{
    /// <summary>
    /// Only LoadOnDemand here; Telerik's CommandId also names other list actions such as ItemTap,
    /// and this stub never runs user commands for any of them.
    /// </summary>
    public enum CommandId
    {
        LoadOnDemand
    }

    public class ListViewUserCommand : BindableObject
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(ListViewUserCommand), null);

        public CommandId Id { get; set; }

        public System.Windows.Input.ICommand Command
        {
            get => (System.Windows.Input.ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
    }
}
