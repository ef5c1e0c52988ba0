using System.ComponentModel;
using Xamarin.Forms;

namespace Drarivio.Orca.Mobile
{
    /// <summary>
    /// Put on a password entry's eye button: each click flips HidePassword (the entry binds
    /// IsPassword to it) and shows HideIcon while the text is hidden, ShowIcon while it is shown.
    /// </summary>
    public class ShowPasswordTriggerAction : TriggerAction<ImageButton>, INotifyPropertyChanged
    {
        bool hidePassword = true;

        public string ShowIcon { get; set; }
        public string HideIcon { get; set; }

        public bool HidePassword
        {
            get => hidePassword;
            set
            {
                hidePassword = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HidePassword)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected override void Invoke(ImageButton sender)
        {
            HidePassword = !HidePassword;
            sender.Source = HidePassword ? HideIcon : ShowIcon;
        }
    }
}
