/*
 * Checks TVPath, which finds the "TV" folder under a TV path and hands out one show per
 * GetTVSeries call until it returns false. The season-folder constructor counts the top folders
 * and writes dune_folder.txt; the file constructor takes a file pattern and parses each matching
 * name. Both throw a plain Exception with a fixed message when a folder is absent.
 */
using System;
using System.IO;
using Xunit;

namespace MyTV.Tests
{
    public class TVPathTests
    {
        public TVPathTests()
        {
            TestData.Init();
        }

        [Fact]
        public void SeasonFolders_GiveShowAndSeason_AndSkipOtherFolders()
        {
            string sTVPath = TestData.TVPath("Harbour_season_02/a.avi", "extras/b.avi");
            string sTopMediaPath, sFolder, sShow, sResolution, sType, sMediaFile;
            int iNumSeries, iSeason, iEpisode;

            // The count includes "extras", which has no season, so two folders give 2.
            TVPath tvPath = new TVPath(sTVPath, @"\d+", out sTopMediaPath, out iNumSeries, "TV");

            Assert.Equal(2, iNumSeries);
            Assert.True(File.Exists(Path.Combine(sTVPath, "dune_folder.txt")));
            // "Harbour_season_02" yields the show "Harbour" and season 2.
            Assert.True(tvPath.GetTVSeries(out sFolder, out sShow, out iSeason, out iEpisode, out sResolution, out sType, out sMediaFile));
            Assert.Equal("Harbour", sShow);
            Assert.Equal(2, iSeason);
            // "extras" has no season: it is logged and skipped.
            Assert.False(tvPath.GetTVSeries(out sFolder, out sShow, out iSeason, out iEpisode, out sResolution, out sType, out sMediaFile));
        }

        [Fact]
        public void FileMode_ParsesEachFile_AndSkipsNamesThatFail()
        {
            string sTVPath = TestData.TVPath("a/junk.avi", "b/Harbour.S01E03.avi", "c/notes.txt");
            // Outside the TV folder: not a show's file.
            TestData.Write(sTVPath, "Films/Harbour.S01E04.avi", "");
            string sTopMediaPath, sFolder, sShow, sResolution, sType, sMediaFile;
            int iSeason, iEpisode;

            // Only files matching "*.avi" under TV are taken, so notes.txt is never seen; junk.avi
            // fails to parse and is passed over inside the same call that returns Harbour.
            TVPath tvPath = new TVPath(sTVPath, @"\d+", out sTopMediaPath, "*.avi", true, "TV");

            Assert.True(tvPath.GetTVSeries(out sFolder, out sShow, out iSeason, out iEpisode, out sResolution, out sType, out sMediaFile));
            Assert.Equal("Harbour", sShow);
            Assert.Equal(3, iEpisode);
            Assert.Equal("Harbour.S01E03.avi", Path.GetFileName(sMediaFile));
            Assert.False(tvPath.GetTVSeries(out sFolder, out sShow, out iSeason, out iEpisode, out sResolution, out sType, out sMediaFile));
        }

        [Fact]
        public void MissingFolders_Throw()
        {
            string sTopMediaPath;
            int iNumSeries;

            // Assert.Throws demands the exact type, so these must be Exception itself, not a
            // subclass.
            Exception e = Assert.Throws<Exception>(() => new TVPath(TestData.NewFolder(), @"\d+", out sTopMediaPath, out iNumSeries, "TV"));
            Assert.Equal("Missing 'TV' folder.", e.Message);
            e = Assert.Throws<Exception>(() => new TVPath("/no/such/path", @"\d+", out sTopMediaPath, "*.avi", true, "TV"));
            Assert.Equal("TV path is invalid.", e.Message);
        }
    }
}
