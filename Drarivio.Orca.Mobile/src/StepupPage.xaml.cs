/*
 * Runs each time the page appears: it shows a loading popup, checks that the server is reachable
 * and asks the service for pending push-notification data. A "Success" response is deserialized
 * into an authentication record whose fields are encrypted into preferences before a LoginApproval
 * modal opens. The approval page reports back through StepupPageDelegate, and only a true result
 * pops this page. Other outcomes show the noData element or a connection toast, and the popup is
 * removed at the end on every path.
 */
using System;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StepupPage : ContentPage
    {
        /// <summary>
        /// One shared instance encrypts every stored value and decrypts the stored login time when
        /// the expiry is worked out.
        /// </summary>
        Service.EncryptDecrypt encryptdecrypt = new Service.EncryptDecrypt();
        public StepupPage()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Because the method is async void, OnAppearing returns at its first await while the
            // work goes on.
            ProcessPushNotificationData();
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        /// <summary>
        /// Passed to LoginApproval so it can report its result back to OnApprovalDone.
        /// </summary>
        public delegate void StepupPageDelegate(bool val);

        /// <summary>
        /// A false result leaves this page on the navigation stack.
        /// </summary>
        async void OnApprovalDone(bool value)
        {
            if (value)
                await Navigation.PopAsync();
        }

        async void ProcessPushNotificationData()
        {
            Service.DrarivioService drarivioService = new Service.DrarivioService();
            LoadingPopup popup = new LoadingPopup();
            // The popup is pushed before any network call, and its removal sits after all branches
            // so it runs whatever the outcome.
            await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(popup, true);
            bool isServerAvailable = await drarivioService.ConnectivityCheck();
            if (isServerAvailable)
            {
                Data.MobileAuthentication mobileAuthentication = new Data.MobileAuthentication();
                Data.ResponseData data = await drarivioService.CheckPushNotificationData("Push Notification");
                // Status must equal "Success" exactly; a null response or any other status shows
                // noData and opens no approval.
                if (data != null && !string.IsNullOrEmpty(data.Status) && data.Status == "Success")
                {
                    noData.IsVisible = false;
                    Data.MobileAuthentication resp = Newtonsoft.Json.JsonConvert.DeserializeObject<Data.MobileAuthentication>(data.ResponseValue);
                    if (resp != null)
                    {
                        // A missing IP address, client type or location is stored as "-", as the
                        // push path does.
                        Xamarin.Essentials.Preferences.Set("LastLoginSecret", encryptdecrypt.EncryptText(resp.LoginSecret.ToString()));
                        Xamarin.Essentials.Preferences.Set("LastLoginUser", encryptdecrypt.EncryptText(resp.UserName.ToString()));
                        Xamarin.Essentials.Preferences.Set("LastApplicationId", encryptdecrypt.EncryptText(resp.ApplicationID.ToString()));
                        Xamarin.Essentials.Preferences.Set("LastLoginIPAddress", encryptdecrypt.EncryptText(string.IsNullOrEmpty(resp.IPAddress) ? "-" : resp.IPAddress));
                        Xamarin.Essentials.Preferences.Set("LastLoginClientType", encryptdecrypt.EncryptText(string.IsNullOrEmpty(resp.ClientType) ? "-" : resp.ClientType));
                        Xamarin.Essentials.Preferences.Set("LastLoginLocation", encryptdecrypt.EncryptText(resp.Location == null ? "-" : resp.Location));
                        Xamarin.Essentials.Preferences.Set("LastLoginTime", encryptdecrypt.EncryptText(resp.LoginTime.ToString()));
                        // The time is read back from the value just stored and decrypted, so the
                        // expiry follows the stored text; a login time of 10:00 gives an expiry of
                        // 10:01.
                        DateTime dateTime = DateTime.Parse(encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("LastLoginTime", DateTime.Now.ToString())));
                        dateTime = dateTime.AddMinutes(1);
                        Xamarin.Essentials.Preferences.Set("LastExpiredTime", encryptdecrypt.EncryptText(dateTime.ToString()));
                        string Date = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("LastLoginTime", ""));
                        // The callback and the caller name "StepupPage" are handed to the approval
                        // modal.
                        await Navigation.PushModalAsync(new LoginApproval(new StepupPageDelegate(OnApprovalDone), "StepupPage"));
                    }
                    else
                    {
                        noData.IsVisible = true;
                    }
                }
                else
                {
                    noData.IsVisible = true;
                }
            }
            else
            {
                // The noData element is left unchanged when the server is unreachable.
                Controls.Toast.ShowToast("Warning", "No Connection to Server!", 2000);
            }

            // Removal is attempted only when the popup stack is non-null and holds at least one
            // page.
            if (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack != null && Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count > 0)
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(popup, true);
            }
        }
    }
}
