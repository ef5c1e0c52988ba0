/*
 * Adds a nested delegate type to the partial TelerikApprovalPage, whose handlers take a bool flag
 * and an ApprovalFilter.Filter value.
 */
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    public partial class TelerikApprovalPage : ContentPage
    {
        public delegate void TaskDelegateFilter(bool isFilter, ApprovalFilter.Filter filter);        
    }
}
