/*
 * Backs a dashboard screen with two bound lists: progress entries for a chart, and today's pending
 * task items. It also keeps a pair of flags that switch the view between the task list and a
 * placeholder label. GetDashboardProgressData and GetTaskList each create a new DrarivioService
 * and check server connectivity. They then fetch a JSON body, deserialize it with Newtonsoft.Json
 * and copy the entries into the existing observable collections, so the view's bindings keep the
 * same instances. DummyRecords fills the progress collection with zero-valued placeholders.
 * Exceptions from fetching or parsing are caught and discarded, so the collections stay as they
 * were when the failure happened.
 */
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace Drarivio.Orca.Mobile.ViewModel
{
    public class RingStatsViewModel : INotifyPropertyChanged
    {
        INavigation Navigation;
        /// <summary>
        /// Each fetch method assigns a new instance before using it.
        /// </summary>
        DrarivioService drarivioService;

        /// <summary>
        /// Chart entries. Percent holds display text, and Percentage holds a fraction in string
        /// form, e.g. "0.45" for an input of 45.
        /// </summary>
        ObservableCollection<DashboardModel> _dashboardPrgress;
        public ObservableCollection<DashboardModel> DashboardPrgress
        {
            get => _dashboardPrgress;
            set
            {
                _dashboardPrgress = value;
                OnPropertyChanged(nameof(DashboardPrgress));
            }
        }
        
        ObservableCollection<TaskItemsModel> _taskList;
        public ObservableCollection<TaskItemsModel> TaskList
        {
            get => _taskList;
            set
            {
                _taskList = value;
                OnPropertyChanged(nameof(TaskList));
            }
        }

        /// <summary>
        /// Set by GetTaskList to the number of deserialized task items. It is reset to 0 whenever a
        /// non-null response arrives, before the list is rebuilt.
        /// </summary>
        int _taskCount;
        public int TaskCount
        {
            get => _taskCount;
            set
            {
                _taskCount = value;
                OnPropertyChanged(nameof(TaskCount));
            }
        }

        /// <summary>
        /// GetTaskList always sets this and ShowLabel to opposite values. It is true only when
        /// TaskList has items.
        /// </summary>
        bool _listVisible;

        public bool listVisible
        {
            get => _listVisible; 
            set 
            { 
                _listVisible = value;
                OnPropertyChanged(nameof(listVisible));   
            }
        }

        bool _showLabel;

        public bool ShowLabel
        {
            get => _showLabel;
            set
            {
                _showLabel = value;
                OnPropertyChanged(nameof(ShowLabel));
            }
        }

        string _emailOTP;
        public string EmailOTP
        {
            get => _emailOTP;
            set
            {
                _emailOTP = value;
                OnPropertyChanged(nameof(EmailOTP));
            }
        }

        string _currentPasswordOTP;
        public string currentPasswordOTP
        {
            get => _currentPasswordOTP;
            set
            {
                _currentPasswordOTP = value;
                OnPropertyChanged(nameof(currentPasswordOTP));
            }
        }

        double _progressbarOTP;
        public double ProgressbarOTP
        {
            get => _progressbarOTP;
            set
            {
                _progressbarOTP = value;
                OnPropertyChanged(nameof(ProgressbarOTP));
            }
        }

        public Command LoadMoreFlightsCommand { get; set; }

        /// <summary>
        /// The collections are created once here; later methods clear and refill them instead of
        /// replacing them. ShowLabel starts true so the placeholder label shows before any tasks
        /// load.
        /// </summary>
        public RingStatsViewModel(INavigation _navigation)
        {
            Navigation = _navigation;
            drarivioService = new DrarivioService();
            DashboardPrgress = new ObservableCollection<DashboardModel>();
            TaskList = new ObservableCollection<TaskItemsModel>();
            ShowLabel = true;
        }

        public async Task GetDashboardProgressData()
        {
            try
            {
                drarivioService = new DrarivioService();
                // When the server is reported unavailable, nothing is changed and the previous
                // entries stay visible.
                var isServerAvailable = await drarivioService.ConnectivityCheck();

                if (isServerAvailable)
                {
                    var response = await drarivioService.GetQuickDashboardProgress(1);
                    if (response != null)
                    {
                        // The body must be a JSON array; a malformed body throws, and the catch
                        // below leaves the old entries in place.
                        ObservableCollection<DashboardModel> pieData = JsonConvert.DeserializeObject<ObservableCollection<DashboardModel>>(response.ResponseValue);

                        // Old entries are cleared only when at least one element arrived. An empty
                        // or null result keeps what was shown before.
                        if (pieData != null && pieData.Count > 0)
                        {
                            DashboardPrgress.Clear();
                            foreach (var item in pieData)
                            {
                                // Entries with an empty Name are skipped. Color gets a leading
                                // '#'. Percent joins PercentageValue and Notation with a space,
                                // e.g. 45 and "%" give "45 %". Percentage is divided by 100 and
                                // formatted in the current culture, so 45 becomes "0.45".
                                if (!string.IsNullOrEmpty(item.Name))
                                    DashboardPrgress.Add(new DashboardModel { Name = item.Name, Color = $"#{item.Color}", Percent = $"{item.PercentageValue} {item.Notation}", Percentage = (Convert.ToDouble(item.Percentage) / 100).ToString()});
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Requests pending items for today only and rebuilds TaskList from the result, then sets
        /// the visibility flags from whatever the list holds.
        /// </summary>
        public async Task GetTaskList()
        {
            try
            {
                drarivioService = new DrarivioService();
                var isServerAvailable = await drarivioService.ConnectivityCheck();

                if (isServerAvailable)
                {
                    // Local time. Its Date at midnight, formatted by the current culture, is
                    // passed as both the start and the end of the range.
                    DateTime now = System.DateTime.Now;
                    var response = await drarivioService.GetFilterListItems("Pending", "", "", "", now.Date.ToString(), now.Date.ToString());
                    // A null response or null ResponseValue leaves TaskList and TaskCount
                    // untouched.
                    if (response != null && response.ResponseValue != null)
                    {
                        var taskItems = JsonConvert.DeserializeObject<List<TaskItemsModel>>(response.ResponseValue);

                        // Each successful call replaces the list rather than appending to it.
                        TaskList.Clear();
                        TaskCount = 0;
                        if (taskItems != null && taskItems.Count > 0)
                        {
                            TaskCount = taskItems.Count;
                            foreach(var item in taskItems)
                            {
                                // Each item is copied into a new model with its display fields
                                // computed here. ValidFrom and ValidTo become dd-MM-yyyy strings.
                                // The submitted date uses dd-MMM-yyyy, or null when
                                // EffectiveStartDate is null. SecondLine joins RequestApprovalId
                                // and EndpointType, e.g. 12 and "AD" give "12 | AD". ThirdLine
                                // starts with " | ". IsAttachement, IsMinus and IsPlus start
                                // false, and FrameColor is a fixed blue.
                                TaskList.Add(new TaskItemsModel
                                {
                                    RequestFor = item.RequestFor,
                                    RequestId = item.RequestId,
                                    EndpointName = item.EndpointName,
                                    AccountName = item.AccountName,
                                    AccessName = item.AccessName,
                                    AccountType = item.AccountType,
                                    ValidFrom = item.ValidFrom,
                                    Category = item.Category,
                                    RequestApprovalId = item.RequestApprovalId,
                                    ValidTo = item.ValidTo,
                                    RequestApprovalStatusCode = item.RequestApprovalStatusCode,
                                    RequestProvisioningStatusCode = item.RequestProvisioningStatusCode,
                                    RequestUserId = item.RequestUserId,
                                    BusinessFriendlyName = item.BusinessFriendlyName,
                                    EntitlementType = item.EntitlementType,
                                    RequestTypeCode = item.RequestTypeCode,
                                    Comments = item.Comments,
                                    IsAttachement = false,
                                    IsMinus = false,
                                    IsPlus = false,
                                    RequestDetailId = item.RequestDetailId,
                                    validFromString = item.ValidFrom.ToString("dd-MM-yyyy"),
                                    validToString = item.ValidTo.ToString("dd-MM-yyyy"),
                                    EffectiveStartDate = item.EffectiveStartDate,
                                    RequestSubmittedDateString = item.EffectiveStartDate?.ToString("dd-MMM-yyyy"),
                                    EndpointSystemId = item.EndpointSystemId,
                                    EndpointType = item.EndpointType,
                                    SecondLine = item.RequestApprovalId + " | " + item.EndpointType,
                                    ThirdLine = " | " + item.EndpointName + " | " + item.ClinetDescription,
                                    FrameColor = "#0000FF",
                                    RequestSubmittedDate = item.EffectiveStartDate,
                                    TaskTypeName = item.ClinetDescription,
                                    RequestCategory = item.NSessionType
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }

            // This runs after the try block even when the server was unreachable or parsing
            // failed, so the flags always match TaskList's current contents.
            if (TaskList.Count > 0)
            {
                listVisible = true;
                ShowLabel = false;
            }
            else
            {
                listVisible = false;
                ShowLabel = true;
            }
        }

        /// <summary>
        /// Replaces the progress entries with four fixed zero-valued placeholders. Their Color is
        /// whatever Color.Default.ToString() yields rather than a '#' hex string. The method has no
        /// await, so it finishes before returning its Task.
        /// </summary>
        public async Task DummyRecords()
        {
            try
            {
                DashboardPrgress.Clear();
                DashboardPrgress.Add(new DashboardModel
                {
                    Name = "My Request",
                    Color = Color.Default.ToString(),
                    Percent = "0 %",
                    Percentage = "0.0"
                });
                DashboardPrgress.Add(new DashboardModel
                {
                    Name = "My Tasks",
                    Color = Color.Default.ToString(),
                    Percent = "0 %",
                    Percentage = "0.0"
                });
                DashboardPrgress.Add(new DashboardModel
                {
                    Name = "Delegations",
                    Color = Color.Default.ToString(),
                    Percent = "0 %",
                    Percentage = "0.0"
                });
                DashboardPrgress.Add(new DashboardModel
                {
                    Name = "My Notifications",
                    Color = Color.Default.ToString(),
                    Percent = "0 %",
                    Percentage = "0.0"
                });
            }
            catch (Exception ex)
            {

            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The name must be passed explicitly, and each setter here passes nameof its own property.
        /// A call with no argument raises the event with a null name, which listeners treat as all
        /// properties changing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
