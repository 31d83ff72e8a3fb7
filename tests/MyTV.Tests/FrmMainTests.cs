/*
 * Drives the main window as a user would: each test writes the settings, opens frmMain, fills
 * controls found by name, clicks buttons or menu items, and pumps messages until a run posts its
 * closing log line. Modal dialogs are answered by callbacks registered with TestData.WhenShown
 * before the click that opens them, since the click returns only once the dialog closes. The
 * assertions read the log list, the pictures written under the path's "TV" folder, the log files
 * and the saved settings. Start creates m_main and Dispose releases it after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MyTV.Tests
{
    /// <summary>
    /// The jobs, run through the main window as a user runs them.
    /// </summary>
    public class FrmMainTests : IDisposable
    {
        /// <summary>
        /// The five picture names a processed episode folder is expected to end up with.
        /// </summary>
        static readonly string[] Written = { ".seriesbanner.jpg", ".seasonbanner.jpg", ".fanart.jpg", ".episodebanner.jpg", "-.bmp" };

        frmMain m_main;

        public FrmMainTests()
        {
            TestData.Init();
        }

        public void Dispose()
        {
            if (m_main != null)
                m_main.Dispose();
        }

        /// <summary>
        /// Written before frmMain is built, so the window starts from these values and not from
        /// whatever an earlier test saved.
        /// </summary>
        void Start(bool bUseSeasonFolders = true, bool bRandom = false)
        {
            Properties.Settings.Default.UseSeasonFolders = bUseSeasonFolders;
            Properties.Settings.Default.RecurseFolders = true;
            Properties.Settings.Default.AutoMatch = true;
            Properties.Settings.Default.LoadAllEpisodes = false;
            Properties.Settings.Default.UseRandomSeriesBanners = bRandom;
            Properties.Settings.Default.Language = "en";
            m_main = new frmMain();
            m_main.Show();
        }

        /// <summary>
        /// Searches the whole control tree, so nested controls are found; with no match the empty
        /// array makes the index throw IndexOutOfRangeException.
        /// </summary>
        T Find<T>(Control parent, string sName) where T : Control
        {
            return (T)parent.Controls.Find(sName, true)[0];
        }

        /// <summary>
        /// Reaches only top-level menu items; Exit sits in a drop-down and is clicked through
        /// DropDownItems instead.
        /// </summary>
        void Click(string sMenuItem)
        {
            m_main.MainMenuStrip.Items[sMenuItem].PerformClick();
        }

        /// <summary>
        /// Presses Go on the TV path, and Stop at once with bStop; the lines the run logged.
        /// </summary>
        string[] Go(string sTVPath, bool bStop = false)
        {
            // Counting first lets both the wait and the returned lines ignore what earlier runs in
            // the same window logged.
            int iBefore = m_main.lstLog.Items.Count;
            Find<TextBox>(m_main, "txtTVPath").Text = sTVPath;
            Find<Button>(m_main, "btnGo").PerformClick();
            // Stop is pressed straight after Go with no message pumping between, so the request
            // lands before the run gets far.
            if (bStop)
                Find<Button>(m_main, "btnStop").PerformClick();

            // The run counts as over only when a new line exists, Go is enabled again and the last
            // line ends with one of these; a stopped run, for example, ends on "-> Aborted By User
            // Request.".
            string[] endings = { "-> Finished !", "-> Aborted By User Request.", "-> Failed." };
            TestData.PumpUntil(() => m_main.lstLog.Items.Count > iBefore && Find<Button>(m_main, "btnGo").Enabled
                && endings.Any(((string)m_main.lstLog.Items[m_main.lstLog.Items.Count - 1]).EndsWith));
            // The cast assumes the log list holds only strings.
            return m_main.lstLog.Items.Cast<string>().Skip(iBefore).ToArray();
        }

        [Fact]
        public void Start_ShowsThePictures_AndTheSettingsListTheLanguages()
        {
            Start();
            // Both the form's background and pictureBox1 must have an image once the window is
            // shown.
            Assert.NotNull(m_main.BackgroundImage);
            Assert.NotNull(Find<PictureBox>(m_main, "pictureBox1").Image);

            string sLanguages = null;
            TestData.WhenShown("MyTVSettings", form =>
            {
                ComboBox languages = Find<ComboBox>(form, "cbbLanguage");
                sLanguages = string.Join(",", languages.Items.Cast<object>()) + ": " + languages.Text;
                ((Button)form.CancelButton).PerformClick();
            });
            Click("settingsToolStripMenuItem");
            // The dialog must list the handler's languages by name in their order and show English
            // selected, since the saved language code is "en".
            Assert.Equal("English,Deutsch: English", sLanguages);
        }

        /// <summary>
        /// Opens the settings, ticks Load All Season Episodes and presses OK or Cancel; whether
        /// it was ticked when the dialog opened.
        /// </summary>
        bool TickLoadAllEpisodes(bool bOK)
        {
            // Reports the box's state before ticking, so the next call shows whether this call's
            // OK or Cancel kept the tick.
            bool bWasTicked = false;
            TestData.WhenShown("MyTVSettings", form =>
            {
                CheckBox loadAll = Find<CheckBox>(form, "chkLoadAllEpisodes");
                bWasTicked = loadAll.Checked;
                loadAll.Checked = true;
                ((Button)(bOK ? form.AcceptButton : form.CancelButton)).PerformClick();
            });
            Click("settingsToolStripMenuItem");
            return bWasTicked;
        }

        [Fact]
        public void Settings_KeepAChangeOnOK_AndDropItOnCancel()
        {
            Start();

            // Start left the box unticked; Cancel must drop the tick, so the following OK call
            // still sees it unticked, and the Cancel after that sees the tick OK kept.
            TickLoadAllEpisodes(false);
            Assert.False(TickLoadAllEpisodes(true));
            Assert.True(TickLoadAllEpisodes(false));

            // Reload rereads the stored settings, proving OK saved the change to disk and left
            // Language as it was.
            Properties.Settings.Default.Reload();
            Assert.True(Properties.Settings.Default.LoadAllEpisodes);
            Assert.Equal("en", Properties.Settings.Default.Language);
        }

        [Fact]
        public void Go_OverSeasonFolders_WritesThePictures_AndGoesOnPastAnUnknownShow()
        {
            // Harbour is in the data and Nowhere is not: the run must log the miss, process
            // Harbour's one episode and still finish.
            string sTVPath = TestData.TVPath("Harbour_season_01/Harbour.S01E01.avi", "Nowhere_season_01/Nowhere.S01E01.avi");
            Start();

            string[] lines = Go(sTVPath);

            Assert.Contains(lines, line => line.EndsWith("-> Could Not Find Information For Show: Nowhere"));
            Assert.Contains(lines, line => line.EndsWith(" -- Processed 1 Episodes."));
            Assert.EndsWith("-> Finished !", lines.Last());
            foreach (string sFile in Written)
                Assert.True(File.Exists(Path.Combine(sTVPath, "TV/Harbour_season_01/" + sFile)), sFile);
            // The run also writes dune_folder.txt at the root of the TV path and logs to both
            // files.
            Assert.True(File.Exists(Path.Combine(sTVPath, "dune_folder.txt")));
            Assert.Contains(sTVPath, File.ReadAllText(Path.Combine(Constants.Logs, "MyTV.log")));
            Assert.Contains("Could Not Find Information For Show: Nowhere", File.ReadAllText(Path.Combine(Constants.Logs, "MyTV.err")));
        }

        [Fact]
        public void Go_OverReleaseNamedFiles_WritesThePictures_AndSkipsNamesThatFail()
        {
            // Start(false) turns season folders off, so each file's own name supplies show, season
            // and episode; garbage.avi cannot be parsed and is skipped.
            string sTVPath = TestData.TVPath("a/Harbour.S01E02.720p.HDTV.avi", "b/garbage.avi");
            Start(false);

            string[] lines = Go(sTVPath);

            Assert.Contains(lines, line => line.EndsWith("-> Failed To Parse: garbage.avi Skipped"));
            foreach (string sFile in Written)
                Assert.True(File.Exists(Path.Combine(sTVPath, "TV/a/" + sFile)), sFile);
            TestData.AssertColour(TestData.EpisodeImages[1], Path.Combine(sTVPath, "TV/a/.episodebanner.jpg"));
        }

        [Fact]
        public void Go_OnAMissingTVPath_SaysSo_AndUnlocksTheControls()
        {
            Start();
            // The missing path raises a message box, which the callback closes so the run can
            // carry on to its closing line.
            TestData.WhenShown("MessageBoxForm", form => form.Close());

            string[] lines = Go("/no/such/path");

            Assert.EndsWith("-> Failed.", lines.Last());
            Assert.EndsWith("-> Failed.", File.ReadAllLines(Path.Combine(Constants.Logs, "MyTV.err")).Last());
            // A failed run must still re-enable the path box along with Go.
            Assert.True(Find<TextBox>(m_main, "txtTVPath").Enabled);
        }

        [Fact]
        public void Stop_AbortsTheRun()
        {
            string sTVPath = TestData.TVPath("Harbour_season_01/Harbour.S01E01.avi");
            Start();

            string[] lines = Go(sTVPath, true);

            Assert.EndsWith("-> Aborted By User Request.", lines.Last());
            // No "Processing Series" line means the stop took effect before any series work.
            Assert.DoesNotContain(lines, line => line.Contains("Processing Series"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ForceOverwriteOrRandom_PurgesThePictures_AndWritesThemAnew(bool bRandom)
        {
            // The existing banner is expected to be empty, so a length above zero afterwards means
            // it was purged and written anew.
            string sTVPath = TestData.TVPath("Harbour_season_01/Harbour.S01E01.avi", "Harbour_season_01/.seriesbanner.jpg");
            Start(true, bRandom);
            // Overwrite is ticked only in the non-random case, so each case reaches the purge
            // through a different setting.
            Find<CheckBox>(m_main, "chkOverwriteSeries").Checked = !bRandom;

            string[] lines = Go(sTVPath);

            Assert.Contains(lines, line => line.EndsWith("-> Purging Series Banners .."));
            Assert.True(new FileInfo(Path.Combine(sTVPath, "TV/Harbour_season_01/.seriesbanner.jpg")).Length > 0);
        }

        [Fact]
        public void Cache_UpdatesOnTheFirstGo_NotWithin24Hours_AndAgainOnceCleared()
        {
            string sTVPath = TestData.TVPath("Harbour_season_01/Harbour.S01E01.avi");
            Start();
            // Clearing first makes the next Go refresh the cache; a second Go straight after falls
            // within 24 hours and must not.
            Find<Button>(m_main, "btnClearCache").PerformClick();

            string[] lines = Go(sTVPath);
            Assert.Contains(lines, line => line.EndsWith("-> Updating Cache, Please Wait ..."));
            Assert.Contains(lines, line => line.EndsWith("-> Cache Update Finished."));
            Assert.DoesNotContain(Go(sTVPath), line => line.Contains("Updating Cache"));

            Find<Button>(m_main, "btnClearCache").PerformClick();
            // Clearing must leave the XML cache folder with no files.
            Assert.Empty(Directory.GetFiles(Constants.XMLCache));
            Assert.Contains(Go(sTVPath), line => line.Contains("Updating Cache"));
        }

        [Fact]
        public void About_ShowsTheVersion_AndExitSavesTheSettings()
        {
            Start();
            string sVersion = null;
            TestData.WhenShown("AboutBox", form =>
            {
                sVersion = Find<Label>(form, "lblVersion").Text;
                ((Button)form.AcceptButton).PerformClick();
            });
            Click("aboutToolStripMenuItem");
            Assert.StartsWith("Version 1.0.0", sVersion);

            // Typed but not saved here; only Exit should store it, which Reload then reads back.
            Find<TextBox>(m_main, "txtTVPath").Text = "/saved/on/exit";
            ((ToolStripMenuItem)m_main.MainMenuStrip.Items["fileToolStripMenuItem"]).DropDownItems["exitToolStripMenuItem"].PerformClick();
            // Exit is asynchronous to the test, so it waits until the window is hidden before
            // reading the settings.
            TestData.PumpUntil(() => !m_main.Visible);
            Properties.Settings.Default.Reload();
            Assert.Equal("/saved/on/exit", Properties.Settings.Default.TVPath);
        }
    }
}
