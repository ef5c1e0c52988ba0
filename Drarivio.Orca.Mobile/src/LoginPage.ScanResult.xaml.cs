/*
 * Turns a scanned code into a stored device registration for this login page. Scan_Result tests
 * the text against three patterns kept elsewhere on the page. The first writes fixed settings and
 * needs no server. The other two parse the matched JSON and store its values through EncryptText
 * in Preferences. They then call DrarivioService in a fixed order: connectivity check, device
 * verification, TOTP fetch (plus a configuration fetch for the newer format), and a timed polling
 * loop that waits for the server to confirm the OTP shown to the user. The secret key and
 * scanSuccess are written only when that confirmation arrives; most failure paths remove the
 * stored keys, and several end the process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using Xamarin.Essentials;
using System.Text.RegularExpressions;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.Controls;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Contracts;
using System.Diagnostics;
using Albireo.Base32;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Drarivio.Orca.Mobile.Data;
using Rg.Plugins.Popup.Pages;

namespace Drarivio.Orca.Mobile
{
    public partial class LoginPage : ContentPage
    {
        /// <summary>
        /// Called with each decoded barcode. The three pattern tests are separate if blocks, not an
        /// else-if chain, so text that matches more than one pattern runs every matching branch in
        /// turn. Each branch stops the scanner and pops its page before doing its own work.
        /// </summary>
        async void Scan_Result(ZXing.Result result)
        {
            Console.WriteLine("Found barcode");
            // Both JSON matches are computed up front from the raw text. Later, only the matched
            // substring (Match.Value) is parsed, not the whole scanned text, so any characters
            // around the JSON are ignored.
            Match jsonNewMatch = Regex.Match(result.Text, newPattern);
            Match jsonOldMatch = Regex.Match(result.Text, oldPattern);
            // This branch writes a complete set of fixed settings directly. It makes no service
            // call, shows no popup and has no failure path.
            if (Regex.Match(result.Text, demoPattern).Success)
            {
                // Scanning is switched off before the page is popped. This stops the scanner view
                // from reporting more results while this handler is still awaiting.
                scan.IsScanning = false;
                await Navigation.PopAsync();
                // LoggedInVia records which of the three branches did the registration. Each
                // branch writes its own marker, except the newer-format branch, which writes none.
                Preferences.Set("LoggedInVia", encryptdecrypt.EncryptText("appleBarcode"));
                Preferences.Set("serverIP", encryptdecrypt.EncryptText("0.0.0.0"));
                Preferences.Set("serverPort", encryptdecrypt.EncryptText("80"));
                Preferences.Set("serverPath", encryptdecrypt.EncryptText("/"));
                Preferences.Set("logoPath", encryptdecrypt.EncryptText(""));
                Preferences.Set("backgroundImage", encryptdecrypt.EncryptText(""));
                Preferences.Set("userIdentifier", encryptdecrypt.EncryptText("apple"));
                Preferences.Set("url", encryptdecrypt.EncryptText("http://0.0.0.0/"));
                // The device name is built as name, a dash, then manufacturer and model. For
                // example, name "Phone", manufacturer "Maker" and model "X1" give "Phone-Maker
                // X1". The older-format and newer-format branches build it the same way.
                Preferences.Set("DeviceName", encryptdecrypt.EncryptText(DeviceInfo.Name.ToString() + "-" + DeviceInfo.Manufacturer + " " + DeviceInfo.Model));
                Preferences.Set("DeviceOS", encryptdecrypt.EncryptText(DeviceInfo.Platform + " " + DeviceInfo.VersionString));
                Preferences.Set("userName", encryptdecrypt.EncryptText("Apple Demo"));
                Preferences.Set("appName", encryptdecrypt.EncryptText("MyDrarivio - Self-Service"));
                // A new GUID is made for every registration. Scanning again therefore replaces the
                // stored DeviceID instead of reusing the old one.
                Preferences.Set("DeviceID", encryptdecrypt.EncryptText(Guid.NewGuid().ToString()));
                // The secret key is the Base32 text of the ASCII bytes of a fixed string. The
                // server branches store their secret in the same way, so any code that reads
                // secretKey sees the same encoding whichever branch wrote it.
                Preferences.Set("secretKey", encryptdecrypt.EncryptText(Base32.Encode(System.Text.Encoding.ASCII.GetBytes("DEMO_TOTP_SECRET"))));
                Preferences.Set("appFeatureApprovalEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeaturePasswordManagementEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureDelegationEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureSettingsEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureNotificationEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureOTPEnabled", encryptdecrypt.EncryptText("true"));
                // scanSuccess set to "true" marks the registration as complete. The server
                // branches set it only after the completion check succeeds, and their timeout
                // cleanup reads it back.
                Preferences.Set("scanSuccess", encryptdecrypt.EncryptText("true"));
                // The scan button is hidden and the login button shown, so the page moves on to
                // login with the stored settings.
                Scan_Button.IsVisible = false;
                Login_Button.IsVisible = true;
            }
            // Older JSON format. The url written below has no protocol or API version, and there
            // is no configuration fetch.
            if (jsonOldMatch.Success)
            {
                scan.IsScanning = false;
                await Navigation.PopAsync();
                // One popup instance is created here and kept. Each later RemovePageAsync call
                // passes this same instance, so it removes this popup rather than whatever sits on
                // top of the stack.
                LoadingPopup popup = new LoadingPopup();
                // Any popup still open, such as one left after a timeout, is closed first.
                if (PopupNavigation.PopupStack?.Count > 0)
                {
                    await PopupNavigation.PopAllAsync();
                }
                await PopupNavigation.PushAsync(popup);
                // JObject.Parse throws if the matched text is not valid JSON, and nothing in this
                // method catches it. SelectToken reads top-level properties by name, and the
                // string cast yields null for any property that is absent.
                var configJSON = JObject.Parse(jsonOldMatch.Value);
                string totpSecret = (string)configJSON.SelectToken("userTOTPSecret");
                // All of these settings are written before the first service call. A failure
                // further on therefore has to remove them again, which is why the removal lists
                // below repeat these keys.
                Preferences.Set("LoggedInVia", encryptdecrypt.EncryptText("oldBarcode"));
                Preferences.Set("serverIP", encryptdecrypt.EncryptText((string)configJSON.SelectToken("serverIP")));
                Preferences.Set("serverPort", encryptdecrypt.EncryptText((string)configJSON.SelectToken("serverPort")));
                Preferences.Set("serverPath", encryptdecrypt.EncryptText((string)configJSON.SelectToken("serverPath")));
                Preferences.Set("logoPath", encryptdecrypt.EncryptText((string)configJSON.SelectToken("logoPath")));
                Preferences.Set("backgroundImage", encryptdecrypt.EncryptText((string)configJSON.SelectToken("backgroundImage")));
                Preferences.Set("userIdentifier", encryptdecrypt.EncryptText((string)configJSON.SelectToken("userIdentifier")));
                Preferences.Set("appName", encryptdecrypt.EncryptText((string)configJSON.SelectToken("appName")));
                // The url joins serverIP, a colon, serverPort and serverPath with nothing between
                // port and path. For example, "host", "8443" and "/svc/" give "host:8443/svc/".
                Preferences.Set("url", encryptdecrypt.EncryptText((string)configJSON.SelectToken("serverIP") + ":" + (string)configJSON.SelectToken("serverPort") + (string)configJSON.SelectToken("serverPath")));
                Preferences.Set("DeviceName", encryptdecrypt.EncryptText(DeviceInfo.Name.ToString() + "-" + DeviceInfo.Manufacturer + " " + DeviceInfo.Model));
                Preferences.Set("DeviceOS", encryptdecrypt.EncryptText(DeviceInfo.Platform + " " + DeviceInfo.VersionString));
                Preferences.Set("userName", encryptdecrypt.EncryptText((string)configJSON.SelectToken("userName")));
                // The older format has a single logo, so logoPathDark gets the same value as
                // logoPath.
                Preferences.Set("logoPathDark", encryptdecrypt.EncryptText((string)configJSON.SelectToken("logoPath")));
                // The feature flags are always set to "true" here. Nothing is read from the
                // scanned JSON to turn any of them off.
                Preferences.Set("appFeatureApprovalEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeaturePasswordManagementEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureDelegationEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureSettingsEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureNotificationEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureOTPEnabled", encryptdecrypt.EncryptText("true"));
                DrarivioService drarivioService = new DrarivioService();
                // A six-character code is made and stored as LoginOTP. The same code is shown to
                // the user in the alert that comes before polling starts, so the user can type it
                // into the registration screen.
                string OTP = GenerateRandomCryptoString(6);
                Preferences.Set("LoginOTP", encryptdecrypt.EncryptText(OTP));
                Preferences.Set("DeviceID", encryptdecrypt.EncryptText(Guid.NewGuid().ToString()));
                // When the connectivity check fails, none of the calls below run. Control goes to
                // the final else, which removes the settings stored above.
                bool isConnected = await drarivioService.ConnectivityCheck();
                if (isConnected)
                {
                    // "Success" goes on with the registration. Any other status ("Fail",
                    // "Unauthorized", "") closes the popup and shows the server's message.
                    ResponseData responseData = await drarivioService.VerifyDevice();
                    if (responseData.Status == "Success")
                    {
                        // The TOTP value fetched here is kept in memory only. It is written as
                        // secretKey only after the server confirms completion, so an unconfirmed
                        // registration leaves no secret behind.
                        ResponseData totpResponse = await drarivioService.GetUserTOTP();
                        if (totpResponse.Status == "Success")
                        {
                            // Polling starts only after the user dismisses this alert, because
                            // DisplayAlert is awaited. The timed window therefore starts when OK
                            // is tapped, not when the code was scanned.
                            await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Please Enter the OTP: " + OTP + " in your mobile app registration screen and after success pop-up click on OK button", "OK");
                            // The older branch waits two minutes. The newer branch waits one.
                            var deadline = DateTime.Now.AddMinutes(2);
                            // Each pass awaits a single CheckMARCompleted call and then tests the
                            // reply. A reply that matches none of the cases below starts the next
                            // call at once, until the deadline passes.
                            while (DateTime.Now < deadline)
                            {
                                ResponseData completionResponse = await drarivioService.CheckMARCompleted();
                                if (completionResponse.Status == "Success")
                                {
                                    // The TOTP text is turned into ASCII bytes and then into
                                    // Base32. For example, "AB" gives bytes 65 and 66, whose 16
                                    // bits encode to characters starting IFBA.
                                    Preferences.Set("secretKey", encryptdecrypt.EncryptText(Base32.Encode(System.Text.Encoding.ASCII.GetBytes(totpResponse.ResponseValue))));
                                    Preferences.Set("scanSuccess", encryptdecrypt.EncryptText("true"));
                                    if (PopupNavigation.PopupStack?.Count > 0)
                                    {
                                        // The popup is removed only when the popup stack is not
                                        // empty. The check uses the count, so a stack that is
                                        // already empty skips the call.
                                        await PopupNavigation.RemovePageAsync(popup);
                                    }
                                    Scan_Button.IsVisible = false;
                                    Login_Button.IsVisible = true;
                                    // The success toast shows the message from the earlier
                                    // VerifyDevice reply, not the message from the completion
                                    // check.
                                    Controls.Toast.ShowToast("Success", responseData.ResponseMessage, 2000);
                                    await Task.Delay(1500);
                                    break;
                                }
                                else if (completionResponse.Status == "Fail")
                                {
                                    if (PopupNavigation.PopupStack?.Count > 0)
                                    {
                                        await PopupNavigation.RemovePageAsync(popup);
                                    }
                                    await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Registration Failed! Please try to re-register", "OK");
                                    // Clear removes every stored preference, not only the
                                    // registration keys. This includes LoginOTP, LoggedInVia and
                                    // any other values the app keeps there.
                                    Preferences.Clear();
                                    break;
                                }
                                else if (completionResponse.ResponseMessage == "OTP Failed")
                                {
                                    // This list removes the registration keys one by one.
                                    // LoginOTP, LoggedInVia and logoPathDark are not on it and
                                    // stay stored.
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
                                    Preferences.Remove("appFeatureApprovalEnabled");
                                    Preferences.Remove("appFeaturePasswordManagementEnabled");
                                    Preferences.Remove("appFeatureDelegationEnabled");
                                    Preferences.Remove("appFeatureSettingsEnabled");
                                    Preferences.Remove("appFeatureNotificationEnabled");
                                    Preferences.Remove("appFeatureOTPEnabled");
                                    if (PopupNavigation.PopupStack?.Count > 0)
                                    {
                                        await PopupNavigation.RemovePageAsync(popup);
                                    }
                                    // appName was removed just above, so Get returns the
                                    // "MyDrarivio" default here instead of the stored value.
                                    await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "OTP Validation Failed! Please try to re-register", "OK");
                                    // The process ends right after the alert is dismissed. The
                                    // user has to start the app again to register.
                                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                                    break;
                                }
                                else if (completionResponse.Status == "Unauthorized")
                                {
                                    await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Unauthorized Action! Logging you out", "OK");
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
                                    Preferences.Remove("appFeatureApprovalEnabled");
                                    Preferences.Remove("appFeaturePasswordManagementEnabled");
                                    Preferences.Remove("appFeatureDelegationEnabled");
                                    Preferences.Remove("appFeatureSettingsEnabled");
                                    Preferences.Remove("appFeatureNotificationEnabled");
                                    Preferences.Remove("appFeatureOTPEnabled");
                                    if (PopupNavigation.PopupStack?.Count > 0)
                                    {
                                        await PopupNavigation.RemovePageAsync(popup);
                                    }
                                    // The process ends right after the popup is removed. No alert
                                    // follows, because the Unauthorized alert was already shown
                                    // above.
                                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                                    break;
                                }
                            }
                            // This test runs however the loop ended. After a break that comes
                            // before the deadline, it is false and nothing more happens.
                            if (DateTime.Now > deadline)
                            {
                                // Cleanup runs only when scanSuccess does not read "true": a
                                // registration that timed out is removed, a confirmed one is kept.
                                if (encryptdecrypt.DecryptText(Preferences.Get("scanSuccess", "false")) != "true")
                                {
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
                                    Preferences.Remove("appFeatureApprovalEnabled");
                                    Preferences.Remove("appFeaturePasswordManagementEnabled");
                                    Preferences.Remove("appFeatureDelegationEnabled");
                                    Preferences.Remove("appFeatureSettingsEnabled");
                                    Preferences.Remove("appFeatureNotificationEnabled");
                                    Preferences.Remove("appFeatureOTPEnabled");
                                    if (PopupNavigation.PopupStack?.Count > 0)
                                    {
                                        await PopupNavigation.RemovePageAsync(popup);
                                    }
                                    // The alert title is read after appName has been removed.
                                    await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Timeout! Please try to re-register", "OK");
                                    // A timed-out registration ends the process once the user
                                    // dismisses the alert.
                                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                                }
                            }
                        }
                        else if (totpResponse.Status == "Unauthorized")
                        {
                            await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Unauthorized Action! Logging you out", "OK");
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
                            Preferences.Remove("appFeatureApprovalEnabled");
                            Preferences.Remove("appFeaturePasswordManagementEnabled");
                            Preferences.Remove("appFeatureDelegationEnabled");
                            Preferences.Remove("appFeatureSettingsEnabled");
                            Preferences.Remove("appFeatureNotificationEnabled");
                            Preferences.Remove("appFeatureOTPEnabled");
                            if (PopupNavigation.PopupStack?.Count > 0)
                            {
                                await PopupNavigation.RemovePageAsync(popup);
                            }
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                        }
                        else
                        {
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
                            Preferences.Remove("appFeatureApprovalEnabled");
                            Preferences.Remove("appFeaturePasswordManagementEnabled");
                            Preferences.Remove("appFeatureDelegationEnabled");
                            Preferences.Remove("appFeatureSettingsEnabled");
                            Preferences.Remove("appFeatureNotificationEnabled");
                            Preferences.Remove("appFeatureOTPEnabled");
                            if (PopupNavigation.PopupStack?.Count > 0)
                            {
                                await PopupNavigation.RemovePageAsync(popup);
                            }
                            Controls.Toast.ShowToast("Warning", "Scan successful but cannot verify device! Please try to re-register", 2000);
                        }
                                
                    }
                    else
                    {
                        // When VerifyDevice fails, the popup is closed and the server's message is
                        // shown as it is. No keys are removed in this branch, so the settings
                        // stored above remain in place.
                        if (PopupNavigation.PopupStack?.Count > 0)
                        {
                            await PopupNavigation.RemovePageAsync(popup);
                        }
                        await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), responseData.ResponseMessage, "OK");
                    }
                }
                else
                {
                    // Connectivity failed. DeviceID was set above but is not in this list, so it
                    // stays stored.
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
                    Preferences.Remove("appFeatureApprovalEnabled");
                    Preferences.Remove("appFeaturePasswordManagementEnabled");
                    Preferences.Remove("appFeatureDelegationEnabled");
                    Preferences.Remove("appFeatureSettingsEnabled");
                    Preferences.Remove("appFeatureNotificationEnabled");
                    Preferences.Remove("appFeatureOTPEnabled");
                    if (PopupNavigation.PopupStack?.Count > 0)
                    {
                        await PopupNavigation.RemovePageAsync(popup);
                    }
                    // A toast is shown instead of an alert, so this path does not wait for the
                    // user to respond.
                    Controls.Toast.ShowToast("Warning", "Scan successful but cannot reach the server! Please check with administrator", 2000);
                }
            }
            // Newer JSON format. It adds protocol, apiVersion and DeviceUID, fetches branding
            // through GetConfiguration and polls for one minute. Unlike the older branch, it
            // pushes its popup without first clearing open popups.
            if (jsonNewMatch.Success)
            { 
                scan.IsScanning = false;
                await Navigation.PopAsync();
                LoadingPopup popup = new LoadingPopup();
                await PopupNavigation.PushAsync(popup);
                var configJSON = JObject.Parse(jsonNewMatch.Value);
                string totpSecret = (string)configJSON.SelectToken("userTOTPSecret");
                // protocol and apiVersion exist only in this format, and both go into the url
                // built below.
                Preferences.Set("protocol", encryptdecrypt.EncryptText((string)configJSON.SelectToken("protocol")));
                Preferences.Set("serverIP", encryptdecrypt.EncryptText((string)configJSON.SelectToken("serverIP")));
                Preferences.Set("serverPort", encryptdecrypt.EncryptText((string)configJSON.SelectToken("serverPort")));
                Preferences.Set("serverPath", encryptdecrypt.EncryptText((string)configJSON.SelectToken("serverPath")));
                // As in the older branch, the feature flags are always set to "true", whatever the
                // scanned JSON contains.
                Preferences.Set("appFeatureApprovalEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeaturePasswordManagementEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureDelegationEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureSettingsEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureNotificationEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("appFeatureOTPEnabled", encryptdecrypt.EncryptText("true"));
                Preferences.Set("userIdentifier", encryptdecrypt.EncryptText((string)configJSON.SelectToken("userIdentifier")));
                Preferences.Set("apiVersion", encryptdecrypt.EncryptText((string)configJSON.SelectToken("apiVersion")));
                Preferences.Set("appName", encryptdecrypt.EncryptText((string)configJSON.SelectToken("appName")));
                Preferences.Set("url", encryptdecrypt.EncryptText((string)configJSON.SelectToken("protocol")+"://"+ (string)configJSON.SelectToken("serverIP") + ":" + (string)configJSON.SelectToken("serverPort") + (string)configJSON.SelectToken("serverPath") + (string)configJSON.SelectToken("apiVersion")));
                Preferences.Set("DeviceName", encryptdecrypt.EncryptText(DeviceInfo.Name.ToString() + "-" + DeviceInfo.Manufacturer + " " + DeviceInfo.Model));
                Preferences.Set("DeviceOS", encryptdecrypt.EncryptText(DeviceInfo.Platform + " " + DeviceInfo.VersionString));
                Preferences.Set("userName", encryptdecrypt.EncryptText((string)configJSON.SelectToken("userName")));
                string OTP = GenerateRandomCryptoString(6);
                Preferences.Set("LoginOTP", encryptdecrypt.EncryptText(OTP));
                DrarivioService drarivioService = new DrarivioService();

                // Two ids are stored. DeviceUID comes from the platform's IDevice service and is
                // stored as plain text without EncryptText, so any reader must not decrypt it.
                // DeviceID is a new GUID that goes through EncryptText.
                string deviceUID = device.GetIdentifier();
                Preferences.Set("DeviceID", encryptdecrypt.EncryptText(Guid.NewGuid().ToString()));
                Preferences.Set("DeviceUID", deviceUID.ToString());
                bool isConnected = await drarivioService.ConnectivityCheck();
                if (isConnected)
                {
                    ResponseData responseData = await drarivioService.VerifyDevice();
                    if (responseData.Status == "Success")
                    {
                        ResponseData totpResponse = await drarivioService.GetUserTOTP();
                        if (totpResponse.Status == "Success")
                        {
                        // Configuration is fetched only after the TOTP fetch succeeds. Its
                        // ResponseValue is parsed as JSON for the branding keys below.
                        ResponseData configResponse = await drarivioService.GetConfiguration();
                        if (configResponse.Status == "Success")
                        {
                            // Parsing throws if ResponseValue is not valid JSON, and nothing in
                            // this method catches it.
                            var configJSON2 = JObject.Parse(configResponse.ResponseValue);
                            Preferences.Set("logoPath", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("logoPath")));
                            Preferences.Set("logoPathDark", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("logoPathDark")));
                            Preferences.Set("backgroundImage", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("backgroundImage")));
                            Preferences.Set("backgroundGraphics", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("backgroundGraphics")));
                            Preferences.Set("loginHeading", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("loginHeading")));
                            Preferences.Set("IDPButtonText", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("IDPButtonText")));
                            Preferences.Set("LinkPreText", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("LinkPreText")));
                            Preferences.Set("LinkText", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("LinkText")));
                            Preferences.Set("LinkURL", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("LinkURL")));
                            Preferences.Set("buttonColor", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("buttonColor")));
                            // The stored key is tokenInAppSec, but its value is read from the
                            // ProgressSecond property.
                            Preferences.Set("tokenInAppSec", encryptdecrypt.EncryptText((string)configJSON2.SelectToken("ProgressSecond")));

                            // SetBranding is called only after every branding key from the
                            // configuration reply has been written.
                            SetBranding();
                            await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Please Enter the OTP: " + OTP + " in your mobile app registration screen and after success pop-up click on OK button", "OK");
                            // One-minute window, starting when the OTP alert is dismissed.
                            var deadline = DateTime.Now.AddMinutes(1);
                            while (DateTime.Now < deadline)
                            {
                                ResponseData completionResponse = await drarivioService.CheckMARCompleted();
                                if (completionResponse.Status == "Success")
                                {
                                    // The secret is encoded the same way as in the older branch:
                                    // the ASCII bytes of the TOTP text, then Base32.
                                    Preferences.Set("secretKey", encryptdecrypt.EncryptText(Base32.Encode(System.Text.Encoding.ASCII.GetBytes(totpResponse.ResponseValue))));
                                    Preferences.Set("scanSuccess", encryptdecrypt.EncryptText("true"));
                                    // The popup is not removed here. The removal after the TOTP
                                    // branches closes it once the loop and the timeout check are
                                    // done.
                                    Scan_Button.IsVisible = false;
                                    Login_Button.IsVisible = true;
                                    Controls.Toast.ShowToast("Success", responseData.ResponseMessage, 2000);
                                    break;
                                }
                                else if (completionResponse.Status == "Fail")
                                {
                                    if (PopupNavigation.PopupStack?.Count > 0)
                                    {
                                        await PopupNavigation.RemovePageAsync(popup);
                                    }
                                    await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Registration Failed! Please try to re-register", "OK");
                                    // Clear removes every preference, including DeviceUID,
                                    // LoginOTP and the branding keys that this branch's own lists
                                    // leave out.
                                    Preferences.Clear();
                                    break;
                                }
                                else if (completionResponse.ResponseMessage == "OTP Failed")
                                {
                                    // This removal list also covers the branding keys fetched by
                                    // GetConfiguration. LinkPreText, LinkText, LinkURL,
                                    // buttonColor, tokenInAppSec, LoginOTP and DeviceUID are not
                                    // on it.
                                    Preferences.Remove("protocol");
                                    Preferences.Remove("serverIP");
                                    Preferences.Remove("serverPort");
                                    Preferences.Remove("serverPath");
                                    Preferences.Remove("DeviceID");
                                    Preferences.Remove("userIdentifier");
                                    Preferences.Remove("apiVersion");
                                    Preferences.Remove("appName");
                                    Preferences.Remove("url");
                                    Preferences.Remove("DeviceName");
                                    Preferences.Remove("DeviceOS");
                                    Preferences.Remove("userName");
                                    Preferences.Remove("logoPath");
                                    Preferences.Remove("logoPathDark");
                                    Preferences.Remove("backgroundImage");
                                    Preferences.Remove("backgroundGraphics");
                                    Preferences.Remove("loginHeading");
                                    Preferences.Remove("IDPButtonText");
                                    Preferences.Remove("loginHeading");
                                    Preferences.Remove("IDPButtonText");
                                    Preferences.Remove("secretKey");
                                    Preferences.Remove("scanSuccess");
                                    Preferences.Remove("appFeatureApprovalEnabled");
                                    Preferences.Remove("appFeaturePasswordManagementEnabled");
                                    Preferences.Remove("appFeatureDelegationEnabled");
                                    Preferences.Remove("appFeatureSettingsEnabled");
                                    Preferences.Remove("appFeatureNotificationEnabled");
                                    Preferences.Remove("appFeatureOTPEnabled");
                                    if (PopupNavigation.PopupStack?.Count > 0)
                                    {
                                        await PopupNavigation.RemovePageAsync(popup);
                                    }
                                    await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "OTP Validation Failed! Please try to re-register", "OK");
                                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                                    break;
                                }
                                else if (completionResponse.Status == "Unauthorized")
                                {
                                    // The alert comes before the removals, so its title still
                                    // shows the stored appName.
                                    await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Unauthorized Action! Logging you out", "OK");
                                    Preferences.Remove("protocol");
                                    Preferences.Remove("serverIP");
                                    Preferences.Remove("serverPort");
                                    Preferences.Remove("serverPath");
                                    Preferences.Remove("DeviceID");
                                    Preferences.Remove("userIdentifier");
                                    Preferences.Remove("apiVersion");
                                    Preferences.Remove("appName");
                                    Preferences.Remove("url");
                                    Preferences.Remove("DeviceName");
                                    Preferences.Remove("DeviceOS");
                                    Preferences.Remove("userName");
                                    Preferences.Remove("logoPath");
                                    Preferences.Remove("logoPathDark");
                                    Preferences.Remove("backgroundImage");
                                    Preferences.Remove("backgroundGraphics");
                                    Preferences.Remove("loginHeading");
                                    Preferences.Remove("IDPButtonText");
                                    Preferences.Remove("loginHeading");
                                    Preferences.Remove("IDPButtonText");
                                    Preferences.Remove("secretKey");
                                    Preferences.Remove("scanSuccess");
                                    Preferences.Remove("appFeatureApprovalEnabled");
                                    Preferences.Remove("appFeaturePasswordManagementEnabled");
                                    Preferences.Remove("appFeatureDelegationEnabled");
                                    Preferences.Remove("appFeatureSettingsEnabled");
                                    Preferences.Remove("appFeatureNotificationEnabled");
                                    Preferences.Remove("appFeatureOTPEnabled");
                                    if (PopupNavigation.PopupStack?.Count > 0)
                                    {
                                        await PopupNavigation.RemovePageAsync(popup);
                                    }
                                    // The process ends without a further alert after the popup is
                                    // removed.
                                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                                    break;
                                }
                            }
                            // Same timing rule as the older branch. The cleanup runs only if
                            // scanSuccess does not read "true" after the deadline has passed.
                            if (DateTime.Now > deadline)
                            {
                                if (encryptdecrypt.DecryptText(Preferences.Get("scanSuccess", "false")) != "true")
                                {
                                    Preferences.Remove("protocol");
                                    Preferences.Remove("serverIP");
                                    Preferences.Remove("serverPort");
                                    Preferences.Remove("serverPath");
                                    Preferences.Remove("DeviceID");
                                    Preferences.Remove("userIdentifier");
                                    Preferences.Remove("apiVersion");
                                    Preferences.Remove("appName");
                                    Preferences.Remove("url");
                                    Preferences.Remove("DeviceName");
                                    Preferences.Remove("DeviceOS");
                                    Preferences.Remove("userName");
                                    Preferences.Remove("logoPath");
                                    Preferences.Remove("logoPathDark");
                                    Preferences.Remove("backgroundImage");
                                    Preferences.Remove("backgroundGraphics");
                                    Preferences.Remove("loginHeading");
                                    Preferences.Remove("IDPButtonText");
                                    Preferences.Remove("loginHeading");
                                    Preferences.Remove("IDPButtonText");
                                    Preferences.Remove("secretKey");
                                    Preferences.Remove("scanSuccess");
                                    Preferences.Remove("appFeatureApprovalEnabled");
                                    Preferences.Remove("appFeaturePasswordManagementEnabled");
                                    Preferences.Remove("appFeatureDelegationEnabled");
                                    Preferences.Remove("appFeatureSettingsEnabled");
                                    Preferences.Remove("appFeatureNotificationEnabled");
                                    Preferences.Remove("appFeatureOTPEnabled");
                                    if (PopupNavigation.PopupStack?.Count > 0)
                                    {
                                        await PopupNavigation.RemovePageAsync(popup);
                                    }
                                    // In this branch the timeout is reported by a toast instead of
                                    // an alert, and the process is ended straight after it.
                                    Controls.Toast.ShowToast("Warning", "Timeout! Please try to re-register", 2000);
                                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                                }
                            }
                        }
                        else if (configResponse.Status == "Unauthorized")
                        {
                            await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Unauthorized Action! Logging you out", "OK");
                            // Only the base settings are removed here. No branding keys have been
                            // stored yet, because GetConfiguration did not succeed.
                            Preferences.Remove("protocol");
                            Preferences.Remove("serverIP");
                            Preferences.Remove("serverPort");
                            Preferences.Remove("serverPath");
                            Preferences.Remove("DeviceID");
                            Preferences.Remove("userIdentifier");
                            Preferences.Remove("apiVersion");
                            Preferences.Remove("appName");
                            Preferences.Remove("url");
                            Preferences.Remove("DeviceName");
                            Preferences.Remove("DeviceOS");
                            Preferences.Remove("userName");
                            Preferences.Remove("appFeatureApprovalEnabled");
                            Preferences.Remove("appFeaturePasswordManagementEnabled");
                            Preferences.Remove("appFeatureDelegationEnabled");
                            Preferences.Remove("appFeatureSettingsEnabled");
                            Preferences.Remove("appFeatureNotificationEnabled");
                            Preferences.Remove("appFeatureOTPEnabled");
                            if (PopupNavigation.PopupStack?.Count > 0)
                            {
                                await PopupNavigation.RemovePageAsync(popup);
                            }
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                        }
                        }
                        else if (totpResponse.Status == "Unauthorized")
                        {
                            await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Unauthorized Action! Logging you out", "OK");
                            Preferences.Remove("protocol");
                            Preferences.Remove("serverIP");
                            Preferences.Remove("serverPort");
                            Preferences.Remove("serverPath");
                            Preferences.Remove("DeviceID");
                            Preferences.Remove("userIdentifier");
                            Preferences.Remove("apiVersion");
                            Preferences.Remove("appName");
                            Preferences.Remove("url");
                            Preferences.Remove("DeviceName");
                            Preferences.Remove("DeviceOS");
                            Preferences.Remove("userName");
                            Preferences.Remove("appFeatureApprovalEnabled");
                            Preferences.Remove("appFeaturePasswordManagementEnabled");
                            Preferences.Remove("appFeatureDelegationEnabled");
                            Preferences.Remove("appFeatureSettingsEnabled");
                            Preferences.Remove("appFeatureNotificationEnabled");
                            Preferences.Remove("appFeatureOTPEnabled");
                            if (PopupNavigation.PopupStack?.Count > 0)
                            {
                                await PopupNavigation.RemovePageAsync(popup);
                            }
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                        }
                        else
                        {
                            // Any other TOTP status removes the base settings and shows a toast.
                            // The popup is closed by the shared removal that follows.
                            Preferences.Remove("protocol");
                            Preferences.Remove("serverIP");
                            Preferences.Remove("serverPort");
                            Preferences.Remove("serverPath");
                            Preferences.Remove("DeviceID");
                            Preferences.Remove("userIdentifier");
                            Preferences.Remove("apiVersion");
                            Preferences.Remove("appName");
                            Preferences.Remove("url");
                            Preferences.Remove("DeviceName");
                            Preferences.Remove("DeviceOS");
                            Preferences.Remove("userName");
                            Preferences.Remove("appFeatureApprovalEnabled");
                            Preferences.Remove("appFeaturePasswordManagementEnabled");
                            Preferences.Remove("appFeatureDelegationEnabled");
                            Preferences.Remove("appFeatureSettingsEnabled");
                            Preferences.Remove("appFeatureNotificationEnabled");
                            Preferences.Remove("appFeatureOTPEnabled");
                            Controls.Toast.ShowToast("Warning", "Scan successful but cannot cannot complete registration! Please try to re-register", 2000);
                        }
                        // Runs after every TOTP outcome that did not end the process, the
                        // successful registration included. It closes the popup that the success
                        // and config fall-through paths left open.
                        if (PopupNavigation.PopupStack?.Count > 0)
                        {
                            await PopupNavigation.RemovePageAsync(popup);
                        }
                        // IsLogin is stored as the plain text "false", without EncryptText. It is
                        // set on every path that reaches this point, including a confirmed
                        // registration.
                        Preferences.Set("IsLogin", "false");
                    }
                    else
                    {
                        // Unlike the older branch, a failed VerifyDevice here removes the settings
                        // and shows a fixed toast instead of the server's message.
                        Preferences.Remove("protocol");
                        Preferences.Remove("serverIP");
                        Preferences.Remove("serverPort");
                        Preferences.Remove("serverPath");
                        Preferences.Remove("DeviceID");
                        Preferences.Remove("userIdentifier");
                        Preferences.Remove("apiVersion");
                        Preferences.Remove("appName");
                        Preferences.Remove("url");
                        Preferences.Remove("DeviceName");
                        Preferences.Remove("DeviceOS");
                        Preferences.Remove("userName");
                        Preferences.Remove("appFeatureApprovalEnabled");
                        Preferences.Remove("appFeaturePasswordManagementEnabled");
                        Preferences.Remove("appFeatureDelegationEnabled");
                        Preferences.Remove("appFeatureSettingsEnabled");
                        Preferences.Remove("appFeatureNotificationEnabled");
                        Preferences.Remove("appFeatureOTPEnabled");
                        if (PopupNavigation.PopupStack?.Count > 0)
                        {
                            await PopupNavigation.RemovePageAsync(popup);
                        }
                        Controls.Toast.ShowToast("Warning", "Scan successful but cannot verify device! Please try to re-register", 2000);
                    }
                }
                else
                {
                    // Connectivity failed. DeviceUID and LoginOTP, stored above, are not on this
                    // list and stay stored.
                    Preferences.Remove("protocol");
                    Preferences.Remove("serverIP");
                    Preferences.Remove("serverPort");
                    Preferences.Remove("serverPath");
                    Preferences.Remove("DeviceID");
                    Preferences.Remove("userIdentifier");
                    Preferences.Remove("apiVersion");
                    Preferences.Remove("appName");
                    Preferences.Remove("url");
                    Preferences.Remove("DeviceName");
                    Preferences.Remove("DeviceOS");
                    Preferences.Remove("userName");
                    Preferences.Remove("appFeatureApprovalEnabled");
                    Preferences.Remove("appFeaturePasswordManagementEnabled");
                    Preferences.Remove("appFeatureDelegationEnabled");
                    Preferences.Remove("appFeatureSettingsEnabled");
                    Preferences.Remove("appFeatureNotificationEnabled");
                    Preferences.Remove("appFeatureOTPEnabled");
                    if (PopupNavigation.PopupStack?.Count > 0)
                    {
                        await PopupNavigation.RemovePageAsync(popup);
                    }
                    // The user stays on the login page after this toast, and the process keeps
                    // running.
                    Controls.Toast.ShowToast("Warning", "Scan successful but cannot reach the server! Please check with administrator", 2000);
                }
            }
        }
    }
}
