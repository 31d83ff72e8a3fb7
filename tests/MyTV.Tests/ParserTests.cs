/*
 * Checks Parser.ParseMediaFileName on release-style file names: with an SxxEyy part it returns
 * true and fills show name, season, episode, resolution, type and the multi-episode count, and
 * without one it returns false and names the show "Unknown".
 */
using Xunit;

namespace MyTV.Tests
{
    public class ParserTests
    {
        [Fact]
        public void ReleaseName_GivesShowSeasonEpisodeResolutionAndType()
        {
            string sName, sResolution, sType;
            int iSeason, iEpisode, iNumEpisodes;
            bool bMulti, bSpecial;

            // The empty token of ".." stays empty in the name.
            Assert.True(Parser.ParseMediaFileName("show..name.S01E02.720p.HDTV.mkv", @"\d+", out sName, out iSeason, out iEpisode, out sResolution, out sType, out bMulti, out iNumEpisodes, out bSpecial));
            // Dots become spaces and each word gets a capital, so "show..name" gives "Show  Name"
            // with two spaces.
            Assert.Equal("Show  Name", sName);
            Assert.Equal(1, iSeason);
            Assert.Equal(2, iEpisode);
            Assert.Equal("720p", sResolution);
            // The type is lower-cased: "HDTV" comes back as "hdtv".
            Assert.Equal("hdtv", sType);
            Assert.False(bMulti);
            Assert.Equal(1, iNumEpisodes);
        }

        [Fact]
        public void MultiEpisodeName_CountsItsEpisodes()
        {
            string sName, sResolution, sType;
            int iSeason, iEpisode, iNumEpisodes;
            bool bMulti, bSpecial;

            // "E05E06" yields the first episode, 5, with the multi flag set and a count of 2.
            Assert.True(Parser.ParseMediaFileName("Show.S02E05E06.avi", @"\d+", out sName, out iSeason, out iEpisode, out sResolution, out sType, out bMulti, out iNumEpisodes, out bSpecial));
            Assert.Equal("Show", sName);
            Assert.Equal(5, iEpisode);
            Assert.True(bMulti);
            Assert.Equal(2, iNumEpisodes);
        }

        [Fact]
        public void NameWithoutSeasonAndEpisode_Fails()
        {
            string sName, sResolution, sType;
            int iSeason, iEpisode, iNumEpisodes;
            bool bMulti, bSpecial;

            // A resolution alone is not enough; the season and episode part is required.
            Assert.False(Parser.ParseMediaFileName("Show.Name.1080p.mkv", @"\d+", out sName, out iSeason, out iEpisode, out sResolution, out sType, out bMulti, out iNumEpisodes, out bSpecial));
            Assert.Equal("Unknown", sName);
        }
    }
}
