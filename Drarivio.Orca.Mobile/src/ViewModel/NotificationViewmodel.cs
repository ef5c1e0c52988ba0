/*
 * Holds an observable collection of MobileAuthentication items for a bound view and raises
 * PropertyChanged when the collection reference is replaced. The constructor starts the collection
 * empty, so bindings never see null. Item additions and removals are reported by the collection
 * itself, not by this class.
 */
using Drarivio.Orca.Mobile.Data;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.Threading.Tasks;

namespace Drarivio.Orca.Mobile.ViewModel
{
    public class NotificationViewmodel : INotifyPropertyChanged
    {
        private MobileAuthentication mobileAuthentication;
        private ObservableCollection<MobileAuthentication> _NotificationList { get; set; }
        public ObservableCollection<MobileAuthentication> NotificationList
        {
            get => _NotificationList;
            set
            {
                _NotificationList = value;
                OnPropertyChanged(nameof(NotificationList));
            }
        }

        public NotificationViewmodel(INavigation navigation)
        {
            NotificationList = new ObservableCollection<MobileAuthentication>();
            mobileAuthentication = new MobileAuthentication();
        }      
        /// <summary>
        /// Clears the existing collection in place, so the bound instance stays the same and
        /// reports its own reset to the view.
        /// </summary>
        async Task UpdateNotificationList()
        {
            try
            {
                NotificationList.Clear();
            }
            catch (Exception ex)
            {
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// CallerMemberName supplies the caller's name when no argument is given.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
