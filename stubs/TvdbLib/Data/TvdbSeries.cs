// Stand-in for TvdbLib's series record (the TvdbLib client is served by no registry).
using System.Collections.Generic;

namespace TvdbLib.Data
{
    public class TvdbSeries
    {
        public int Id { get; set; }

        public string SeriesName { get; set; }

        public List<TvdbEpisode> Episodes = new List<TvdbEpisode>();

        public List<TvdbSeriesBanner> SeriesBanners = new List<TvdbSeriesBanner>();

        public List<TvdbSeasonBanner> SeasonBanners = new List<TvdbSeasonBanner>();

        public List<TvdbFanartBanner> FanartBanners = new List<TvdbFanartBanner>();
    }
}
