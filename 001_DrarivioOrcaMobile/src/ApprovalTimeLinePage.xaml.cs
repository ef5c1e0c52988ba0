using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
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

        /// <summary>
        /// Runs InitializeComponent again on an existing view, rebuilding its XAML content.
        /// </summary>
        public static void Inicialization(ApprovalTimeLinePage mypage)
        {
            mypage.InitializeComponent();
        }

        /// <summary>
        /// Exposes the XAML-named list so callers can set its selection.
        /// </summary>
        public static ListView getTimeLineDataFactory (ApprovalTimeLinePage mypage) {
            return mypage.timelineListView;
        }


        
        public static void setTimeLineDataFactorySelectedItem(ListView mylista, Object timeline)
        {
            mylista.SelectedItem = timeline;
        }


        private async void TenerPuesta(object sender, EventArgs e)
        {
            // Null when the BindingContext is not a TimeLineDataFactory.
            TimeLineDataFactory viewModel = BindingContext as TimeLineDataFactory;
            if (e is TappedEventArgs myeventtap)
            {
                TimeLine timeLine = myeventtap.Parameter as TimeLine;
                // The tap passes the bound TimeLine as the parameter; the null-forgiving operators
                // only silence warnings, so a missing context or parameter still reaches
                // ShowComment.
                viewModel!.ShowComment(timeLine!);
            }
        }
    }

}
