using Xamarin.Forms;

namespace SydeVan.Cells
{
    /// <summary>
    /// The RadioStationCell row on Android, where the selected row is painted as on iOS.
    /// </summary>
    public class RadioStationCellAndroid : RadioStationCell
    {
        public RadioStationCellAndroid()
        {
            SelectedBackgroundColor = Color.FromHex("#337ab7");
        }
    }
}
