using Xamarin.Forms;

namespace SydeVan.Cells
{
    /// <summary>
    /// An empty row that spaces the station groups apart.
    /// </summary>
    public class SeparatorCell : ViewCell
    {
        public SeparatorCell()
        {
            View = new BoxView { HeightRequest = 20, Color = Color.Transparent };
        }
    }
}
