/*
 * Marks a list row as a playable station or as a blank separator that taps ignore.
 */
namespace SydeVan.Models
{
    public enum RadioStationCellType
    {
        Station,
        Separator
    }
}
