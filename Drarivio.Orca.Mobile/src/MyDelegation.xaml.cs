/*
 * Page code-behind whose click handler opens a NewDelegateTask page by pushing it onto this page's
 * navigation stack.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace Drarivio.Orca.Mobile
{
    public partial class MyDelegation : Xamarin.Forms.ContentPage
    {
        public MyDelegation()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Async void fits the event-handler signature, so the caller does not await the push.
        /// </summary>
        async void ApprovalStart_Click(System.Object sender, EventArgs e)
        {
            await Navigation.PushAsync(new NewDelegateTask());
        }

    }
}
