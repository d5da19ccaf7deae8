/*
 * Plays one radio station at a time as a started Android service. A start intent carries a station
 * mount, which is looked up in RadioStations.All. On a match, any current player is released, a
 * new MediaPlayer prepares the station's HLS URL asynchronously and starts in its Prepared
 * handler, and the service goes into the foreground with notification 10000, which opens
 * MainActivity when tapped. A stop intent or destruction of the service releases the player, and
 * OnDestroy also cancels the notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using SydeVan.Models;
using Microsoft.AppCenter.Crashes;

namespace SydeVan.Droid
{
    [Service()]
    public class PlayerService : Service
    {
        MediaPlayer _player;

        private readonly List<RadioStation> _radioStations;
        private RadioStation _currentRadioStation;

        public PlayerService()
        {
            _radioStations = RadioStations.All;
        }

        public override Android.App.StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // A sticky service restarted by the system gets a null intent, so it stays alive and
            // does nothing until a real command arrives.
            if (intent?.Action == null)
            {
                return StartCommandResult.Sticky;
            }

            if (intent.Action.Equals("TalraRen.action.START_SERVICE"))
            {
                var stationMount = intent.GetStringExtra("StationMount");

                // The match uses exact string equality. An unknown or missing mount leaves the
                // current station null and skips the block below, so any stream already playing
                // keeps running.
                _currentRadioStation = _radioStations.FirstOrDefault(x => x.StationMount == stationMount);

                if (_currentRadioStation != null)
                {
                    // Releasing the previous player first means that switching stations never
                    // leaves two streams playing or an unreleased player behind.
                    StopPlayer();
                    Android.Net.Uri uriHLS = Android.Net.Uri.Parse(_currentRadioStation.HlsStreamUrl);
                    _player = new MediaPlayer();
                    _player.SetWakeMode(Android.App.Application.Context, WakeLockFlags.Partial);// this ensures the player continues if the device turns screen off
                    _player.SetDataSource(Android.App.Application.Context, uriHLS);
                    // The handler is attached before PrepareAsync, so playback begins only after
                    // the stream is ready, without blocking this call.
                    _player.Prepared += _player_Prepared;
                    _player.PrepareAsync();
                    // The service enters the foreground right away, while the stream is still
                    // preparing, not after playback starts.
                    RegisterForegroundService();
                }

            }
            else if (intent.Action.Equals("TalraRen.action.STOP_SERVICE"))
            {
                StopPlayer();
                // True removes the notification as well. StopSelf then leads to OnDestroy, which
                // calls StopPlayer again, and that second call does nothing because the field is
                // already null.
                StopForeground(true);
                StopSelf();
            }

            return StartCommandResult.Sticky;
        }

        void _player_Prepared(object sender, EventArgs e)
        {
            if (_player != null)
            {
                _player.Start();
                // Detaching after the first start means the handler runs once for each player.
                _player.Prepared -= _player_Prepared;
            }
        }

        /// <summary>
        /// A playing player is stopped, then every player is released and disposed; one whose stream
        /// failed to load cannot be stopped. Nulling the field lets repeated
        /// calls, the Prepared handler and the next start see that no player exists.
        /// </summary>
        void StopPlayer()
        {
            if (_player != null)
            {
                if (_player.IsPlaying)
                    _player.Stop();
                _player.Release();
                _player.Dispose();
                _player = null;
            }
        }

        /// <summary>
        /// Binding is not supported, so the service is driven only by start intents.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override void OnDestroy()
        {
            StopPlayer();
            NotificationManager notificationManager = (NotificationManager)GetSystemService(NotificationService);
            if (notificationManager != null)
            {
                // The notification is cancelled by the same id that StartForeground uses.
                notificationManager.Cancel(10000);
            }
            base.OnDestroy();
        }

        void RegisterForegroundService()
        {
            try
            {
                Notification notification;
                // Android 8.0 and later need a channel, and the builder's channel id must match
                // the channel created here.
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    NotificationManager notificationManager = (NotificationManager)GetSystemService(NotificationService);

                    NotificationChannel notificationChannel = new NotificationChannel("TalraRen", "BRABELIX Radio", NotificationImportance.High);

                    if (notificationManager != null)
                    {
                        notificationManager.CreateNotificationChannel(notificationChannel);
                    }

                    notification = new Notification.Builder(this, "TalraRen")
                                     .SetContentTitle(_currentRadioStation?.StationName)
                                     .SetSmallIcon(Resource.Drawable.ic_stat_file_prvi)
                                     .SetContentIntent(BuildIntentToShowMainActivity())
                                     .SetOngoing(true)
                                     .Build();
                }
                else
                {
                    notification = new Notification.Builder(this)
                                     .SetContentTitle(_currentRadioStation?.StationName)
                                     .SetSmallIcon(Resource.Drawable.ic_stat_file_prvi)
                                     .SetContentIntent(BuildIntentToShowMainActivity())
                                     .SetOngoing(true)
                                     .Build();
                }
                // Enlist this instance of the service as a foreground service
                StartForeground(10000, notification);

            }
            catch (Exception exception)
            {
                Crashes.TrackError(exception);
            }
        }

        PendingIntent BuildIntentToShowMainActivity()
        {
            var notificationIntent = new Intent(this, typeof(SydeVan.Droid.MainActivity));
            notificationIntent.SetAction("TalraRen.action.MAIN_ACTIVITY");
            notificationIntent.PutExtra("has_service_been_started", true);

            // Request code 0 with UpdateCurrent reuses a single PendingIntent and refreshes its
            // extras each time.
            var pendingIntent = PendingIntent.GetActivity(this, 0, notificationIntent, PendingIntentFlags.UpdateCurrent);
            return pendingIntent;
        }
    }
}
