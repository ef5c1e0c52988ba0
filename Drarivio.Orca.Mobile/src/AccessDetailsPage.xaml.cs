/*
 * Builds the entitlements page in code and fills it. The constructor first runs
 * InitializeComponent, which creates a background image, a card of caption and value labels in the
 * upper star row (4 of 10 parts), and a Telerik list in the lower one (6 parts). It then decrypts
 * stored Preferences values into the card's value labels and starts LoadAccessDetails, which fills
 * the list later without being awaited. Each list cell is built by LoadDataTemplate.
 */
using Drarivio.Orca.Mobile.Service;
using FFImageLoading.Forms;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Drarivio.Orca.Mobile
{
    public partial class AccessDetailsPage : ContentPage
    {
        /// <summary>
        /// InitializeComponent sets this to the page itself.
        /// </summary>
        private AccessDetailsPage EntitlementPage;
        private CachedImage bgImg;
        private Frame AccountCard;
        private Label AccountNameHeading;
        private Label AccountNameText;
        private Label DescriptionHeading;
        private Label DescriptionText;
        private Label TypeHeading;
        private Label TypeText;
        private Label StatusHeading;
        private Label StatusText;
        private Label ValidFromnHeading;
        private Label ValidFromnText;
        private Label ValidToHeading;
        private Label ValidToText;
        private RadListView listView;

        public AccessDetailsPage()
        {
            // This must run first because it creates the labels written below, and they are null
            // until it has run.
            InitializeComponent();
            // The card shows the access ProfilePage stored before opening this page.
            EncryptDecrypt encryptdecrypt = new EncryptDecrypt();
            AccountNameText.Text = encryptdecrypt.DecryptText(Preferences.Get("profileSelctedAccountName", ""));
            DescriptionText.Text = encryptdecrypt.DecryptText(Preferences.Get("profileSelctedDescription", ""));
            // Unlike the other keys, this one has no "Selcted" in its name, so it must match the
            // key ProfilePage writes exactly.
            TypeText.Text = encryptdecrypt.DecryptText(Preferences.Get("profileAccountType", ""));
            StatusText.Text = encryptdecrypt.DecryptText(Preferences.Get("profileSelctedStatus", ""));
            ValidFromnText.Text = encryptdecrypt.DecryptText(Preferences.Get("profileSelctedValidFrom", ""));
            ValidToText.Text = encryptdecrypt.DecryptText(Preferences.Get("profileSelctedValidTo", ""));
            // This starts last and is not awaited, so the constructor returns with the card filled
            // and the list still empty.
            LoadAccessDetails();
        }

        /// <summary>
        /// Builds the whole view in code; every field above stays null until this has run.
        /// </summary>
        private void InitializeComponent()
        {
            EntitlementPage = this;
            this.SetAppThemeColor(BackgroundColorProperty, Color.FromHex("#EFF3F5"), Color.FromHex("#102733"));
            Title = "Entitlements";

            var rootLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            bgImg = new CachedImage
            {
                LoadingDelay = 0,
                Aspect = Aspect.AspectFill,
                BackgroundColor = Color.Transparent,
                Source = "bg_abstract.png",
                RetryCount = 1,
                ErrorPlaceholder = "bg_abstract.png"
            };
            AbsoluteLayout.SetLayoutBounds(bgImg, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(bgImg, AbsoluteLayoutFlags.All);
            rootLayout.Children.Add(bgImg);

            var mainGrid = new Grid
            {
                RowSpacing = 10,
                ColumnSpacing = 0
            };
            AbsoluteLayout.SetLayoutBounds(mainGrid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });

            AccountCard = new Frame();
            Grid.SetRow(AccountCard, 0);
            AccountCard.SetAppThemeColor(BackgroundColorProperty, Color.FromHex("#200A9FDE"), Color.FromHex("#200A9FDE"));
            AccountCard.Padding = new Thickness(10);
            AccountCard.HasShadow = true;
            AccountCard.HasShadow = new OnPlatform<bool>
            {
                Default = true,
                Platforms = { new On { Platform = new[] { Device.iOS }, Value = false } }
            };

            var detailsGrid = new Grid { Padding = new Thickness(10) };
            for (var i = 0; i < 5; i++)
            {
                detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            }
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });

            AccountNameHeading = CreateDetailLabel(0, 0, "Account Name");
            detailsGrid.Children.Add(AccountNameHeading);
            AccountNameText = CreateDetailLabel(1, 0);
            detailsGrid.Children.Add(AccountNameText);
            DescriptionHeading = CreateDetailLabel(0, 1, "Description");
            detailsGrid.Children.Add(DescriptionHeading);
            DescriptionText = CreateDetailLabel(1, 1);
            detailsGrid.Children.Add(DescriptionText);
            TypeHeading = CreateDetailLabel(0, 2, "Type");
            detailsGrid.Children.Add(TypeHeading);
            TypeText = CreateDetailLabel(1, 2);
            detailsGrid.Children.Add(TypeText);
            StatusHeading = CreateDetailLabel(0, 3, "Status");
            detailsGrid.Children.Add(StatusHeading);
            StatusText = CreateDetailLabel(1, 3);
            detailsGrid.Children.Add(StatusText);
            ValidFromnHeading = CreateDetailLabel(0, 4, "Valid From");
            detailsGrid.Children.Add(ValidFromnHeading);
            ValidFromnText = CreateDetailLabel(1, 4);
            detailsGrid.Children.Add(ValidFromnText);
            ValidToHeading = CreateDetailLabel(0, 5, "Valid To");
            detailsGrid.Children.Add(ValidToHeading);
            ValidToText = CreateDetailLabel(1, 5);
            detailsGrid.Children.Add(ValidToText);

            AccountCard.Content = detailsGrid;
            mainGrid.Children.Add(AccountCard);

            listView = new RadListView();
            Grid.SetRow(listView, 1);
            listView.SetValue(RadListView.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Always);
            listView.ItemTemplate = new DataTemplate(LoadDataTemplate);
            listView.LayoutDefinition = new ListViewLinearLayout { VerticalItemSpacing = 3 };
            mainGrid.Children.Add(listView);

            rootLayout.Children.Add(mainGrid);
            Content = rootLayout;
        }

        /// <summary>
        /// Arguments are column first, then row; headings go in column 0 and values in column 1. A
        /// null text leaves the label blank so its value can be set later.
        /// </summary>
        private static Label CreateDetailLabel(int column, int row, string text = null)
        {
            var label = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // Row and column are attached properties, so the label lands in its cell as soon as
            // the caller adds it to the grid.
            Grid.SetColumn(label, column);
            Grid.SetRow(label, row);
            if (text != null)
            {
                label.Text = text;
            }
            // Both theme colours are ARGB with alpha B0, so the text is partly transparent black
            // on light and partly transparent white on dark.
            label.SetAppThemeColor(Label.TextColorProperty, Color.FromHex("#B0000000"), Color.FromHex("#B0FFFFFF"));
            // iOS gets the Medium named size and every other platform gets Large.
            label.FontSize = Device.GetNamedSize(
                Device.RuntimePlatform == Device.iOS ? NamedSize.Medium : NamedSize.Large,
                typeof(Label));
            // The label is returned unattached, and the caller adds it to detailsGrid.
            return label;
        }
    }
}
