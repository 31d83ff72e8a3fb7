/*
 * Checks two static helpers on the real file system in a fresh folder from TestData: the Cleanup
 * purges, which must delete the five generated picture files and leave the video file, and Logger,
 * which must route each message to MyTV.log, MyTV.err or both.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace MyTV.Tests
{
    public class CleanupLoggerTests
    {
        public CleanupLoggerTests()
        {
            // xUnit builds a new instance for each test, so TestData.Init runs before every one.
            TestData.Init();
        }

        [Fact]
        public void Purges_RemoveOnlyTheirPictures_InEverySubfolder()
        {
            string[] written = { ".seriesbanner.jpg", ".seasonbanner.jpg", ".fanart.jpg", ".episodebanner.jpg", "-.bmp" };
            string sTVPath = TestData.NewFolder();
            foreach (string sFile in written)
                TestData.Write(sTVPath, "TV/Show_season_01/" + sFile, "");
            TestData.Write(sTVPath, "TV/Show_season_01/show.s01e01.avi", "");

            // Every purge gets the top path while the files sit two folders down, so passing
            // proves each purge walks subfolders.
            Cleanup.PurgeSeriesBanners(sTVPath);
            Cleanup.PurgeSeasonBanners(sTVPath);
            Cleanup.PurgeFanArt(sTVPath);
            Cleanup.PurgeEpisodeBanners(sTVPath);
            Cleanup.PurgeEpisodeSynopsisFiles(sTVPath);

            Assert.Equal(new[] { "show.s01e01.avi" }, Directory.GetFiles(Path.Combine(sTVPath, "TV/Show_season_01")).Select(Path.GetFileName));
        }

        [Fact]
        public void Log_WritesEveryLineToTheLog_AndErrorsToTheErrorFileToo()
        {
            string sLogs = Path.Combine(TestData.NewFolder(), "Logs");
            Logger.SetLogPath(sLogs);

            // The flag chooses the routing: false writes to MyTV.log only, true to both files, and
            // LogToErrFile writes to MyTV.err alone.
            Logger.Log("all well", false);
            Logger.Log("went wrong", true);
            Logger.LogToErrFile("error only");

            string sLog = File.ReadAllText(Path.Combine(sLogs, "MyTV.log"));
            string sErr = File.ReadAllText(Path.Combine(sLogs, "MyTV.err"));
            Assert.Contains("all well", sLog);
            Assert.Contains("went wrong", sLog);
            Assert.DoesNotContain("error only", sLog);
            Assert.DoesNotContain("all well", sErr);
            Assert.Contains("went wrong", sErr);
            Assert.Contains("error only", sErr);
        }
    }
}
