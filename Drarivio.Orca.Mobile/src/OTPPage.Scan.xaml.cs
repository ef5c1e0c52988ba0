using Plugin.Fingerprint;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using ProgressRingControl.Forms.Plugin;
namespace Drarivio.Orca.Mobile
{
    public partial class OTPPage : ContentPage
    {
        async void OnScanButtonClicked(object sender, EventArgs e)
        {
            var options = new MobileBarcodeScanningOptions
            {
                AutoRotate = false,
                PossibleFormats = new List<ZXing.BarcodeFormat>() { ZXing.BarcodeFormat.QR_CODE },
                TryHarder = true
            };

            var status = await Permissions.CheckStatusAsync<Permissions.Camera>();
            // Only these statuses trigger a request. Any other status goes straight to the Granted
            // check.
            if (status == PermissionStatus.Unknown || status == PermissionStatus.Disabled || status == PermissionStatus.Restricted || status == PermissionStatus.Denied)
            {
                status = await Permissions.RequestAsync<Permissions.Camera>();
            }

            if (status != PermissionStatus.Granted)
            {
                bool openSettings = await DisplayAlert("Camera Unavailable", "If you want to scan QR Code, Please change your settings to allow access to your mobile camera", "Open Settings", "Cancel");
                if (openSettings)
                    AppInfo.ShowSettingsUI();
            }
            else if (status == PermissionStatus.Granted)
            {
                var otpscan = new ZXingScannerPage(options);
                await Navigation.PushAsync(otpscan);
                // The pattern fixes the parameter order as secret, issuer, algorithm, digits,
                // period, so a URI that lists them in another order or leaves one out gets "Not A
                // Valid QR Code". Group numbers count every parenthesised part, literal labels
                // included, so the values sit at 3, 5, 7, 9, 11 and 13.
                string pattern = @"(otpauth)\:\/\/(totp)\/([^?#]*)\?(secret)\=([^#]*)\&(issuer)\=(.*)\&(algorithm)\=(.*)\&(digits)\=(.*)\&(period)\=(.*)";
                // The handler is attached after the page is pushed and can fire once for every
                // frame that decodes, so scanning stops until the code in hand has been handled.
                otpscan.OnScanResult += (ZXing.Result sc) =>
                {
                    if (!otpscan.IsScanning)
                        return;
                    otpscan.IsScanning = false;
                    // Scan results arrive off the UI thread, and navigation and alerts have to run
                    // on the main thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (Regex.IsMatch(sc.Text, pattern))
                        {
                            GroupCollection g = Regex.Match(sc.Text, pattern).Groups;
                            string issuer = g[7].Value;
                            string serviceName = g[3].Value;
                            string secretKey = g[5].Value;
                            string algorithm = g[9].Value;
                            string digit = g[11].Value;
                            string interval = g[13].Value;
                            if (!String.IsNullOrWhiteSpace(issuer) && !String.IsNullOrWhiteSpace(serviceName) && !String.IsNullOrWhiteSpace(secretKey) && !String.IsNullOrWhiteSpace(algorithm) && !String.IsNullOrWhiteSpace(digit) && !String.IsNullOrWhiteSpace(interval))
                            {
                                // The stored name joins issuer and label with a space, for example
                                // "Mail alice" from issuer "Mail" and label "alice".
                                serviceName = issuer + " " + serviceName;
                                if (digit == "6" || digit == "8")
                                {
                                    // Saved before the pop, so the list shows the account when
                                    // the page appears again.
                                    OTPHandler.saveOTPDetails(serviceName, secretKey, algorithm, digit, interval, "");
                                    // The scanner page is popped only on success; after an
                                    // error alert scanning goes on.
                                    await Navigation.PopAsync();
                                    DisplayAlert("New OTP Generated Successfully", serviceName + "\n" + "", "OK");
                                } else
                                {
                                    await DisplayAlert("Error", "DIGIT should be 6 or 8", "OK");
                                    otpscan.IsScanning = true;
                                }
                            } else
                            {
                                await DisplayAlert("Error", "Invalid Character or String", "OK");
                                otpscan.IsScanning = true;
                            }
                        } else
                        {
                            await DisplayAlert("Error", "Not A Valid QR Code", "OK");
                            otpscan.IsScanning = true;
                        }
                    });
                };
            }
        }
    }
}
