/*
 * Builds the XAML-defined page, then binds it to a NotificationViewmodel that receives this page's
 * Navigation.
 */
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
            // Creates the XAML controls, whose bindings then resolve against the context assigned
            // next.
            InitializeComponent();
            // The list inherits this view model and shows its NotificationList.
            BindingContext = new NotificationViewmodel(Navigation);
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }
    }
}
