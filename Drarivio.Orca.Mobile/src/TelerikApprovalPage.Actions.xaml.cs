/*
 * Handles the approval list's buttons and taps. The Pending and Complete segments clear the view
 * model's TaskList. They then reload it as the first page (indices 0 to 15), or through TaskFilter
 * when a filter is set. isFilterEnabled and filterData, shared with the rest of the class, choose
 * between those two paths. Approve, Delegate and Reject gather the selected tasks into a new
 * collection and open the matching page. RefreshTapEvent clears the filter state and reloads the
 * pending segment. Row taps open DetailsPage only when the list is not in multiple selection mode.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Drarivio.Orca.Mobile.Data;
using Telerik.XamarinForms.DataControls.ListView;
using System.Collections.ObjectModel;
using System.Net.Http;
using Drarivio.Orca.Mobile.ViewModel;

namespace Drarivio.Orca.Mobile
{
	public partial class TelerikApprovalPage : ContentPage
    {
        async void PendingListClicked(object sender, EventArgs e)
        {
            try
            {
                // The gray background marks the active segment, and the other button is made
                // transparent.
                PendingListButton.BackgroundColor = Color.Gray;

                AllListButton.BackgroundColor = Color.Transparent;

                (BindingContext as ApprovalViewModel).TaskList.Clear();
                (BindingContext as ApprovalViewModel).SegmentText = "Pending";

                // Without a filter, paging restarts at indices 0 and 15 each time the segment is
                // chosen, so the list reloads from the top.
                if (!isFilterEnabled)
                {
                    (BindingContext as ApprovalViewModel).StartIndex = 0;
                    (BindingContext as ApprovalViewModel).EndIndex = 15;
                    // The status passed here is lowercase, while SegmentText, which DetailsPage
                    // receives, keeps the capitalised form.
                    await (BindingContext as ApprovalViewModel).GetTaskList((BindingContext as ApprovalViewModel).StartIndex, (BindingContext as ApprovalViewModel).EndIndex, "pending");
                }
                // An enabled filter without data loads nothing.
                if (isFilterEnabled && filterData != null)
                {
                    // Load on demand is switched off while filtered results are shown.
                    // RefreshTapEvent switches it back on.
                    listView.IsLoadOnDemandEnabled = false;
                    await (BindingContext as ApprovalViewModel).TaskFilter("Pending",
                      filterData.Requested, filterData.Id, filterData.Type,
                      filterData.FromDate.ToString(), filterData.ToDate.ToString());
                }
                // The list is loaded: the refresh shade goes.
                refreshShade.IsVisible = false;
                loadingText.IsVisible = false;
                loadingAnimation.IsVisible = false;

            }
            catch (Exception ex)
            {
                // Errors here are shown to the user, as in AllListClicked.
                await DisplayAlert("Exception", ex.Message, "ok");
            }
        }

        /// <summary>
        /// This mirrors PendingListClicked for the completed segment. The refresh shade is hidden
        /// only by PendingListClicked, which is the handler RefreshTapEvent calls.
        /// </summary>
        async void AllListClicked(object sender, EventArgs e)
        {
            try
            {
                AllListButton.BackgroundColor = Color.Gray;

                PendingListButton.BackgroundColor = Color.Transparent;

                (BindingContext as ApprovalViewModel).TaskList.Clear();
                (BindingContext as ApprovalViewModel).SegmentText = "Complete";

                if (!isFilterEnabled)
                {
                    (BindingContext as ApprovalViewModel).StartIndex = 0;
                    (BindingContext as ApprovalViewModel).EndIndex = 15;
                    await (BindingContext as ApprovalViewModel).GetTaskList((BindingContext as ApprovalViewModel).StartIndex, (BindingContext as ApprovalViewModel).EndIndex, "complete");
                }
                if (isFilterEnabled && filterData != null)
                {
                    listView.IsLoadOnDemandEnabled = false;
                    await (BindingContext as ApprovalViewModel).TaskFilter("Complete",
                      filterData.Requested, filterData.Id, filterData.Type,
                      filterData.FromDate.ToString(), filterData.ToDate.ToString());
                }

            }
            catch (Exception ex)
            {
                await DisplayAlert("Exception", ex.Message, "ok");
            }
        }
        async void ApproveClicked(object sender, EventArgs e)
        {
            ObservableCollection<TaskItemsModel> selectedTasks = new ObservableCollection<TaskItemsModel>();

            foreach (TaskItemsModel item in listView.SelectedItems)
            {
                // Each selected task gets a validity window from now to ten days ahead. The same
                // objects are added to selectedTasks, so the list's own items change too.
                item.ValidFrom = DateTime.Now;
                item.ValidTo = DateTime.Now.AddDays(10);
                selectedTasks.Add(item);
            }

            // The second argument is true only for a single selection; for example, two selected
            // tasks open ApprovePage with false. The third argument is true in every page this
            // file opens.
            if (listView.SelectedItems.Count == 1)
            {
                await Application.Current.MainPage.Navigation.PushAsync(new ApprovePage(selectedTasks, true, true));
            }
            else
            {
                await Application.Current.MainPage.Navigation.PushAsync(new ApprovePage(selectedTasks, false, true));
            }
        }

        /// <summary>
        /// Uses the same selection handling and arguments as ApproveClicked, but opens
        /// DelegatePage.
        /// </summary>
        async void DelegateClicked(object sender, EventArgs e)
        {
            ObservableCollection<TaskItemsModel> selectedTasks = new ObservableCollection<TaskItemsModel>();

            foreach (TaskItemsModel item in listView.SelectedItems)
            {
                item.ValidFrom = DateTime.Now;
                item.ValidTo = DateTime.Now.AddDays(10);
                selectedTasks.Add(item);
            }

            if (listView.SelectedItems.Count == 1)
            {
                await Application.Current.MainPage.Navigation.PushAsync(new DelegatePage(selectedTasks, true, true));
            }
            else
            {
                await Application.Current.MainPage.Navigation.PushAsync(new DelegatePage(selectedTasks, false, true));
            }
        }

        /// <summary>
        /// Uses the same selection handling as ApproveClicked, but opens RejectPage, which submits
        /// "false" for the tasks.
        /// </summary>
        async void RejectClicked(object sender, EventArgs e)
        {
            ObservableCollection<TaskItemsModel> selectedTasks = new ObservableCollection<TaskItemsModel>();

            foreach (TaskItemsModel item in listView.SelectedItems)
            {
                item.ValidFrom = DateTime.Now;
                item.ValidTo = DateTime.Now.AddDays(10);
                selectedTasks.Add(item);
            }

            if (listView.SelectedItems.Count == 1)
            {
                await Application.Current.MainPage.Navigation.PushAsync(new RejectPage(selectedTasks, true, true));
            }
            else
            {
                await Application.Current.MainPage.Navigation.PushAsync(new RejectPage(selectedTasks, false, true));
            }
        }

        public async void FilterTapEvent(object sender, EventArgs e)
        {
            // DelegateFilter is handed to the ApprovalFilter constructor.
            await Application.Current.MainPage.Navigation.PushAsync(new ApprovalFilter(DelegateFilter));
        }

        public async void ProfileTapEvent(object sender, EventArgs e)
        {
            await Application.Current.MainPage.Navigation.PushAsync(new RequestProfile());
        }

        public void RefreshTapEvent(object sender, EventArgs e)
        {
            try
            {
                // These lowercase buttons are separate fields from the PendingListButton and
                // AllListButton used by the segment handlers. Here the pending one is shown fully
                // opaque and the other dimmed.
                pendingListButton.Opacity = 1;
                allListButton.Opacity = 0.5;
                
                // The refresh shade, loading text and animation stay until PendingListClicked has
                // loaded the list.
                refreshShade.IsVisible = true;
                loadingText.IsVisible = true;
                loadingAnimation.IsVisible = true;
                
                listView.IsLoadOnDemandEnabled = true;

                (BindingContext as ApprovalViewModel).TaskList.Clear();

                // Clearing both fields makes PendingListClicked take the paging branch instead of
                // TaskFilter.
                isFilterEnabled = false;
                filterData = null;

                listView.IsVisible = true;
                filterImage.IsVisible = true;
                filterText.IsVisible = true;
                filterFrame.IsVisible = false;

                // This call is not awaited because the handler is synchronous, so it returns when
                // PendingListClicked reaches its first await. Errors inside that method are shown
                // by its own catch.
                PendingListClicked(null, null);
            }
            catch(Exception ex)
            {

            }
        }

        async void OnItemTapped(object sender, ItemTapEventArgs e)
        {
            // Rows open details only outside multiple selection, where taps are left to the list's
            // selection handling.
            if (listView.SelectionMode != Telerik.XamarinForms.DataControls.ListView.SelectionMode.Multiple)
            {
                var tappedItem = e.Item;

                if (tappedItem != null)
                {
                    var item = tappedItem as TaskItemsModel;
                    if (item != null)
                    {
                        // SegmentText tells DetailsPage whether the task came from the Pending or
                        // the Complete list.
                        await Application.Current.MainPage.Navigation.PushAsync(new DetailsPage(item, (BindingContext as ApprovalViewModel).SegmentText));
                    }
                }
            }
        }
        /// <summary>
        /// Gesture counterpart of OnItemTapped: the task comes from TappedEventArgs.Parameter, and
        /// any exception is ignored.
        /// </summary>
        async void OnItemClick(object sender, EventArgs e)
        
        {
            try
            {
                if (listView.SelectionMode != Telerik.XamarinForms.DataControls.ListView.SelectionMode.Multiple)
                {
                    var tapArgs = e as TappedEventArgs;

                    if (tapArgs != null)
                    {
                        var item = tapArgs.Parameter as TaskItemsModel;
                        if (item != null)
                        {
                            await Application.Current.MainPage.Navigation.PushAsync(new DetailsPage(item, (BindingContext as ApprovalViewModel).SegmentText));
                        }
                    }
                }
            }
            catch(Exception ex)
            {

            }
        }

    }
}
