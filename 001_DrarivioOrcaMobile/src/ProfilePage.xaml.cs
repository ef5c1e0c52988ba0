using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Drarivio.Orca.Mobile
{
    public partial class ProfilePage : ContentPage
    {
        readonly ObservableCollection<UserBasicInfo> UserBasicInfoObservableList = new ObservableCollection<UserBasicInfo>();
        readonly ObservableCollection<UserContactDetails> UserContactDetailsObservableList = new ObservableCollection<UserContactDetails>();
        readonly ObservableCollection<UserOrgDetails> UserOrgDetailsObservableList = new ObservableCollection<UserOrgDetails>();

        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();

        public ProfilePage()
        {
            InitializeComponent();
            getData();
            
        }

        //Function is used to getData from preferences
        public void getData()
        {
            bgImg.IsEnabled = true;
            string strProfilePicture=Preferences.Get("strProfilePicture", "");
            UpdateImage(strProfilePicture);
            UpdateNameBlock(encryptdecrypt.DecryptText(Preferences.Get("strFirstName", "")), "");
            UsernameText.Text= encryptdecrypt.DecryptText(Preferences.Get("strFirstName", ""));
            DesignationText.Text= Preferences.Get("userdesignation", "");
            var Getisbiometricenabled = Preferences.Get("strisbiometricenabled", "");
            var UserBasicInfojsonArray = Preferences.Get("str_UserBasic", "");

            //Used to deserialized the user basicinfodetails from json response
            List<UserDetailsBasic> UserBasicInfoList = JsonConvert.DeserializeObject<List<UserDetailsBasic>>(UserBasicInfojsonArray);

            // The stored list must hold at least one entry, and only the first one is displayed.
            // It is converted to a JObject so that its properties can be listed generically as key
            // and value rows.
            JObject json = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(UserBasicInfoList[0]));
            int keyCount = 0;
            foreach (JProperty property in json.Properties())
            {
                // Only the first 11 properties are shown, in the order the JSON round trip
                // produces them. Any later properties of the model are left out of the list.
                if (keyCount < 11)
                {
                    // Each uppercase letter followed by lowercase letters becomes a word with a
                    // trailing space, so "FirstName" becomes "First Name " and "userId" becomes
                    // "user Id ". The leading lowercase part is left unsplit.
                    var resultFirstName = Regex.Replace(property.Name, @"([A-Z][a-z]*)","$1 ");
                    // The cast works for string and other primitive tokens. Any nested object or
                    // array value cannot be cast and would throw here.
                    UserBasicInfoObservableList.Add(new UserBasicInfo() { Key = resultFirstName, ValuePair = (string)property.Value });
                    keyCount++;
                }
                else {
                    break;
                }
                
            }

            //Assigned deserialized json response to adapter source
            userBasicInfoList.ItemsSource = UserBasicInfoObservableList;


            //Used to deserialized the user contactinfodetails from json response
            var UserContactDetailsjsonArray = Preferences.Get("str_UserContactDetails", "");
            List<ContactDetails> UserContactDetailsList = JsonConvert.DeserializeObject<List<ContactDetails>>(UserContactDetailsjsonArray);
            JObject json2 = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(UserContactDetailsList[0]));
            int keyCount2 = 0;
            foreach (JProperty property in json2.Properties())
            {
                // Contact details show at most the first 10 properties of the first stored entry.
                if (keyCount2 < 10 )
                {
                    var resultFirstName = Regex.Replace(property.Name, @"([A-Z][a-z]*)", "$1 ");
                    UserContactDetailsObservableList.Add(new UserContactDetails() { Key =resultFirstName, ValuePair = (string)property.Value });
                    keyCount2++;
                }
                else
                {
                    break;
                }
            }

            //Assigned deserialized json response to adapter source
            userContactDetailsList.ItemsSource = UserContactDetailsObservableList;


            //Used to deserialized the user Orgdetails from json response
            var UserOrgDetailsjsonArray = Preferences.Get("str_UserOrgDetails", "");
            List<UserOrgInfoDetails> UserOrgDetailsList = JsonConvert.DeserializeObject<List<UserOrgInfoDetails>>(UserOrgDetailsjsonArray);
            JObject json3 = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(UserOrgDetailsList[0]));
            int keyCount3 = 0;
            foreach (JProperty property in json3.Properties())
            {
                // Organisation details show at most the first 10 properties of the first stored
                // entry.
                if (keyCount3 < 10)
                {
                    var resultFirstName = Regex.Replace(property.Name, @"([A-Z][a-z]*)", "$1 ");
                    UserOrgDetailsObservableList.Add(new UserOrgDetails() { Key = resultFirstName, ValuePair = (string)property.Value });
                    keyCount3++;
                }
                else
                {
                    break;
                }
            }
            userOrgDetailsList.ItemsSource = UserOrgDetailsObservableList;

            var UserEntitlementsjsonArray = Preferences.Get("str_UserEntitlements", "");
            List<Entitlements> UserEntitlementsList = JsonConvert.DeserializeObject<List<Entitlements>>(UserEntitlementsjsonArray);
            
            // The entitlements are not copied into an ObservableCollection, so later changes to
            // this list do not update the view.
            listView.ItemsSource = UserEntitlementsList;
            BoolToValueConverter toValueConverter = new BoolToValueConverter();
            
            listView.ItemTemplate = new DataTemplate(() =>
            {
                Label textLabel = new Label
                {
                    Margin = new Thickness(30, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                };
                textLabel.SetBinding(Label.TextProperty, "appName");

                
                var acceptswitch = new Switch { HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.Center };
                // The binding is one way, so moving the switch does not write back to the
                // Entitlements item. The change is handled only through the Toggled event.
                acceptswitch.SetBinding(Switch.IsToggledProperty, "IsToggled", mode: BindingMode.OneWay, converter: toValueConverter);
                
                // Every row's switch uses the same handler, which reads the row's Entitlements
                // item from the switch's BindingContext.
                acceptswitch.Toggled += (sender, e) => { switchToggled(sender, e); }; 
                // The flag is read once in getData and captured by the template. A stored value of
                // exactly "0" disables every entitlement switch, and any other value, including an
                // empty one, leaves them enabled.
                if (Getisbiometricenabled.Equals("0"))
                {
                    acceptswitch.IsEnabled = false;
                }
                else
                {
                    acceptswitch.IsEnabled = true;
                }
                
                

                return new ListViewTemplateCell
                {
                    View = new StackLayout
                    {
                        Padding = new Thickness(20, 0, 15, 0),
                        VerticalOptions = LayoutOptions.StartAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 10,
                        Children = 
                        {
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 35,
                                HorizontalOptions = LayoutOptions.Start,
                                VerticalOptions = LayoutOptions.Center,
                                WidthRequest = 35,
                                Source = "ic_biometrics.png",
                            },
                            textLabel,
                            acceptswitch
                        }
                    }
                };
            });
        }

        //Function is used when toggle button switched
        private void switchToggled(object sender, ToggledEventArgs e)
        {
            Switch item = ((Switch)sender);
            String appname = (item.BindingContext as Entitlements).appName;

            String isApp = "1";
            String OSType = (item.BindingContext as Entitlements).operatingSystem;
            String Entitleid = (item.BindingContext as Entitlements).entitlementId;
            String deviceposturevalue = Preferences.Get("strdeviceposturevalue", "");
            String deviceid = Preferences.Get("strdeviceid", "");
            

                switch (appname.ToLower())
                {
                    case "orca":
                {
                    // The stored count defaults to "0", which is not empty. This means the alert
                    // branch is reached only when switching off while the stored count is an empty
                    // string.
                    if (!string.IsNullOrEmpty(Preferences.Get("available_otp_count", "0")) || e.Value)
                    {
                        // These timer and watch values are reset before re-registration begins.
                        Preferences.Set("strsecondwatch", "0");
                        Preferences.Set("strfirstwatch", "0");
                        Preferences.Set("firststarttimer", "");
                        Preferences.Set("secondstarttimer", "");
                        Preferences.Set("Isneedtostart", false);
                        Preferences.Set("Isfirsttimerrunning", false);
                        Preferences.Set("Isstartedtimerbool", false);
                        Preferences.Set("Isfirsttimerisrunningfalse", false);
                        
                        var QRArrayList = Preferences.Get("MylistQR", "");
                        var ChallengeArrayList = Preferences.Get("MylistChallenge", "");
                        var SerialArrayList = Preferences.Get("MylistSerial", "");
                        var OTPArrayList = Preferences.Get("MyOTPJSONList", "");



                        List<string> QRlist = JsonConvert.DeserializeObject<List<string>>(QRArrayList);
                        List<string> Challengelist = JsonConvert.DeserializeObject<List<string>>(ChallengeArrayList);
                        List<string> Serialnumberlist = JsonConvert.DeserializeObject<List<string>>(SerialArrayList);
                        List<OTPResult> mOtpResultdate = JsonConvert.DeserializeObject<List<OTPResult>>(OTPArrayList);
                        
                        // The two branches store the same values and differ only in which
                        // completion handler they attach. Missing token lists, or switching on,
                        // lead to the first-OTP handler.
                        if (QRlist == null || Challengelist == null || Serialnumberlist == null || mOtpResultdate == null || e.Value)
                        {
                            // bgImg stays disabled while re-registration and the follow-up
                            // requests are in progress. The completion handlers enable it again.
                            bgImg.IsEnabled = false;
                            // bool.ToString gives "True" or "False", and the handlers below
                            // compare against "True".
                            Preferences.Set("IsAppToEnable", "" + e.Value);
                            Preferences.Set("OSType", OSType);
                            Preferences.Set("Entitleid", Entitleid);
                            Preferences.Set("deviceposturevalue", deviceposturevalue);
                            Preferences.Set("deviceid", deviceid);
                            // An action of "0" marks a plain entitlement change. The handlers turn
                            // it into isapp "1" and isallow 1, while "1" and "2" give isapp "0"
                            // and isallow 0.
                            Preferences.Set("action", "0");

                            var mActivity_Entitlement = new Activity_ReregisterFirstOTP("entitlement");
                            mActivity_Entitlement.RunActivity();
                            // The completion handler reads its inputs only from Preferences, so
                            // every value it needs must be stored before RunActivity.
                            mActivity_Entitlement.OnReRegisterTpOTPCompleteEvent += ReRegisterFirstOTP_Entitlement_OnRegisterTpOTPCompleteEvent;
                        }
                        else
                        {

                            bgImg.IsEnabled = false;
                            Preferences.Set("IsAppToEnable", "" + e.Value);
                            Preferences.Set("OSType", OSType);
                            Preferences.Set("Entitleid", Entitleid);
                            Preferences.Set("deviceposturevalue", deviceposturevalue);
                            Preferences.Set("deviceid", deviceid);
                            Preferences.Set("action", "0");

                            var mActivity_Entitlement = new Activity_ReregisterFirstOTP("entitlement");
                            mActivity_Entitlement.RunActivity();
                            mActivity_Entitlement.OnReRegisterTpOTPCompleteEvent += ReRegisterNextOTP_Entitlement_OnRegisterTpOTPCompleteEvent;
                        }
                    }
                    else
                    {
                        DisplayAlert(appname + " Toggle Should be ::", "Please install the Orca Application with your active deviceid and completed the configuration process by generating at least once OTP.", "Got It");
                        // The switch is forced back on, so the app cannot be switched off until
                        // the condition above is met.
                        item.IsToggled = true;
                    }
                }
                    break;
                default:
                {
                        // For apps other than the one named in the case above, the policy request
                        // is built directly from the row and sent without any OTP step. isallow is
                        // 1 when the switch was turned on and 0 when it was turned off.
                        String requestJson = "{\"user_id\":\"" + Xamarin.Essentials.Preferences.Get("strUserId", "") + "\",\"company_id\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strCompanyId", "")) + "\",\"entitlementId\":\"" + Entitleid + "\",\"appName\":\"" + appname + "\",\"deviceid\":\"" + deviceid + "\",\"isapp\":\"" + isApp + "\",\"operatingsystem\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"objecttype\":\"user\",\"isallow\":\"" + (e.Value ? 1 : 0) + "\",\"devicetype\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"devicpostureValue\":\"" + Preferences.Get("strdeviceposturevalue", "") + "\"}";
                        // When there is no connection, no request is sent, and the switch keeps
                        // its new position.
                        Boolean internetConnection = CheckConnection();
                        if (internetConnection)
                        {
                            if (e.Value)
                            {

                                bgImg.IsEnabled = false;

                            }
                            else
                            {
                                bgImg.IsEnabled = false;
                            }
                            AccessPolicy(requestJson);
                        }
                        else
                        {
                            DisplayAlert("No Internet Connection"," Please check the internet connection.","Got It");
                        }
                    }
                        break;
                }
           
        }

        //Function to call entitlemen api call when event is enabled
        private void ReRegisterFirstOTP_Entitlement_OnRegisterTpOTPCompleteEvent(object aSender, EventArgs earg)
        {
            // The activity reports its result through the "otpStatusCode" preference rather than
            // through the event arguments. Only "200" counts as success.
            if (Preferences.Get("otpStatusCode", "") == "200")
            {
                var IsAppToEnable = Preferences.Get("IsAppToEnable", "");
                if (IsAppToEnable.Equals("True"))
                {
                    
                    // DisplayAlert and the later steps run on the main thread, because this event
                    // is not known to arrive on it.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        Preferences.Set("IsSimulator", "0");
                        // The count is cleared before the prompt appears. It is set to the QR list
                        // size again only if tokens are already stored.
                        Preferences.Set("available_otp_count", "0");
                        var performAction = await DisplayAlert("Eligible Entitlements Validation Success", "We successfully completed the elibigility validation,kindly proceed with OTP Initialization process for " + encryptdecrypt.DecryptText(Preferences.Get("strAppname", "")) + " - entitlement", "Proceed", "Cancel");
                        if (performAction)
                        {
                            var QRArrayList = Preferences.Get("MylistQR", "");
                            var ChallengeArrayList = Preferences.Get("MylistChallenge", "");
                            var SerialArrayList = Preferences.Get("MylistSerial", "");
                            var OTPArrayList = Preferences.Get("MyOTPJSONList", "");



                            List<string> QRlist = JsonConvert.DeserializeObject<List<string>>(QRArrayList);
                            List<string> Challengelist = JsonConvert.DeserializeObject<List<string>>(ChallengeArrayList);
                            List<string> Serialnumberlist = JsonConvert.DeserializeObject<List<string>>(SerialArrayList);
                            List<OTPResult> mOtpResultdate = JsonConvert.DeserializeObject<List<OTPResult>>(OTPArrayList);

                            // With no stored token lists, action "1" requests a fresh
                            // registration. With stored lists, action "2" is used, and the
                            // available count becomes the number of QR entries, so three stored
                            // codes give "3".
                            if (QRlist == null || Challengelist == null || Serialnumberlist == null || mOtpResultdate == null)
                            {
                                Preferences.Set("action", "1");
                                var mActivity_Entitlement = new Activity_ReregisterFirstOTP("toast");
                                mActivity_Entitlement.RunActivity();
                                mActivity_Entitlement.OnReRegisterTpOTPCompleteEvent += ReregisterOTP_Entitlement_OnRegisterTpOTPCompleteEvent;
                            }
                            else
                            {
                                Preferences.Set("available_otp_count", "" + QRlist.Count);
                                Preferences.Set("action", "2");
                                var mActivity_Entitlement = new Activity_ReregisterFirstOTP("toast");
                                mActivity_Entitlement.RunActivity();
                                mActivity_Entitlement.OnReRegisterTpOTPCompleteEvent += ReregisterOTP_Entitlement_OnRegisterTpOTPCompleteEvent;
                            }
                        }
                        else
                        {
                            // Cancelling skips OTP initialisation and sends the policy request
                            // directly, using the action value stored by switchToggled.
                            String isApp = "";
                            if (Preferences.Get("action", "").Equals("0"))
                            {
                                isApp = "1";
                            }
                            else isApp = "0";
                            var Entitleid = Preferences.Get("Entitleid", "");
                            String requestJson = "{\"user_id\":\"" + Xamarin.Essentials.Preferences.Get("strUserId", "") + "\",\"company_id\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strCompanyId", "")) + "\",\"entitlementId\":\"" + Entitleid + "\",\"appName\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strAppname", "")) + "\",\"deviceid\":\"" + Preferences.Get("deviceid", "") + "\",\"isapp\":\"" + isApp + "\",\"operatingsystem\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"objecttype\":\"user\",\"isallow\":\"" + (Preferences.Get("action", "").Equals("0") ? 1 : 0) + "\",\"devicetype\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"devicpostureValue\":\"" + Preferences.Get("deviceposturevalue", "") + "\"}";
                            AccessPolicy(requestJson);
                        }
                     });
                }
                else
                {
                    // Switching off ends here: the count is reset, and the request is sent with
                    // values derived from the stored action.
                    bgImg.IsEnabled = true;
                    DependencyService.Get<IMessage>().LongAlert("Entitlement access has been denied for the app to the user");

                    Preferences.Set("available_otp_count", "0");
                    
                    String isApp = "";
                    if (Preferences.Get("action", "").Equals("0"))
                    {
                        isApp = "1";
                    }
                    else isApp = "0";
                    var Entitleid = Preferences.Get("Entitleid", "");
                    String requestJson = "{\"user_id\":\"" + Xamarin.Essentials.Preferences.Get("strUserId", "") + "\",\"company_id\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strCompanyId", "")) + "\",\"entitlementId\":\"" + Entitleid + "\",\"appName\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strAppname", "")) + "\",\"deviceid\":\"" + Preferences.Get("deviceid", "") + "\",\"isapp\":\"" + isApp + "\",\"operatingsystem\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"objecttype\":\"user\",\"isallow\":\"" + (Preferences.Get("action", "").Equals("0") ? 1 : 0) + "\",\"devicetype\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"devicpostureValue\":\"" + Preferences.Get("deviceposturevalue", "") + "\"}";
                    AccessPolicy(requestJson);
                }
                
            }
            else
            {
                // On a non-200 result, both branches show the same message and no request is sent.
                bgImg.IsEnabled = true;
                if (Preferences.Get("IsAppToEnable", "").Equals("True"))
                {
                    DependencyService.Get<IMessage>().LongAlert("Entitlement access has been denied for the app to the user");
                }
                else
                {
                    DependencyService.Get<IMessage>().LongAlert("Entitlement access has been denied for the app to the user");
                }

            }
        }

        //Function to call entitlemen api call when event is Next times enabled
        private void ReRegisterNextOTP_Entitlement_OnRegisterTpOTPCompleteEvent(object aSender, EventArgs earg)
        {
            // This handler runs on the path where tokens were already stored and the switch was
            // turned off. It re-registers without asking the user.
            if (Preferences.Get("otpStatusCode", "") == "200")
            {
                var IsAppToEnable = Preferences.Get("IsAppToEnable", "");
                if (IsAppToEnable.Equals("True"))
                {


                    var QRArrayList = Preferences.Get("MylistQR", "");
                    var ChallengeArrayList = Preferences.Get("MylistChallenge", "");
                    var SerialArrayList = Preferences.Get("MylistSerial", "");
                    var OTPArrayList = Preferences.Get("MyOTPJSONList", "");



                    List<string> QRlist = JsonConvert.DeserializeObject<List<string>>(QRArrayList);
                    List<string> Challengelist = JsonConvert.DeserializeObject<List<string>>(ChallengeArrayList);
                    List<string> Serialnumberlist = JsonConvert.DeserializeObject<List<string>>(SerialArrayList);
                    List<OTPResult> mOtpResultdate = JsonConvert.DeserializeObject<List<OTPResult>>(OTPArrayList);


                    // This follows the same rule as in the first-OTP handler: action "1" when any
                    // list is missing, otherwise action "2" together with the QR count.
                    if (QRlist == null || Challengelist == null || Serialnumberlist == null || mOtpResultdate == null)
                    {
                        Preferences.Set("action", "1");
                        var mActivity_Entitlement = new Activity_ReregisterFirstOTP("toast");
                        mActivity_Entitlement.RunActivity();
                        mActivity_Entitlement.OnReRegisterTpOTPCompleteEvent += ReregisterOTP_Entitlement_OnRegisterTpOTPCompleteEvent;
                    }
                    else
                    {
                        Preferences.Set("available_otp_count", "" + QRlist.Count);
                        Preferences.Set("action", "2");
                        var mActivity_Entitlement = new Activity_ReregisterFirstOTP("toast");
                        mActivity_Entitlement.RunActivity();
                        mActivity_Entitlement.OnReRegisterTpOTPCompleteEvent += ReregisterOTP_Entitlement_OnRegisterTpOTPCompleteEvent;
                    }
                }
                else
                {
                    // For a disable, the request is sent immediately and the follow-up activity is
                    // not started.
                    bgImg.IsEnabled = true;
                    DependencyService.Get<IMessage>().LongAlert("Entitlement access has been denied for the app to the user");

                    Preferences.Set("available_otp_count", "0");

                    String isApp = "";
                    if (Preferences.Get("action", "").Equals("0"))
                    {
                        isApp = "1";
                    }
                    else isApp = "0";
                    var Entitleid = Preferences.Get("Entitleid", "");
                    String requestJson = "{\"user_id\":\"" + Xamarin.Essentials.Preferences.Get("strUserId", "") + "\",\"company_id\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strCompanyId", "")) + "\",\"entitlementId\":\"" + Entitleid + "\",\"appName\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strAppname", "")) + "\",\"deviceid\":\"" + Preferences.Get("deviceid", "") + "\",\"isapp\":\"" + isApp + "\",\"operatingsystem\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"objecttype\":\"user\",\"isallow\":\"" + (Preferences.Get("action", "").Equals("0") ? 1 : 0) + "\",\"devicetype\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"devicpostureValue\":\"" + Preferences.Get("deviceposturevalue", "") + "\"}";
                    AccessPolicy(requestJson);
                }

            }
            else
            {
                // Failure only re-enables bgImg and shows a message, and Preferences are left as
                // they were.
                bgImg.IsEnabled = true;
                if (Preferences.Get("IsAppToEnable", "").Equals("True"))
                {
                    DependencyService.Get<IMessage>().LongAlert("Entitlement access has been denied for the app to the user");
                }
                else
                {
                    DependencyService.Get<IMessage>().LongAlert("Entitlement access has been denied for the app to the user");
                }

            }
        }

        /// <summary>
        /// This is the final step after the "toast" re-registration. It sends the access-policy
        /// request whose values depend on the stored action.
        /// </summary>
        private void ReregisterOTP_Entitlement_OnRegisterTpOTPCompleteEvent(object aSender, EventArgs earg)
        {
            if (Preferences.Get("otpStatusCode", "") == "200")
            {
                var IsAppToEnable = Preferences.Get("IsAppToEnable", "");
                

                // The page is re-enabled before the request is sent, whatever the value of
                // IsAppToEnable.
                bgImg.IsEnabled = true;
                if (IsAppToEnable.Equals("True"))
                {
                    String isApp = "";
                    // At this point the action is "1" or "2", so the request normally carries
                    // isapp "0" and isallow 0.
                    if (Preferences.Get("action", "").Equals("0"))
                    {
                        isApp = "1";
                    }
                    else isApp = "0";
                    var Entitleid = Preferences.Get("Entitleid", "");
                    String requestJson = "{\"user_id\":\"" + Xamarin.Essentials.Preferences.Get("strUserId", "") + "\",\"company_id\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strCompanyId", "")) + "\",\"entitlementId\":\"" + Entitleid + "\",\"appName\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strAppname", "")) + "\",\"deviceid\":\"" + Preferences.Get("deviceid", "") + "\",\"isapp\":\"" + isApp + "\",\"operatingsystem\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"objecttype\":\"user\",\"isallow\":\"" + (Preferences.Get("action", "").Equals("0") ? 1 : 0) + "\",\"devicetype\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"devicpostureValue\":\"" + Preferences.Get("deviceposturevalue", "") + "\"}";
                    AccessPolicy(requestJson);
                }
                else
                {
                    DependencyService.Get<IMessage>().LongAlert("Entitlement access has been denied for the app to the user");

                    // The available OTP count is reset when access is not being enabled.
                    Preferences.Set("available_otp_count", "0");
                    String isApp = "";
                    if (Preferences.Get("action", "").Equals("0"))
                    {
                        isApp = "1";
                    }
                    else isApp = "0";
                    var Entitleid = Preferences.Get("Entitleid", "");
                    String requestJson = "{\"user_id\":\"" + Xamarin.Essentials.Preferences.Get("strUserId", "") + "\",\"company_id\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strCompanyId", "")) + "\",\"entitlementId\":\"" + Entitleid + "\",\"appName\":\"" + encryptdecrypt.DecryptText(Preferences.Get("strAppname", "")) + "\",\"deviceid\":\"" + Preferences.Get("deviceid", "") + "\",\"isapp\":\"" + isApp + "\",\"operatingsystem\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"objecttype\":\"user\",\"isallow\":\"" + (Preferences.Get("action", "").Equals("0") ? 1 : 0) + "\",\"devicetype\":\"" + encryptdecrypt.DecryptText(Preferences.Get("OSType", "")) + "\",\"devicpostureValue\":\"" + Preferences.Get("deviceposturevalue", "") + "\"}";
                    AccessPolicy(requestJson);
                }
            }
            else
            {
                // Failure here only re-enables bgImg, and no request is sent.
                bgImg.IsEnabled = true;

            }
        }

        
    }
}
