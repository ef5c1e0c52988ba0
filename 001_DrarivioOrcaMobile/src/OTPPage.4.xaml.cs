using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;
using Thickness = Xamarin.Forms.Thickness;

namespace Drarivio.Orca.Mobile
{
    [XamlFilePath("OTPPage.xaml")]
    public partial class OTPPage : ContentPage
    {
        /// <summary>
        /// Builds the page in code: one star-width column holding a fixed-width centred label.
        /// </summary>
        private void InitializeComponent()
        {
            NameScope localNameScope = new NameScope();
            NameScope.SetNameScope(this, localNameScope);

            Thickness pageMargin = new Thickness(20);

            ColumnDefinition column = new ColumnDefinition
            {
                Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("1*")
            };

            Label label = new Label()
            {
                Text = "Horizon",
                TextColor = Color.White,
                BackgroundColor = Color.Red,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 380.0
            };
            Grid.SetColumn(label, 0);

            Grid grid = new Grid
            {
                Margin = pageMargin,
                Padding = pageMargin,
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            grid.ColumnDefinitions.Add(column);
            grid.Children.Add(label);

            Content = grid;
        }
    }
}
