/*
 * Builds two data templates in code for the stats page. Each factory lambda creates a fresh view
 * tree per item. The action template places a transparent image button at the right edge of a
 * grid. The progress template shows a rounded, theme-coloured card with a progress ring bound to
 * the item's Percentage and Color, and the item's Name underneath.
 */
using ProgressRingControl.Forms.Plugin;
using Xamarin.Forms;

namespace Drarivio.Orca.Mobile
{
    public partial class StatsPage : ContentPage
    {
        private DataTemplate CreateActionTemplate()
        {
            // The lambda runs once per realized item, so every item gets its own grid and button
            // instances.
            return new DataTemplate(() =>
            {
                // Column 0 is a star column that takes all leftover width, which pushes the
                // auto-sized column 1 to the right edge.
                var grid = new Grid
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                var button = new Button
                {
                    Margin = new Thickness(0),
                    BackgroundColor = new Color(0, 0, 0, 0),
                    BorderRadius = 0,
                    Image = "action.png",
                    WidthRequest = 40
                };
                // The "." path binds to the item itself, so any command on the button receives the
                // whole item as its parameter.
                button.SetBinding(Button.CommandParameterProperty, new Binding("."));

                grid.Children.Add(button);
                // Without this the button would default to column 0 and stretch across the star
                // column instead of sitting at the right.
                Grid.SetColumn(button, 1);
                return grid;
            });
        }

        private DataTemplate CreateProgressTemplate()
        {
            return new DataTemplate(() =>
            {
                var stack = new StackLayout
                {
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                var frame = new Frame
                {
                    CornerRadius = 10,
                    Margin = new Thickness(5),
                    Padding = new Thickness(10),
                    HasShadow = Device.RuntimePlatform == Device.iOS,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // White in the light theme, dark gray in the dark theme.
                frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.White, Color.FromHex("#1E1E1E"));

                var grid = new Grid
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };

                var ring = new ProgressRing();
                ring.SetBinding(ProgressRing.ProgressValueProperty, "Percentage");
                ring.SetBinding(ProgressRing.RingProgressColorProperty, "Color");
                grid.Children.Add(ring);
                Grid.SetRow(ring, 0);

                var label = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    WidthRequest = 100,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };
                // OneWay means edits to Name on the item update the caption, but the label never
                // writes back.
                label.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.OneWay));
                grid.Children.Add(label);
                Grid.SetRow(label, 1);

                frame.Content = grid;
                // The frame is wrapped in a stack, and that stack is the template's root view.
                stack.Children.Add(frame);
                return stack;
            });
        }
    }
}
