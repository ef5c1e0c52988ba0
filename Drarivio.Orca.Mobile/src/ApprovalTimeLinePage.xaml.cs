/*
 * A Xamarin.Forms view for an approval timeline whose XAML markup supplies the list and tap
 * handling. Static helpers let outside code rebuild the view, reach its list and set the selected
 * entry, and tapping an entry shows an alert with that entry's user info and remarks.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.ViewModel;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApprovalTimeLinePage: ContentView
    {
        public ApprovalTimeLinePage()
        {
            InitializeComponent();
        }

        public static void CallInitializeComponent(ApprovalTimeLinePage page)
        {
            page.InitializeComponent();
        }

        public static ListView GetTimelineListView (ApprovalTimeLinePage page) {
            // The field is generated from the x:Name in the XAML.
            return page.timelineListView;
        }


        
        public static void SetTimelineSelectedItem(ListView listView, Object timeline)
        {
            listView.SelectedItem = timeline;
        }


        private async void OnTimelineEntryTapped(object sender, EventArgs e)
        {
            // Other event argument types carry no parameter and are ignored.
            if (e is TappedEventArgs tapArgs)
            {
                // The tap passes the bound approval chain entry as the parameter; its remarks are
                // shown.
                ApproveChainModel timeLine = tapArgs.Parameter as ApproveChainModel;
                // A missing parameter, or one that is not an approval chain entry, leaves the tap
                // without an alert.
                if (timeLine != null)
                    await Application.Current.MainPage.DisplayAlert(timeLine.DisplayUserInfo, timeLine.Remarks, "Ok");
            }
        }
    }

}
