/*
 * Sets up the page: its view model gets the page's navigation, and ringList draws its items
 * through a template built in code.
 */
using System;
using System.Collections.Generic;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.ViewModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    public partial class StatsPage : ContentPage
    {
        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();

        public StatsPage()
        {
            InitializeComponent();
            BindingContext = new RingStatsViewModel(Navigation);
            // This must follow InitializeComponent, because ringList is assigned only when the
            // XAML loads.
            ringList.ItemTemplate = CreateProgressTemplate();
        }
    }
}
