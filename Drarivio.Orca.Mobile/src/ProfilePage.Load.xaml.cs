namespace Drarivio.Orca.Mobile {
    
    
    public partial class ProfilePage : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// Settings removed on an unauthorized logout; a key must be listed here to be cleared.
        /// </summary>
        private static readonly string[] StoredSettingKeys = new string[] {
            "serverIP",
            "serverPort",
            "serverPath",
            "logoPath",
            "backgroundImage",
            "userIdentifier",
            "appName",
            "url",
            "DeviceName",
            "DeviceOS",
            "userName",
            "DeviceID",
            "secretKey",
            "scanSuccess",
        };
        
        /// <summary>
        /// async void, so any exception here, such as a JSON parse failure on a successful
        /// response, goes unobserved by the caller. The four requests run one after another, and
        /// each one's failure only shows a toast before the next request starts.
        /// </summary>
        private async void LoadProfileData() {
            global::Drarivio.Orca.Mobile.Service.DrarivioService service = new global::Drarivio.Orca.Mobile.Service.DrarivioService();
            if (!await service.ConnectivityCheck()) {
                global::Drarivio.Orca.Mobile.Controls.Toast.ShowToast("Warning", "Unable to get user access data!", 2000);
                return;
            }
            
            global::Drarivio.Orca.Mobile.Data.ResponseData basicInfo = await service.GetUserBasicInfo();
            // On success the raw response is cached encrypted, with a separate "Fetched" flag
            // marking that the cached data exists.
            if (basicInfo.Status == "Success") {
                global::Xamarin.Essentials.Preferences.Set("userBasicInfoDataFetched", this.encryptdecrypt.EncryptText("True"));
                global::Xamarin.Essentials.Preferences.Set("userBasicInfoData", this.encryptdecrypt.EncryptText(basicInfo.ResponseValue));
                // Cleared before refilling so repeated loads replace the rows instead of appending
                // duplicates.
                this.UserBasicInfoObservableList.Clear();
                foreach (global::Newtonsoft.Json.Linq.JProperty property in global::Newtonsoft.Json.JsonConvert.DeserializeObject<global::Newtonsoft.Json.Linq.JObject>(basicInfo.ResponseValue).Properties()) {
                    this.UserBasicInfoObservableList.Add(new global::Drarivio.Orca.Mobile.ViewModel.UserBasicInfo {
                        // Inserts a space at each camel-case boundary for display, e.g.
                        // "FirstName" becomes "First Name" and "HTTPPort" becomes "HTTP Port".
                        Key = global::System.Text.RegularExpressions.Regex.Replace(
                    property.Name,
                    "([a-z](?=[A-Z])|[A-Z](?=[A-Z][a-z]))",
                    "$1 "),
                        ValuePair = ((string)property.Value)
                    });
                }
                this.userBasicInfoList.ItemsSource = this.UserBasicInfoObservableList;
                // A missing Designation token yields null, and that null is what gets encrypted
                // and stored.
                string designation = ((string)(global::Newtonsoft.Json.Linq.JObject.Parse(basicInfo.ResponseValue).SelectToken("Designation")));
                global::Xamarin.Essentials.Preferences.Set("profileDesignation", this.encryptdecrypt.EncryptText(designation));
            }
            else if (basicInfo.Status == "Unauthorized") {
                // LogOutUnauthorized kills the process, so the remaining requests never run after
                // an Unauthorized status.
                await this.LogOutUnauthorized();
            }
            else {
                global::Drarivio.Orca.Mobile.Controls.Toast.ShowToast("Warning", "Unable to get user basic info!", 2000);
            }
            
            global::Drarivio.Orca.Mobile.Data.ResponseData contactDetails = await service.GetUserContactDetails();
            if (contactDetails.Status == "Success") {
                global::Xamarin.Essentials.Preferences.Set("userContactDetailsDataFetched", this.encryptdecrypt.EncryptText("True"));
                global::Xamarin.Essentials.Preferences.Set("userContactDetailsData", this.encryptdecrypt.EncryptText(contactDetails.ResponseValue));
                this.UserContactDetailsObservableList.Clear();
                foreach (global::Newtonsoft.Json.Linq.JProperty property in global::Newtonsoft.Json.JsonConvert.DeserializeObject<global::Newtonsoft.Json.Linq.JObject>(contactDetails.ResponseValue).Properties()) {
                    this.UserContactDetailsObservableList.Add(new global::Drarivio.Orca.Mobile.ViewModel.UserContactDetails {
                        Key = global::System.Text.RegularExpressions.Regex.Replace(
                    property.Name,
                    "([a-z](?=[A-Z])|[A-Z](?=[A-Z][a-z]))",
                    "$1 "),
                        ValuePair = ((string)property.Value)
                    });
                }
                this.userContactDetailsList.ItemsSource = this.UserContactDetailsObservableList;
            }
            else if (contactDetails.Status == "Unauthorized") {
                await this.LogOutUnauthorized();
            }
            else {
                global::Drarivio.Orca.Mobile.Controls.Toast.ShowToast("Warning", "Unable to get user contact info!", 2000);
            }
            
            global::Drarivio.Orca.Mobile.Data.ResponseData orgDetails = await service.GetUserOrgDetails();
            if (orgDetails.Status == "Success") {
                global::Xamarin.Essentials.Preferences.Set("userOrgDetailsDataFetched", this.encryptdecrypt.EncryptText("True"));
                global::Xamarin.Essentials.Preferences.Set("userOrgDetailsData", this.encryptdecrypt.EncryptText(orgDetails.ResponseValue));
                this.UserOrgDetailsObservableList.Clear();
                foreach (global::Newtonsoft.Json.Linq.JProperty property in global::Newtonsoft.Json.JsonConvert.DeserializeObject<global::Newtonsoft.Json.Linq.JObject>(orgDetails.ResponseValue).Properties()) {
                    this.UserOrgDetailsObservableList.Add(new global::Drarivio.Orca.Mobile.ViewModel.UserOrgDetails {
                        Key = global::System.Text.RegularExpressions.Regex.Replace(
                    property.Name,
                    "([a-z](?=[A-Z])|[A-Z](?=[A-Z][a-z]))",
                    "$1 "),
                        ValuePair = ((string)property.Value)
                    });
                }
                this.userOrgDetailsList.ItemsSource = this.UserOrgDetailsObservableList;
            }
            else if (orgDetails.Status == "Unauthorized") {
                await this.LogOutUnauthorized();
            }
            else {
                global::Drarivio.Orca.Mobile.Controls.Toast.ShowToast("Warning", "Unable to get user organization info!", 2000);
            }
            
            // Unlike the other three requests, a failure other than Unauthorized is silent here:
            // no toast, and the list keeps its previous source.
            global::Drarivio.Orca.Mobile.Data.ResponseData accessData = await service.GetUserAccessData();
            if (accessData.Status == "Success") {
                global::Xamarin.Essentials.Preferences.Set("profileAccessDataFetched", this.encryptdecrypt.EncryptText("True"));
                global::Xamarin.Essentials.Preferences.Set("profileAccessData", this.encryptdecrypt.EncryptText(accessData.ResponseValue));
                // Reads the value back from Preferences and decrypts it rather than parsing
                // accessData.ResponseValue directly, so the list shows what was just cached.
                global::System.Collections.Generic.List<global::Drarivio.Orca.Mobile.ViewModel.Entitlements> entitlements = global::Newtonsoft.Json.JsonConvert.DeserializeObject<global::System.Collections.Generic.List<global::Drarivio.Orca.Mobile.ViewModel.Entitlements>>(this.encryptdecrypt.DecryptText(global::Xamarin.Essentials.Preferences.Get("profileAccessData", " ")));
                this.listView.ItemsSource = entitlements;
            }
            else if (accessData.Status == "Unauthorized") {
                await this.LogOutUnauthorized();
            }
        }
        
        private async global::System.Threading.Tasks.Task LogOutUnauthorized() {
            // Uses the stored app name as the alert title when present; "MyDrarivio" is the
            // fallback when no name is stored.
            await this.DisplayAlert(this.encryptdecrypt.DecryptText(global::Xamarin.Essentials.Preferences.Get("appName", "MyDrarivio")), "Unauthorized Action! Logging you out", "OK");
            // Removes only the keys listed in StoredSettingKeys; the cached profile entries
            // written by LoadProfileData stay in Preferences.
            foreach (string key in StoredSettingKeys) {
                global::Xamarin.Essentials.Preferences.Remove(key);
            }
            global::Xamarin.Essentials.Preferences.Set("LoadingText", " ");
            // Ends the process outright, so no awaited step or page code after this call runs; the
            // removals and the LoadingText write above must stay before it.
            global::System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
