/*
 * Shows one task's details and its approval chain, and lets the user delegate, approve or reject
 * it. The constructor keeps the task and decides whether the action buttons are visible.
 * OnAppearing fills the labels and date pickers from that task and then loads the approval chain
 * behind a loading popup. Each button handler first copies the picker dates back onto the same
 * task through UpdateTask, then pushes the matching action page with a one-item collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;

using Newtonsoft.Json;

using Rg.Plugins.Popup.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : ContentPage
    {
        #region Private Variables

        /// <summary>
        /// The task being shown; UpdateTask changes this same object in place.
        /// </summary>
        private TaskItemsModel taskItem;
        #endregion


        #region Constructor

        /// <summary>
        /// Constructor for DetailsPage.
        /// </summary>
        /// <param name="item">Pending Task Item</param>
        /// <param name="segment">The list the task came from; only pending tasks can be acted on</param>
        public DetailsPage(TaskItemsModel item, string segment)
        {
            InitializeComponent();
            this.taskItem = item;
            // The comparison ignores case, so "Pending" also shows the actions; a null segment
            // hides them.
            this.actionStack.IsVisible = segment != null && segment.ToLower() == "pending";
        }
        #endregion


        #region Page Events

        /// <summary>
        /// Runs on every appearance, so the fields are refilled and the approval chain is fetched
        /// again each time the page comes back into view.
        /// </summary>
        protected async override void OnAppearing()
        {
            LoadingPopup popup = new LoadingPopup();
            await PopupNavigation.PushAsync(popup);

            this.spanName.Text = taskItem.RequestFor;
            this.spanName1.Text = taskItem.EndpointName;
            this.logoImg.Name = taskItem.RequestFor;
            // Uses the day-month-year form with a two-digit day and month.
            this.date.Text = taskItem.ValidFrom.ToString("dd-MM-yyyy");

            this.EndpointNameValue.Text = taskItem.EndpointName;
            this.AccessNameValue.Text = taskItem.BusinessFriendlyName;
            this.ReasonValue.Text = taskItem.Comments;
            this.RequestForValue.Text = taskItem.RequestFor;
            this.CategoryValue.Text = taskItem.EntitlementType.ToString();
            this.AccountNameValue.Text = taskItem.AccountName;
            this.AccountTypeValue.Text = taskItem.AccountType.ToString();
            this.ActionValue.Text = taskItem.RequestProvisioningStatusCode;
            this.ValidFromDatepicker.Date = taskItem.ValidFrom;
            this.ValidToDatepicker.Date = taskItem.ValidTo;

            DrarivioService service = new DrarivioService();
            ResponseData approveChainData = await service.GetApprovalChainData(taskItem.RequestUserId.ToString());
            
            // A null response or an empty body leaves the timeline list unchanged.
            if (approveChainData != null && !string.IsNullOrEmpty(approveChainData.ResponseValue))
            {
                var data = JsonConvert.DeserializeObject<List<ApproveChainModel>>(approveChainData.ResponseValue);
                
                if (data != null)
                {
                    foreach (var item in data)
                    {
                        // Display strings are built here because the list binds to ready-made
                        // text.
                        item.CreatedDateString = item.CreatedDate.ToString("dd-MM-yyyy");
                        item.DisplayUserInfo = item.ApproverCode + " - " + item.ApproverName;

                        // Splitting on brackets and spaces and joining the pieces drops those
                        // characters, so "AB [X1]" yields "ABX1". Because += appends, the result
                        // adds to any value UserName already holds.
                        foreach (var str in item.ApproverName.Split('[', ']', ' '))
                            item.UserName += str;
                    }
                    // The ListView is looked up by name inside the approvalChain element.
                    this.approvalChain.FindByName<ListView>("timelineListView").ItemsSource = data;
                }
            }

            // The popup is removed only when the popup stack still holds at least one page.
            if (PopupNavigation.PopupStack != null && PopupNavigation.PopupStack.Count >= 1)
                await PopupNavigation.RemovePageAsync(popup);
        }
        #endregion


        #region Events

        /// <summary>
        /// Takes the validity dates as they stand in the pickers onto the task.
        /// </summary>
        private TaskItemsModel UpdateTask(TaskItemsModel item)
        {
            // Whatever dates the user set in the pickers overwrite the task's validity dates, and
            // the same instance is returned.
            item.ValidFrom = this.ValidFromDatepicker.Date;
            item.ValidTo = this.ValidToDatepicker.Date;
            return item;
        }

        /// <summary>
        /// Occurs on delegate button click.
        /// </summary>
        private async void OnDelegateClicked(object sender, EventArgs e)
        {
            var updatedTask = this.UpdateTask(taskItem);
            async Task navigateToPage()
            {
                ObservableCollection<TaskItemsModel> tasks = new ObservableCollection<TaskItemsModel>();
                tasks.Add(updatedTask);
                // Unlike the approve and reject handlers, this pushes onto this page's own
                // navigation stack rather than the main page's.
                await this.Navigation.PushAsync(new DelegatePage(tasks, canCheckin: true, isStack: false));
            }
            
            await navigateToPage();
        }


        /// <summary>
        /// Occurs on approve button click.
        /// </summary>
        private async void OnApproveClicked(object sender, EventArgs e)
        {
            var updatedTask = this.UpdateTask(taskItem);


            async Task navigateToPage()
            {
                ObservableCollection<TaskItemsModel> tasks = new ObservableCollection<TaskItemsModel>();
                tasks.Add(updatedTask);
                // Pushes onto the application's main page navigation rather than this page's own
                // stack.
                await Application.Current.MainPage.Navigation.PushAsync(new ApprovePage(tasks, canCheckin: true, isStack: false));
            }

            await navigateToPage();
        }


        /// <summary>
        /// Occurs on reject button click.
        /// </summary>
        private async void OnRejectClicked(object sender, EventArgs e)
        {
            var updatedTask = this.UpdateTask(taskItem);

            
            async Task navigateToPage()
            {
                ObservableCollection<TaskItemsModel> tasks = new ObservableCollection<TaskItemsModel>();
                tasks.Add(updatedTask);
                // Same flow as approve: the single updated task is passed with canCheckin true and
                // isStack false.
                await Application.Current.MainPage.Navigation.PushAsync(new RejectPage(tasks, canCheckin: true, isStack: false));
            }
            
            await navigateToPage();
        }
        #endregion
    }
}
