using Drarivio.Orca.Mobile.Common;
using Drarivio.Orca.Services.Entities;
using Drarivio.Orca.Services.Interface;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

/// <summary>
/// Handler for Login UI elements.
/// </summary>
namespace Drarivio.Orca.Mobile
{
    /// <summary>
    /// Logic for LoginPage XAML.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        /// <summary>
        /// Login Page constructor.
        /// </summary>
        public LoginPage()
        {
            // Builds the controls declared in the page's XAML; named elements stay null until this
            // runs, so any code touching them must come after it.
            this.InitializeComponent();
        }
    }
}
