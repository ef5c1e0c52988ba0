/*
 * A page that delegates one or more tasks to another user, with a typed reason. The constructor
 * passes the tasks to UpdatePage, which fills the labels and keeps the list in TaskLists.
 * OnAppearing loads the id-to-name map of users who can receive tasks, and the autocomplete offers
 * the names. Picking a name stores its id in delegateUser. DelegateTask then copies the reason
 * into each task and sends the serialized list with that id. Each async step is covered by a
 * loading popup that is removed again on every outcome.
 */
using Drarivio.Orca.Mobile;
using Drarivio.Orca.Mobile.Service;
using Xamarin.Forms;
using Drarivio.Orca.Mobile.Controls;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.XamarinForms.Input;
using Newtonsoft.Json;
using Drarivio.Orca.Mobile.Data;
using Telerik.XamarinForms.Input.AutoComplete;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DelegatePage : ContentPage
    {
        /// <summary>
        /// Maps user id to display name. The autocomplete shows only the names, so a selection is
        /// mapped back to its id by value.
        /// </summary>
        Dictionary<long, string> delegateUsers = new Dictionary<long, string>();
        /// <summary>
        /// Id of the chosen delegate as text. It stays empty until a suggestion is picked, and
        /// DelegateTask sends whatever it holds.
        /// </summary>
        string delegateUser = string.Empty;
        /// <summary>
        /// The tasks being delegated. UpdatePage replaces this list and DelegateTask serializes the
        /// whole of it.
        /// </summary>
        ObservableCollection<TaskItemsModel> TaskLists = new ObservableCollection<TaskItemsModel>();
        /// <summary>
        /// Set from isStack: a page opened from a tab's own page pops once after a successful
        /// delegation, one opened from the details page pops that page too.
        /// </summary>
        private bool isMainPage = false;
        /// <summary>
        /// Only builds the XAML, so TaskLists stays empty and no task labels are filled.
        /// </summary>
        public DelegatePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// canCheckin shows the single task's details, otherwise the count of tasks and targets.
        /// </summary>
        public DelegatePage(ObservableCollection<TaskItemsModel> items, bool canCheckin, bool isStack)
        {
            InitializeComponent();
            isMainPage = isStack;
            UpdatePage(items, canCheckin);
        }

        /// <summary>
        /// The user list is fetched again each time the page appears, replacing delegateUsers.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            DrarivioService service = new DrarivioService();
            var response = await service.GetDelegateUserList("*", "delegateTo~/NTask/Detail.aspx");
            // When the call gives no value, the previous map and suggestions stay in place.
            if (response != null && response.ResponseValue != null)
            {
                delegateUsers = JsonConvert.DeserializeObject<Dictionary<long, string>>(response.ResponseValue);

                autoCompleteView.ItemsSource = delegateUsers.Values;
            }
        }
        /// <summary>
        /// Items becomes the list that DelegateTask later sends. singleItem chooses between the
        /// detail view and the summary counts.
        /// </summary>
        public async void UpdatePage(ObservableCollection<TaskItemsModel> Items, bool singleItem)
        {
            LoadingPopup loadingPopup = new LoadingPopup();
            await PopupNavigation.PushAsync(loadingPopup);
            TaskLists = Items;
            if (singleItem)
            {
                // Each pass writes to the same controls, so with several items the last item's
                // values are the ones shown.
                foreach (TaskItemsModel item in Items)
                {
                    infoFrame.IsVisible = true;
                    delegatePage.Title = "Delegate Confirmation" + " - " + item.RequestApprovalId.ToString();
                    logo.Name = item.RequestFor.ToString();
                    requestFor.Text = item.RequestFor.ToString();
                    // EffectiveStartDate is nullable, and when it is null the date label gets null
                    // text.
                    requestSubmittedDate.Text = item.EffectiveStartDate?.ToString("dd-MM-yyyy");
                    secondLine.Text = item.RequestApprovalId.ToString() + " | " + item.EndpointType.ToString();
                    thirdLine.Text = " | " + item.EndpointName.ToString() + " | " + item.AccessItemType.ToString();
                    EntitlementType.Text = item.EntitlementType.ToString();
                    requestFrame.BackgroundColor = Color.Blue;
                }
            }
            else
            {
                infoFrame.IsVisible = false;
                delegatePage.Title = "Delegate Confirmation";
                taskStack.IsVisible = true;
                taskStackCount.Text = Items.Count.ToString();
                // Counts distinct EndpointSystemId values. For example, tasks on systems 3, 3 and
                // 7 show a task count of 3 and a target count of 2.
                targetCount.Text = Items.Select(i => i.EndpointSystemId).Distinct().ToList().Count().ToString();

            }
            // The loading popup is removed only when the popup stack has at least one page.
            if (PopupNavigation.PopupStack?.Count >= 1)
            {
                await PopupNavigation.RemovePageAsync(loadingPopup);
            }
        }
        private async void DelegateTask(object sender, EventArgs e)
        {
            DrarivioService service = new DrarivioService();
            LoadingPopup popupPage = new LoadingPopup();
            await PopupNavigation.PushAsync(popupPage);
            try
            {
                // Every task carries the reason in its Comments field inside the JSON, and the
                // same text is also passed as a separate argument.
                foreach (TaskItemsModel item in TaskLists)
                {
                    item.Comments = reason.Text;
                }
                // If there is no connection, nothing is sent.
                var connected = await service.ConnectivityCheck();

                if (connected == true)
                {
                    // The whole list goes in one request, so all tasks go to the one user held in
                    // delegateUser.
                    var json = JsonConvert.SerializeObject(TaskLists);
                    var response = await service.CreateDelegationTask(delegateUser, json, reason.Text);
                    // Any answer but "Success" closes the popup and says so.
                    if (response != null && response.Status == "Success")
                    {
                        Toast.ShowToast("Success", response.ResponseMessage, 2000);
                        if (PopupNavigation.PopupStack?.Count >= 1)
                        {
                            await PopupNavigation.RemovePageAsync(popupPage);
                        }
                        // The first pop removes this page; unless it was opened from a tab's own
                        // page, a second pop also removes the page beneath it.
                        await App.Current.MainPage.Navigation.PopAsync();
                        if (!isMainPage)
                        {
                            await App.Current.MainPage.Navigation.PopAsync();
                        }
                        // The task list drops any filter and reloads its pending tasks.
                        MessagingCenter.Send<object, string>(this, "FilterPopupToUpdateUI", "Cleared");
                    }
                    else
                    {
                        // response can be null here. When it is null or its message is empty, a
                        // generic error text is shown instead.
                        Toast.ShowToast("Warning", string.IsNullOrEmpty(response?.ResponseMessage) ? "Error! Please try again later!" : response.ResponseMessage, 2000);
                        if (PopupNavigation.PopupStack?.Count >= 1)
                        {
                            await PopupNavigation.RemovePageAsync(popupPage);
                        }
                    }
                }
                else
                {
                    Toast.ShowToast("Warning", "No Connection to Server!", 2000);
                    if (PopupNavigation.PopupStack?.Count >= 1)
                    {
                        await PopupNavigation.RemovePageAsync(popupPage);
                    }
                }
            }
            catch (Exception)
            {
                Toast.ShowToast("Warning", "Error! Please try again later!", 2000);
                // This branch checks that this exact popup is still on the stack. An exception
                // thrown after the popup was removed, for example during a PopAsync, therefore
                // does not try to remove it a second time.
                if (PopupNavigation.PopupStack?.Contains(popupPage) == true)
                {
                    await PopupNavigation.RemovePageAsync(popupPage);
                }
            }
        }
        void Handle_ItemSelected(object sender, SuggestionItemSelectedEventArgs e)
        {
            // Collects every id whose name equals the chosen item. If names repeat, the loop
            // leaves the last matching id. If none match, delegateUser keeps its previous value.
            var keys = delegateUsers.Where(x => x.Value.Equals(e.DataItem)).Select(x => x.Key).ToList();
            foreach (long key in keys)
            {
                delegateUser = key.ToString();
            }
        }
    }
}
