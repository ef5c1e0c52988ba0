/*
 * View model behind a list of approval tasks. GetTaskList and TaskFilter each show a loading
 * popup, ask DrarivioService for JSON, turn each item into a new TaskItemsModel with display
 * strings, and append it to the bound TaskList. They then switch between the list and a message
 * depending on whether anything was loaded. LoadItemsCommandExecute pages further by using the
 * current count as the next start index, and it reports problems through toasts instead of
 * DataMessage. A long press switches the list into multi-select edit mode. The static ApproveTask
 * and RejectTask methods send the list's selected items to the server with their Comments cleared.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;

namespace Drarivio.Orca.Mobile.ViewModel
{
	public class ApprovalViewModel:INotifyPropertyChanged
	{

		/// <summary>
		/// Used by no method shown here; kept from the constructor argument.
		/// </summary>
		INavigation Navigation;
		/// <summary>
		/// Shared service instance: GetTaskList and TaskFilter replace it on each call, and
		/// LoadMoreTask reuses whichever instance was assigned last.
		/// </summary>
		DrarivioService drarivioService;

		private ObservableCollection<TaskItemsModel> _taskList;
		/// <summary>
		/// Bound collection of loaded tasks; its Count also drives paging and the list/message
		/// visibility switch.
		/// </summary>
		public ObservableCollection<TaskItemsModel> TaskList
		{
			get { return _taskList; }
			set { this._taskList = value; OnPropertyChanged("TaskList"); }
		}

		public int maxCount { get; set; }
		 
		private int _startIndex;
		/// <summary>
		/// Index of the first item requested by the last paging call; set from TaskList.Count
		/// before loading more.
		/// </summary>
		public int StartIndex
		{
			get { return _startIndex; }
			set { this._startIndex = value; OnPropertyChanged("StartIndex"); }
		}
		 
		private int _endIndex;
		/// <summary>
		/// Always StartIndex plus 10 in the paging and refresh paths.
		/// </summary>
		public int EndIndex
		{
			get { return _endIndex; }
			set { this._endIndex = value; OnPropertyChanged("EndIndex"); }
		}
		 
		/// <summary>
		/// Backing field for the flag raised around the paging load in LoadItemsCommandExecute; the
		/// catch blocks of GetTaskList and TaskFilter also clear it.
		/// </summary>
		private bool isLoadingMoreItems;
		public bool IsLoadingMoreItems
		{
			get { return isLoadingMoreItems; }
			set { this.isLoadingMoreItems = value; OnPropertyChanged("IsLoadingMoreItems"); }
		}

		private string _dataMessage;
		/// <summary>
		/// Text shown when the list is hidden; written only by the full loads and TaskFilter, never
		/// by LoadMoreTask.
		/// </summary>
		public string DataMessage
		{
			get { return _dataMessage; }
			set { this._dataMessage = value; OnPropertyChanged("DataMessage"); }
		}

		private bool _listVisible;
		/// <summary>
		/// The property name is raised in lower case, so bindings must use "listVisible" exactly as
		/// written.
		/// </summary>
		public bool listVisible
		{
			get { return _listVisible; }
			set { _listVisible = value; OnPropertyChanged("listVisible"); }
		}

		private bool _messageVisible;
		public bool messageVisible
		{
			get { return _messageVisible; }
			set { _messageVisible = value; OnPropertyChanged("messageVisible"); }
		}
		 
		private Telerik.XamarinForms.DataControls.ListView.SelectionMode _selectionMode;
		/// <summary>
		/// Switched from None to Multiple by OnLongPress; any other value leaves the long press
		/// without effect.
		/// </summary>
		public Telerik.XamarinForms.DataControls.ListView.SelectionMode SelectionMode
		{
			get { return _selectionMode; }
			set { this._selectionMode = value; OnPropertyChanged("SelectionMode"); }
		}

		private ObservableCollection<TaskModel> _selectedTasks;
		public ObservableCollection<TaskModel> SelectedTasks
		{
			get { return _selectedTasks; }
			set { this._selectedTasks = value; OnPropertyChanged("SelectedTasks"); }
		}

		private string _selectAllText = "Select all";
		public string SelectAllText
		{
			get { return _selectAllText; }
			set { this._selectAllText = value; OnPropertyChanged("SelectAllText"); }
		}
		 
		private bool _isViewMode = true;
		public bool IsViewMode
		{
			get { return _isViewMode; }
			set { this._isViewMode = value; OnPropertyChanged("IsViewMode"); }
		}
		 
		private bool _isEditMode;
		public bool IsEditMode
		{
			get { return _isEditMode; }
			set { this._isEditMode = value; OnPropertyChanged("IsEditMode"); }
		}

		private bool _showBottomsheet;
		public bool ShowBottomsheet
		{
			get { return _showBottomsheet; }
			set { this._showBottomsheet = value; OnPropertyChanged("ShowBottomsheet"); }
		}

		private int _selectCount;
		public int SelectCount
		{
			get { return _selectCount; }
			set { this._selectCount = value; OnPropertyChanged("SelectCount"); }
		}

		private string _segmentText = string.Empty;
		/// <summary>
		/// Passed as the status argument to the service when paging or refreshing; starts empty
		/// until the page sets it.
		/// </summary>
		public string SegmentText
		{
			get { return _segmentText; }
			set { this._segmentText = value; OnPropertyChanged("SegmentText"); }
		}

		public ICommand LoadItemsCommand { get; set; }

		public ICommand LongPressCommand { get; set; }

		public ICommand SelectedItemCommand { get; set; }

		public ICommand RefreshCommand { get; set; }

		/// <summary>
		/// Set by the list page when the user starts delegating the selected tasks.
		/// </summary>
		public static bool IsDelegate { get; set; }

		/// <summary>
		/// Writes the selection mode through its field, so no change notification is raised for it
		/// during construction. The first page is set to start 0 and end 10, matching
		/// RefreshCommandExecute.
		/// </summary>
		public ApprovalViewModel(INavigation _navigation)
		{
			this.Navigation = _navigation;
			drarivioService = new DrarivioService();
			TaskList = new ObservableCollection<TaskItemsModel>();
			SelectedTasks = new ObservableCollection<TaskModel>();
			LoadItemsCommand = new Command(this.LoadItemsCommandExecute);
			RefreshCommand = new Command(this.RefreshCommandExecute);
			_selectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode.None;
			StartIndex = 0;
			EndIndex = 10;
			listVisible = true;
			messageVisible = false;
			LongPressCommand = new Command(OnLongPress);
			SelectedItemCommand = new Command<TaskModel>(OnSelectedItem);
		}

		/// <summary>
		/// Appends to TaskList without clearing it, so callers wanting a fresh list clear it first,
		/// as RefreshCommandExecute does. Each received item is copied field by field into a new
		/// model rather than added as is, so the display fields can be filled in.
		/// </summary>
		public async Task GetTaskList(int start, int end, string status)
		{
			LoadingPopup loadingPopup = new LoadingPopup();
			// The popup is pushed before the try block, so an exception in the load still reaches
			// the removal step at the end.
			await PopupNavigation.Instance.PushAsync(loadingPopup, true);
			messageVisible = false;
			try
			{
				// A new service instance replaces the shared one; LoadMoreTask then uses this
				// instance.
				drarivioService = new DrarivioService();
				if (await drarivioService.ConnectivityCheck())
				{
					var response = await drarivioService.GetTaskList(status, start, end);
					if (response != null && response.ResponseValue != null)
					{
						// A null or empty JSON array gives null or zero items; both lead to the
						// "No Records" message below.
						var items = JsonConvert.DeserializeObject<List<TaskItemsModel>>
							(response.ResponseValue);
						if (items != null && items.Count > 0)
						{
							foreach (var item in items)
							{
								// Date strings use two-digit day, numeric month and four-digit
								// year for validity, and an abbreviated month name in the current
								// culture for the submitted date, which stays null when
								// EffectiveStartDate is null. SecondLine joins two fields, so id
								// 42 with endpoint type X gives "42 | X"; ThirdLine begins with a
								// separator.
								TaskList.Add(new TaskItemsModel
								{
									RequestFor=item.RequestFor,
									RequestId=item.RequestId,
									EndpointName=item.EndpointName,
									AccountName= item.AccountName,
									AccessName=item.AccessName,
									AccountType=item.AccountType,
									ValidFrom=item.ValidFrom,
									Category=item.Category,
									RequestApprovalId=item.RequestApprovalId,
									ValidTo=item.ValidTo,
									RequestApprovalStatusCode=item.RequestApprovalStatusCode,
									RequestProvisioningStatusCode=item.RequestProvisioningStatusCode,
									RequestUserId=item.RequestUserId,
									BusinessFriendlyName=item.BusinessFriendlyName,
									EntitlementType=item.EntitlementType,
									RequestTypeCode=item.RequestTypeCode,
									Comments=item.Comments,
									IsAttachement=false,
									IsMinus=false,
									IsPlus=false,
									RequestDetailId=item.RequestDetailId,
									validFromString=item.ValidFrom.ToString("dd-MM-yyyy"),
									validToString=item.ValidTo.ToString("dd-MM-yyyy"),
									EffectiveStartDate=item.EffectiveStartDate,
									RequestSubmittedDateString=item.EffectiveStartDate == null ? null : ((DateTime)item.EffectiveStartDate).ToString("dd-MMM-yyyy"),
									EndpointSystemId=item.EndpointSystemId,
									EndpointType=item.EndpointType,
									SecondLine=item.RequestApprovalId + " | "+ item.EndpointType,
									ThirdLine=" | " + item.EndpointName + " | " + item.ClinetDescription,
									FrameColor="#" + "0000FF",
									RequestSubmittedDate=item.EffectiveStartDate,
									TaskTypeName=item.ClinetDescription,
									RequestCategory=item.NSessionType
								});
							}
						}
						else
						{
							DataMessage = "No Records available!";
						}
					}
					else
					{
						DataMessage = "No Records available!";
					}
				}
				else
				{
					// Toast for the moment, DataMessage for the empty-state view shown below if
					// nothing is loaded.
					Toast.ShowToast("Warning", "No Connection to Server!", 2000);
					DataMessage = "Something went wrong!, Please check your connection or Please contact your administrator";
				}
			}
			catch (Exception ex)
			{
				IsLoadingMoreItems = false;
				DataMessage = "Something went wrong!, Please check your connection or Please contact your administrator";
			}

			// Visibility depends on the whole list, not on this call: if earlier items remain, the
			// list stays visible and the message stays hidden even after a failure.
			if(TaskList.Count==0)
			{
				listVisible = false;
				messageVisible = true;
			}
			else
				listVisible = true;

			// Removes this particular popup instance, and only when the popup stack holds at least
			// one page.
			if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
			{
				await PopupNavigation.Instance.RemovePageAsync(loadingPopup, true);
			}
		}

		/// <summary>
		/// Paging step: with 25 tasks loaded, StartIndex becomes 25 and EndIndex 35. Because the
		/// start is derived from the count, a page that returns nothing leaves the indices
		/// unchanged for the next attempt.
		/// </summary>
		private async void LoadItemsCommandExecute(object obj)
		{
			IsLoadingMoreItems = true;
			StartIndex = TaskList.Count;
			EndIndex = StartIndex + 10;
			try
			{
				// Exceptions from LoadMoreTask are caught here and shown as a toast;
				// IsLoadingMoreItems is reset afterwards in either case.
				await LoadMoreTask(StartIndex, EndIndex,SegmentText);
			}
			catch (Exception)
			{
				Toast.ShowToast("Warning", "Something went wrong!, Please check your connection or Please contact your administrator", 2000);
			}

			IsLoadingMoreItems = false;
		}

		/// <summary>
		/// Reloads the first page (indices 0 to 10) of the current segment.
		/// </summary>
		private async void RefreshCommandExecute(object obj)
		{
			// Clearing first is what makes this a reload, since GetTaskList only appends.
			TaskList.Clear();
			StartIndex = 0;
			EndIndex = 10;
			await GetTaskList(StartIndex, EndIndex, SegmentText);
		}

		/// <summary>
		/// Lighter variant of GetTaskList for paging: no loading popup, no DataMessage, and no
		/// change to listVisible; every failure or empty result becomes a toast, and exceptions
		/// pass up to the caller.
		/// </summary>
		private async Task LoadMoreTask(int start, int end, string status)
		{
			// Uses the shared service field rather than creating a new one.
			if (await drarivioService.ConnectivityCheck())
			{
				var response = await drarivioService.GetTaskList(status, start, end);
				// Cleared only after a response arrives; when there is no connection the message
				// visibility is left as it was.
				messageVisible = false;
				if (response != null && response.ResponseValue != null)
				{
					var items = JsonConvert.DeserializeObject<List<TaskItemsModel>>
						(response.ResponseValue);
					if (items != null && items.Count > 0)
					{
						foreach (var item in items)
						{
							// Same mapping as in GetTaskList, so the display strings of paged
							// items match the first page.
							TaskList.Add(new TaskItemsModel
							{
								RequestFor=item.RequestFor,
								RequestId=item.RequestId,
								EndpointName=item.EndpointName,
								AccountName= item.AccountName,
								AccessName=item.AccessName,
								AccountType=item.AccountType,
								ValidFrom=item.ValidFrom,
								Category=item.Category,
								RequestApprovalId=item.RequestApprovalId,
								ValidTo=item.ValidTo,
								RequestApprovalStatusCode=item.RequestApprovalStatusCode,
								RequestProvisioningStatusCode=item.RequestProvisioningStatusCode,
								RequestUserId=item.RequestUserId,
								BusinessFriendlyName=item.BusinessFriendlyName,
								EntitlementType=item.EntitlementType,
								RequestTypeCode=item.RequestTypeCode,
								Comments=item.Comments,
								IsAttachement=false,
								IsMinus=false,
								IsPlus=false,
								RequestDetailId=item.RequestDetailId,
								validFromString=item.ValidFrom.ToString("dd-MM-yyyy"),
								validToString=item.ValidTo.ToString("dd-MM-yyyy"),
								EffectiveStartDate=item.EffectiveStartDate,
								RequestSubmittedDateString=item.EffectiveStartDate==null?null:((DateTime)item.EffectiveStartDate).ToString("dd-MMM-yyyy"),
								EndpointSystemId=item.EndpointSystemId,
								EndpointType=item.EndpointType,
								SecondLine=item.RequestApprovalId + " | "+ item.EndpointType,
								ThirdLine=" | " + item.EndpointName + " | " + item.ClinetDescription,
								FrameColor="#" + "0000FF",
								RequestSubmittedDate=item.EffectiveStartDate,
								TaskTypeName=item.ClinetDescription,
								RequestCategory=item.NSessionType
							});
						}
					}
					else
					{
						Toast.ShowToast("Warning", "No Records available!", 2000);
					}
				}
				else
				{
					Toast.ShowToast("Warning", "No Records available!", 2000);
				}
			}
			else
			{
				Toast.ShowToast("Warning", "No Connection to Server!", 2000);
			}
		}

		/// <summary>
		/// Same flow as GetTaskList but calls the filter endpoint with the six criteria passed
		/// through unchanged; like GetTaskList it appends to TaskList without clearing it.
		/// </summary>
		public async Task TaskFilter(string status, string requested, string requestApprovalId, string type, string minDate, string maxDate)
		{
			LoadingPopup loadingPopup = new LoadingPopup();
			await PopupNavigation.Instance.PushAsync(loadingPopup, true);
			messageVisible = false;
			try
			{
				drarivioService = new DrarivioService();
				if (await drarivioService.ConnectivityCheck())
				{
					var response = await drarivioService.GetFilterListItems(status, requested, requestApprovalId, type,minDate,maxDate);
					if (response != null && response.ResponseValue != null)
					{
						var items = JsonConvert.DeserializeObject<List<TaskItemsModel>>
							(response.ResponseValue);
						if (items != null && items.Count > 0)
						{
							foreach (var item in items)
							{
								// Same field-by-field mapping as GetTaskList, so filtered items
								// render the same way.
								TaskList.Add(new TaskItemsModel
								{
									RequestFor=item.RequestFor,
									RequestId=item.RequestId,
									EndpointName=item.EndpointName,
									AccountName= item.AccountName,
									AccessName=item.AccessName,
									AccountType=item.AccountType,
									ValidFrom=item.ValidFrom,
									Category=item.Category,
									RequestApprovalId=item.RequestApprovalId,
									ValidTo=item.ValidTo,
									RequestApprovalStatusCode=item.RequestApprovalStatusCode,
									RequestProvisioningStatusCode=item.RequestProvisioningStatusCode,
									RequestUserId=item.RequestUserId,
									BusinessFriendlyName=item.BusinessFriendlyName,
									EntitlementType=item.EntitlementType,
									RequestTypeCode=item.RequestTypeCode,
									Comments=item.Comments,
									IsAttachement=false,
									IsMinus=false,
									IsPlus=false,
									RequestDetailId=item.RequestDetailId,
									validFromString=item.ValidFrom.ToString("dd-MM-yyyy"),
									validToString=item.ValidTo.ToString("dd-MM-yyyy"),
									EffectiveStartDate=item.EffectiveStartDate,
									RequestSubmittedDateString=item.EffectiveStartDate==null?null:((DateTime)item.EffectiveStartDate).ToString("dd-MMM-yyyy"),
									EndpointSystemId=item.EndpointSystemId,
									EndpointType=item.EndpointType,
									SecondLine=item.RequestApprovalId + " | "+ item.EndpointType,
									ThirdLine=" | " + item.EndpointName + " | " + item.ClinetDescription,
									FrameColor="#" + "0000FF",
									RequestSubmittedDate=item.EffectiveStartDate,
									TaskTypeName=item.ClinetDescription,
									RequestCategory=item.NSessionType
								});
							}
						}
						else
						{
							DataMessage = "No Records available!";
						}
					}
					else
					{
						DataMessage = "No Records available!";
					}
				}
				else
				{
					Toast.ShowToast("Warning", "No Connection to Server!", 2000);
					DataMessage = "Something went wrong!, Please check your connection or Please contact your administrator";
				}
			}
			catch (Exception ex)
			{
				IsLoadingMoreItems = false;
				DataMessage = "Something went wrong!, Please check your connection or Please contact your administrator";
			}

			// As in GetTaskList, the empty-state message appears only when TaskList holds nothing
			// at all.
			if(TaskList.Count==0)
			{
				listVisible = false;
				messageVisible = true;
			}
			else
				listVisible = true;

			// Same guarded removal of this call's popup as in GetTaskList.
			if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
			{
				await PopupNavigation.Instance.RemovePageAsync(loadingPopup, true);
			}
		}

		/// <summary>
		/// Sends the tasks selected in the list as approved. Returns 1 when the server took them and
		/// 0 when nothing is selected, there is no connection or the server refused.
		/// </summary>
		public static Task<int> ApproveTask(Telerik.XamarinForms.DataControls.RadListView listView, bool isSynchronizationMode)
		{
			// The status travels as the string "true", not as a bool.
			return TaskApproval("true", listView, isSynchronizationMode);
		}

		/// <summary>
		/// Sends the tasks selected in the list as rejected, with the same results as ApproveTask.
		/// </summary>
		public static Task<int> RejectTask(Telerik.XamarinForms.DataControls.RadListView listView, bool isSynchronizationMode)
		{
			return TaskApproval("false", listView, isSynchronizationMode);
		}

		/// <summary>
		/// With isSynchronizationMode the loading popup covers the server call.
		/// </summary>
		private static async Task<int> TaskApproval(string approveStatus, Telerik.XamarinForms.DataControls.RadListView listView, bool isSynchronizationMode)
		{
			// Only selected items of type TaskItemsModel are sent; other selected objects are
			// skipped by OfType.
			var tasks = listView.SelectedItems.OfType<TaskItemsModel>().ToList();
			if (tasks.Count == 0)
				return 0;
			// Creates its own service because the method is static and cannot use the instance
			// field.
			DrarivioService service = new DrarivioService();
			if (!await service.ConnectivityCheck())
			{
				Toast.ShowToast("Warning", "No Connection to Server!", 2000);
				return 0;
			}
			LoadingPopup loadingPopup = new LoadingPopup();
			// The popup is pushed only after the selection and connectivity checks pass, so the
			// early returns never leave a popup behind.
			if (isSynchronizationMode)
				await PopupNavigation.Instance.PushAsync(loadingPopup, true);
			// This path asks for no remarks: the requester's reason in Comments is not sent as the approver's.
			var sent = Newtonsoft.Json.Linq.JArray.FromObject(tasks);
			foreach (var task in sent)
				task["Comments"] = null;
			// Sent as compact JSON with no indentation.
			var response = await service.TaskApproval(approveStatus, sent.ToString(Formatting.None));
			if (isSynchronizationMode)
				await PopupNavigation.Instance.RemovePageAsync(loadingPopup, true);
			// Compares Status with "Success" exactly, so any other value, including a different
			// case, returns 0.
			return response != null && response.Status == "Success" ? 1 : 0;
		}

		private void OnLongPress()
		{
			// Checks the field, but sets the mode through the property so the list control
			// receives the change notification.
			if (_selectionMode == Telerik.XamarinForms.DataControls.ListView.SelectionMode.None)
			{
				IsEditMode = true;
				IsViewMode = false;
				SelectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode.Multiple;
			}
		}

		private async void OnSelectedItem(TaskModel obj)
		{
			if (obj == null)
				return;
		}

		/// <summary>
		/// Raised by every property setter above with its literal property name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName = null)
		{
			// Copying the event into a null-conditional call means nothing is raised when no view
			// has subscribed.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
