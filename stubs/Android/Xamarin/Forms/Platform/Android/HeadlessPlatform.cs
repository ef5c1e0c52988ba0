// Stands in for the renderer part of Xamarin.Forms.Platform.Android (Platform, PageRenderer, alert dialogs):
// marks the pages that are shown as platform-enabled, sends Appearing/Disappearing as pages come and go,
// and answers alerts and action sheets by printing them and taking the first choice.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    sealed class HeadlessPlatform : IDisposable
    {
        readonly Application _application;
        readonly HashSet<Page> _watched = new HashSet<Page>();
        List<Page> _shown = new List<Page>();
        bool _attached;

        public HeadlessPlatform(Application application)
        {
            _application = application;
            _application.PropertyChanged += OnPropertyChanged;
            _application.ModalPushed += OnModalChanged;
            _application.ModalPopped += OnModalChanged;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, OnAlert);
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, OnActionSheet);
            Update();
        }

        public void Attach()
        {
            _attached = true;
            Update();
        }

        public void Dispose()
        {
            _application.PropertyChanged -= OnPropertyChanged;
            _application.ModalPushed -= OnModalChanged;
            _application.ModalPopped -= OnModalChanged;
            foreach (var page in _watched)
                page.PropertyChanged -= OnPropertyChanged;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage) || e.PropertyName == nameof(NavigationPage.CurrentPage))
                Update();
        }

        void OnModalChanged(object sender, EventArgs e) => Update();

        // The pages on screen: the top modal page (else the main page) and, inside it, each container's current page.
        List<Page> Shown()
        {
            var shown = new List<Page>();
            var modals = _application.NavigationProxy.ModalStack;
            for (var page = modals.Count > 0 ? modals[modals.Count - 1] : _application.MainPage; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                shown.Add(page);
            return shown;
        }

        // Pages get their renderer (IsPlatformEnabled) when set; they appear once the window is attached.
        void Update()
        {
            var now = Shown();
            foreach (var page in now)
            {
                if (_watched.Add(page))
                    page.PropertyChanged += OnPropertyChanged;
                page.IsPlatformEnabled = true;
            }
            if (!_attached)
                return;
            var before = _shown;
            _shown = now;
            foreach (var page in Enumerable.Reverse(before))
                if (!now.Contains(page))
                    page.SendDisappearing();
            // An Appearing handler may navigate at once; a page that is gone by then does not appear.
            foreach (var page in now)
                if (!before.Contains(page) && _shown.Contains(page))
                    page.SendAppearing();
        }

        void OnAlert(Page sender, AlertArguments args)
        {
            Console.WriteLine("ALERT " + args.Title + ": " + args.Message + " [" + args.Accept + "/" + args.Cancel + "]");
            // The user presses the accept button where there is one, else the only (cancel) button.
            args.SetResult(args.Accept != null);
        }

        void OnActionSheet(Page sender, ActionSheetArguments args)
        {
            var choice = args.Buttons.FirstOrDefault() ?? args.Destruction ?? args.Cancel;
            Console.WriteLine("ACTIONSHEET " + args.Title + ": [" + string.Join("/", args.Buttons) + "] -> " + choice);
            args.SetResult(choice);
        }
    }
}
