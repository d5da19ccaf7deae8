/*
 * A list cell loaded from compiled XAML that shows no highlight when selected.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SydeVan.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayedTrackCell : Views.ExtendedViewCell
    {
        public PlayedTrackCell()
        {
            // Set before InitializeComponent, so a value given in the XAML would replace it.
            SelectedBackgroundColor = Color.Transparent;
            InitializeComponent();
        }
    }
}
