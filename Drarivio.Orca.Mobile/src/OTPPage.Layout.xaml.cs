using ProgressRingControl.Forms.Plugin;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;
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
        /// These are also registered under the same names in the page's name scope, so FindByName
        /// returns these instances.
        /// </summary>
        private ProgressRing OTPProgess;
        private Label OTPText;
        private RadListView OTPlistView;

        /// <summary>
        /// Builds the page in code: one star-width column holding a fixed-width centred label,
        /// then the ring, its text, the scan button and the list of accounts.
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

            OTPProgess = new ProgressRing { HeightRequest = 60, WidthRequest = 60 };
            Grid.SetRow(OTPProgess, 1);
            grid.Children.Add(OTPProgess);
            ((INameScope)localNameScope).RegisterName("OTPProgess", OTPProgess);

            OTPText = new Label { HorizontalTextAlignment = TextAlignment.Center };
            Grid.SetRow(OTPText, 2);
            grid.Children.Add(OTPText);
            ((INameScope)localNameScope).RegisterName("OTPText", OTPText);

            Button scanButton = new Button { Text = "Scan OTP QR" };
            scanButton.Clicked += OnScanButtonClicked;
            Grid.SetRow(scanButton, 3);
            grid.Children.Add(scanButton);
            ((INameScope)localNameScope).RegisterName("scanButton", scanButton);

            // Each row shows the account's name, its current code and a ring of the time left.
            OTPlistView = new RadListView();
            OTPlistView.ItemTemplate = new DataTemplate(() =>
            {
                Label nameLabel = new Label();
                nameLabel.SetBinding(Label.TextProperty, "accountName");
                Label codeLabel = new Label { FontAttributes = FontAttributes.Bold };
                codeLabel.SetBinding(Label.TextProperty, "otpPass");
                Label secondsLabel = new Label();
                secondsLabel.SetBinding(Label.TextProperty, "secondsRemaining");
                ProgressRing ring = new ProgressRing { HeightRequest = 30, WidthRequest = 30 };
                ring.SetBinding(ProgressRing.ProgressValueProperty, "OTPTime");
                return new ListViewTemplateCell
                {
                    View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { ring, nameLabel, codeLabel, secondsLabel } }
                };
            });
            Grid.SetRow(OTPlistView, 4);
            grid.Children.Add(OTPlistView);
            ((INameScope)localNameScope).RegisterName("OTPlistView", OTPlistView);

            Content = grid;
        }
    }
}
