/*
 * Tap handlers for the stats page, each wired to a gesture in its layout. They open the profile,
 * offline notification, approve and reject pages, reveal the OTP, switch to the My Task tab, or
 * end the app after a confirmation. The approve and reject handlers pass the tapped task item on
 * to the next page.
 */
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using Drarivio.Orca.Mobile.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using ZXing.Net.Mobile.Forms;

namespace Drarivio.Orca.Mobile
{
    public partial class StatsPage : ContentPage
    {
        private async void OnProfileTapped(object sender, EventArgs e)
        {
            // The stored login method is decrypted before comparing, and users who logged in by
            // either barcode route stay on this page instead of opening the profile.
            if (encryptdecrypt.DecryptText(Preferences.Get("LoggedInVia", " ")) == "appleBarcode" || encryptdecrypt.DecryptText(Preferences.Get("LoggedInVia", " ")) == "oldBarcode")
            {
                return;
            }
            await Navigation.PushAsync(new ProfilePage());
        }

        private async void OnShowOtpTapped(object sender, EventArgs e)
        {
            // Swaps the reveal label for the OTP text and its progress bar; nothing in these
            // handlers hides them again.
            ShowOTPText.IsVisible = false;
            OTPText.IsVisible = true;
            OTPProgess.IsVisible = true;
        }

        private async void OnOfflineNotificationTapped(object sender, EventArgs e)
        {
            // Clears the stored offline flag, kept as the string "false", before the notification
            // page opens.
            Preferences.Set("offlineactive", "false");
            await Navigation.PushAsync(new OfflineNotificationPage());
        }

        private async void OnViewAllTapped(object sender, EventArgs e)
        {
            var tabbedPage = Parent.Parent as TabbedPage;
            // The My Task tab is found by its title; this assumes the page sits two levels below a
            // TabbedPage, and without that tab the current tab stays.
            tabbedPage.CurrentPage = tabbedPage.Children.FirstOrDefault(p => p.Title == "My Task") ?? tabbedPage.CurrentPage;
        }

        private async void OnApproveTapped(object sender, EventArgs e)
        {
            var items = new ObservableCollection<TaskItemsModel>();
            // Only a tap whose parameter is a TaskItemsModel goes on; any other parameter does
            // nothing.
            var tapped = (TappedEventArgs)e;
            if (tapped != null && tapped.Parameter is TaskItemsModel item)
            {
                items.Add(item);
                // The single item is wrapped in a collection because the page takes a collection
                // of items.
                await Application.Current.MainPage.Navigation.PushAsync(new ApprovePage(items, true, true));
            }
        }

        private async void OnRejectTapped(object sender, EventArgs e)
        {
            var items = new ObservableCollection<TaskItemsModel>();
            var tapped = (TappedEventArgs)e;
            if (tapped != null && tapped.Parameter is TaskItemsModel item)
            {
                items.Add(item);
                // Mirrors the approve handler, sending the one tapped item to the reject page
                // instead.
                await Application.Current.MainPage.Navigation.PushAsync(new RejectPage(items, true, true));
            }
        }

        private async void OnExitTapped(object sender, EventArgs e)
        {
            if (await DisplayAlert("Alert!", "Do you really want to exit?", "Yes", "No"))
            {
                // Ends the process straight away once the user answers Yes; "No" leaves the app
                // running.
                Process.GetCurrentProcess().Kill();
            }
        }
    }
}
