using System;
using Drarivio.Orca.Mobile.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyNotification : ContentPage
    {
        public MyNotification()
        {
            InitializeComponent();
            // The list declares its own view model in XAML, so its Notifications do not come from
            // this instance.
            BindingContext = new NotificationViewmodel(Navigation);
        }

        /// <summary>
        /// Each list item's tap gesture in the XAML calls this handler.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }
    }
}
