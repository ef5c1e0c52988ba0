/*
 * Builds the view for each access entry in a Telerik list on this page: a single collapsible
 * accordion item whose header shows the bound Name and whose body is a two-column grid of caption
 * and value labels. LoadDataTemplate instantiates the template that CreateAccessItemTemplate
 * defines. That template calls AddDetailRow once per field, and AddDetailRow asks DetailFontSize
 * for a size that depends on the platform. Every value is bound by a path string against the
 * cell's binding context, so the bound item's property names must match those strings.
 */
using System;
using Drarivio.Orca.Mobile.ViewModel;
using Rg.Plugins.Popup.Services;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.Primitives;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile 
{
    public partial class AccessDetailsPage : ContentPage 
    {
        int isCurrentVersionDetailsPage = 0;

        /// <summary>
        /// The list's item factory: one cell built from CreateAccessItemTemplate.
        /// </summary>
        object LoadDataTemplate()
        {
            // A fresh DataTemplate is created on every call and its content built at once, so each
            // cell gets its own view tree.
            return CreateAccessItemTemplate().CreateContent();
        }

        static DataTemplate CreateAccessItemTemplate()
        {
            // The lambda runs on each CreateContent call, which is why no view here is ever shared
            // between two cells.
            return new DataTemplate(() =>
            {
                var accordion = new RadAccordion
                {
                    StyleId = "accordion",
                    Spacing = 10,
                    CanCollapseAllItems = true
                };

                // The item starts collapsed, and CanCollapseAllItems lets the user close it again
                // even though it is the accordion's only item.
                var accordionItem = new AccordionItem { IsExpanded = false };
                // The light and dark arguments are equal, so this tint does not change with the
                // app theme.
                accordionItem.SetAppThemeColor(AccordionItem.BackgroundColorProperty, Color.FromHex("#200A9FDE"), Color.FromHex("#200A9FDE"));

                var nameLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                // Unlike the background, the light and dark text colors differ here, so the name
                // follows the theme.
                nameLabel.SetAppThemeColor(Label.TextColorProperty, Color.FromHex("#B0000000"), Color.FromHex("#B0FFFFFF"));

                var header = new AccordionItemHeader
                {
                    Padding = new Thickness(10),
                    IndicatorFontSize = 24,
                    IndicatorLocation = ExpandCollapseIndicatorLocation.Start,
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(2),
                    Content = nameLabel
                };
                header.SetAppThemeColor(AccordionItemHeader.BackgroundColorProperty, Color.FromHex("#200A9FDE"), Color.FromHex("#200A9FDE"));
                header.SetAppThemeColor(ExpandableViewHeader.IndicatorColorProperty, Color.FromHex("#43A0E7"), Color.FromHex("#43A0E7"));
                accordionItem.Header = header;

                var grid = new Grid
                {
                    Padding = new Thickness(10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Only row 0 is declared; the grid grows to cover the higher row indices that
                // AddDetailRow places labels in.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // The 4:6 star split gives captions 40% and values 60% of the available width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });

                // Seven rows, indexed 0 through 6; in each call the last argument is the property
                // path that the value label binds to.
                AddDetailRow(grid, 0, "DescriptionText", "Description", "DescriptionValue", "Description");
                AddDetailRow(grid, 1, "EntitlementTypeText", "Entitlement Type", "EntitlementTypeValue", "EntitlementType");
                AddDetailRow(grid, 2, "StatusText", "Status", "StatusValue", "Status");
                AddDetailRow(grid, 3, "ValidFromText", "Valid From", "ValidFromValue", "ValidFrom");
                AddDetailRow(grid, 4, "ValidToText", "Valid To", "ValidToValue", "ValidTo");
                AddDetailRow(grid, 5, "SoDConflictText", "SoD Conflict", "SoDConflictValue", "SoDConflict");
                AddDetailRow(grid, 6, "UsernameText", "Sensitive Access", "SensitiveAccessValue", "SensitiveAccess");

                var actions = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    Padding = new Thickness(1)
                };
                grid.Children.Add(actions, 2, 0);

                accordionItem.Content = grid;
                accordion.Children.Add(accordionItem);

                // The accordion is wrapped in a ListViewTemplateCell so the Telerik list can host
                // it as an item.
                return new ListViewTemplateCell { View = accordion };
            });
        }

        /// <summary>
        /// Puts a fixed caption in column 0 and a bound value label in column 1 of the given row,
        /// tagging each with its StyleId.
        /// </summary>
        static void AddDetailRow(Grid grid, int row, string captionName, string caption, string valueName, string valuePath)
        {
            var captionLabel = new Label
            {
                StyleId = captionName,
                Text = caption,
                VerticalOptions = LayoutOptions.Start,
                FontSize = DetailFontSize()
            };
            captionLabel.SetAppThemeColor(Label.TextColorProperty, Color.FromHex("#B0000000"), Color.FromHex("#B0FFFFFF"));
            grid.Children.Add(captionLabel, 0, row);

            var valueLabel = new Label
            {
                StyleId = valueName,
                FontSize = DetailFontSize()
            };
            valueLabel.SetAppThemeColor(Label.TextColorProperty, Color.FromHex("#B0000000"), Color.FromHex("#B0FFFFFF"));
            // No source is given, so the path resolves against whatever BindingContext the cell
            // inherits from its list item.
            valueLabel.SetBinding(Label.TextProperty, valuePath);
            grid.Children.Add(valueLabel, 1, row);
        }

        /// <summary>
        /// iOS uses the Medium named size and Android uses Large. Any other platform gets the Label
        /// font size property's default. The method is called once per label, so each row computes
        /// it twice.
        /// </summary>
        static double DetailFontSize()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                case Device.Android:
                    return Device.GetNamedSize(NamedSize.Large, typeof(Label));
                default:
                    // DefaultValue is typed as object, so it is unboxed to double here.
                    return (double)Label.FontSizeProperty.DefaultValue;
            }
        }
    }
}
