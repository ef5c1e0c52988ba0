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
using Drarivio.Orca.Mobile.Models;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatsPage : ContentPage
    {
        private EncryptDecrypt encryptdecrypt;

        public StatsPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            encryptdecrypt = new EncryptDecrypt();
            var secretKey = Xamarin.Essentials.Preferences.Get("key", "");
            var decrytedKey = encryptdecrypt.DecryptText(secretKey);
            var bytes = Base32Encoding.ToBytes(decrytedKey);
            // The generator uses the default 30-second step.
            var totp = new Totp(bytes);
            
            // Seconds left until the current 30-second code period ends, read once here; after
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
