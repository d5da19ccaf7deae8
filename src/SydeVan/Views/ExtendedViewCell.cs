/*
 * Adds a bindable SelectedBackgroundColor property to a ViewCell, defaulting to Color.Default, so
 * XAML or bindings can set the colour for each cell.
 */
using Xamarin.Forms;

namespace SydeVan.Views
{
    public class ExtendedViewCell : ViewCell
	{
		public static readonly BindableProperty SelectedBackgroundColorProperty =
			BindableProperty.Create("SelectedBackgroundColor", typeof(Color), typeof(ExtendedViewCell), Color.Default);

		public Color SelectedBackgroundColor
		{
			get { return (Color)GetValue(SelectedBackgroundColorProperty); }
			set { SetValue(SelectedBackgroundColorProperty, value); }
		}
	}
}
