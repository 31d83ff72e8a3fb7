// Stand-in for TvdbLib's episode record (the TvdbLib client is served by no registry).
using System;

namespace TvdbLib.Data
{
    public class TvdbEpisode
    {
        public int SeasonNumber { get; set; }

        public int EpisodeNumber { get; set; }

        public string EpisodeName { get; set; }

        public DateTime FirstAired { get; set; }

        public string Overview { get; set; }

        /// <summary>
        /// The episode's image; null when the episode has none.
        /// </summary>
        public TvdbEpisodeBanner Banner { get; set; }
    }
}
