using System;
using OtpNet;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Telerik.XamarinForms.DataControls.ListView;
using Drarivio.Orca.Mobile.Service;
using static Telerik.XamarinForms.DataControls.RadListView;
using FFImageLoading.Transformations;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatsPage : ContentPage
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Loads the rings, today's tasks and the code each time the page shows.
            OnRefreshTapped(this, EventArgs.Empty);
            encryptdecrypt = new EncryptDecrypt();
            var secretKey = Xamarin.Essentials.Preferences.Get("secretKey", "");
            var decryptedKey = encryptdecrypt.DecryptText(secretKey);
            // No secret is stored once a logout has removed it: there is no code to count down.
            if (string.IsNullOrEmpty(decryptedKey)) return;
            var bytes = Base32Encoding.ToBytes(decryptedKey);
            // The generator uses the stored tokenInAppSec step.
            var totp = new Totp(bytes, step: int.Parse(encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("tokenInAppSec", "30"))));
            
            // Seconds left until the current code period ends, read once here; after
            // this the lambda counts down on its own instead of asking the generator again.
            int seconds = totp.RemainingSeconds();
            this.TimeLabel.Text = seconds.ToString();

            //Timer Code starts here
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                // Decremented before the check, so a value of 1 stops the timer on the first tick.
                seconds--;

                if (seconds <= 0)
                {
                    this.ConfirmOTPbutton.IsVisible = true;
                    // Returning false stops the repeating timer; true keeps it ticking each
                    // second.
                    return false;
                }
                else
                {
                    this.TimeLabel.Text = seconds.ToString();
                    return true;
                }
            });
        }
    }
    
}
