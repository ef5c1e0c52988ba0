/*
 * Builds a XAML-defined page and points one of its images at an up-arrow icon.
 */
using Xamarin.Forms;

namespace Drarivio.Orca.Mobile
{
    public partial class TaskRemarks : ContentPage
    {
        public TaskRemarks()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates this named element from the XAML.
            latestApprovalUserImage.Source = "up_arrow_icon";
        }
    }
}
