using System;
using System.Collections.ObjectModel;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.ViewModel;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Drarivio.Orca.Mobile
{
    /// <summary>
    /// Keeps the authenticator accounts the OTP tab lists: a JSON list of OTP under "MY_OTP".
    /// </summary>
    public static class OTPHandler
    {
        /// <summary>
        /// Adds one account scanned from an otpauth:// code; its secret is stored encrypted, and
        /// "PALogin" is set so the OTP tab runs its countdown.
        /// </summary>
        public static void saveOTPDetails(string serviceName, string secretKey, string algorithm, string digit, string interval, string passSecret)
        {
            EncryptDecrypt encryptdecrypt = new EncryptDecrypt();
            string preference = encryptdecrypt.DecryptText(Preferences.Get("MY_OTP", null));
            ObservableCollection<OTP> list = preference != null ? JsonConvert.DeserializeObject<ObservableCollection<OTP>>(preference) : new ObservableCollection<OTP>();
            list.Add(new OTP
            {
                accountId = Guid.NewGuid().ToString(),
                accountName = serviceName,
                AccountKey = encryptdecrypt.EncryptText(secretKey),
                algorthim = algorithm,
                passDigit = digit,
                timeStep = interval,
                secondsRemaining = interval,
                secondsRemainingChar = interval,
                OTPPassSecret = passSecret
            });
            Preferences.Set("MY_OTP", encryptdecrypt.EncryptText(JsonConvert.SerializeObject(list)));
            Preferences.Set("PALogin", encryptdecrypt.EncryptText("Show"));
        }
    }
}
