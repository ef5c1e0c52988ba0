/*
 * Applies and clears the approval-list filter and connects the page to popup messages. OnAppearing
 * subscribes to the filter popup's "FilterPopupToUpdateUI" message, which resets the page to the
 * unfiltered Pending list. It also subscribes to "ConfirmPopup", which sends a confirmed option to
 * the approve, reject or un-delegate action. Filter queries the view model's TaskFilter with the
 * chosen criteria, keeps them in the static filterData and shows a readable summary. OnLoadMore
 * fetches the StartIndex–EndIndex window through GetTaskList and replays filterData while the
 * static isFilterEnabled is set. These statics are shared by every instance of the page.
 */
using FFImageLoading.Forms;
using Drarivio.Orca.Mobile.ViewModel;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    public partial class TelerikApprovalPage : ContentPage
    {
        /// <summary>
        /// Set to true when OnLoadMore starts, and set back to false by ClearFilter just before it
        /// calls OnLoadMore.
        /// </summary>
        bool IsOnLoadMore;
        /// <summary>
        /// When true, OnLoadMore skips the GetTaskList fetch, so only the filter replay can run.
        /// </summary>
        bool isSearchClicked;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs each time the page is shown, so unsubscribing first keeps a single
            // handler per page; without it, one message would reset the list, or approve, more
            // than once.
            MessagingCenter.Unsubscribe<object,string>(this, "FilterPopupToUpdateUI");
            MessagingCenter.Subscribe<object,string>(this, "FilterPopupToUpdateUI", (sender, args) =>
           {
               // Only the "Cleared" payload is acted on; any other string leaves the page as it
               // is.
               if (args.ToString() == "Cleared")
               {
                   // The reset mirrors the constructor: empty list, window 0 to 15, Pending
                   // segment, then the first page is loaded and the load-more cursor is set to 15.
                   isFilterEnabled = false;
                   (BindingContext as ApprovalViewModel).TaskList.Clear();
                   (BindingContext as ApprovalViewModel).StartIndex = 0;
                   (BindingContext as ApprovalViewModel).EndIndex = 15;
                   (BindingContext as ApprovalViewModel).SegmentText = "Pending";
                   // This is the same control state ClearFilter sets: the filter icon and label
                   // come back and the summary frame is hidden.
                   filterImage.IsVisible = true;
                   filterText.IsVisible = true;
                   filterFrame.IsVisible = false;
                   // The unfiltered list is shown and pages again, whatever the filter left.
                   listView.IsVisible = true;
                   listView.IsLoadOnDemandEnabled = true;
                   PendingListClicked(null, null);
                   LastIndexValue = 15;
               }
           });
            // The confirm popup of the approve, reject and un-delegate actions reports the user's
            // "Yes" here.
            MessagingCenter.Unsubscribe<object, Common.Application.ApprovalPopUpOption>(this, "ConfirmPopup");
            MessagingCenter.Subscribe<object, Common.Application.ApprovalPopUpOption>(this, "ConfirmPopup", (sender, option) =>
            {
                // The single and multi variants share one action; the option only chooses which
                // action runs.
                if (option == Common.Application.ApprovalPopUpOption.Approve || option == Common.Application.ApprovalPopUpOption.MultiApprove)
                    ApproveSelectedTasks(this);
                else if (option == Common.Application.ApprovalPopUpOption.Reject || option == Common.Application.ApprovalPopUpOption.MultiReject)
                    RejectSelectedTasks(this);
                else if (option == Common.Application.ApprovalPopUpOption.UnDelegate)
                    UnDelegateSelectedTasks(this);
            });
        }

        /// <summary>
        /// Binds the view model, runs CancelClicked before the first load, and then the initial
        /// Pending page is fetched only when no filter is active. The first page covers the range
        /// 0 to 15.
        /// </summary>
        public TelerikApprovalPage()
        {
            // Named XAML elements are null until InitializeComponent runs, so it must come before
            // CancelClicked touches them.
            InitializeComponent();
            this.BindingContext = new ApprovalViewModel(Navigation);
            CancelClicked(null, null);
            // isFilterEnabled is static, so a filter left active by an earlier instance of this
            // page skips this initial load.
            if (!isFilterEnabled)
            {
                (BindingContext as ApprovalViewModel).TaskList.Clear();
                (BindingContext as ApprovalViewModel).StartIndex = 0;
                (BindingContext as ApprovalViewModel).EndIndex = 15;
                (BindingContext as ApprovalViewModel).SegmentText = "Pending";                
                PendingListClicked(null, null);
                LastIndexValue = 15;
            }
            
        }      
        private async void OnFilterClicked(object sender, EventArgs eventArgs)
        {
            (BindingContext as ApprovalViewModel).TaskList.Clear();
        }

        /// <summary>
        /// The ApprovalFilter page hands the chosen filter back through this callback.
        /// </summary>
        private void DelegateFilter(bool isFilter, ApprovalFilter.Filter filter)
        {
            // Filter queries with viewModel.SegmentText itself, so the segment used is always the
            // view model's current one.
            Filter((BindingContext as ApprovalViewModel).SegmentText, isFilter, filter);
        }
        private async void Filter(string segmentText, bool isFilter, ApprovalFilter.Filter filter)
        {
            ApprovalViewModel viewModel = BindingContext as ApprovalViewModel;
            // The list is emptied before anything else; if isFilter is false or filter is null, it
            // stays empty.
            viewModel.TaskList.Clear();
            if (isFilter == true && filter != null)
            {
                // Kept in the static filterData so OnLoadMore can run the same query again.
                filterData = filter;
                // Dates go to the query in the default ToString() format, while the summary below
                // formats them as dd-MM-yyyy.
                await (BindingContext as ApprovalViewModel).TaskFilter(viewModel.SegmentText, filter.Requested, filter.Id, filter.Type, filter.FromDate.ToString(), filter.ToDate.ToString());
                filterImage.IsVisible = false;
                filterText.IsVisible = false;
                filterFrame.IsVisible = true;

                // Each set field adds Key="value", and the parts are joined by " & ". E.g.
                // Requested "X", an empty Id and Type "T" give Requested="X" & Type="T".
                string filterSummary = string.Empty;

                if (!string.IsNullOrEmpty(filter.Requested))
                    filterSummary = "Requested=\"" + filter.Requested + "\"";

                if (!string.IsNullOrEmpty(filter.Id))
                    if (!string.IsNullOrEmpty(filterSummary))
                        filterSummary = filterSummary + " & ID=\"" + filter.Id + "\"";
                    else
                        filterSummary = "ID=\"" + filter.Id + "\"";

                if (!string.IsNullOrEmpty(filter.Type))
                    if (!string.IsNullOrEmpty(filterSummary))
                        filterSummary = filterSummary + " & Type=\"" + filter.Type + "\"";
                    else
                        filterSummary = "Type=\"" + filter.Type + "\"";

                // Dates appear only when From is enabled: From alone, or From and To together. To
                // enabled without From adds nothing.
                if (filter.FromDateEnabled && !filter.ToDateEnabled)
                    if (!string.IsNullOrEmpty(filterSummary))
                        filterSummary = filterSummary + " & From Date=\"" + filter.FromDate.ToString("dd-MM-yyyy") + "\"";
                    else
                        filterSummary = "From Date=\"" + filter.FromDate.ToString("dd-MM-yyyy") + "\"";

                if (filter.ToDateEnabled && filter.FromDateEnabled)
                    if (!string.IsNullOrEmpty(filterSummary))
                        filterSummary = filterSummary + " & From Date=\"" + filter.FromDate.ToString("dd-MM-yyyy") + "\"" + " & To Date=\"" + filter.ToDate.ToString("dd-MM-yyyy") + "\"";
                    else
                        filterSummary = "From Date=\"" + filter.FromDate.ToString("dd-MM-yyyy") + "\"" + " & To Date=\"" + filter.ToDate.ToString("dd-MM-yyyy") + "\"";

                // With no text fields and no From date the summary stays empty, and the label,
                // paging and list visibility are left as they were.
                if (!string.IsNullOrEmpty(filterSummary))
                {
                    LabelfilteredText.Text = filterSummary;
                    // Paging is turned off so load-on-demand doesn't append unfiltered pages to
                    // the filtered result.
                    listView.IsLoadOnDemandEnabled = false;
                    // An empty result hides the list and shows the no-records message in its
                    // place; a result with records shows it again.
                    listView.IsVisible = true;
                    if (viewModel.TaskList == null || viewModel.TaskList.Count <= 0)
                    {
                        listView.IsVisible = false;
                        viewModel.DataMessage = "No Records available!";
                    }
                }
            }
        }

        /// <summary>
        /// IsOnLoadMore is reset first, and OnLoadMore's task is returned so a caller can await the
        /// reload.
        /// </summary>
        private Task ClearFilter(string segmentText, bool isFilter)
        {
            filterImage.IsVisible = true;
            filterText.IsVisible = true;
            filterFrame.IsVisible = false;
            listView.IsLoadOnDemandEnabled = true;
            IsOnLoadMore = false;
            return OnLoadMore(segmentText, isFilter);
        }

        private async Task OnLoadMore(string segmentText, bool isFilter)
        {
            IsOnLoadMore = true;
            if (!isSearchClicked)
            {
                // Fetches the view model's current StartIndex–EndIndex window for its SegmentText.
                await (BindingContext as ApprovalViewModel).GetTaskList((BindingContext as ApprovalViewModel).StartIndex, (BindingContext as ApprovalViewModel).EndIndex, (BindingContext as ApprovalViewModel).SegmentText);
            }
            if (isFilterEnabled == true)
            {
                // If the flag is set but no filter is stored, only the plain fetch above runs.
                if (filterData != null)
                {
                    // A stored filter runs after the plain fetch, and paging is turned off again.
                    listView.IsLoadOnDemandEnabled = false;
                    await (BindingContext as ApprovalViewModel).TaskFilter((BindingContext as ApprovalViewModel).SegmentText, filterData.Requested, filterData.Id, filterData.Type, filterData.FromDate.ToString(), filterData.ToDate.ToString());
                }
            }
        }
     }
}
