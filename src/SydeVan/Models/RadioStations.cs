/*
 * Defines the fixed station list in display order: three stations, a separator, eight stations,
 * another separator and one last station, fourteen entries in all. MainPage binds this list
 * directly, so an entry's position is its row index, and separators are real entries that tap
 * handling has to skip. In every station entry the HLS address is the same redirect endpoint
 * followed by the mount code and _ADP.m3u8, so the two change together. Separators set every other
 * string to empty and leave HlsStreamUrl null.
 */
using System.Collections.Generic;

namespace SydeVan.Models
{
    /// <summary>
    /// The stations in list order; the main page lists them and PlayerService plays them.
    /// </summary>
    public static class RadioStations
    {
        /// <summary>
        /// Worked indices: rows 0 to 2 are stations, 3 is a separator, 4 to 11 are stations, 12 is
        /// a separator and 13 is the last station, so tapping row 3 or 12 starts nothing. Inserting
        /// or removing an entry shifts every later index. readonly fixes only the reference; the
        /// List itself stays mutable and is the same instance for every reader, so a change made
        /// through it is seen by all of them.
        /// </summary>
        public static readonly List<RadioStation> All = new List<RadioStation>
            {
                new RadioStation() { StationName = "Prvi program", StationMount = "PROGRAM1", StationLogoPath = "prvi.png", Url = "https://radio.example/prvi-program/", RadioStationSlug = "prvi-program", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/PROGRAM1_ADP.m3u8" },
                new RadioStation() { StationName = "Drugi program", StationMount = "PROGRAM2", StationLogoPath = "drugi.png", Url = "https://radio.example/drugi-program", RadioStationSlug = "drugi-program", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/PROGRAM2_ADP.m3u8" },
                new RadioStation() { StationName = "Treći program", StationMount = "PROGRAM3", StationLogoPath = "treci.png", Url = "https://radio.example/treci-program/", RadioStationSlug = "treci-program", RadioStationCellType = RadioStationCellType.Station , HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/PROGRAM3_ADP.m3u8" },
								new RadioStation() { StationName = string.Empty, StationMount = string.Empty, StationLogoPath = string.Empty, Url = string.Empty, RadioStationSlug = string.Empty, RadioStationCellType = RadioStationCellType.Separator },
                new RadioStation() { StationName = "Radio Dubrovnik", StationMount = "DUBROVNIK", StationLogoPath = "dubrovnik.png", Url = "https://radio.example/radio-dubrovnik/", RadioStationSlug = "radio-dubrovnik", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/DUBROVNIK_ADP.m3u8" },
                new RadioStation() { StationName = "Radio Knin", StationMount = "KNIN", StationLogoPath = "knin.png", Url = "https://radio.example/radio-knin/", RadioStationSlug = "radio-knin", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/KNIN_ADP.m3u8" },
                new RadioStation() { StationName = "Radio Osijek", StationMount = "OSIJEK", StationLogoPath = "osijek.png", Url = "https://radio.example/radio-osijek/", RadioStationSlug = "radio-osijek", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/OSIJEK_ADP.m3u8" },
                new RadioStation() { StationName = "Radio Pula", StationMount = "PULA", StationLogoPath = "pula.png", Url = "https://radio.example/radio-pula/", RadioStationSlug = "radio-pula", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/PULA_ADP.m3u8" },
                new RadioStation() { StationName = "Radio Rijeka", StationMount = "RIJEKA", StationLogoPath = "rijeka.png", Url = "https://radio.example/radio-rijeka/", RadioStationSlug = "radio-rijeka", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/RIJEKA_ADP.m3u8" },
                new RadioStation() { StationName = "Radio Sljeme", StationMount = "SLJEME", StationLogoPath = "sljeme.png", Url = "https://radio.example/radio-sljeme/", RadioStationSlug = "radio-sljeme", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/SLJEME_ADP.m3u8" },
                new RadioStation() { StationName = "Radio Split", StationMount = "SPLIT", StationLogoPath = "split.png", Url = "https://radio.example/radio-split/", RadioStationSlug = "radio-split", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/SPLIT_ADP.m3u8" },
                new RadioStation() { StationName = "Radio Zadar", StationMount = "ZADAR", StationLogoPath = "zadar.png", Url = "https://radio.example/radio-zadar/", RadioStationSlug = "radio-zadar", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/ZADAR_ADP.m3u8" },
                new RadioStation() { StationName = string.Empty, StationMount = string.Empty, StationLogoPath = string.Empty, Url = string.Empty, RadioStationSlug = string.Empty, RadioStationCellType = RadioStationCellType.Separator },
                new RadioStation() { StationName = "Glas Hrvatske", StationMount = "VOICEOFCROATIA", StationLogoPath = "glas.png", Url = "https://international.example/hr/", RadioStationSlug = "glas-hrvatske", RadioStationCellType = RadioStationCellType.Station, HlsStreamUrl = "https://playerservices.streamtheworld.com/api/livestream-redirect/VOICEOFCROATIA_ADP.m3u8" }
            };
    }
}
