using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Drarivio.Mobile.Services;
using Drarivio.Mobile.Strings;
using Login = Drarivio.Orca.Mobile.LoginPage;
using AppShell = Drarivio.Orca.Mobile.HomePage;
using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Services;
using Plugin.Fingerprint;
using Xamarin.Essentials;

#pragma warning disable XAA5012

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace Drarivio.Mobile
{
	public partial class App : Application
	{
		/// <summary>
		/// Static so that any page can reach the same SecurityManager instance the app created.
		/// </summary>
		public static SecurityManager SecurityService;
		public System.Timers.Timer AppTimer;
		/// <summary>
		/// Not read by any code; the timings actually used are the ones held on
		/// SecurityService.
		/// </summary>
		public TimeSpan AppTimerMaxValue = new TimeSpan(0, 2, 10);
		public TimeSpan AppTimerMinValue = new TimeSpan(0, 0, 10);
		public TimeSpan AppTimerValue;

		public App ()
		{
			InitializeComponent();
			SecuritySetup();
		}

		private void SecuritySetup()
        {
			//Set up the Security Service
			SecurityService = new SecurityManager();
			SecurityService.SetupAppTimer();
		}

        /// <summary>
        /// Async void because OnStart is an override; an exception thrown after an await is not
        /// returned to any caller.
        /// </summary>
        protected async override void OnStart ()
        {
			//Load up the settings page
			var settingServ = Settings.Instance;

            //Check the biometrics
            if (Settings.Instance.AppSecurity == true)
            {
				// Pushes the login page modally before the fingerprint prompt, so the main screen
				// is never left reachable.
				await LockdownAccess();

				if (Settings.Instance.UseBiometrics == true)
                {
					//Start message listener
					MessagingCenter.Subscribe<Login, bool>(this, Constants.Biometrics, async(sender, access) =>
					{
						// A false message is what WasLocked sends, so only a true result unlocks;
						// the listener is removed first so it can't run again.
						if (access == true)
						{
							//We have granted access
							MessagingCenter.Unsubscribe<Login, bool>(this, Constants.Biometrics);
							await UnlockAccess();
						}
					});

					// The result is not checked here; unlocking depends only on a Login page
					// sending true on the Biometrics message.
					await CrossFingerprint.Current.AuthenticateAsync(Language.BioTitle);
				}
			}
		}

        protected override void OnSleep ()
		{
			//Handle when your app sleeps
			BackgroundTimerStart();

			//Check if we need to lock down the application
			WasLocked();
		}

		protected override void OnResume ()
		{
			//Check the biometrics
			if (Settings.Instance.AppSecurity == true)
			{
				// Not awaited, so the resume checks below run while the modal push or pop is still
				// in progress.
				LockdownAccess();
			}

			//Handles when your app resumes
			if(BackgroundTimerStop() == true)
            {
				// Runs only when RunBgOps was already true, that is on a resume while access was
				// granted.
				WasLocked();
			}
		}

		public void BackgroundTimerStart()
        {
			//Set the current time
			SecurityService.SetupAppTimer();
		}

		public void WasLocked()
		{
			// Only an app whose access was granted has to be locked; one already locked stays so.
			if(SecurityService.RunBgOps == true)
            {
				//Set the app as locked regardless
				Preferences.Set(Constants.AppLocked, true);

				//We have passed the time restraints
				//Set the settings in memory to be thread safe
				Settings.Instance.AppLocked = true;

				//Back to login
				SecurityService.RevokeAccess();

				// Sent with App as the sender, so subscribers to <Login, bool> never receive it.
				MessagingCenter.Send(this, Constants.Biometrics, false);

				//Unsubscribe fromthe previous biometric login
				MessagingCenter.Unsubscribe<Login, bool>(this, Constants.Biometrics);
			}
		}

		public bool BackgroundTimerStop()
        {
			return SecurityService.CheckSecuritySetup();
		}

		private Task LockdownAccess()
		{
			// Built on every call, even when the branch below pops a modal and never shows it.
			var page = new Login();

			//Check to see if we have a nav and if we do pop the pages
			if (this.MainPage.Navigation.ModalStack.Count > 0)
			{
				//Close all the popups
				PopupNavigation.Instance.PopAllAsync();

				// A login page already shown stays, so the app is never unlocked without one.
				if (this.MainPage.Navigation.ModalStack[this.MainPage.Navigation.ModalStack.Count - 1] is Login)
					return Task.CompletedTask;

				return this.MainPage.Navigation.PopModalAsync();
			}

			return this.MainPage.Navigation.PushModalAsync(page);
		}

		private Task UnlockAccess()
		{
			if (this.MainPage.Navigation.ModalStack.Count > 0)
				return this.MainPage.Navigation.PopModalAsync();

			// Used only when no modal is open; replacing MainPage also clears its whole navigation
			// stack.
			Page mainPage = new AppShell();
			this.MainPage = mainPage;
			return Task.CompletedTask;
		}
	}
}
