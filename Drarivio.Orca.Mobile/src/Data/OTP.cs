using System.ComponentModel;

namespace Drarivio.Orca.Mobile.ViewModel
{
    /// <summary>
    /// One authenticator account of the OTP tab, kept as a JSON list under "MY_OTP". Numbers are
    /// kept as text (timeStep "30", passDigit "6"); AccountKey and OTPPassSecret are stored
    /// encrypted. The values the page changes every second notify the list.
    /// </summary>
    public class OTP : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        string _secondsRemaining, _secondsRemainingChar, _otpPass, _OTPBooleanPass;
        double _OTPTime;

        public string accountId { get; set; }
        public string accountName { get; set; }
        public string AccountKey { get; set; }
        public string algorthim { get; set; }
        public string passDigit { get; set; }
        public string timeStep { get; set; }
        public string OTPPassSecret { get; set; }

        public string secondsRemaining { get => _secondsRemaining; set { _secondsRemaining = value; OnPropertyChanged(nameof(secondsRemaining)); } }
        public string secondsRemainingChar { get => _secondsRemainingChar; set { _secondsRemainingChar = value; OnPropertyChanged(nameof(secondsRemainingChar)); } }
        public string otpPass { get => _otpPass; set { _otpPass = value; OnPropertyChanged(nameof(otpPass)); } }
        public string OTPBooleanPass { get => _OTPBooleanPass; set { _OTPBooleanPass = value; OnPropertyChanged(nameof(OTPBooleanPass)); } }
        public double OTPTime { get => _OTPTime; set { _OTPTime = value; OnPropertyChanged(nameof(OTPTime)); } }

        void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
