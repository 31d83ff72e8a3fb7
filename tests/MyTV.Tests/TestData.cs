using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Logger, the settings and the TheTVDB data folder are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyTV.Tests
{
    /// <summary>
    /// The tests' own TheTVDB data, and helpers to drive the forms. Each picture has its own
    /// colour, so a test can tell which one was written.
    /// </summary>
    static class TestData
    {
        public static readonly Color SeriesBanner1 = Color.Red, SeriesBanner2 = Color.Blue, SeasonBanner = Color.Lime;
        public static readonly Color Fanart720 = Color.Yellow, Fanart1080 = Color.Cyan;
        public static readonly Color[] EpisodeImages = { Color.Magenta, Color.Orange, Color.White };

        /// <summary>
        /// Two series that a search for "Harbour" finds: "Old Harbour" first, with nothing
        /// else, and "Har:bour", whose name less the bad path characters is "Harbour", with
        /// season 1 of three episodes and all its pictures.
        /// </summary>
        static TestData()
        {
            string sRoot = NewFolder();
            Environment.SetEnvironmentVariable("TVDB_MIRROR", sRoot);

            Write(sRoot, "languages.xml", "<Languages><Language><id>7</id><name>English</name><abbreviation>en</abbreviation></Language>"
                + "<Language><id>14</id><name>Deutsch</name><abbreviation>de</abbreviation></Language></Languages>");
            Write(sRoot, "series/1/en.xml", "<Data><Series><id>1</id><SeriesName>Old Harbour</SeriesName></Series></Data>");
            Write(sRoot, "series/1/banners.xml", "<Banners/>");

            string sEpisodes = "";
            for (int i = 1; i <= 3; i++)
            {
                sEpisodes += "<Episode><SeasonNumber>1</SeasonNumber><EpisodeNumber>" + i + "</EpisodeNumber><EpisodeName>Part " + i
                    + "</EpisodeName><FirstAired>2001-01-0" + i + "</FirstAired><Overview>Overview " + i + "</Overview><filename>e" + i + ".png</filename></Episode>";
                Picture(sRoot, "e" + i + ".png", EpisodeImages[i - 1]);
            }
            Write(sRoot, "series/2/en.xml", "<Data><Series><id>2</id><SeriesName>Har:bour</SeriesName></Series>" + sEpisodes + "</Data>");
            Write(sRoot, "series/2/banners.xml", "<Banners>" + Banner("s1.png", "series", "graphical", SeriesBanner1, sRoot)
                + Banner("s2.png", "series", "graphical", SeriesBanner2, sRoot) + Banner("season.png", "season", "season", SeasonBanner, sRoot, 1)
                + Banner("f720.png", "fanart", "1280x720", Fanart720, sRoot) + Banner("f1080.png", "fanart", "1920x1080", Fanart1080, sRoot) + "</Banners>");
        }

        /// <summary>
        /// Makes sure the data is written, and gives Logger a list box of its own.
        /// </summary>
        public static void Init()
        {
            Logger.SetListBox(new ListBox());
        }

        public static string NewFolder()
        {
            string sFolder = Path.Combine(Path.GetTempPath(), "MyTV.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sFolder);
            return sFolder;
        }

        /// <summary>
        /// A new TV path whose TV folder holds the given (empty) media files.
        /// </summary>
        public static string TVPath(params string[] mediaFiles)
        {
            string sTVPath = NewFolder();
            Directory.CreateDirectory(Path.Combine(sTVPath, "TV"));
            foreach (string sFile in mediaFiles)
                Write(Path.Combine(sTVPath, "TV"), sFile, "");
            return sTVPath;
        }

        public static void Write(string sFolder, string sFile, string sText)
        {
            string sPath = Path.Combine(sFolder, sFile);
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            File.WriteAllText(sPath, sText);
        }

        static string Banner(string sPath, string sType, string sType2, Color colour, string sRoot, int iSeason = 0)
        {
            Picture(sRoot, sPath, colour);
            return "<Banner><BannerPath>" + sPath + "</BannerPath><BannerType>" + sType + "</BannerType><BannerType2>" + sType2
                + "</BannerType2><Season>" + iSeason + "</Season></Banner>";
        }

        static void Picture(string sRoot, string sPath, Color colour)
        {
            using (Bitmap picture = new Bitmap(16, 9))
            {
                using (Graphics g = Graphics.FromImage(picture))
                    g.Clear(colour);
                Directory.CreateDirectory(Path.Combine(sRoot, "banners"));
                picture.Save(Path.Combine(Path.Combine(sRoot, "banners"), sPath), ImageFormat.Png);
            }
        }

        /// <summary>
        /// Asserts that the picture's middle has the colour (JPEG shifts it a little).
        /// </summary>
        public static void AssertColour(Color expected, string sFile)
        {
            using (Bitmap picture = new Bitmap(sFile))
            {
                Color actual = picture.GetPixel(picture.Width / 2, picture.Height / 2);
                Assert.True(Math.Abs(actual.R - expected.R) + Math.Abs(actual.G - expected.G) + Math.Abs(actual.B - expected.B) < 90,
                    "Expected " + expected + " in " + sFile + ", found " + actual);
            }
        }

        /// <summary>
        /// Runs the form's messages until done() holds, for 30 seconds at most.
        /// </summary>
        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "Timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static List<Form> s_answered = new List<Form>();

        /// <summary>
        /// Hands the next form of that type name that opens to answer, on the form's own thread.
        /// </summary>
        public static void WhenShown(string sTypeName, Action<Form> answer)
        {
            int iAnswered = 0;
            System.Threading.Timer timer = null;
            timer = new System.Threading.Timer(delegate
            {
                Form[] forms;
                try
                {
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    return; // the list changed meanwhile: the next tick looks again
                }
                foreach (Form form in forms)
                {
                    if (form.GetType().Name != sTypeName || !form.Visible || !form.IsHandleCreated)
                        continue;
                    lock (s_answered)
                    {
                        // Each form is answered once, by the first answer waiting.
                        if (s_answered.Contains(form) || Interlocked.Exchange(ref iAnswered, 1) == 1)
                            return;
                        s_answered.Add(form);
                    }
                    timer.Dispose();
                    form.BeginInvoke(new Action(() => answer(form)));
                    return;
                }
            }, null, 100, 100);
        }
    }
}
