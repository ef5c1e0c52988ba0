/*
 * Asks the server to unlock the user's account and shows the outcome in the StatusMessage and
 * StatusText labels. UnlockAccount shows a loading popup, checks connectivity, derives a one-time
 * code from the stored secret key and sends it with the stored user name. Every branch removes the
 * popup before it changes the labels or ends the app. An "Unauthorized" reply clears the stored
 * settings and ends the process. Stored values are decrypted on read and encrypted on write
 * through EncryptDecrypt.
 */
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Drarivio.Orca.Mobile.Service;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using OtpNet;

namespace Drarivio.Orca.Mobile
{
	public partial class UnlockAccountPage : ContentPage
	{
		public UnlockAccountPage ()
		{
			InitializeComponent ();
            
        }

		/// <summary>
		/// Returns nothing, so the result reaches the user only through the two labels or by ending
		/// the process.
		/// </summary>
		protected async void UnlockAccount()
		{
			DrarivioService drarivioService = new DrarivioService();
			EncryptDecrypt encryptDecrypt = new EncryptDecrypt();

            LoadingPopup popup = new LoadingPopup();
            await PopupNavigation.Instance.PushAsync(popup , true);

            if (await drarivioService.ConnectivityCheck())
            {
				// The stored secret is decrypted and then read as Base32 to get the TOTP key
				// bytes. ComputeTotp uses the current time, so the code is valid only within the
				// current time step.
				var totp = new Totp(Base32Encoding.ToBytes(encryptDecrypt.DecryptText(Preferences.Get("secretKey","bd5f9b7a45"))));
				string OTP = totp.ComputeTotp();
				var responseData = await drarivioService.UnlockUserAsync(encryptDecrypt.DecryptText(Preferences.Get("userName", "null")), OTP);
				// Only the exact status "Success" counts as unlocked.
				if (responseData != null && !string.IsNullOrEmpty(responseData.Status) && responseData.Status == "Success")
				{
					// The popup is removed only when the popup stack holds at least one page.
					if (PopupNavigation.PopupStack != null && (PopupNavigation.PopupStack.Count >= 1))
                        await PopupNavigation.Instance.RemovePageAsync(popup, true);

					StatusMessage.Text = "Success!";
					StatusText.Text = "Your Account has been unlocked";
				}
				else if (responseData != null && responseData.Status == "Unauthorized")
				{
                    await DisplayAlert(encryptDecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Unauthorized Action! Logging you out", "OK");
                    // Removes the stored connection, device, user and key settings, so later runs
                    // start without them.
                    Preferences.Remove("serverIP");
                    Preferences.Remove("serverPort");
                    Preferences.Remove("serverPath");
                    Preferences.Remove("logoPath");
                    Preferences.Remove("backgroundImage");
                    Preferences.Remove("userIdentifier");
                    Preferences.Remove("appName");
                    Preferences.Remove("url");
                    Preferences.Remove("DeviceName");
                    Preferences.Remove("DeviceOS");
                    Preferences.Remove("userName");
                    Preferences.Remove("DeviceID");
                    Preferences.Remove("secretKey");
                    Preferences.Remove("scanSuccess");
                    // LoadingText is overwritten with an encrypted single space rather than
                    // removed.
                    Preferences.Set("LoadingText", encryptDecrypt.EncryptText(" "));
                    if (PopupNavigation.PopupStack != null && (PopupNavigation.PopupStack.Count >= 1))
                        await PopupNavigation.Instance.RemovePageAsync(popup, true);

                    // Ends the app process, so no code after this line runs.
                    System.Diagnostics.Process.GetCurrentProcess().Kill();

                }
				else
				{
                    if (PopupNavigation.PopupStack != null && (PopupNavigation.PopupStack.Count >= 1))
                        await PopupNavigation.Instance.RemovePageAsync(popup, true);

                    StatusMessage.Text = "Failed!";
					// Shows the server's message when there is one, and otherwise a generic
					// failure text.
					StatusText.Text = (responseData != null && !string.IsNullOrEmpty(responseData.ResponseMessage)) ? responseData.ResponseMessage : "Your account can not be unlocked. Please contact your Administrator.";
				}
				responseData = null;
			}
            else
            {
                if (PopupNavigation.PopupStack != null && (PopupNavigation.PopupStack.Count >= 1))
                    await PopupNavigation.Instance.RemovePageAsync(popup, true);

                StatusMessage.Text = "Failed!";
                StatusText.Text = "No connection to server! Try later";
            }
		}

        protected async void OnCancel(object sender, EventArgs e)
        {
			// Leaves the page without contacting the server.
			await Navigation.PopAsync();
        }
    }
}
