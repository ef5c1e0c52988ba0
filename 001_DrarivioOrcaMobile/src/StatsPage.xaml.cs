using System;
using System.Collections.Generic;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.ViewModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    public partial class StatsPage : ContentPage
    {
        private List<RingStats> wk;
        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();

        public StatsPage()
        {
            InitializeComponent();
            // The view model gets this page's Navigation so it can push pages itself.
            BindingContext = new RingStatsViewModel(Navigation);
        }
        public List<RingStats> DisplayAlerts()
        {
            return wk;
        }

        private async void Sav(object sender, Telerik.XamarinForms.DataControls.ListView.ItemTapEventArgs e)
        {
            await Navigation.PushAsync(new SettingViewPage());
        }

        private void getNotificationnumberupdate_tapped(object sender, Telerik.XamarinForms.DataControls.ListView.ItemTapEventArgs e)
        {
            // Empty defaults mean a fresh install with nothing stored reaches DecryptText with
            // empty strings rather than null.
            var recepientuserid = Preferences.Get("piuserid", "");
            var empname = Preferences.Get("empname", "");
            var userpassword = Preferences.Get("userpassword", "");
            var checkUserID = encryptdecrypt.DecryptText(recepientuserid);
            var checkEmpname = encryptdecrypt.DecryptText(empname);
            var checkUserpassword = encryptdecrypt.DecryptText(userpassword);
            // Login is required when any of the three decrypted values is null or empty, so a
            // missing preference (stored as empty by default) or one that decrypts to nothing both
            // send the user to login.
            if (string.IsNullOrEmpty(checkUserID) || string.IsNullOrEmpty(checkEmpname) || string.IsNullOrEmpty(checkUserpassword))
            {
                // The push is not awaited, so this handler returns before navigation completes and
                // any exception from it is not observed here.
                Navigation.PushAsync(new LoginPage());
            }
            else
            {
                Navigation.PushAsync(new NotificationList());
            }
        }

        private void ApprovalsMoreTapped(object sender, Telerik.XamarinForms.DataControls.ListView.ItemTapEventArgs e)
        {
            var recepientuserid = Preferences.Get("piuserid", "");
            var empname = Preferences.Get("empname", "");
            var userpassword = Preferences.Get("userpassword", "");
            var checkUserID = encryptdecrypt.DecryptText(recepientuserid);
            var checkEmpname = encryptdecrypt.DecryptText(empname);
            var checkUserpassword = encryptdecrypt.DecryptText(userpassword);
            // Same credential check as the notification tap; change both together to keep the two
            // entry points consistent.
            if (string.IsNullOrEmpty(checkUserID) || string.IsNullOrEmpty(checkEmpname) || string.IsNullOrEmpty(checkUserpassword))
            {
                Navigation.PushAsync(new LoginPage());
            }
            else
            {
                Navigation.PushAsync(new ApprovalTaskTabPage { BindingContext = new LinksViewModel(Navigation) });
            }
        }
    }
}
