// Stands in for Rg.Plugins.Popup: PopupPage and a real popup stack (PopupNavigation), shown over
// the current page without a renderer.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        // The activity: the stack below needs nothing from it.
        public static void Init(object context)
        {
        }
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        /// <summary>
        /// Only stored here, with no effect on layout; in the plugin, true pads the popup's content
        /// clear of the system bars.
        /// </summary>
        public bool HasSystemPadding { get; set; } = true;

        public bool CloseWhenBackgroundIsClicked { get; set; } = true;

        /// <summary>A touch on the background around the popup (called by the host).</summary>
        public void SendBackgroundClick() => OnBackgroundClicked();

        protected virtual void OnBackgroundClicked()
        {
            if (CloseWhenBackgroundIsClicked)
                PopupNavigation.Instance.RemovePageAsync(this);
        }
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();

        public static IReadOnlyList<PopupPage> PopupStack => Instance.PopupStack;

        public static Task PushAsync(PopupPage page, bool animate = true) => Instance.PushAsync(page, animate);

        public static Task PopAllAsync(bool animate = true) => Instance.PopAllAsync(animate);

        public static Task RemovePageAsync(PopupPage page, bool animate = true) => Instance.RemovePageAsync(page, animate);

        class PopupStackNavigation : IPopupNavigation
        {
            readonly List<PopupPage> stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => stack;

            /// <summary>
            /// The animate argument is ignored: the page appears at once, while the plugin plays
            /// the page's appearing animation when animate is true.
            /// </summary>
            public Task PushAsync(PopupPage page, bool animate = true)
            {
                // Pages push and remove from whichever thread their awaits resume on (no UI thread here).
                lock (stack)
                {
                    if (stack.Contains(page))
                        throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                    stack.Add(page);
                }
                // What the renderer does for a shown page: join it to the app, enable it, appear.
                if (Application.Current != null)
                    page.Parent = Application.Current;
                page.IsPlatformEnabled = true;
                page.SendAppearing();
                return Task.CompletedTask;
            }

            public async Task PopAllAsync(bool animate = true)
            {
                if (stack.Count == 0)
                    throw new InvalidOperationException("PopupStack is empty");
                foreach (var page in stack.ToArray())
                    await RemovePageAsync(page, animate);
            }

            /// <summary>
            /// Here too animate is ignored; the plugin animates the page out before it is removed.
            /// </summary>
            public Task RemovePageAsync(PopupPage page, bool animate = true)
            {
                lock (stack)
                    if (!stack.Remove(page))
                        throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
                page.SendDisappearing();
                page.Parent = null;
                return Task.CompletedTask;
            }
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true) => PopupNavigation.Instance.PushAsync(page, animate);
    }
}
