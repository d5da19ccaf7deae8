using System.Collections.Generic;
using SydeVan.Models;

namespace SydeVan.DTOs
{
    /// <summary>
    /// The stream-info API's answer for one channel: its played tracks, newest first.
    /// </summary>
    public class CurrentlyStreamingDto
    {
        public List<PlayedTrack> PlayedTracks { get; set; }
    }
}
