using System;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Drarivio.Mobile.Strings;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Timers;

namespace Drarivio.Mobile.Services
{
    //Class to handle the checking of a password or PIN code
    //for a user
    public class SecurityManager
    {
        /// <summary>
        /// At 3 minutes 1 second this is not read by any code.
        /// </summary>
        public TimeSpan AppMaxTimer { get; set; } = new TimeSpan(0, 3, 1);

        /// <summary>
        /// Zero means no minimum is set: SetupAppTimer then stores 0 and CheckMinTimer skips the
        /// check.
        /// </summary>
        public TimeSpan AppMinTimer { get; set; } = new TimeSpan(0, 0, 0);

        public DateTime AppStartTimeStamp { get; set; }

        public bool RunBgOps { get; set; } = false;

        //Method to run checks on our timings when we use the
        //application
        public void SetupAppTimer()
        {
            //Set the current time
            AppStartTimeStamp = DateTime.Now;

            //Check to make sure our min stamp is greate than our min
            if (AppMinTimer != TimeSpan.Zero)
            {
                // ToBinary also saves the DateTimeKind, so the local time comes back unchanged
                // through FromBinary.
                DateTime minStop = AppStartTimeStamp + AppMinTimer;

                //Lets log this so when we come back we can check wether our timer completed
                Preferences.Set(Constants.SecurityMinTimer, minStop.ToBinary());
            }
            else
            {
                // 0 serves as the "no timer" marker that CheckMinTimer looks for.
                Preferences.Set(Constants.SecurityMinTimer, 0L);
            }
        }

        public bool CheckSecuritySetup()
        {
            //Check to see whether we satisfy the security needs to access the system
            //When this method is called that means the system was killed and we are starting it back up
            //We need to check the timings to see if the app was killed without us knowing
            if(Settings.Instance.AppSecurity == true)
            {
                // Can set the locked flags but never changes RunBgOps, so it has no effect on the
                // return value.
                CheckMinTimer();
            }

            //Handle the background processes
            if (RunBgOps == false)
            {
                // The first call after a revoke returns false and arms the flag; the next call
                // returns true.
                RunBgOps = true;
                return false;
            }
            else
                return true;
        }

        private void CheckMinTimer()
        {
            //Only check if we really have a min timer
            if(Preferences.Get(Constants.SecurityMinTimer, 0L) != 0L)
            {
                //Get a current date time
                DateTime currentTime = DateTime.Now;

                //Pull the data from the prefs and convert Binary to DateTime
                DateTime minTime = DateTime.FromBinary(Preferences.Get(Constants.SecurityMinTimer, 0L));

                //Make the comparison between the two
                //true - current time is bigger
                //false - current time is less than min time, shouldn't happen.
                if (DateTime.Compare(currentTime, minTime) != 1)
                {
                    // Runs when the current time is at or before the stored stop time, so resuming
                    // inside the minimum window locks the app.
                    WasLocked();
                }
            }
        }

        //Method to revoke access to the application.  This should
        //be called when we go into the background.  All administrative
        //services should be shut down
        public void RevokeAccess()
        {
            // After this, App.OnResume's next call to CheckSecuritySetup returns false and the
            // lock is skipped.
            RunBgOps = false;
        }

        //Method to grant access to the application.  This should be
        //called when the app is moved to the foreground
        public void GrantAccess()
        {
            //We have access so lets set it as unlocked first
            Preferences.Set(Constants.AppLocked, false);

            //Allow access to all backgound services
            RunBgOps = true;
        }

        public void WasLocked()
        {
            //Set the app as locked regardless
            Preferences.Set(Constants.AppLocked, true);

            //We have passed the time restraints
            //Set the settings in memory to be thread safe
            Settings.Instance.AppLocked = true;
        }
    }
}
