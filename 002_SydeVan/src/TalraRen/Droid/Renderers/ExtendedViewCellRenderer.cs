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

            // Cell views can be recycled, so the flag and saved background are reset each time a
            // cell is built.
            _selected = false;
            _unselectedBackground = _cellCore.Background;
          

            return _cellCore;
        }

        protected override void OnCellPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.OnCellPropertyChanged(sender, args);

            if (args.PropertyName == "IsSelected")
            {
                // Each IsSelected change flips the flag instead of reading the cell's value, so
                // changes are assumed to alternate.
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
