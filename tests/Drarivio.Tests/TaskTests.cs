/*
 * Registers jdoe, opens the My Task tab and exercises TelerikApprovalPage: paging, the pending and
 * all segments, refresh, filters, details, and approve, reject and delegate, each checked against
 * the task records in State. Rows are picked by position, and list order is compared exactly.
 * Every direct read or change of State here happens inside a lock on it. OpenMyTask keeps the page
 * it opened so that Dispose can unsubscribe it from MessagingCenter and reset the static filter
 * flag before the next test.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Drarivio.Orca.Mobile;
using Drarivio.Orca.Mobile.Data;
using Host;
using Telerik.XamarinForms.DataControls;
using Xamarin.Forms;
using Xunit;

namespace Drarivio.Tests
{
    /// <summary>The My Task tab: jdoe's approval tasks on the server (seed: 5001-5004 pending, 5005-5006 done).</summary>
    public class TaskTests : PhoneTest
    {
        static RadListView List => (RadListView)Phone.Find("listView");

        /// <summary>
        /// Returns the listed task IDs in display order, as long values for comparison.
        /// </summary>
        static long[] Listed() => List.ItemsSource.Cast<TaskItemsModel>().Select(t => (long)t.RequestApprovalId).ToArray();

        /// <summary>
        /// Waits until the tab is current and shows exactly these IDs in this order.
        /// </summary>
        static void WaitForListed(params long[] ids) => WaitUntil(() => Phone.CurrentPage() is TelerikApprovalPage && Listed().SequenceEqual(ids), "tasks " + string.Join(",", ids));

        static void WaitForFilterText(string text) =>
            WaitUntil(() => Phone.CurrentPage() is TelerikApprovalPage && ((Label)Phone.Find("LabelfilteredText")).Text == text, text);

        /// <summary>
        /// Reads a task record under the lock. First throws if no task has this ID.
        /// </summary>
        JsonObject Task(long id)
        {
            lock (State)
                return State.Tasks.First(t => (long)t["RequestApprovalId"] == id);
        }

        /// <summary>
        /// Set by OpenMyTask and left null by any test that never opens the tab, which Dispose
        /// checks.
        /// </summary>
        TelerikApprovalPage page;

        TelerikApprovalPage OpenMyTask()
        {
            Register();
            Phone.Tab("My Task");
            page = WaitFor<TelerikApprovalPage>();
            // Waits for the first load, so every test starts with the pending list shown.
            WaitUntil(() => Listed().Length > 0, "the pending tasks");
            return page;
        }

        // The phone is put away: its list stops listening and the filter is gone, as when the app ends.
        public override void Dispose()
        {
            // Only a page that was opened has subscriptions to remove.
            if (page != null)
            {
                MessagingCenter.Unsubscribe<object, string>(page, "FilterPopupToUpdateUI");
                MessagingCenter.Unsubscribe<object, Drarivio.Orca.Mobile.Common.Application.ApprovalPopUpOption>(page, "ConfirmPopup");
            }
            // The flag is static, so it would otherwise carry an applied filter into the next
            // test's page.
            TelerikApprovalPage.isFilterEnabled = false;
            base.Dispose();
        }

        // A tap on a task opens its details, which load its approval chain.
        static ListView OpenDetails(int row)
        {
            // Picking a row opens DetailsPage. The test then waits until the chain's list has
            // items and DetailsPage is current.
            Phone.Pick("listView", row);
            var chain = WaitFor<DetailsPage>().FindByName<ApprovalTimeLinePage>("approvalChain").FindByName<ListView>("timelineListView");
            WaitUntil(() => chain.ItemsSource != null && Phone.CurrentPage() is DetailsPage, "the approval chain");
            return chain;
        }

        // Multi-select (tapping the selection count) and a tap on each task.
        static void Select(params int[] rows)
        {
            // Tapping the selection count turns on multi-select, so each later pick adds a task
            // rather than opening it.
            Phone.Tap("selectCount");
            foreach (var row in rows)
                Phone.Pick("listView", row);
        }

        [Fact]
        public void ListPagesSwitchesSegmentAndRefreshesToTheEmptyMessage()
        {
            // Adds 16 copies of the first task with IDs 9000 to 9015, dated 30 to 45 days back.
            // With the 4 seeded pending tasks that makes 20, which is more than the 15 of the
            // first page.
            lock (State)
                for (int i = 0; i < 16; i++)
                {
                    var extra = (JsonObject)State.Tasks[0].DeepClone();
                    extra["RequestApprovalId"] = 9000 + i;
                    extra["RequestedDate"] = DateTime.Today.AddDays(-30 - i).ToString("yyyy-MM-ddTHH:mm:ss");
                    State.Tasks.Add(extra);
                }
            OpenMyTask();
            WaitUntil(() => Listed().Length == 15, "the first page");
            // Scrolling loads the remaining 5, bringing the total to 20.
            Phone.Scroll("listView");
            WaitUntil(() => Listed().Length == 20, "the next page");
            // No task is repeated across the two pages.
            Assert.Equal(20, Listed().Distinct().Count());

            // The all segment shows 5005 and 5006.
            Phone.Tap("AllListButton");
            WaitForListed(5005, 5006);

            // Removes every task whose ApproverValue is 1001, so a refresh finds nothing to list.
            lock (State)
                State.Tasks.RemoveAll(t => (long)t["ApproverValue"] == 1001);
            Phone.Tap("refreshImage");
            WaitUntil(() => Phone.CurrentPage() is TelerikApprovalPage && ((Label)Phone.Find("messageText")).IsVisible, "the empty message");
            Assert.Equal("No Records available!", ((Label)Phone.Find("messageText")).Text);
            Assert.Empty(Listed());
            // Once the refresh ends, its shade is hidden again.
            Assert.False(((VisualElement)Phone.Find("refreshShade")).IsVisible);
        }

        [Fact]
        public void FilterByRequesterOrByOneDateAndClearRestoresThePendingList()
        {
            OpenMyTask();
            // Dates are typed as yyyy-MM-dd but shown in the filter text as dd-MM-yyyy.
            string day(int offset) => DateTime.Today.AddDays(offset).ToString("dd-MM-yyyy");
            void Filter(string entry, string text)
            {
                Phone.Tap("filterImage");
                WaitFor<ApprovalFilter>();
                Phone.Type(entry, text);
                Phone.Tap("ApplyButton");
            }
            void Clear()
            {
                Phone.Tap("clearFilter");
                // Clearing restores the full pending list in its usual order and hides the filter
                // banner.
                WaitForListed(5002, 5001, 5003, 5004);
                Assert.False(((VisualElement)Phone.Find("filterFrame")).IsVisible);
            }

            Filter("whomValue", "alex");
            WaitForListed(5001, 5004);
            WaitForFilterText("Requested=\"alex\"");
            Clear();

            // A start date alone runs up to today; an end date alone is that one day.
            Filter("startDateValue", DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd"));
            WaitForListed(5002, 5001, 5003);
            // A start date of two days ago runs to today, so the banner reads from day(-2) to
            // day(0).
            WaitForFilterText("From Date=\"" + day(-2) + "\" & To Date=\"" + day(0) + "\"");
            Clear();
            Filter("endDateValue", DateTime.Today.AddDays(-5).ToString("yyyy-MM-dd"));
            WaitForListed(5004);
            // An end date alone gives the same day at both ends.
            WaitForFilterText("From Date=\"" + day(-5) + "\" & To Date=\"" + day(-5) + "\"");
            Clear();

            // A filter that finds nothing hides the list; a decision sent from Home brings it back, paging again.
            Filter("whomValue", "nobody");
            WaitUntil(() => Phone.CurrentPage() is TelerikApprovalPage && !List.IsVisible, "the hidden list");
            Phone.Tab("Home");
            var today = WaitFor<StatsPage>().FindByName<CollectionView>("taskList");
            WaitUntil(() => today.ItemsSource?.Cast<object>().Any() == true, "today's tasks");
            // The first of today's tasks is approved from Home, away from the filtered list.
            Phone.Tap("ApproveLabel", 0);
            WaitFor<ApprovePage>();
            Phone.Tap("ApproveButton");
            WaitForPrinted("TOAST Success: 1 task(s) approved successfully");
            Phone.Tab("My Task");
            // One of the four pending tasks is gone, leaving three. The list is visible again and
            // pages on demand.
            WaitUntil(() => Phone.CurrentPage() is TelerikApprovalPage && Listed().Length == 3, "the pending list");
            Assert.True(List.IsVisible);
            Assert.True(List.IsLoadOnDemandEnabled);
        }

        [Fact]
        public void DetailsShowTheTaskAndItsChainAndTheRequesterLeadsToAccesses()
        {
            OpenMyTask();
            // Row 2 of the pending order 5002, 5001, 5003, 5004 is task 5003.
            var chain = OpenDetails(2);
            Assert.Equal("Chen Wei", ((Label)Phone.Find("RequestForValue")).Text);
            Assert.Equal("Mail and Office", ((Label)Phone.Find("EndpointNameValue")).Text);
            // Each chain entry's Status is read by reflection, so the entry type is never named
            // here.
            Assert.Equal("Submitted,Approved,Pending", string.Join(",", chain.ItemsSource.Cast<object>().Select(e => e.GetType().GetProperty("Status").GetValue(e))));
            Assert.True(((VisualElement)Phone.Find("actionStack")).IsVisible);

            Phone.Back();
            WaitFor<TelerikApprovalPage>();
            // Tapping a row's initials opens the requester's profile instead of the task.
            Phone.Tap("initials", 0);
            WaitFor<RequestProfile>();
            Phone.Tap("ActiveDirectory");
            WaitFor<AccessDetailsPage>();
        }

        [Fact]
        public void ApproveTwoSelectedTasksWithAReason()
        {
            OpenMyTask();
            // Rows 0 and 1 are 5002 and 5001, which leaves 5003 and 5004 afterwards.
            Select(0, 1);
            Phone.Tap("ApproveButton");
            WaitFor<ApprovePage>();
            Assert.Equal("2", ((Label)Phone.Find("taskStackCount")).Text);
            Phone.Type("reason", "fine by me");
            Phone.Tap("ApproveButton");
            WaitForPrinted("TOAST Success: 2 task(s) approved successfully");
            WaitForListed(5003, 5004);
            foreach (var id in new long[] { 5001, 5002 })
            {
                Assert.Equal("Approved", (string)Task(id)["RequestApprovalStatusCode"]);
                Assert.Equal("fine by me", (string)Task(id)["Comments"]);
            }
        }

        [Fact]
        public void RejectTwoSelectedTasksWithAReason()
        {
            OpenMyTask();
            // Rows 0 and 3 are 5002 and 5004, which leaves 5001 and 5003.
            Select(0, 3);
            Phone.Tap("RejectButton");
            WaitFor<RejectPage>();
            Phone.Type("reason", "not needed");
            Phone.Tap("ApproveButton");
            WaitForPrinted("TOAST Success: 2 task(s) rejected successfully");
            WaitForListed(5001, 5003);
            foreach (var id in new long[] { 5002, 5004 })
            {
                Assert.Equal("Rejected", (string)Task(id)["RequestApprovalStatusCode"]);
                Assert.Equal("not needed", (string)Task(id)["Comments"]);
            }
        }

        [Fact]
        public void DelegateATaskFromItsDetailsToAPickedPerson()
        {
            OpenMyTask();
            OpenDetails(2);
            Phone.Tap("DelegateButton");
            WaitFor<DelegatePage>();
            Phone.Type("autoCompleteView", "Priya");
            // Suggestions arrive after typing, so the test waits for the name before picking the
            // first one.
            WaitUntil(() => Phone.Show().Contains("Priya Patel"), "the suggestion");
            Phone.Pick("autoCompleteView", 0);
            Phone.Type("reason", "on leave");
            Phone.Tap("DelegateButton");
            WaitForPrinted("TOAST Success: 1 task(s) delegated to Priya Patel successfully");
            WaitForListed(5002, 5001, 5004);
            // Delegation moves task 5003 to approver 2002, so it drops out of jdoe's list.
            Assert.Equal(2002L, (long)Task(5003)["ApproverValue"]);
        }

        [Fact]
        public void SelectionBarApprovesWhatIsSelectedWithNoRemarkAndNothingWhenNothingIs()
        {
            OpenMyTask();
            // With nothing selected, the selection bar's approve fails and the list is unchanged.
            Phone.Tap("selectCount");
            Phone.Tap("approvePopupAction");
            WaitForPrinted("ALERT Orca: Failed to approve. Please Submit");
            WaitForListed(5002, 5001, 5003, 5004);

            // The approve page opens with a count of 0. Submitting it only warns and stays on the
            // page.
            Phone.Tap("ApproveButton");
            WaitFor<ApprovePage>();
            Assert.Equal("0", ((Label)Phone.Find("taskStackCount")).Text);
            Phone.Tap("ApproveButton");
            WaitForPrinted("TOAST Warning: No pending task found to update");
            Phone.Settle();
            Assert.IsType<ApprovePage>(Phone.CurrentPage());
            // Only the warning appears, never a success message, and the server's four pending
            // tasks are untouched.
            Assert.DoesNotContain("TOAST Success: No pending task", Printed());
            lock (State)
                Assert.Equal(4, State.Tasks.Count(t => (long)t["ApproverValue"] == 1001 && (string)t["RequestApprovalStatusCode"] == "Pending"));

            // The bar asks for no remarks: the requester's reason ("Role change") is not recorded as jdoe's.
            Phone.Back();
            // Row 3 is task 5004.
            Select(3);
            Phone.Tap("approvePopupAction");
            WaitForPrinted("ALERT Orca: Successfully approved");
            Assert.Equal("Approved", (string)Task(5004)["RequestApprovalStatusCode"]);
            lock (State)
                Assert.Equal("", (string)State.Chains["6004"].Single(e => (string)e["ApproverCode"] == "jdoe")["Remarks"]);
        }
    }
}
