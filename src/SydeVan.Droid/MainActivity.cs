/*
 * Starts the Android app and implements IRadioService for the shared code. OnCreate starts App
 * Center analytics and crash reporting, then Xamarin.Essentials and Xamarin.Forms, and registers
 * this activity as the IRadioService singleton before loading App. Play and stop requests become
 * intents to PlayerService, which does the playback.
 */
using System;
using Xamarin.Forms.Platform.Android;
using TalraRen.Droid.Renderers;
using Android;
using Android.App;
using Android.OS;
using Android.Runtime;
using SydeVan.Interfaces;
using Xamarin.Forms;
using Xamarin.Essentials;
using Android.Content;
using Android.Content.PM;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace SydeVan.Droid
{
    [Activity(Label = "BRABELIX Radio", Icon = "@drawable/icon", Theme = "@style/splashscreen", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize, LaunchMode = LaunchMode.SingleInstance)]
    public class MainActivity : FormsAppCompatActivity, IRadioService
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            AppCenter.Start("APPCENTER_ANDROID_SECRET",
                        typeof(Analytics), typeof(Crashes));
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            Forms.Init(this, savedInstanceState);
            // Registered before LoadApplication, so App and its pages can resolve IRadioService as
            // soon as they are built.
            DependencyService.RegisterSingleton<IRadioService>(this);
            LoadApplication(new App());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Forwarding the result lets Xamarin.Essentials complete any permission request it
            // started.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults); 
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// True means only that the start intent was sent, because the service looks up the mount
        /// and prepares the stream later. Any exception while getting the context or sending the
        /// intent is reported to App Center and returns false.
        /// </summary>
        public bool PlayRadio(string stationMount)
        {
            try
            {
                var context = Xamarin.Essentials.Platform.CurrentActivity.ApplicationContext;
                Intent intent = new Intent(context, typeof(PlayerService));    

                intent.SetAction("TalraRen.action.START_SERVICE");
                intent.PutExtra("StationMount", stationMount);
                context.StartService(intent);
                return true;
            }
            catch(Exception exception)
            {
                Crashes.TrackError(exception);
                return false;
            }

        }

        public bool StopRadio()
        {
            try
            {
                var context = Xamarin.Essentials.Platform.CurrentActivity.ApplicationContext;
                Intent intent = new Intent(context, typeof(PlayerService));     
                
                intent.SetAction("TalraRen.action.STOP_SERVICE");
                // StopService ends the service whatever the intent's action is, and
                // PlayerService.OnDestroy then releases the player and cancels its notification.
                context.StopService(intent);
                return true;
            }
            catch (Exception exception)
            {
                Crashes.TrackError(exception);
                return false;
            }
        }

        protected override void OnDestroy()
        {
            // Destroying the activity also stops the service, so the stream does not keep playing
            // after the activity is gone.
            StopRadio();
            base.OnDestroy();
        }

    }
}
