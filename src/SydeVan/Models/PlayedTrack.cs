using System;
using System.Globalization;

namespace SydeVan.Models
{
    /// <summary>
    /// One track that a channel played, as PlayedTrackCell shows it.
    /// </summary>
    public class PlayedTrack
    {
        public string ArtistName { get; set; }
        public string Title { get; set; }
        public DateTime StartTime { get; set; }

        public string ArtistNameUppercase => ArtistName?.ToUpperInvariant();
        public string TitleUppercase => Title?.ToUpperInvariant();
        public string StartedAt => StartTime.ToString("HH:mm", CultureInfo.InvariantCulture);
    }
}
