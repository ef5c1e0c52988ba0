/*
 * Confirms an approve or reject decision for one or more tasks. The constructor records the
 * decision, relabels the button for a rejection and fills either a single-task detail frame or a
 * summary of task and target counts. The submit handler copies the typed reason onto each task,
 * checks connectivity and sends the whole list as JSON with the decision. On success it pops one
 * or two pages and tells the task list to clear its filter. Both async methods show a loading
 * popup while they work.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Essentials;
using Drarivio.Orca.Mobile.Data;
using System.Linq;
using Drarivio.Orca.Mobile.Service;
using Telerik.XamarinForms.Input;
using Newtonsoft.Json;
using Drarivio.Orca.Mobile.Controls;
using static Xamarin.Forms.Button;
using static Xamarin.Essentials.Permissions;
using Rg.Plugins.Popup.Services;

namespace Drarivio.Orca.Mobile
{
    public partial class ApprovePage : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// UpdatePage replaces this with the caller's collection, so the Comments written on submit
        /// land on the caller's own task objects.
        /// </summary>
        ObservableCollection<TaskItemsModel> TaskLists = new ObservableCollection<TaskItemsModel>();
        /// <summary>
        /// Set from isStack: a page opened from a tab's own page pops once after a successful
        /// submit, one opened from the details page pops that page too.
        /// </summary>
        bool isMainPage = false;
        /// <summary>
        /// Fixed at construction and compared as an exact string, so only "false" changes the
        /// button label.
        /// </summary>
        readonly string decision;
        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();
        /// <summary>
        /// The loading popup is pushed before anything else, so TaskLists and the labels are set
        /// only after that await finishes. The constructor does not wait for this method.
        /// </summary>
        private async void UpdatePage(ObservableCollection<TaskItemsModel> Items, bool singleItem)
        {
            LoadingPopup loadingPopup = new LoadingPopup();
            await PopupNavigation.Instance.PushAsync(loadingPopup);
            TaskLists = Items;
            if (singleItem)
            {
                infoFrame.IsVisible = true;
                taskStack.IsVisible = false;
                // Each pass overwrites the same labels, so with more than one item the last item's
                // values are the ones shown.
                foreach (var item in Items)
                {
                    // The title follows the button text, so a rejected task reads "Reject
                    // Confirmation - " followed by its approval id.
                    Title = ApproveButton.Text + " Confirmation" + " - " + item.RequestApprovalId.ToString();
                    logo.Name = item.RequestFor.ToString();
                    // A null start date leaves the label text null; otherwise the date is shown as
                    // day-month-year with dashes.
                    requestSubmittedDate.Text = item.EffectiveStartDate?.ToString("dd-MM-yyyy");
                    requestFor.Text = item.RequestFor.ToString();
                    secondLine.Text = item.RequestApprovalId.ToString() + " | " + item.EndpointType.ToString();
                    thirdLine.Text = " | " + item.EndpointName.ToString() + " | " + item.AccessItemType.ToString();
                    EntitlementType.Text = item.EntitlementType.ToString();
                    requestFrame.BackgroundColor = Color.Blue;
                    icplus.IsVisible = item.IsPlus;
                    icminus.IsVisible = item.IsMinus;
                    attachementIC.IsVisible = item.IsAttachement;
                }
            }
            else
            {
                infoFrame.IsVisible = false;
                Title = ApproveButton.Text + " Confirmation";
                taskStack.IsVisible = true;
                taskStackCount.Text = Items.Count.ToString();
                // Targets are distinct endpoint system ids: tasks on systems A, A and B show 3
                // tasks and 2 targets.
                targetCount.Text = Items.Select(x => x.EndpointSystemId).Distinct().ToList().Count.ToString();

            }
            // The popup is removed only when the popup stack is non-empty.
            if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.RemovePageAsync(loadingPopup);
            }
        }

        /// <summary>
        /// canCheckin shows the single task's details, otherwise the count of tasks and targets.
        /// </summary>
        public ApprovePage(ObservableCollection<TaskItemsModel> items, bool canCheckin, bool isStack)
            : this(items, canCheckin, isStack, "true")
        {
        }

        /// <summary>
        /// decision is sent with the tasks: "true" approves them, "false" (RejectPage) rejects them.
        /// </summary>
        protected ApprovePage(ObservableCollection<TaskItemsModel> items, bool canCheckin, bool isStack, string decision)
        {

            // Must run first, because the decision check below writes to ApproveButton, which the
            // XAML creates.
            this.InitializeComponent();
            this.decision = decision;
            if (decision == "false")
                ApproveButton.Text = "Reject";
            isMainPage = isStack;
            // Not awaited; the page is built and returned while the loading popup is still
            // showing.
            UpdatePage(items, canCheckin);

        }
        private async void ApproveDecline(object sender, EventArgs e)
        {
            DrarivioService service = new DrarivioService();
            LoadingPopup loadingPopup = new LoadingPopup();
            await PopupNavigation.Instance.PushAsync(loadingPopup);
            try
            {
                foreach (var item in TaskLists)
                {
                    // Every task receives the same reason text, replacing any comment it already
                    // had.
                    item.Comments = reason.Text;

                }
                // When the check fails, no request is sent and the user only sees a warning.
                if (await service.ConnectivityCheck())
                {
                    var jsonString = JsonConvert.SerializeObject(TaskLists);
                    // The decision is passed as a string; the whole list goes in one request.
                    var responseOperation = await service.TaskApproval(decision, jsonString);
                    // Any answer but "Success" closes the popup, says so and leaves the page in place.
                    if (responseOperation != null && responseOperation.Status == "Success")
                    {
                        Toast.ShowToast("Success", responseOperation.ResponseMessage, 2000);
                        if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            await PopupNavigation.Instance.RemovePageAsync(loadingPopup);
                        }
                        // The first pop removes this page; the second, when not opened from a
                        // tab's page, removes the details page beneath it.
                        await Application.Current.MainPage.Navigation.PopAsync();
                        if (!isMainPage)
                        {
                            await Application.Current.MainPage.Navigation.PopAsync();
                        }
                        // The task list drops any filter and reloads its pending tasks.
                        MessagingCenter.Send<object, string>(this, "FilterPopupToUpdateUI", "Cleared");
                    }
                    else
                    {
                        Toast.ShowToast("Warning", string.IsNullOrEmpty(responseOperation?.ResponseMessage) ? "Error! Please try again later!" : responseOperation.ResponseMessage, 2000);
                        if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            await PopupNavigation.Instance.RemovePageAsync(loadingPopup);
                        }
                    }
                }
                else
                {
                    Toast.ShowToast("Warning", "No Connection to Server!", 2000);
                    if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        await PopupNavigation.Instance.RemovePageAsync(loadingPopup);
                    }
                }

            }
            catch (Exception)
            {
                Toast.ShowToast("Warning", "Error! Please try again later!", 2000);
                // Unlike the other branches, this checks for this particular popup, so the popup
                // is not removed twice when the success path already took it off before a later
                // step threw.
                if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Contains(loadingPopup))
                {
                    await PopupNavigation.Instance.RemovePageAsync(loadingPopup);
                }
            }
        }

    }
}
