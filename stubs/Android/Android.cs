// Stand-in for Mono.Android: the Android types that the Droid project calls, behaving as Android does
// for them. Nothing is drawn, played or fetched; what a user would notice goes to Notices.Show.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace Stubs
{
    public static class Notices
    {
        public static Action<string> Show = Console.WriteLine;
    }
}

namespace Android.Runtime
{
    public class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.OS
{
    public class Bundle { }

    public interface IBinder { }

    public enum WakeLockFlags { Partial = 1 }

    public enum BuildVersionCodes { NMr1 = 25, O = 26 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The device's API level; a test may set an older one.</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.O;
        }
    }
}

namespace Java.Lang
{
    public class IllegalStateException : Exception { }

    public class NoSuchMethodError : Exception { }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048 }

    public enum LaunchMode { SingleInstance = 3 }

    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.Content
{
    public class Context
    {
        public const string NotificationService = "notification";
        static readonly Dictionary<Type, Service> s_services = new Dictionary<Type, Service>();
        static int s_startId;

        public Context ApplicationContext => Application.Context;

        /// <summary>Creates the service once and hands it each intent.</summary>
        public void StartService(Intent intent)
        {
            if (!s_services.TryGetValue(intent.Component, out var service))
            {
                s_services[intent.Component] = service = (Service)Activator.CreateInstance(intent.Component);
                Stubs.Notices.Show($"service started: {intent.Component.Name}");
            }
            // Here OnStartCommand runs inside StartService on the caller's thread; Android queues
            // the start and calls it later on the main thread.
            service.OnStartCommand(intent, 0, ++s_startId);
        }

        public bool StopService(Intent intent)
        {
            return EndService(intent.Component);
        }

        internal static bool EndService(Type type)
        {
            if (!s_services.Remove(type, out var service))
            {
                return false;
            }
            service.OnDestroy();
            Stubs.Notices.Show($"service stopped: {type.Name}");
            return true;
        }

        public object GetSystemService(string name)
        {
            // Every other name gives null here; Android returns the matching system service.
            return name == NotificationService ? NotificationManager.Instance : null;
        }
    }

    public class Intent
    {
        readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

        public Intent(Context context, Type type)
        {
            Component = type;
        }

        public Type Component { get; }
        public string Action { get; private set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent PutExtra(string name, object value)
        {
            _extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return _extras.TryGetValue(name, out var value) ? value as string : null;
        }

        public override string ToString()
        {
            return string.Join(" ", new[] { Component.Name, Action }.Concat(_extras.Select(e => $"{e.Key}={e.Value}")));
        }
    }
}

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label, Icon, Theme;
        public bool MainLauncher;
        public ConfigChanges ConfigurationChanges;
        public LaunchMode LaunchMode;
    }

    public class ServiceAttribute : Attribute { }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : Context
    {
        /// <summary>
        /// The empty body skips Android's check that an override calls it, which throws
        /// SuperNotCalledException there.
        /// </summary>
        protected internal virtual void OnCreate(Bundle savedInstanceState) { }

        protected internal virtual void OnDestroy() { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }

    /// <summary>How Android drives an activity's lifecycle.</summary>
    public class Instrumentation
    {
        public void CallActivityOnCreate(Activity activity, Bundle icicle)
        {
            activity.OnCreate(icicle);
        }

        public void CallActivityOnDestroy(Activity activity)
        {
            activity.OnDestroy();
        }
    }

    public enum StartCommandResult { Sticky = 1 }

    public enum StartCommandFlags { Redelivery = 1 }

    public abstract class Service : Context
    {
        int _foregroundId;

        public abstract StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId);

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnDestroy() { }

        public void StartForeground(int id, Notification notification)
        {
            NotificationManager.Instance.Notify(_foregroundId = id, notification);
        }

        public void StopForeground(bool removeNotification)
        {
            if (removeNotification)
            {
                NotificationManager.Instance.Cancel(_foregroundId);
            }
        }

        public void StopSelf()
        {
            // OnDestroy runs before StopSelf returns; Android stops the service asynchronously.
            EndService(GetType());
        }
    }

    public enum NotificationImportance { High = 4 }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { }
    }

    public enum PendingIntentFlags { UpdateCurrent = 134217728 }

    public class PendingIntent
    {
        Intent _intent;

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent { _intent = intent };
        }

        public override string ToString()
        {
            return _intent.ToString();
        }
    }

    public class Notification
    {
        string _title;
        PendingIntent _contentIntent;

        public override string ToString()
        {
            return $"\"{_title}\" (tap opens {_contentIntent})";
        }

        public class Builder
        {
            readonly Notification _notification = new Notification();

            public Builder(Context context) { }

            /// <summary>Added in API 26, so older devices do not have it.</summary>
            public Builder(Context context, string channelId)
            {
                if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.O)
                {
                    throw new Java.Lang.NoSuchMethodError();
                }
            }

            public Builder SetContentTitle(string title)
            {
                _notification._title = title;
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                _notification._contentIntent = intent;
                return this;
            }

            /// <summary>
            /// The flag is ignored; Android keeps an ongoing notification from being swiped away.
            /// </summary>
            public Builder SetOngoing(bool ongoing)
            {
                return this;
            }

            public Notification Build()
            {
                return _notification;
            }
        }
    }

    public class NotificationManager
    {
        internal static readonly NotificationManager Instance = new NotificationManager();
        readonly HashSet<int> _posted = new HashSet<int>();

        /// <summary>
        /// Channels are never recorded, so Notify posts for any channel; from API 26, Android does
        /// not show a notification whose channel was never created.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel) { }

        public void Notify(int id, Notification notification)
        {
            _posted.Add(id);
            Stubs.Notices.Show($"notification posted: {notification}");
        }

        public void Cancel(int id)
        {
            if (_posted.Remove(id))
            {
                Stubs.Notices.Show("notification removed");
            }
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        string _text;

        public static Uri Parse(string text)
        {
            return new Uri { _text = text };
        }

        public override string ToString()
        {
            return _text;
        }
    }
}

namespace Android.Media
{
    /// <summary>
    /// A device stand-in: records its source and state; Prepared follows PrepareAsync unless the
    /// stream is unreachable, which leaves the player in its error state, where Stop throws.
    /// </summary>
    public class MediaPlayer : IDisposable
    {
        /// <summary>Streams this device cannot load; a test may add one.</summary>
        public static readonly HashSet<string> UnreachableStreams = new HashSet<string>();
        Net.Uri _source;
        bool _failed;

        public event EventHandler Prepared;

        /// <summary>
        /// Empty here; Android holds a wake lock of the given kind while the player plays.
        /// </summary>
        public void SetWakeMode(Context context, WakeLockFlags mode) { }

        public void SetDataSource(Context context, Net.Uri uri)
        {
            _source = uri;
        }

        public bool IsPlaying { get; private set; }

        public void PrepareAsync()
        {
            if (_failed = UnreachableStreams.Contains(_source.ToString()))
            {
                Stubs.Notices.Show($"player failed: {_source}");
                return;
            }
            // Prepared fires before PrepareAsync returns; Android returns first and raises it
            // later.
            Prepared?.Invoke(this, EventArgs.Empty);
        }

        public void Start()
        {
            IsPlaying = true;
            Stubs.Notices.Show($"player playing: {_source}");
        }

        public void Stop()
        {
            if (_failed)
            {
                throw new Java.Lang.IllegalStateException();
            }
            IsPlaying = false;
        }

        /// <summary>
        /// This only reports; the player stays usable and keeps IsPlaying, whereas Android frees a
        /// released player and allows no further use.
        /// </summary>
        public void Release()
        {
            Stubs.Notices.Show($"player released: {_source}");
        }

        public void Dispose() { }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public byte R, G, B, A;

        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public override string ToString()
        {
            return $"#{R:x2}{G:x2}{B:x2}";
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable { }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}

namespace Android.Views
{
    public class View
    {
        public View(Context context) { }

        public Drawable Background { get; private set; }

        public void SetBackground(Drawable background)
        {
            Background = background;
        }

        public void SetBackgroundColor(Color color)
        {
            Background = new ColorDrawable(color);
        }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context) { }
    }
}
