using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Resources;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;
using Binding = Xamarin.Forms.Binding;
using BindingMode = Xamarin.Forms.BindingMode;

namespace Drarivio.Orca.Mobile
{
    [XamlFilePath("ProfilePage.xaml")]
    public partial class ProfilePage : ContentPage
    {
        /// <summary>
        /// Code-behind for the profile screen; its layout and bindings come from ProfilePage.xaml,
        /// joined to this class by the partial declaration.
        /// </summary>
        public ProfilePage()
        {
            // Loads the XAML and creates its named elements, so code touching those elements must
            // run after this call.
            InitializeComponent();
        }
    }
}
