#pragma warning disable CS0105
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using ProgressRingControl.Forms.Plugin;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    public partial class LoginApproval : ContentPage
    {
        /// <summary>
        /// Passes DisplayAlert's task straight through; it completes with true when the user taps
        /// accept and false on cancel.
        /// </summary>
        public static Task<bool> ConfirmAsync(Page page, string title, string message, string accept, string cancel) =>
            page.DisplayAlert(title, message, accept, cancel);

        public static StackLayout GetNoData(LoginApproval page) => page.noData;

        public static void SetVisible(VisualElement element, bool visible) => element.IsVisible = visible;

        public static Grid GetLoginAppdata(LoginApproval page) => page.loginAppdata;

        public static void SetIsVisible(VisualElement element, bool visible) => element.IsVisible = visible;

        public static Element GetParent(Element element) => element.Parent;

        public static Element GetParentElement(Element element) => element.Parent;

        public static IList<Page> GetChildren(MultiPage<Page> multiPage) => multiPage.Children;

        /// <summary>
        /// Index is zero-based and must be below pages.Count.
        /// </summary>
        public static Page GetPageAt(IList<Page> pages, int index) => pages[index];

        /// <summary>
        /// Combines with the getters above, e.g. SetCurrentPage(tabs, GetPageAt(GetChildren(tabs),
        /// 1)) switches to the second child page.
        /// </summary>
        public static void SetCurrentPage(MultiPage<Page> multiPage, Page page) => multiPage.CurrentPage = page;

        private static unsafe void InitializeMethodTable()
        {
        }
    }
}
