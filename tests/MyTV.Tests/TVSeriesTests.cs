/*
 * Exercises TVSeries against a TvdbHandler whose XML cache sits in a new folder for each test,
 * with English taken from the handler's language list. GetSeriesInfo looks a show up, then
 * GetSeriesBanner, GetSeasonInfo, GetSeasonFanart and GetEpisodes write the pictures into each
 * episode folder; Run calls them in that order. Chooser tests answer frmChooser dialogs through
 * TestData.WhenShown and give them an owner window whose handle already exists. Pictures are
 * compared by colour against images TestData holds.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TvdbLib;
using TvdbLib.Cache;
using TvdbLib.Data;
using Xunit;

namespace MyTV.Tests
{
    public class TVSeriesTests
    {
        TvdbHandler m_handler;
        TvdbLanguage m_english;

        public TVSeriesTests()
        {
            TestData.Init();
            // A new cache folder per test keeps series loaded by one test out of the next; the
            // handler ignores the empty API key.
            m_handler = new TvdbHandler(new XmlCacheProvider(TestData.NewFolder()), "");
            // Find returns null when no language has the code "en", and nothing here checks for
            // that.
            m_english = m_handler.Languages.Find(l => l.Abbriviation == "en");
        }

        TVSeries Show(string sShowName, bool bLoadAllEpisodes = false, bool bChoose = false, bool bOverwriteSeriesBanners = false)
        {
            // Of the long flag list this helper varies only load-all-episodes, the three flags
            // given bChoose and the series-overwrite flag; the fourth argument is the set of
            // characters not allowed in paths.
            return new TVSeries("", sShowName, @"\d+", "\\/:*?\"<>|", bLoadAllEpisodes, m_handler, m_english, true, "TV", true, false,
                false, false, false, bChoose, bChoose, bChoose, false, bOverwriteSeriesBanners, false, false, false, false);
        }

        /// <summary>
        /// Runs the Get... steps in frmMain's order over season 1.
        /// </summary>
        static int Run(TVSeries show, string sTVPath, bool bAutoMatch = true, frmMain owner = null)
        {
            int iSeriesID, iNoCDs;
            bool bFatalError;

            // Asserted so a failed lookup stops the test at once, since the later steps have no
            // series to work on.
            Assert.True(show.GetSeriesInfo(out iSeriesID, owner, out bFatalError, bAutoMatch));
            show.GetSeriesBanner();
            show.GetSeasonInfo(1);
            show.GetSeasonFanart();
            // Searches the whole TV folder for both patterns; the number of episode files handled
            // comes back through iNoCDs.
            show.GetEpisodes(Path.Combine(sTVPath, "TV"), out iNoCDs, "*.avi,*.mkv", "", true);
            return iNoCDs;
        }

        [Fact]
        public void AutoMatch_IgnoresBadPathChars_AndWritesTheFivePictures()
        {
            string sTVPath = TestData.TVPath("Harbour_season_01/Harbour.S01E02.avi", "Harbour_season_01/sub/Harbour.S01E03.mkv");
            int iSeriesID;
            bool bFatalError;

            TVSeries show = Show("Harbour");
            Assert.True(show.GetSeriesInfo(out iSeriesID, null, out bFatalError, true));
            // The handler's data gives Harbour the id 2.
            Assert.Equal(2, iSeriesID);
            Assert.True(show.GetSeriesBanner());
            Assert.True(show.GetSeasonInfo(1));
            Assert.True(show.GetSeasonFanart());
            int iNoCDs;
            Assert.True(show.GetEpisodes(Path.Combine(sTVPath, "TV"), out iNoCDs, "*.avi,*.mkv", "", true));
            Assert.Equal(2, iNoCDs);

            // The nested "sub" folder holding the .mkv gets all five pictures, so GetEpisodes
            // reaches subfolders and every listed pattern.
            string sFolder = Path.Combine(sTVPath, "TV/Harbour_season_01/sub");
            TestData.AssertColour(TestData.SeriesBanner1, Path.Combine(sFolder, ".seriesbanner.jpg"));
            TestData.AssertColour(TestData.SeasonBanner, Path.Combine(sFolder, ".seasonbanner.jpg"));
            TestData.AssertColour(TestData.Fanart720, Path.Combine(sFolder, ".fanart.jpg"));
            TestData.AssertColour(TestData.EpisodeImages[2], Path.Combine(sFolder, ".episodebanner.jpg"));
            using (System.Drawing.Image synopsis = System.Drawing.Image.FromFile(Path.Combine(sFolder, "-.bmp")))
                Assert.Equal(new System.Drawing.Size(1280, 720), synopsis.Size);
        }

        [Fact]
        public void ShowNotFound_OrLookupFailing()
        {
            int iSeriesID;
            bool bFatalError;

            Assert.False(Show("Nowhere").GetSeriesInfo(out iSeriesID, null, out bFatalError, true));
            Assert.Equal(-1, iSeriesID);
            Assert.False(bFatalError);

            // With a null language the lookup fails hard: false with bFatalError set, unlike an
            // unknown show, which gives false, -1 and no fatal error.
            TVSeries failing = new TVSeries("", "Harbour", @"\d+", "", false, m_handler, null, true, "TV", true, false,
                false, false, false, false, false, false, false, false, false, false, false, false);
            Assert.False(failing.GetSeriesInfo(out iSeriesID, null, out bFatalError, true));
            Assert.True(bFatalError);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FilesWithoutNumbers_TakeTheFreeEpisodes_OnlyWithLoadAllEpisodes(bool bLoadAllEpisodes)
        {
            // Only a.avi names its season and episode; extra.avi and more.avi take free episodes
            // only when all episodes are loaded, so the count is 3 instead of 1.
            string sTVPath = TestData.TVPath("Harbour_season_01/a/Harbour.S01E01.avi", "Harbour_season_01/b/extra.avi", "Harbour_season_01/c/more.avi");

            Assert.Equal(bLoadAllEpisodes ? 3 : 1, Run(Show("Harbour", bLoadAllEpisodes), sTVPath));

            string sFolder = Path.Combine(sTVPath, "TV/Harbour_season_01/c");
            Assert.Equal(bLoadAllEpisodes, File.Exists(Path.Combine(sFolder, "-.bmp")));
            if (bLoadAllEpisodes)
                TestData.AssertColour(TestData.EpisodeImages[2], Path.Combine(sFolder, ".episodebanner.jpg"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FileAlreadyThere_IsReplacedOnlyWithItsOverwriteFlag(bool bOverwrite)
        {
            string sTVPath = TestData.TVPath("Harbour_season_01/Harbour.S01E01.avi", "Harbour_season_01/.seriesbanner.jpg");
            string sBanner = Path.Combine(sTVPath, "TV/Harbour_season_01/.seriesbanner.jpg");

            // The banner already there is empty; only the overwrite flag replaces it with a
            // non-empty picture.
            Run(Show("Harbour", false, false, bOverwrite), sTVPath);

            Assert.Equal(bOverwrite, new FileInfo(sBanner).Length > 0);
        }

        [Fact]
        public void Chooser_WritesThePicturePicked()
        {
            string sTVPath = TestData.TVPath("Harbour_season_01/Harbour.S01E01.avi");
            // Picks the last item each time: the series "Har:bour", then each kind's last picture.
            for (int i = 0; i < 4; i++)
                TestData.WhenShown("frmChooser", PickLast);

            using (frmMain owner = new frmMain())
            {
                // Reading Handle creates the window without showing it, so the owner exists as a
                // native window before any chooser opens over it.
                IntPtr handle = owner.Handle;
                // AutoMatch is off and the choose flags are on, so a chooser opens for the series
                // and for each of the three picture kinds; the one episode file gives 1.
                Assert.Equal(1, Run(Show("Harbour", false, true), sTVPath, false, owner));
            }
            // The last series banner is written, not SeriesBanner1, which auto-match writes in the
            // first test.
            TestData.AssertColour(TestData.SeriesBanner2, Path.Combine(sTVPath, "TV/Harbour_season_01/.seriesbanner.jpg"));
        }

        [Fact]
        public void ChooserCancelled_FindsNothing()
        {
            int iSeriesID;
            bool bFatalError;
            // Cancelling the series chooser counts as not found: false, -1 and no fatal error.
            TestData.WhenShown("frmChooser", form => ((Button)form.CancelButton).PerformClick());

            using (frmMain owner = new frmMain())
            {
                IntPtr handle = owner.Handle;
                Assert.False(Show("Harbour").GetSeriesInfo(out iSeriesID, owner, out bFatalError, false));
            }
            Assert.Equal(-1, iSeriesID);
            Assert.False(bFatalError);
        }

        static void PickLast(Form chooser)
        {
            // Controls["lstItems"] looks only at the form's direct children, unlike Find in the
            // other test classes.
            ListBox items = (ListBox)chooser.Controls["lstItems"];
            items.SelectedIndex = items.Items.Count - 1;
            ((Button)chooser.AcceptButton).PerformClick();
        }
    }
}
