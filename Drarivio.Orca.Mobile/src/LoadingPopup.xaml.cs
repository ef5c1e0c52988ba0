using Rg.Plugins.Popup.Pages;

namespace Drarivio.Orca.Mobile
{
    /// <summary>
    /// Shown through PopupNavigation while a server call runs; the caller removes it when done.
    /// </summary>
    public partial class LoadingPopup : PopupPage
    {
        public LoadingPopup()
        {
            InitializeComponent();
        }
    }
}
