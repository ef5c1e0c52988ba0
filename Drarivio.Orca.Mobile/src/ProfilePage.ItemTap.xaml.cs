using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Telerik.XamarinForms.DataControls.ListView;
using Drarivio.Orca.Mobile.ViewModel;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.Controls;

namespace Drarivio.Orca.Mobile
{
    public partial class ProfilePage : ContentPage
    {
        /// <summary>
        /// As an async void handler, any exception here goes unobserved by the caller and is raised
        /// on the UI context.
        /// </summary>
        private async void ListView_ItemTapped(object sender, ItemTapEventArgs e)
        {
            // The "as" cast gives null for any item that is not Entitlements, and the next line
            // would then throw.
            Entitlements entitlement = e.Item as Entitlements;
            Preferences.Set("profileSelctedListItemID", encryptdecrypt.EncryptText(entitlement.Id));
            Preferences.Set("profileSelctedAccountName", encryptdecrypt.EncryptText(entitlement.AccountName));
            Preferences.Set("profileSelctedDescription", encryptdecrypt.EncryptText(entitlement.Description));
            Preferences.Set("profileAccountType", encryptdecrypt.EncryptText(entitlement.AccountType));
            Preferences.Set("profileSelctedStatus", encryptdecrypt.EncryptText(entitlement.Status));
            Preferences.Set("profileSelctedValidFrom", encryptdecrypt.EncryptText(entitlement.ValidFrom));
            Preferences.Set("profileSelctedValidTo", encryptdecrypt.EncryptText(entitlement.ValidTo));

            // The selection is written to preferences before this check, so it stays stored even
            // when the server cannot be reached and no page opens.
            var connectionCheck = await new DrarivioService().ConnectivityCheck();
            if (connectionCheck == true)
            {
                await Navigation.PushAsync(new AccessDetailsPage());
            }
            else
            { Toast.ShowToast("Warning", "No Connection to Server unable to get data!", 2000); return; }
        }
    }
}
