/*
 * Page code-behind whose only behavior is a click handler that pushes a new AccessDetailsPage onto
 * the navigation stack.
 */
using FFImageLoading.Forms;
using System;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms; using Xamarin.Forms.PlatformConfiguration; using Xamarin.Forms.PlatformConfiguration.iOSSpecific; using Xamarin.Forms.Xaml; using Xamarin.Forms.Internals; using System.Diagnostics.CodeAnalysis;  using System.Diagnostics; using System.ComponentModel; using System.Runtime.CompilerServices; using Xamarin.Forms.Xaml.Diagnostics;

namespace Drarivio.Orca.Mobile
{
    public partial class RequestProfile : ContentPage
    {
        public RequestProfile()
        {
            // Builds the controls declared in the page's XAML, which is where the click handler
            // below gets attached.
            InitializeComponent();
        }

        /// <summary>
        /// Event-handler signatures require async void; nothing runs after the awaited push.
        /// </summary>
        private async void RequestAccess_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new AccessDetailsPage());
        }
    }
}
