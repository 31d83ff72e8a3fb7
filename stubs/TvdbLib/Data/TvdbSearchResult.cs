// Stand-in for TvdbLib's search result (the TvdbLib client is served by no registry).
namespace TvdbLib.Data
{
    public class TvdbSearchResult
    {
        public int Id { get; set; }

        public string SeriesName { get; set; }
    }
}
