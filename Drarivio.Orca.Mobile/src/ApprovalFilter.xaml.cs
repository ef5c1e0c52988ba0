/*
 * Gathers approval-list search criteria from three text fields and two date pickers, then hands
 * them back to the approval page. The date pickers' DateSelected handlers record which dates were
 * picked, and ApplyButton_Clicked reads those flags to build a Filter. If no criterion was given,
 * it shows a warning and stays open. Otherwise it sets static state on TelerikApprovalPage, closes
 * itself and calls the delegate. The static helpers at the end are thin wrappers over preferences,
 * decryption and colours.
 */
using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Service;
using System;
using Telerik.XamarinForms.DataControls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApprovalFilter : ContentPage
    {
        TelerikApprovalPage.TaskDelegateFilter FilterDelegate;
        /// <summary>
        /// These flags only turn true when a picker raises DateSelected, and nothing resets them,
        /// so a picked date stays in effect for this page instance.
        /// </summary>
        bool startDateSelected = false, endDateSelected = false;
        DateTime startDateTimeValue = DateTime.Now, endDateTimeValue = DateTime.Now;
        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();
        /// <summary>
        /// filterDelegate receives the chosen filter once the page has closed.
        /// </summary>
        public ApprovalFilter(TelerikApprovalPage.TaskDelegateFilter filterDelegate)
        {
            InitializeComponent();
            FilterDelegate = filterDelegate;
        }
        /// <summary>
        /// Blank text fields leave their properties null. The Enabled flags mark whether a date is
        /// meaningful, since an unset DateTime keeps its default value.
        /// </summary>
        public class Filter
        {
            public string Requested { get; set; }
            public string Id { get; set; }
            public string Type { get; set; }
            public DateTime FromDate { get; set; }
            public bool FromDateEnabled { get; set; }
            public DateTime ToDate { get; set; }
            public bool ToDateEnabled { get; set; }
        }
        private async void ApplyButton_Clicked(object sender, EventArgs e)
        {
            Filter filter = new Filter();


            if (!string.IsNullOrEmpty(whomValue.Text)) filter.Requested = whomValue.Text;

            if (!string.IsNullOrEmpty(idValue.Text)) filter.Id = idValue.Text;

            if (!string.IsNullOrEmpty(typeValue.Text)) filter.Type = typeValue.Text;

            if (startDateSelected)
            {

                filter.FromDate = startDateTimeValue;
                filter.FromDateEnabled = true;
            }

            if (endDateSelected)
            {
                filter.ToDate = endDateTimeValue;
                filter.ToDateEnabled = true;
            }

            // A one-sided range is completed. With only a start date, ToDate becomes the moment
            // Apply is pressed. With only an end date, FromDate copies it, giving a range that
            // begins and ends on that same date.
            if (startDateSelected && !endDateSelected)
            {
                filter.ToDate = DateTime.Now;
                filter.ToDateEnabled = true;
            }
            else if (!startDateSelected && endDateSelected)
            {
                filter.FromDate = filter.ToDate;
                filter.FromDateEnabled = true;

            }

            // The check runs after the filter is built, but nothing is sent or navigated unless at
            // least one text field or date was supplied.
            if (string.IsNullOrEmpty(whomValue.Text) && string.IsNullOrEmpty(idValue.Text) && string.IsNullOrEmpty(typeValue.Text) && startDateSelected == false && endDateSelected == false)
            {
                Toast.ShowToast("warning", "Please enter to be search!", 2000);
                return;
            }
            else
            {
                // These statics are set before the pop, so they are already in place when the
                // delegate runs.
                TelerikApprovalPage.isFilterEnabled = true;
                TelerikApprovalPage.LastIndexValue = 15;
                // The page is popped before the delegate runs, so the list handles the criteria
                // after it is back on screen.
                await Application.Current.MainPage.Navigation.PopAsync();
                FilterDelegate(true, filter);
            }
        }
        private void startDateValue_DateSelected(object sender, DateChangedEventArgs e)
        {
            startDateSelected = true;
            startDateTimeValue = e.NewDate;
        }

        private void endDateValue_DateSelected(object sender, DateChangedEventArgs e)
        {
            endDateSelected = true;
            endDateTimeValue = e.NewDate;
        }

        /// <summary>
        /// Preferences.Get returns defaultValue when the key has never been stored.
        /// </summary>
        public static string GetPreference(string key,string defaultValue)
        {
            return Preferences.Get(key,defaultValue);
        }
        public static string Decrypt(EncryptDecrypt encryptdecrypt,string encryptedText)
        {
            return encryptdecrypt.DecryptText(encryptedText);
        }
        public static  Color ColorFromHex(string hexColor)
        {
            return    Color.FromHex(hexColor);
        }
        /// <summary>
        /// This must run on the UI thread, like any change to a visual element's property.
        /// </summary>
        public static void ApplyBackgroundColor(VisualElement element,Color color)
        {
            element.BackgroundColor=color;
        }
    }
}
