/*
 * A profile page that builds its XAML layout in the constructor and then immediately starts
 * loading the profile data. It keeps three observable collections, one each for basic, contact and
 * organisation details, and an EncryptDecrypt instance for stored values.
 */
using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Drarivio.Orca.Mobile
{
    public partial class ProfilePage : ContentPage
    {
        /// <summary>
        /// Readonly keeps each collection instance fixed, so only its items change.
        /// </summary>
        readonly ObservableCollection<UserBasicInfo> UserBasicInfoObservableList = new ObservableCollection<UserBasicInfo>();
        readonly ObservableCollection<UserContactDetails> UserContactDetailsObservableList = new ObservableCollection<UserContactDetails>();
        readonly ObservableCollection<UserOrgDetails> UserOrgDetailsObservableList = new ObservableCollection<UserOrgDetails>();

        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();

        public ProfilePage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the XAML elements already exist when loading
            // starts.
            LoadProfileData();
            
        }


        
    }
}
