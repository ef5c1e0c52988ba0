/*
 * Fetches entitlements when online, deserializes the JSON response and binds the resulting
 * collection to the list view; offline or failed calls leave the list unchanged.
 */
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccessDetailsPage : ContentPage
    {
        ObservableCollection<AccessDetails> AccessDetailsObservableList = new ObservableCollection<AccessDetails>();

        private async void LoadAccessDetails()
        {
            DrarivioService drarivioService = new DrarivioService();
            if (await drarivioService.ConnectivityCheck())
            {

              
           var responsedata = await drarivioService.GetUserEntitlements();
                // Exact, case-sensitive match; any other status skips binding.
                if(responsedata.Status== "Success")
                {
                    AccessDetailsObservableList = JsonConvert.DeserializeObject<ObservableCollection<AccessDetails>>(responsedata.ResponseValue);
                    // Rebinding is needed because deserialization replaced the collection instance
                    // the list view held.
                    listView.ItemsSource = AccessDetailsObservableList;
                }
                
            }
        }
    }
}
