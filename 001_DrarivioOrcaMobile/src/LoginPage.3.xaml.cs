using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.Util;
using Rg.Plugins.Popup.Extensions;
using System.Threading.Tasks;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Result = ZXing.Result;
using ZXing.Net.Mobile.Forms;
using Xamarin.Essentials;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The link command is set again each time the page appears, which replaces any earlier
            // command. Each link opens outside the app in the system browser.
            NotificationCardUrl.Command = new Command<string>(async (url) =>
            {
                // Launch the specified URL in the system browser.
                await Launcher.OpenAsync(url);
            });
        }
        
        private async void Btn_Clicked(object sender, EventArgs e)
        {
            // A card number in the current format is exactly 16 digits with nothing else around
            // it.
            var pattern = "(^\\d{16}$)";
            // The older format is two digits, a dot, four digits, a dot, six digits and an
            // optional letter, such as "12.3456.789012A". It is accepted only in demo mode.
            var oldPattern = "(^[\\d]{2}\\.[\\d]{4}\\.[\\d]{6}[A-Za-z]?$)";
            var demoPattern = "(^1111222233334444$)";
            // Only QR and PDF417 codes are decoded. TryHarder spends more time on each frame to
            // read damaged or low-contrast cards.
            var scan = new ZXingScannerPage(new MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<ZXing.BarcodeFormat>
                {
                    ZXing.BarcodeFormat.QR_CODE,
                    ZXing.BarcodeFormat.PDF_417,
                },
                TryHarder = true,
            })
            {
                Title = AppResources.LoginPage_Uploadpicture
            };
            var toolbarItemback = new ToolbarItem()
            {
                Text = AppResources.QRCode_BackPage
            };
            scan.ToolbarItems.Add(toolbarItemback);

            // Scan results can arrive off the UI thread, but navigation, popups and alerts must
            // run on the main thread.
            scan.OnScanResult += (result) =>
            {
                // Use ONLY Main Thread for this action
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    var match1 = Regex.Match(result.Text, pattern);
                    var matchold1 = Regex.Match(result.Text, oldPattern);
                    // The scan goes ahead if it is a 16-digit number, or if it is an old-format
                    // number while the demo flag is set. Any other text closes the scanner and
                    // shows the wrong-number alert.
                    if (match1.Success || (matchold1.Success && Preferences.Get("IsDemo", false)))
                    {
                        // Stop scanning
                        scan.IsScanning = false;
                        // The scanner page is popped before any navigation, so that pushing home
                        // and removing this page act on the login stack.
                        await Navigation.PopAsync();

                        if (result != null)
                        {
                            // This short pause lets the scanner pop finish before the next
                            // navigation starts.
                            await Task.Delay(100);
                            //If the interface is normal, response.Data will only be equal to true
                            //If the return value is false,it indicates that authentication has failed
                            //If it is False, prompt the user to authenticate again
                            if ((Preferences.Get("IsDemo", false)) || (matchold1.Success && Preferences.Get("IsDemo", false)))
                            {
                                // Navigate to HomePage with non-animation mode and clear Navigation stack!
                                Preferences.Set("VirtualHospitalPlatformKey", "PLATFORM_KEY_PLACEHOLDER");
                                Preferences.Set("EnvironmentFlag", 0);
                                //Update the login status to IsLogin=true
                                Preferences.Set("IsLogin", true);
                                Preferences.Set("mPattern", result.Text);
                                Preferences.Set("PatientRegistNum", result.Text);
                                // The home page is pushed before this page is removed, so the
                                // stack never becomes empty. Removing the login page afterwards
                                // means Back cannot return to it.
                                await Navigation.PushAsync(new HomePage(), false);
                                // The login page is taken out of the stack so that Back from home
                                // does not lead to it.
                                Navigation.RemovePage(this);
                            }
                            else if (match1.Success)
                            {
                                LoadingPopup loadingPopup = new LoadingPopup();
                                try
                                {
                                    await Navigation.PushPopupAsync(loadingPopup);

                                    DrarivioService drarivioService = new DrarivioService();

                                    //Exceptions to try interface requests
                                    try
                                    {
                                        // The visit is opened first with the flag set to true. If
                                        // there is no response, or the response has Code 0, the
                                        // same number is tried once more with the flag set to
                                        // false.
                                        var response = await drarivioService.OpenVisit(result.Text, Preferences.Get("OpenId", ""), true);
                                        if (response == null || response.Code == 0)
                                        {
                                            response = await drarivioService.OpenVisit(result.Text, Preferences.Get("OpenId", ""), false);
                                        }
                                        // If the response is still null after both calls, the
                                        // branch below shows the network error rather than the
                                        // wrong-code error.
                                        if (response != null)
                                        {
                                            if (response.Code == 200)
                                            {
                                                
                                                // A 200 reply is not enough on its own. The patient
                                                // is logged in only when Data converts to true; any
                                                // other value shows the wrong-code alert.
                                                if (Convert.ToBoolean(response.Data))
                                                {
                                                    await Task.Delay(100);

                                                    //Get the current time as the user's last login time
                                                    DateTime uploadLatelyLoginTime = DateTime.Now;
                                                    Preferences.Set("LatelyLoginTime", uploadLatelyLoginTime);

                                                    ResponseData EnvironmentFlagResult = await drarivioService.GetEnvironmentFlag();
                                                    // EnvironmentFlag is 0 when the environment request
                                                    // succeeds with 200. It is 1 when that request
                                                    // returns null or any other code.
                                                    if (EnvironmentFlagResult != null && EnvironmentFlagResult.Code == 200)
                                                    {
                                                        Preferences.Set("EnvironmentFlag", 0);
                                                    }
                                                    else
                                                    {
                                                        Preferences.Set("EnvironmentFlag", 1);
                                                    }

                                                    Preferences.Set("VirtualHospitalPlatformKey", "PLATFORM_KEY_PLACEHOLDER");
                                                    //Get the current patient's home register number
                                                    string patientRegistNum = await SecureStorage.GetAsync(ConstantUtil.PatientRegistNumKey);
                                                    // The stored registration number is replaced only
                                                    // when secure storage holds a value, so an earlier
                                                    // value is kept when the key is empty.
                                                    if (patientRegistNum != null)
                                                    {
                                                        Preferences.Set("PatientRegistNum", patientRegistNum);
                                                    }
                                                    // The real path saves the scan under "Pattern",
                                                    // while the demo path saves it under "mPattern".
                                                    // Code that reads the last scan must know which key
                                                    // was written.
                                                    Preferences.Set("Pattern", result.Text); //Update the current QR code scan string
                                                    // The date is stored as a zero-padded year-month-day
                                                    // string, so other code can compare it as text.
                                                    Preferences.Set("SettingTime", DateTime.Now.ToString("yyyy-MM-dd"));
                                                    //Update the login status to IsLogin=true
                                                    Preferences.Set("IsLogin", true);

                                                    // Navigate to HomePage with non-animation mode and clear Navigation stack!
                                                    if (loadingPopup != null)
                                                    {
                                                        await Navigation.RemovePopupPageAsync(loadingPopup);
                                                    }
                                                    await Navigation.PushAsync(new HomePage(), false);
                                                    Navigation.RemovePage(this);
                                                    // StopLoading is called after the popup has already
                                                    // been removed from the popup stack.
                                                    loadingPopup.StopLoading();
                                                }
                                                else
                                                {
                                                    Preferences.Set("IsLogin", false);
                                                    // The alert is queued onto the main thread, so this
                                                    // handler returns and its finally block runs before
                                                    // the alert appears.
                                                    Device.BeginInvokeOnMainThread(async () =>
                                                    {
                                                        LoadingPopup loadingPopup = new LoadingPopup();

                                                        await Task.Delay(100);
                                                        await this.DisplayAlert(AppResources.ErroWrongTip, AppResources.LoginPage_ErrorCode, AppResources.ProcessingUnitPage_Confirm);
                                                        loadingPopup.StopLoading();
                                                        if (loadingPopup != null)
                                                        {
                                                            await Navigation.RemovePopupPageAsync(loadingPopup);
                                                        }
                                                    });
                                                }
                                            }
                                            else
                                            {
                                                Preferences.Set("IsLogin", false);
                                                Device.BeginInvokeOnMainThread(async () =>
                                                {
                                                    LoadingPopup loadingPopup = new LoadingPopup();

                                                    await Task.Delay(1000);
                                                    await this.DisplayAlert(AppResources.ErroWrongTip, AppResources.LoginPage_ErrorCode, AppResources.ProcessingUnitPage_Confirm);
                                                    loadingPopup.StopLoading();
                                                    if (loadingPopup != null)
                                                    {
                                                        await Navigation.RemovePopupPageAsync(loadingPopup);
                                                    }
                                                });
                                            }
                                        }
                                        else
                                        {
                                            Preferences.Set("IsLogin", false);
                                            Device.BeginInvokeOnMainThread(async () =>
                                            {
                                                LoadingPopup loadingPopup = new LoadingPopup();

                                                await Task.Delay(1000);
                                                await this.DisplayAlert(AppResources.ErroWrongTip, AppResources.LoginPage_ErrorNet, AppResources.ProcessingUnitPage_Confirm);
                                                loadingPopup.StopLoading();
                                                if (loadingPopup != null)
                                                {
                                                    await Navigation.RemovePopupPageAsync(loadingPopup);
                                                }
                                            });
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Debug.WriteLine("exception:" + ex);
                                        Preferences.Set("IsLogin", false);
                                        // The loading popup is also told to close through
                                        // MessagingCenter, in addition to the removal in the
                                        // finally block.
                                        MessagingCenter.Send(loadingPopup, "CloseLoading");
                                        Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            LoadingPopup loadingPopup = new LoadingPopup();

                                            await Task.Delay(1000);
                                            await this.DisplayAlert(AppResources.ErroWrongTip, AppResources.LoginPage_ErrorNet, AppResources.ProcessingUnitPage_Confirm);
                                            loadingPopup.StopLoading();
                                            if (loadingPopup != null)
                                            {
                                                await Navigation.RemovePopupPageAsync(loadingPopup);
                                            }
                                        });
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Debug.WriteLine("exception:" + ex);
                                    Preferences.Set("IsLogin", false);
                                    MessagingCenter.Send(loadingPopup, "CloseLoading");
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        LoadingPopup loadingPopup = new LoadingPopup();

                                        await Task.Delay(1000);
                                        await this.DisplayAlert(AppResources.ErroWrongTip, AppResources.LoginPage_ErrorNet, AppResources.ProcessingUnitPage_Confirm);
                                        loadingPopup.StopLoading();
                                        if (loadingPopup != null)
                                        {
                                            await Navigation.RemovePopupPageAsync(loadingPopup);
                                        }
                                    });
                                }
                                finally
                                {
                                    // The loading popup is removed here on every path out of the
                                    // try, including after the error alerts are queued.
                                    if (loadingPopup != null)
                                    {
                                        await Navigation.RemovePopupPageAsync(loadingPopup);
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        // Closing the scanner first lets the alert show over the login page
                        // instead of over the camera.
                        await Navigation.PopAsync();
                        await DisplayAlert(AppResources.ErroWrongTip, AppResources.ErroWrongTipNumber, AppResources.ProcessingUnitPage_Confirm);
                    }
                });
            };

            // The scanner is opened only when fingerprint auth is not available. On a device that
            // supports fingerprints, the scan handler set up above is never reached from this
            // method.
            if (await CrossFingerprint.Current.IsAvailableAsync())
            {
                // The reason text is empty, so only the title is shown in the system fingerprint
                // prompt.
                AuthenticationRequestConfiguration conf = new AuthenticationRequestConfiguration(AppResources.LoginPage_FingerprintUnlock, "")
                {
                    CancelTitle = AppResources.LoginPage_Closed
                };
                // The fingerprint prompt and the popup are run on the main thread because this
                // click handler may continue on another thread after the availability check.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var Popup = new LoadingPopup();
                    try
                    {
                        if ((Preferences.Get("IsDemo", false)))
                        {
                            var originalString = "1111222233334444A;5465456456342132434332";
                            string patternOriginalString = @"\;.*";
                            // This removes everything from the first semicolon to the end. For
                            // example, "1111222233334444A;5465456456342132434332" becomes
                            // "1111222233334444A".
                            string processOriginalString = Regex.Replace(originalString, patternOriginalString, "");
                            // The number is handed on through MessagingCenter with the message
                            // "Hi", so login continues in whichever code subscribes to it.
                            MessagingCenter.Send(processOriginalString, "Hi");
                        }
                        else
                        {
                            var authResult = await CrossFingerprint.Current.AuthenticateAsync(conf);
                            // If the fingerprint check fails or is cancelled, nothing is sent and
                            // the user stays on this page.
                            if (authResult.Authenticated)
                            {
                                await Navigation.PushPopupAsync(Popup);

                                // This one-second pause keeps the loading popup visible before the
                                // stored pattern is read.
                                await Task.Delay(1000);
                                var VirtualHospitalPlatformKey = SecureStorage.GetAsync(ConstantUtil.VirtualHospitalPlatformKey);
                                var Pattern = await SecureStorage.GetAsync(ConstantUtil.Pattern);
                                string originalString = Convert.ToString(Pattern);
                                ///Signature for an employee receipt displayed as "Employee number ;Signature"
                                string patternOriginalString = @"\;.*";
                                // This uses the same cut as the demo path, so only the part of the
                                // stored pattern before the first semicolon is sent.
                                string processOriginalString = Regex.Replace(originalString, patternOriginalString, "");
                                MessagingCenter.Send(processOriginalString, "Hi");
                            }
                            if (Popup != null)
                            {
                                await Navigation.RemovePopupPageAsync(Popup);
                            }
                        }


                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("error: " + ex.Message);
                        MessagingCenter.Send(Popup, "CloseLoading");
                        if (Popup != null)
                        {
                            await Navigation.RemovePopupPageAsync(Popup);
                        }
                    }
                    finally
                    {
                        if (Popup != null)
                        {
                            await Navigation.RemovePopupPageAsync(Popup);
                        }
                    }
                });

            }
            else
            {
                // Without fingerprint support, the card scanner is the only way to sign in.
                Debug.WriteLine("scan the two-dimensional code");
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PushAsync(scan);
                });
            }

        }
    }
}
