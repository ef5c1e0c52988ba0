/*
 * Runs the approval task list: the Pending/All segment buttons, the filter panel, the selection
 * count, the load-more cursor and the approve, reject and delegate actions. The active segment is
 * held both in the buttons' colors (white text active, gray inactive) and in the view model's
 * SegmentText. Approve and reject either act at once or open a ConfirmPopup whose answer returns
 * through the "ConfirmPopup" message. The action then calls a static ApprovalViewModel method with
 * listView, reports the result, binds a fresh ApprovalViewModel and reloads Pending. Static fields
 * carry the filter flag, the stored filter and the cursor from one page instance to the next.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.IO;

using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

using FFImageLoading.Forms;
using FFImageLoading.Transformations;


using Newtonsoft.Json.Linq;

using Rg.Plugins.Popup.Extensions;

using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.ViewModel;
using Drarivio.Orca.Mobile.Common;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelerikApprovalPage : ContentPage
    {
        /// <summary>
        /// Set to true each time LoadMore runs.
        /// </summary>
        private bool hasLoadedMore = false;
        /// <summary>
        /// Static, so every instance of the page shares it. UpdateFilterResult sets it;
        /// HomeNavigation, RefreshListTapped and the "Cleared" message clear it.
        /// </summary>
        public static bool isFilterEnabled;
        /// <summary>
        /// Load-more cursor: 15 after the first Pending page, 0 after UpdateFilterResult, and then
        /// advanced by LoadMore.
        /// </summary>
        public static int LastIndexValue;
        /// <summary>
        /// Static copy of the segment, saved by RefreshListTapped when the two buttons don't both
        /// show white text.
        /// </summary>
        public static string SegmentValue;
        /// <summary>
        /// The last filter applied by Filter, replayed by OnLoadMore while isFilterEnabled is true.
        /// </summary>
        public static ApprovalFilter.Filter filterData;

        /// <summary>
        /// Passed to the view model's approve and reject calls: the loading popup covers the call.
        /// </summary>
        bool isSynchronizationMode = true;
        
        #region USEFULMETHODS

        public void GetCalender()
        {


        }
         
        /// <summary>
        /// Every branch hides the bottom sheet and refreshes the count label. With no selection, or
        /// a null SelectedItems, the icon follows SelectAllText: "Select all" gives the orange
        /// checkbox, anything else gives unSelect1. With at least one selected item the orange
        /// checkbox is always shown. Any exception is caught and dropped, leaving the controls as
        /// far as they got.
        /// </summary>
        public void StateUpdateOnSelection()
        {
            try
            {
                if (listView.SelectedItems != null)
                {
                    if (listView.SelectedItems.Count == 0)
                    {
                        (this.BindingContext as ApprovalViewModel).ShowBottomsheet = false;
                        selectIC.Source = new FileImageSource
                        {
                            File = (this.BindingContext as ApprovalViewModel).SelectAllText == "Select all" ? "checkboxorange1.png" : "unSelect1.png"
                        };
                        SetCount((this.BindingContext as ApprovalViewModel).SelectionMode);
                    }
                    else if (listView.SelectedItems.Count > 0)
                    {
                        (this.BindingContext as ApprovalViewModel).ShowBottomsheet = false;
                        selectIC.Source = new FileImageSource
                        {
                            File = "checkboxorange1.png"
                        };
                        SetCount((this.BindingContext as ApprovalViewModel).SelectionMode);

                    }

                }
                else
                {
                    (this.BindingContext as ApprovalViewModel).ShowBottomsheet = false;
                    selectIC.Source = new FileImageSource
                    {
                        File = (this.BindingContext as ApprovalViewModel).SelectAllText == "Select all" ? "checkboxorange1.png" : "unSelect1.png"
                    };
                    SetCount((this.BindingContext as ApprovalViewModel).SelectionMode);

                }


            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Does nothing when SelectedItems is null. In Multiple mode with nothing selected, the
        /// label takes SelectAllText and then the view model text flips: "Select all" is shown
        /// while SelectAllText becomes "Deselect all", and the reverse. With 3 selected the label
        /// reads "Selected: 3". In other modes, a label reading "Deselect all" sets SelectAllText
        /// back to "Select all".
        /// </summary>
        public void SetCount(Telerik.XamarinForms.DataControls.ListView.SelectionMode selectionMode)
        {

            if (listView.SelectedItems != null)
            {
                if (selectionMode == Telerik.XamarinForms.DataControls.ListView.SelectionMode.Multiple)
                {
                    if (listView.SelectedItems.Count == 0)
                    {
                        selectCount.Text = (this.BindingContext as ApprovalViewModel).SelectAllText;
                        (this.BindingContext as ApprovalViewModel).SelectAllText = selectCount.Text == "Deselect all" ? "Select all" : "Deselect all";
                    }
                    else
                    {
                        selectCount.Text = "Selected: " + listView.SelectedItems.Count.ToString();
                    }
                }
                else
                {
                    if (selectCount.Text == "Deselect all")
                    {
                        (this.BindingContext as ApprovalViewModel).SelectAllText = "Select all";
                    }                    
                }
            }
        }

        public void LeaveUpdate()
        {

        }

        public void DefaultpaintPage()
        {


        }


        #endregion USEFULMETHODS

        #region TAPEVENTS  

        /// <summary>
        /// Clearing the static filter flag means the next page instance loads the unfiltered
        /// Pending list in its constructor.
        /// </summary>
        void HomeNavigation(System.Object sender, System.EventArgs e)
        {
            Utilities.ClearNavigationStack();
            Utilities.GetHomePage();
            isFilterEnabled = false;
        }


        /// <summary>
        /// This shows the filter panels, disables the list and hides the bottom bar while the
        /// segment buttons stay usable.
        /// </summary>
        async void FilterImageClicked(System.Object sender, System.EventArgs e)
        {
            filterFrame.IsVisible = true;
            filterScroll.IsVisible = true;
            listView.IsEnabled = false;
            bottomStack.IsVisible = false;
            PendingListButton.IsEnabled = true;
            AllListButton.IsEnabled = true;
        }

        /// <summary>
        /// The 500 ms delay runs with IsBusy set before the panels close. The new ApprovalViewModel
        /// drops the previous list, selection and texts, and the cursor restarts at 0 with
        /// automatic load-on-demand.
        /// </summary>
        async void UpdateFilterResult(System.Object sender, System.EventArgs e)
        {
            IsBusy = true;
            await Task.Delay(500);
            filterScroll.IsVisible = false;
            filterFrame.IsVisible = false;
            bottomStack.IsVisible = true;
            isFilterEnabled = true;
            listView.LoadOnDemandMode = Telerik.XamarinForms.DataControls.ListView.LoadOnDemandMode.Automatic;
            LastIndexValue = 0;
            this.BindingContext = new ApprovalViewModel(Navigation);
            filterImage.Source = new FileImageSource
            {
                File = "Subtract2.png"
            };
            // The segment is taken from the Pending button: white text means "Pending", anything
            // else means "Complete". The selection mode goes back to None.
            if (selectCount != null && selectIC != null)
            {
                selectCount.Text = "Select all";
                selectIC.Source = new FileImageSource
                {
                    File = "checkboxorange1.png"
                };
                (this.BindingContext as ApprovalViewModel).SelectAllText = "Select all";
                (this.BindingContext as ApprovalViewModel).SegmentText = PendingListButton.TextColor == Color.White ? "Pending" : "Complete";
                (this.BindingContext as ApprovalViewModel).SelectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode.None;
            }
            IsBusy = false;
        }

        /// <summary>
        /// The constructor also calls this so the page starts with the filter panels closed.
        /// </summary>
        void CancelClicked(System.Object sender, System.EventArgs e)
        {
            filterImage.Source = new FileImageSource
            {
                File = "Subtract2.png"
            };
            filterScroll.IsVisible = false;
            filterFrame.IsVisible = false;
            bottomStack.IsVisible = true;
        }

        /// <summary>
        /// The two buttons act as a toggle. A gray Pending button switches to Pending; a white one
        /// passes false, which switches to All.
        /// </summary>
        void PendingListTapped(System.Object sender, System.EventArgs e)
        {
            bool ShowPendingList = false;
            if (PendingListButton.TextColor == Color.Gray)
            {
                ShowPendingList = true;
            }
            ChangePendingListButtonColor(ShowPendingList);
        }

        /// <summary>
        /// Same toggle as PendingListTapped; the All button is disabled for 100 ms, so a second tap
        /// in that window is ignored.
        /// </summary>
        async void AllListTapped(System.Object sender, System.EventArgs e)
        {
            AllListButton.IsEnabled = false;
            bool ShowPendingList = false;
            if (PendingListButton.TextColor == Color.Gray)
            {
                ShowPendingList = true;
            }
            ChangePendingListButtonColor(ShowPendingList);
            await Task.Delay(100);
            AllListButton.IsEnabled = true;
        }

        /// <summary>
        /// Both buttons white forces the segment to "Complete". Otherwise the current segment is kept in
        /// the static SegmentValue. The refresh then runs unfiltered.
        /// </summary>
        void RefreshListTapped(System.Object sender, System.EventArgs e)
        {
            if ((PendingListButton.TextColor == Color.White) && (AllListButton.TextColor == Color.White))
            {
                (this.BindingContext as ApprovalViewModel).SegmentText = "Complete";
            }
            else
            {
                SegmentValue = (this.BindingContext as ApprovalViewModel).SegmentText;
            }
            isFilterEnabled = false;
            ((ApprovalViewModel)this.BindingContext).RefreshCommand.Execute(null);                
        }
        #endregion TAPEVENTS

        #region TEMPLATEEVENTS

        /// <summary>
        /// When the list is null or empty, or the select controls are missing, only hasLoadedMore
        /// is set and the cursor stays where it was.
        /// </summary>
        public void LoadMore(Telerik.XamarinForms.DataControls.RadListView sender)
        {

            hasLoadedMore = true;

            if ((this.BindingContext as ApprovalViewModel).TaskList != null)
            { 
                if ((this.BindingContext as ApprovalViewModel).TaskList.Count > 0)
                {
                    if (selectCount != null && selectIC != null)
                    {
                        selectCount.Text = "Select all";
                        selectIC.Source = new FileImageSource
                        {
                            File = "checkboxorange1.png"
                        };
                        // The cursor advances by 19 when HasFullPageAfter(LastIndexValue) is true,
                        // e.g. 0 → 19 → 38. Otherwise it jumps to the number of items already in
                        // ItemsSource. The cast assumes ItemsSource is an
                        // ObservableCollection<TaskItemsModel>.
                        LastIndexValue = HasFullPageAfter(LastIndexValue) ? LastIndexValue + 19 : (listView.ItemsSource as ObservableCollection<TaskItemsModel>).Count;
                        (this.BindingContext as ApprovalViewModel).ShowBottomsheet = false;
                    }
                }
            }
        }

        /// <summary>
        /// True when the list holds at least a further 19 items beyond the given cursor.
        /// </summary>
        bool HasFullPageAfter(int lastIndexValue)
        {
            // E.g. cursor 19 with 40 items: 40 >= 38, so LoadMore moves to 38. Cursor 38 with 45
            // items: 45 >= 57 fails, so it jumps to 45.
            return (this.BindingContext as ApprovalViewModel).TaskList.Count >= lastIndexValue + 19;
        }

        /// <summary>
        /// Leaves edit mode and turns selection off in both the list and the view model.
        /// </summary>
        void SelectionDoneTapped(System.Object sender, System.EventArgs e)
        {
            (this.BindingContext as ApprovalViewModel).IsEditMode = false;
            // Outside the Complete segment it also resets the select-all text, label and icon.
            if ((this.BindingContext as ApprovalViewModel).SegmentText == "Complete")
            {
                listView.SelectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode.None;
                (this.BindingContext as ApprovalViewModel).SelectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode.None;
                (this.BindingContext as ApprovalViewModel).ShowBottomsheet = false;
            }
            else
            {
                listView.SelectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode.None;
                (this.BindingContext as ApprovalViewModel).ShowBottomsheet = false;
                (this.BindingContext as ApprovalViewModel).SelectAllText = "Select all";
                (this.BindingContext as ApprovalViewModel).SelectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode.None;
                if (selectCount != null && selectIC != null)
                {
                    selectCount.Text = "Select all";
                    selectIC.Source = new FileImageSource
                    {
                        File = "checkboxorange1.png"
                    };
                }
            }


        }

        void AssignTaskToMeTapped(System.Object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// ApproveSelectedTasks is async void and can't be awaited, so IsBusy = false here runs as
        /// soon as it first yields; it sets IsBusy itself until it ends.
        /// </summary>
        async void ApproveTapped(System.Object sender, System.EventArgs e)
        {
            IsBusy = true;
            ApproveSelectedTasks(sender);
            IsBusy = false;
        }        

        /// <summary>
        /// Same pattern as ApproveTapped, with RejectSelectedTasks.
        /// </summary>
        async void RejectTapped(System.Object sender, System.EventArgs e)
        {
            IsBusy = true;
            RejectSelectedTasks(sender);
            IsBusy = false;
        }

        void DelegateTapped(System.Object sender, System.EventArgs e)
        {
            // The returned task is not awaited; DelegateSelectedTasks wraps its body in a
            // catch-all.
            DelegateSelectedTasks(sender);
        }



        /// <summary>
        /// Order matters. Multiple mode with SelectAllText "Select all" approves at once, with no
        /// popup, so the Multiple popup branch below only runs when the text is something else.
        /// Single and Multiple ask through the confirm popup first. SelectionMode None does nothing.
        /// </summary>
        async void OnApprovePopupActionTapped(object sender, EventArgs args)
        {
            if ((this.BindingContext as ApprovalViewModel).SelectAllText == "Select all"
                              && (this.BindingContext as ApprovalViewModel).SelectionMode == Telerik.XamarinForms.DataControls.ListView.SelectionMode.Multiple)
            {
                ApproveSelectedTasks(this);
            }
            else if ((this.BindingContext as ApprovalViewModel).SelectionMode == Telerik.XamarinForms.DataControls.ListView.SelectionMode.Single)
            {
                // The user's answer arrives through the "ConfirmPopup" message subscribed in
                // OnAppearing, which then calls ApproveSelectedTasks.
                await Navigation.PushPopupAsync(new ConfirmPopup("Do you want to Approve this Task?", Common.Application.ApprovalPopUpOption.Approve));
            }
            else if ((this.BindingContext as ApprovalViewModel).SelectionMode == Telerik.XamarinForms.DataControls.ListView.SelectionMode.Multiple)
            {

                // The selection stays until the user confirms, so the count shown and the tasks
                // sent are the ones selected now.
                await Navigation.PushPopupAsync(new ConfirmPopup(string.Format("Do you want to Approve this {0} Task(s) ?", SelectedCountForConfirmationText()), Common.Application.ApprovalPopUpOption.MultiApprove));
            }
        }

        async void OnRejectPopupActionTapped(object sender, EventArgs args)
        {
            // A null sender throws ArgumentNullException before any branch runs; the approve
            // handler has no such check.
            if (sender is null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            // Same order as the approve handler: Multiple mode with "Select all" rejects at once,
            // Single and Multiple confirm first, and None does nothing.
            if ((this.BindingContext as ApprovalViewModel).SelectAllText == "Select all" && (this.BindingContext as ApprovalViewModel).SelectionMode == Telerik.XamarinForms.DataControls.ListView.SelectionMode.Multiple)
            {
                RejectSelectedTasks(this);
            }
            else if ((this.BindingContext as ApprovalViewModel).SelectionMode == Telerik.XamarinForms.DataControls.ListView.SelectionMode.Single)
            {
                await Navigation.PushPopupAsync(new ConfirmPopup("Do you want to Reject this Task?", Common.Application.ApprovalPopUpOption.Reject));
            }
            else if ((this.BindingContext as ApprovalViewModel).SelectionMode == Telerik.XamarinForms.DataControls.ListView.SelectionMode.Multiple)
            {

                await Navigation.PushPopupAsync(new ConfirmPopup(string.Format("Do you want to Reject this {0} Tasks?", SelectedCountForConfirmationText()), Common.Application.ApprovalPopUpOption.MultiReject));

            }
        }

        void OnMyTaskPopupActionTapped(object sender, EventArgs args)
        {

        }

        /// <summary>
        /// IsEditMode decides between un-delegating (with a confirmation popup) and delegating
        /// (with a confirmation dialog inside DelegateSelectedTasks). The select-all branch differs
        /// only in the popup text.
        /// </summary>
        async void OnDelegatePopupActionTapped(object sender, EventArgs args)
        {
            // ClearTaskSelection runs first in all four branches, before the popup or
            // DelegateSelectedTasks.
            if ((this.BindingContext as ApprovalViewModel).SelectAllText == "Select all" && (this.BindingContext as ApprovalViewModel).SelectionMode == Telerik.XamarinForms.DataControls.ListView.SelectionMode.Multiple)
            {
                if ((this.BindingContext as ApprovalViewModel).IsEditMode)
                {
                    ClearTaskSelection();
                    await Navigation.PushPopupAsync(new ConfirmPopup("Do you want to Un-Delegate", Common.Application.ApprovalPopUpOption.UnDelegate));
                }
                else
                {
                    ClearTaskSelection();
                    await DelegateSelectedTasks(this);
                }
            }
            else
            {
                if ((this.BindingContext as ApprovalViewModel).IsEditMode)
                {
                    ClearTaskSelection();
                    await Navigation.PushPopupAsync(new ConfirmPopup("Do you want to Un-Delegate this Task?", Common.Application.ApprovalPopUpOption.UnDelegate));
                }
                else
                {
                    ClearTaskSelection();
                    await DelegateSelectedTasks(this);
                }
            }
        }


        #endregion

        #region CUSTOMLOGIC

        /// <summary>
        /// Read-only access to the page's Navigation.
        /// </summary>
        public Xamarin.Forms.INavigation SetGetNavigation
        {
            get
            {
                return this.Navigation;
            }
        }

        /// <summary>
        /// Runs only when the selection mode isn't None. Each task lacking the class gets "
        /// approvalnotselectedborder" appended, so a CssClass of "card" becomes "card
        /// approvalnotselectedborder" once and stays that way on later calls. The list's selection
        /// is then cleared. Any exception is caught and dropped.
        /// </summary>
        public void ClearTaskSelection()
        {
            if ((this.BindingContext as ApprovalViewModel).SelectionMode != Telerik.XamarinForms.DataControls.ListView.SelectionMode.None)
            {
                try
                {
                    for (int index = 0; index < (this.BindingContext as ApprovalViewModel).TaskList.Count; index++)
                    {
                        if (!(this.BindingContext as ApprovalViewModel).TaskList[index].CssClass.Contains("approvalnotselectedborder"))
                        {
                            (this.BindingContext as ApprovalViewModel).TaskList[index].CssClass += " approvalnotselectedborder";
                        }
                    }
                    listView.SelectedItems.Clear();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The service result 1 or 98 counts as success, and any other value reports failure.
        /// Rebinding a new view model afterwards reloads the list. If an exception is thrown, the
        /// page stops being busy and reports the failure.
        /// </summary>
        async void ApproveSelectedTasks(object sender)
        {

            try
            {
                IsBusy = true;
 
                listView.Focus();
                listView.Focus();
                // The static ApproveTask receives listView itself, together with
                // isSynchronizationMode, and returns a result code.
                var output = await ApprovalViewModel.ApproveTask(listView, isSynchronizationMode);
                await DisplayAlert("Orca", output == 1 || output == 98 ? "Successfully approved" : "Failed to approve. Please Submit", "Ok");
                // The new view model discards the old list, selection mode and select-all text
                // before PendingListClicked reloads.
                this.BindingContext = new ApprovalViewModel(Navigation);
                PendingListClicked(null, null);
                IsBusy = false;
            }

            catch
            {
                IsBusy = false;
                await DisplayAlert("Orca", "Failed to approve. Please Submit", "Ok");
            }
        }

        /// <summary>
        /// Same flow as ApproveSelectedTasks, with RejectTask and the reject messages: 1 or 98
        /// reports success, and an exception ends busy and reports failure.
        /// </summary>
        async void RejectSelectedTasks(object sender)
        {

            try
            {
                IsBusy = true;

                listView.Focus();
                var output = await ApprovalViewModel.RejectTask(listView, isSynchronizationMode);
                await DisplayAlert("Orca", output == 1 || output == 98 ? "Successfully rejected" : "Failed to reject. Please Submit", "Ok");
                this.BindingContext = new ApprovalViewModel(Navigation);
                PendingListClicked(null, null);
                IsBusy = false;
            }

            catch
            {
                IsBusy = false;
                await DisplayAlert("Orca", "Failed to reject. Please Submit", "Ok");
            }
        }

        /// <summary>
        /// Sets the static ApprovalViewModel.IsDelegate whether or not the user confirms. The
        /// question is a resource text with a fallback. In Multiple mode it carries the selected
        /// count and the task label; otherwise it uses the singular form. An exception is caught
        /// and nothing further is done.
        /// </summary>
        async Task DelegateSelectedTasks(object sender)
        {
            try
            {
                IsBusy = true;

                ApprovalViewModel.IsDelegate = true;
                bool isConfirmed = false;
                if ((this.BindingContext as ApprovalViewModel).SelectionMode == Telerik.XamarinForms.DataControls.ListView.SelectionMode.Multiple)
                {
                    // DisplayAlert with accept and cancel texts returns true only when the accept
                    // ("Yes") button is chosen, and only then does DelegatePopup open.
                    isConfirmed = await DisplayAlert("Orca", $"{Utilities.GetResourceMasterValue("Msg_Confirant_Action_Count", "Do you want to delegate the selected {0} {1}?", false, SelectedCountForConfirmationText(), Utilities.GetGlobalValueByKey("TaskText"))}", Utilities.GetResourceMasterValue("Msg_Alert_Action_Yes", "Yes", false), Utilities.GetResourceMasterValue("Msg_Alert_Action_No", "No", false));
                }
                else
                {
                    isConfirmed = await DisplayAlert("Orca", $"{Utilities.GetResourceMasterValue("Msg_Confirant_Action", "Do you want to delegate this {0}?", false, Utilities.GetGlobalValueByKey("TaskText"))}", Utilities.GetResourceMasterValue("Msg_Alert_Action_Yes", "Yes", false), Utilities.GetResourceMasterValue("Msg_Alert_Action_No", "No", false));
                }

                if (isConfirmed)
                {
                    await Navigation.PushPopupAsync(new DelegatePopup());
                }
                IsBusy = false;
            }
            catch
            {

            }

        }

        /// <summary>
        /// The server has no call to take a delegation back, so this only leaves the selection
        /// mode and rebuilds the list.
        /// </summary>
        async void UnDelegateSelectedTasks(object sender)
        {

            try
            {
                IsBusy = true;
                listView.Focus();
                listView.SelectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode.None;
                // Selection is turned off on the list before the fresh view model is bound and
                // Pending is reloaded.
                this.BindingContext = new ApprovalViewModel(Navigation);
                PendingListClicked(null, null);
                IsBusy = false;
            }

            catch
            {

            }

        }

        /// <summary>
        /// true makes Pending active and false makes All active. Active means white text on black,
        /// inactive means gray on white, and labels are read from resources and uppercased. If the
        /// wanted segment is already active it returns early. Only the Pending branch also closes
        /// the filter panels. SegmentText and the list are not changed here.
        /// </summary>
        void ChangePendingListButtonColor(bool isPendingList)
        {
            if (isPendingList)
            {
                filterScroll.IsVisible = false;
                filterFrame.IsVisible = false;
                bottomStack.IsVisible = true;
                if ((PendingListButton.TextColor == Color.White && AllListButton.TextColor == Color.Gray))
                {
                    return;
                }
                // Each label uses its resource value, or the given fallback, e.g. "PENDING".
                PendingListButton.Text = Utilities.GetResourceMasterValue("SR_RADIOBTN_MYPENDING", "PENDING", false).ToUpper();
                PendingListButton.TextColor = Color.White;
                PendingListButton.BackgroundColor = Color.Black;
                AllListButton.Text = Utilities.GetResourceMasterValue("SR_RADIOBTN_MYALL", "ALL", false).ToUpper();
                AllListButton.TextColor = Color.Gray;
                AllListButton.BackgroundColor = Color.White;
            }
            else
            {
                if ((AllListButton.TextColor == Color.White && PendingListButton.TextColor == Color.Gray))
                {
                    return;
                }
                AllListButton.Text = Utilities.GetResourceMasterValue("SR_RADIOBTN_MYALL", "ALL", false).ToUpper();
                AllListButton.TextColor = Color.White;
                AllListButton.BackgroundColor = Color.Black;
                PendingListButton.Text = Utilities.GetResourceMasterValue("SR_RADIOBTN_MYPENDING", "PENDING", false).ToUpper();
                PendingListButton.TextColor = Color.Gray;
                PendingListButton.BackgroundColor = Color.White;
            }
        }

        public string SelectedCountForConfirmationText()
        {
            // The selected item count as text for the confirmation messages, e.g. 3 gives "3".
            return listView.SelectedItems.Count.ToString();
        }
        # endregion
    }
}
