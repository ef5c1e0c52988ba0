/*
 * Registers with the Xamarin.Forms DependencyService an IDevice that returns this device's Android
 * ID from secure settings.
 */
using System.Text;
using Android.Provider;
using Xamarin.Forms;

[assembly: Dependency(typeof(Drarivio.Orca.Mobile.Droid.AndroidDevice))]
namespace Drarivio.Orca.Mobile.Droid
{
    public class AndroidDevice : IDevice
    {
        public string GetIdentifier()
        {
            return Settings.Secure.GetString(Forms.Context.ContentResolver, Settings.Secure.AndroidId);
        }
    }
}
