using Drarivio.Orca.Mobile.Controls;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;
using Binding = Xamarin.Forms.Binding;
using BindingMode = Xamarin.Forms.BindingMode;

namespace Drarivio.Orca.Mobile
{
    public partial class ProfilePage : ContentPage
    {
    }
}
