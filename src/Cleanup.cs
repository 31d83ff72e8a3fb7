/*
 * Deletes generated artwork and synopsis files from a TV library tree. Each of the five methods
 * runs the same two steps with its own search pattern: Directory.GetFiles collects every match
 * under sTVPath at any depth, then each file is deleted in turn.
 */
using System.IO;
using System.Windows.Forms;

namespace MyTV
{
	static class Cleanup
    {
        public static void PurgeSeriesBanners(string sTVPath)
        {
            string[] files;

            // A missing sTVPath makes GetFiles throw before anything is deleted.
            files = Directory.GetFiles(sTVPath, ".seriesbanner.jpg", SearchOption.AllDirectories);

            // A failed delete throws out of the loop and leaves the later matches in place.
            foreach (string sFile in files)
                File.Delete(sFile);
        }

        public static void PurgeFanArt(string sTVPath)
        {
            string[] files;

            files = Directory.GetFiles(sTVPath, ".fanart.jpg", SearchOption.AllDirectories);

            foreach (string sFile in files)
                File.Delete(sFile);
        }

        public static void PurgeSeasonBanners(string sTVPath)
        {
            string[] files;

            files = Directory.GetFiles(sTVPath, ".seasonbanner.jpg", SearchOption.AllDirectories);

            foreach (string sFile in files)
                File.Delete(sFile);
        }

        public static void PurgeEpisodeBanners(string sTVPath)
        {
            string[] files;

            files = Directory.GetFiles(sTVPath, ".episodebanner.jpg", SearchOption.AllDirectories);

            foreach (string sFile in files)
                File.Delete(sFile);
        }

        public static void PurgeEpisodeSynopsisFiles(string sTVPath)
        {
            string[] files;

            files = Directory.GetFiles(sTVPath, "-.bmp", SearchOption.AllDirectories);

            foreach (string sFile in files)
                File.Delete(sFile);
        }
	}
}
