/*
 * One list entry: StationMount goes to IRadioService and RadioStationSlug to the played-tracks
 * request, while separator entries leave HlsStreamUrl null.
 */
namespace SydeVan.Models
{
    public class RadioStation
    {
        public string StationName { get; set; }
        public string StationMount { get; set; }
        public string StationLogoPath { get; set; }
        public string Url { get; set; }
        public string RadioStationSlug { get; set; }
        public RadioStationCellType RadioStationCellType { get; set; }
        public string HlsStreamUrl { get; set; }
    }
}
