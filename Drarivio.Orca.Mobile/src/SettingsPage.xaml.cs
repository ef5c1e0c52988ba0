/*
 * Settings page code-behind that switches the app between light and dark themes, jumps to another
 * tab of its parent container, and copies branding configuration from the server into Preferences.
 * The theme choice and each configuration value are stored as the output of EncryptText from one
 * shared EncryptDecrypt instance. The configuration fetch starts from the constructor and is not
 * awaited, so the page appears before the stored values change.
 */
namespace Drarivio.Orca.Mobile
{
    using Drarivio.Orca.Mobile.Data;
    using System;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    using Drarivio.Orca.Mobile.Service;
    using Newtonsoft.Json.Linq;
    using FFImageLoading.Cache;
    using FFImageLoading;
    using FFImageLoading.Forms;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        private EncryptDecrypt encryptdecrypt = new EncryptDecrypt();
        public SettingsPage()
        {
            InitializeComponent();
            // The branding is refreshed from the server each time the page is built.
            RefreshConfiguration();
        }

        private async void ThemeButton_Clicked(object sender, EventArgs e)
        {
            // RequestedTheme reflects any UserAppTheme override, so each tap flips the current
            // look. An Unspecified theme switches to Dark.
            if (Application.Current.RequestedTheme == OSAppTheme.Dark)
            {
                Preferences.Set("currentTheme", encryptdecrypt.EncryptText("Light"));
                // The memory image cache is cleared before the theme changes, so images shown
                // afterwards are loaded again instead of being served from memory.
                await ImageService.Instance.InvalidateCacheAsync(CacheType.Memory);
                Application.Current.UserAppTheme = OSAppTheme.Light;
            }
            else
            {
                Preferences.Set("currentTheme", encryptdecrypt.EncryptText("Dark"));
                await ImageService.Instance.InvalidateCacheAsync(CacheType.Memory);
                Application.Current.UserAppTheme = OSAppTheme.Dark;
            }
        }

        private void SettingsTheme_Tapped(object sender, EventArgs e)
        {
            // Assumes the page sits two levels below a MultiPage with at least two children; any
            // other layout throws here.
            MultiPage<Page> parent = (MultiPage<Page>)this.Parent.Parent;
            Page ps = parent.Children[1];
            parent.CurrentPage = ps;
        }

        /// <summary>
        /// Being async void, this cannot be awaited and any exception would be lost, so all
        /// failures are caught below.
        /// </summary>
        private async void RefreshConfiguration()
        {
            try
            {
                DrarivioService apiService = new DrarivioService();
                ResponseData responseData = await apiService.GetConfiguration();

                // The Status match is exact and case-sensitive. A null responseData throws and
                // lands in the catch.
                if (!String.IsNullOrEmpty(responseData.ToString()) && "Success" == responseData.Status)
                {
                    var configJSON = JObject.Parse(responseData.ResponseValue);
                    Preferences.Set("logoPath", encryptdecrypt.EncryptText((string)configJSON.SelectToken("logoPath")));
                    Preferences.Set("logoPathDark", encryptdecrypt.EncryptText((string)configJSON.SelectToken("logoPathDark")));
                    Preferences.Set("backgroundImage", encryptdecrypt.EncryptText((string)configJSON.SelectToken("backgroundImage")));
                    Preferences.Set("backgroundGraphics", encryptdecrypt.EncryptText((string)configJSON.SelectToken("backgroundGraphics")));
                    Preferences.Set("loginHeading", encryptdecrypt.EncryptText((string)configJSON.SelectToken("loginHeading")));
                    Preferences.Set("IDPButtonText", encryptdecrypt.EncryptText((string)configJSON.SelectToken("IDPButtonText")));
                    Preferences.Set("LinkPreText", encryptdecrypt.EncryptText((string)configJSON.SelectToken("LinkPreText")));
                    Preferences.Set("LinkText", encryptdecrypt.EncryptText((string)configJSON.SelectToken("LinkText")));
                    Preferences.Set("LinkURL", encryptdecrypt.EncryptText((string)configJSON.SelectToken("LinkURL")));
                    Preferences.Set("buttonColor", encryptdecrypt.EncryptText((string)configJSON.SelectToken("buttonColor")));
                    // The server field ProgressSecond is stored under a different key,
                    // tokenInAppSec.
                    Preferences.Set("tokenInAppSec", encryptdecrypt.EncryptText((string)configJSON.SelectToken("ProgressSecond")));
                }
            }
            catch (Exception ex)
            {
                // On any failure the previously stored preferences stay as they were.
                Console.WriteLine("ERROR {0}", ex.Message);
            }
        }
    }
}
