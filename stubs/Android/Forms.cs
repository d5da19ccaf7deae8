// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init, the
// activity that loads the application, the cell renderers and the list adapter that builds rows and
// hands on their taps. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Xamarin.Forms.Internals;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }

    public class AndroidPlatformServices : IPlatformServices
    {
        public string RuntimePlatform { get; set; } = Device.Android;
        /// <summary>
        /// This is always false here, and BeginInvokeOnMainThread runs the action at once on the
        /// calling thread; Xamarin.Forms on Android reports true off the UI thread and posts the
        /// action to it.
        /// </summary>
        public bool IsInvokeRequired => false;
        /// <summary>
        /// Fixed to Light; Xamarin.Forms reads the device's current theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            action();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public void OpenUriAction(Uri uri)
        {
            Stubs.Notices.Show($"URI opened: {uri}");
        }

        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        /// <summary>
        /// Returns 14 for every size; Xamarin.Forms on Android gives each NamedSize its own value.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        /// <summary>
        /// Throws here, so Device.StartTimer cannot be used; Xamarin.Forms schedules the callback
        /// repeatedly while it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    public class FormsAppCompatActivity : Activity
    {
        protected void LoadApplication(Application application)
        {
            Application.SetCurrentApplication(application);
        }
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self)
        {
            return new AColor((byte)(255 * self.R), (byte)(255 * self.G), (byte)(255 * self.B), (byte)(255 * self.A));
        }
    }

    public class CellRenderer : IRegisterable
    {
        public AView GetCell(Cell item, AView convertView, ViewGroup parent, Context context)
        {
            item.PropertyChanged -= OnCellPropertyChanged;
            item.PropertyChanged += OnCellPropertyChanged;
            return GetCellCore(item, convertView, parent, context);
        }

        protected virtual AView GetCellCore(Cell item, AView convertView, ViewGroup parent, Context context)
        {
            return convertView ?? new AView(context);
        }

        protected virtual void OnCellPropertyChanged(object sender, PropertyChangedEventArgs args) { }
    }

    public class ViewCellRenderer : CellRenderer { }

    /// <summary>
    /// Builds a row each time Android asks for it (as when it scrolls back into view), with its
    /// cell's renderer and last view, and hands a row tap to the ListView.
    /// </summary>
    public class ListViewAdapter
    {
        static readonly BindableProperty IsSelectedProperty = BindableProperty.CreateAttached("IsSelected", typeof(bool), typeof(ListViewAdapter), false);
        readonly Context _context;
        readonly ListView _listView;
        readonly Dictionary<Cell, (CellRenderer Renderer, AView View)> _rows = new Dictionary<Cell, (CellRenderer, AView)>();
        Cell _selectedCell;

        public ListViewAdapter(Context context, ListView listView)
        {
            _context = context;
            _listView = listView;
        }

        public int Count => _listView.TemplatedItems.Count;

        public AView GetView(int position)
        {
            var cell = _listView.TemplatedItems[position];
            if (!_rows.TryGetValue(cell, out var row))
            {
                row.Renderer = Registrar.Registered.GetHandlerForObject<CellRenderer>(cell) ?? new ViewCellRenderer();
            }
            row.View = row.Renderer.GetCell(cell, row.View, null, _context);
            _rows[cell] = row;
            return row.View;
        }

        public void OnItemClick(int position)
        {
            GetView(position);
            var cell = _listView.TemplatedItems[position];
            _selectedCell?.SetValue(IsSelectedProperty, false);
            (_selectedCell = cell).SetValue(IsSelectedProperty, true);
            _listView.NotifyRowTapped(position, cell);
        }
    }
}
