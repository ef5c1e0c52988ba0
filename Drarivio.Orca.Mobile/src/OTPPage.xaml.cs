/*
 * Shows a list of time-based one-time passwords, each stored with an encrypted account key, and
 * counts each one down once a second. OnAppearing loads the accounts from an encrypted JSON
 * preference and computes a fresh code for each through EncryptGenerate, which returns the code
 * encrypted. OTPCode then decrypts that code for display. A one-second timer, started once, calls
 * CountDownAccounts on the main thread; it lowers each account's count and generates a new code
 * when the count reaches zero. The same timer watches preferences and clears the stored accounts
 * when one flag is present without another.
 */
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using Telerik.XamarinForms.DataControls;
using Xamarin.Essentials;
using Xamarin.Forms;
using OtpNet;
using System.Security.Cryptography;
using System.Diagnostics;
using Drarivio.Orca.Mobile.ViewModel;
using Newtonsoft.Json;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.Controls;

namespace Drarivio.Orca.Mobile
{
    public partial class OTPPage : ContentPage
    {

        /// <summary>
        /// OnAppearing replaces this with the deserialized list, which it also sets as the list
        /// view's source. The timer, the countdown and the ring handler all walk this same
        /// collection.
        /// </summary>
        ObservableCollection<OTP> OTPList = new ObservableCollection<OTP>();
        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();


        public OTPPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing unless the decrypted PALogin preference reads "Show". Each secondsRemaining
        /// string is parsed, lowered by one and written back, so a value that is not an integer
        /// throws.
        /// </summary>
        async void CountDownAccounts()
        {
            if (encryptdecrypt.DecryptText(Preferences.Get("PALogin", null)) == "Show")
            {
                foreach (var item in OTPList)
                {
                    var timeRemaining = (int.Parse(item.secondsRemaining) - 1).ToString();
                    item.secondsRemaining = timeRemaining;
                    var timeRemainingInt = int.Parse(timeRemaining);
                    
                    if (timeRemainingInt == 0)
                    {
                        var restartSeconds = (int.Parse(item.timeStep) - 1).ToString();
                        item.secondsRemaining = restartSeconds;
                        item.secondsRemainingChar = restartSeconds;
                        // A fresh generation also lines the countdown up with the clock again.
                        item.OTPPassSecret = EncryptGenerate(0,item);
                        item.otpPass = OTPCode(0, item);
                    }
                   

                    // OTPTime is the fraction of the step still left. For example, 15 of 30
                    // seconds gives 0.5, and OnAppearing reads the first account's value to pick
                    // the ring colour.
                    item.OTPTime = Double.Parse(item.secondsRemaining) / Double.Parse(item.timeStep);
                    Debug.WriteLine(item.OTPTime);
                    if (Double.Parse(item.secondsRemaining) >= 3)
                    {
                        Debug.WriteLine("OTPTime RED");
                    }
                    else
                    {
                        Debug.WriteLine("OTPTime green");
                    }
                    
                }
            }
            
        }

        /// <summary>
        /// Both branches return the decrypted OTPPassSecret; the type only changes what is logged.
        /// Any exception is logged, and the result stays the empty string.
        /// </summary>
        string OTPCode(int type, OTP item)
        {
            var otppass = "";
            try
            {
                if (type == 0)
                {

                    otppass = encryptdecrypt.DecryptText(item.OTPPassSecret);

                    Debug.WriteLine("For 30 seconds step the current totp code was decrypted");
                    Debug.WriteLine("Seconds: Accoutn id" + item.accountId);
                }
                else
                {
                    var timer = (int.Parse(item.timeStep) - int.Parse(item.secondsRemaining));

                    otppass = encryptdecrypt.DecryptText(item.OTPPassSecret);


                    Debug.WriteLine($"For" + timer + "seconds step the current totp code is {otppass}");
                    Debug.WriteLine("Seconds: Accoutn id" + item.accountId);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);

                
            }
            return otppass;
        }

        /// <summary>
        /// Decrypts the account key and decodes it from Base32, then returns the new code
        /// encrypted. The hash is chosen by name: SHA1 is used for any value other than SHA256 or
        /// SHA512. timeStep and passDigit must parse as integers, or int.Parse throws.
        /// </summary>
        public string EncryptGenerate(int type,OTP item)
        {
            string otppass = "";
            var base32 = Albireo.Base32.Base32Encoding.Standard;
            var dirty_key_bytes = base32.ToBytes(encryptdecrypt.DecryptText(item.AccountKey));
            var key_bytes = new byte[dirty_key_bytes.Length];
            Array.Copy(dirty_key_bytes, key_bytes, key_bytes.Length);
            OtpHashMode hashType;

            if (type == 0)
            { 
                if (item.algorthim == "SHA256")
                    hashType = OtpHashMode.Sha256;
                else if (item.algorthim == "SHA512")
                    hashType = OtpHashMode.Sha512;
                else
                    hashType = OtpHashMode.Sha1;

                var totpTimer = new Totp(key_bytes, step: int.Parse(item.timeStep), mode: hashType, totpSize: int.Parse(item.passDigit));

                otppass = encryptdecrypt.EncryptText(totpTimer.ComputeTotp());
                item.secondsRemaining = totpTimer.RemainingSeconds().ToString();
                item.secondsRemainingChar = item.secondsRemaining;

                // Saves the seconds remaining followed by the step as one string. For example,
                // "12" and "30" give "1230", and type 1 calls read this back under the same key.
                string concatvalue = String.Concat(item.secondsRemaining + item.timeStep);

                Preferences.Set("TOTP_TIMER" + item.accountId, concatvalue);

            }
            else
            {
                // Needs an earlier type 0 call for this account to have written this key. Cutting
                // the step's length from the end recovers the seconds: "1230" with step "30"
                // leaves "12", so timer is 30 - 12 = 18 and the code is computed for 18 seconds
                // before now.
                var secondsremcache = Preferences.Get("TOTP_TIMER" + item.accountId, null);
                var secondsremHandle = secondsremcache.Length - item.timeStep.Length;
                var secondsrem = secondsremcache.Remove(secondsremHandle);

                var timer = (int.Parse(item.timeStep) - int.Parse(secondsrem));
                Debug.WriteLine($"For" + timer + "seconds step the current totp code is {secondsremcache}");
                Debug.WriteLine($"CHECK Encrypt" + timer);

                if (item.algorthim == "SHA256")
                    hashType = OtpHashMode.Sha256;
                else if (item.algorthim == "SHA512")
                    hashType = OtpHashMode.Sha512;
                else
                    hashType = OtpHashMode.Sha1;

                var totpTimer = new Totp(key_bytes, step: int.Parse(item.timeStep), mode:hashType, totpSize: int.Parse(item.passDigit));

                otppass = encryptdecrypt.EncryptText(totpTimer.ComputeTotp(DateTime.UtcNow.AddSeconds(-timer)));
                Debug.WriteLine($"For  seconds step the current totp code is {otppass}, INTERVAL {timer}, key_bytes {key_bytes}, mode {hashType}, size {item.passDigit}");
            }



            return otppass;
        }

        /// <summary>
        /// Handles the progress ring's repeat count. At count 29 the label ends on the last
        /// account's secondsRemainingChar. Accounts with a 30-second step have their displayed code
        /// re-read from the stored secret. Any other step is marked "Refresh" and its code is
        /// blanked.
        /// </summary>
        void OTPProgess_RepeatCount(object sender, int e)
        {
            
            OTPText.Text = e.ToString();
            if(e == 29)
            {
                Console.WriteLine("========30 sec====");
                foreach (var item in OTPList)
                {
                    OTPText.Text = item.secondsRemainingChar;
                    if(item.timeStep == "30")
                    {
                        // Inside this branch the step is "30", so the call always uses type 0.
                        item.otpPass = OTPCode(item.timeStep == "30" ? 0 : 1, item);
                        item.OTPBooleanPass = null;
                    }
                    else
                    {
                        item.OTPBooleanPass = "Refresh";
                        item.otpPass = "";
                    }
                  
                }
            }else if (e == 59)
            {
                Console.WriteLine("========60 sec ");
            }
        }

        protected override async void OnAppearing()
        {

            string preference = encryptdecrypt.DecryptText(Preferences.Get("MY_OTP", null));

            int hasSent = 0;

            TimeSpan time = DateTime.UtcNow - new DateTime(1970, 1, 1);
            string totpGeneCache = Preferences.Get("TOTP_TIMER", null);

            int totpGeneInt = 0;

            if (totpGeneCache != null) { totpGeneInt = int.Parse(totpGeneCache); }
            

            // If the decrypted preference is null, list stays null and the page keeps its current
            // collection.
            var list = preference != null ? JsonConvert.DeserializeObject<ObservableCollection<OTP>>(preference) : null;

            if (list != null)
            {
                OTPlistView.ItemsSource = list;
                OTPList = list;

                var stopWatch = new Stopwatch();

                if (preference != null)
                {
                    // hasSent is a local set to 0 just above, and any clock later than early 1970
                    // passes the time test. So every appearance regenerates and re-reads each
                    // account's code.
                    if (time.TotalSeconds >= 30 && hasSent == 0)
                    {

                        foreach (var item in OTPList)
                        {
                            item.OTPPassSecret = EncryptGenerate(0, item);
                            item.otpPass = OTPCode(item.timeStep == "30" ? 0 : 1, item);
                        }
                        hasSent = 1;
                    }
                }

                stopWatch.Restart();
                stopWatch.Start();

                CountDownOnMainThread(null, null);
            }

            // The Count checks keep an empty collection from reaching OTPList[0]. In that case the
            // ring gets the second colour.
            if (OTPList.Count >= 1)
                OTPProgess.RepeatCount = int.Parse(OTPList[0].secondsRemaining) - 1;

            OTPProgess.RingProgressColor = Color.FromHex((OTPList.Count >= 1 && OTPList[0].OTPTime  >= 0.5) ? "#FF6969" : "#32D184");

            StartCountdownTimer();
            OTPProgess.UpdateProgress(1);
            Console.WriteLine($"First " + OTPProgess.RingProgressColor);
        }

        /// <summary>
        /// Queues one countdown step on the main thread. Sender and event arguments are not read,
        /// so callers pass nulls.
        /// </summary>
        private void CountDownOnMainThread(object sender, EventArgs e)
        {

            Device.BeginInvokeOnMainThread(async () =>
            {


                try
                {
                    Debug.WriteLine("LOAD PROGESS >>>>>>>>>>>");
                    CountDownAccounts();
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }


            });

        }

        /// <summary>
        /// Keeps repeated OnAppearing calls from stacking timers. OnDisappearing leaves it set, so
        /// the tick keeps running while the page is hidden; only the wipe below clears it.
        /// </summary>
        bool totpTimerStarted;

        /// <summary>
        /// Starts the page's one-second tick once; each tick runs the countdown of every account.
        /// </summary>
        void StartCountdownTimer()
        {
            if (totpTimerStarted)
                return;
            totpTimerStarted = true;

            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
               {
                   var duress = Preferences.ContainsKey("AA_COUNTER_NUMBER");

                   var isCreate = Preferences.ContainsKey("AA_IsAnnonymous");

                   // When AA_COUNTER_NUMBER exists without AA_IsAnnonymous, the stored accounts
                   // and login flags are removed and the list is emptied. Removal goes over a copy
                   // because the collection cannot change while it is being enumerated. Returning
                   // false stops this timer, and clearing the flag lets the next
                   // StartCountdownTimer start a new one.
                   if (duress == true && isCreate == false)
                    {
                        Preferences.Remove("MY_OTP");
                        Preferences.Remove("PALogin");
                        Preferences.Remove("IsAnonymous");

                        foreach (var data in new List<OTP>(OTPList))
                        {
                            OTPList.Remove(data);
                        }


                        totpTimerStarted = false;
                        return false;
                    }


                    string OTPRegenerate = Preferences.Get("LOAD_OTP", null);

                    DateTime now = DateTime.Now;
                    string dtime = now.ToString("ddHHmmss");

                    string regenerateStamp = Preferences.Get("REGENERATE_OTP", null);


                    // LOAD_OTP works as a one-shot request: the ring is reset, then the flag is
                    // set to FALSE so later ticks skip this step.
                    if (OTPRegenerate == "TRUE")
                   {
                       Console.WriteLine($"OTP LOADED: " + OTPRegenerate);

                       OTPProgess.UpdateProgress(1);

                       Console.WriteLine($"OTP Feb 16:3");

                       Preferences.Set("LOAD_OTP", "FALSE");
                   }

                   CountDownOnMainThread(null, null);

                   // Without a REGENERATE_OTP stamp or any accounts, the tick ends here and the
                   // timer keeps running.
                   if (regenerateStamp == null || OTPList.Count == 0)
                   {
                       return true;
                   }

                   int dtimeint = int.Parse(dtime);
                   int dtimeDateTimeNow = int.Parse(regenerateStamp);

                   // Seconds since the stamp, which must be in ddHHmmss form or parsing throws.
                   // For example, with a 30-second step and 10 seconds elapsed, seconds_remaining
                   // is 29 - 10 = 19. The result is only logged.
                   int added_now = (int)(now - DateTime.ParseExact(regenerateStamp, "ddHHmmss", System.Globalization.CultureInfo.InvariantCulture)).TotalSeconds;
                   int seconds_remaining = (int.Parse(OTPList[0].timeStep) - 1) - added_now;

                   string concatvalue = String.Concat(seconds_remaining + OTPList[0].timeStep);

                   Console.WriteLine($"Seconds Remaining: " + concatvalue);

                   if (seconds_remaining <= 0)
                   {
                       Console.WriteLine($"OTP STILL LOADED: ");
                   }



                   return true;
               });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            
        }

        void ManageAccounts_Clicked(object sender, System.EventArgs e)
        {
            
        }
    }
}
