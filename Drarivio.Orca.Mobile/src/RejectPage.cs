using System.Collections.ObjectModel;
using Drarivio.Orca.Mobile.Data;

namespace Drarivio.Orca.Mobile
{
    /// <summary>
    /// The reject counterpart of ApprovePage: the same page, sending "false" for the tasks.
    /// </summary>
    public class RejectPage : ApprovePage
    {
        public RejectPage(ObservableCollection<TaskItemsModel> items, bool canCheckin, bool isStack)
            : base(items, canCheckin, isStack, "false")
        {
        }
    }
}
