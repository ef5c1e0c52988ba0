/*
 * Xamarin.Forms page whose constructor builds its content from the generated XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    public partial class SuccessPage : ContentPage
    {
        public SuccessPage()
        {
            InitializeComponent();
        }
    }
}
