// Stands in for Telerik UI's primitives (Telerik.XamarinForms.Primitives): accordion and tab view
// parts as Forms containers.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Primitives
{
    public class RadAccordion : StackLayout
    {
        /// <summary>
        /// This stub ignores the value, whereas Telerik's RadAccordion uses it to decide whether
        /// every item may be collapsed at once.
        /// </summary>
        public bool CanCollapseAllItems { get; set; }
    }

    /// <summary>One section of an accordion: its header above its content.</summary>
    public class AccordionItem : StackLayout
    {
        AccordionItemHeader header;
        View content;

        /// <summary>
        /// Arrange shows the content whatever this holds, whereas Telerik's accordion hides the
        /// content of an item that is not expanded.
        /// </summary>
        public bool IsExpanded { get; set; }

        public AccordionItemHeader Header
        {
            get => header;
            set
            {
                header = value;
                Arrange();
            }
        }

        public View Content
        {
            get => content;
            set
            {
                content = value;
                Arrange();
            }
        }

        void Arrange()
        {
            Children.Clear();
            if (header != null)
                Children.Add(header);
            if (content != null)
                Children.Add(content);
        }
    }

    public enum ExpandCollapseIndicatorLocation
    {
        Start,
        End
    }

    public class ExpandableViewHeader : ContentView
    {
        public static readonly BindableProperty IndicatorColorProperty =
            BindableProperty.Create(nameof(IndicatorColor), typeof(Color), typeof(ExpandableViewHeader), Color.Default);

        public Color IndicatorColor
        {
            get => (Color)GetValue(IndicatorColorProperty);
            set => SetValue(IndicatorColorProperty, value);
        }

        public double IndicatorFontSize { get; set; }

        public ExpandCollapseIndicatorLocation IndicatorLocation { get; set; }

        public Color BorderColor { get; set; }

        public Thickness BorderThickness { get; set; }
    }

    public class AccordionItemHeader : ExpandableViewHeader
    {
    }

    public abstract class RadToolbarBase<T> : View
    {
        public static readonly BindableProperty IsScrollableProperty =
            BindableProperty.Create(nameof(IsScrollable), typeof(bool), typeof(RadToolbarBase<T>), false);

        public bool IsScrollable
        {
            get => (bool)GetValue(IsScrollableProperty);
            set => SetValue(IsScrollableProperty, value);
        }
    }

    public class TabViewHeader : RadToolbarBase<TabViewHeaderItem>
    {
    }

    public class TabViewHeaderItem : View
    {
    }

    public class TabViewItem : BindableObject
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(TabViewHeaderItem), typeof(TabViewItem), null);

        public TabViewHeaderItem Header
        {
            get => (TabViewHeaderItem)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }
    }

    public class RadTabView : View
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(TabViewHeader), typeof(RadTabView), null);

        public TabViewHeader Header
        {
            get => (TabViewHeader)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }
    }
}
