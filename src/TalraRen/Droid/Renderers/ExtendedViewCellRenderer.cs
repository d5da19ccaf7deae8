using Android.Graphics.Drawables;
using Android.Views;
using SydeVan.Views;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(ExtendedViewCell), typeof(TalraRen.Droid.Renderers.ExtendedViewCellRenderer))]

namespace TalraRen.Droid.Renderers
{
    /// <summary>
    /// Paints ExtendedViewCell.SelectedBackgroundColor while a row is selected and restores the
    /// row's own background afterwards.
    /// </summary>
    public class ExtendedViewCellRenderer : Xamarin.Forms.Platform.Android.ViewCellRenderer
    {
        private View _cellCore;
        private Drawable _unselectedBackground;
        private bool _selected;

        protected override View GetCellCore(Cell item, View convertView, ViewGroup parent, Android.Content.Context context)
        {
            _cellCore = base.GetCellCore(item, convertView, parent, context);

            // Cell views can be recycled, so the flag is read from the list's selection each time a
            // cell is built, and the background is saved only while it is not painted as selected.
            _selected = item.BindingContext != null && (item.Parent as ListView)?.SelectedItem == item.BindingContext;
            if (!_selected)
                _unselectedBackground = _cellCore.Background;
          

            return _cellCore;
        }

        protected override void OnCellPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.OnCellPropertyChanged(sender, args);

            if (args.PropertyName == "IsSelected")
            {
                // IsSelected is raised only when its value changes, so each change flips the flag.
                _selected = !_selected;

                if (_selected)
                {
                    var cell = sender as ExtendedViewCell;
                    _cellCore.SetBackgroundColor(cell.SelectedBackgroundColor.ToAndroid());
                }
                else
                    _cellCore.SetBackground(_unselectedBackground);
            }
        }

    }
}
