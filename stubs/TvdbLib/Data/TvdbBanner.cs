// Stand-in for TvdbLib's banner records (the TvdbLib client is served by no registry).
using System;
using System.Drawing;
using System.IO;

namespace TvdbLib.Data
{
    /// <summary>
    /// A picture of the service, under its banners folder.
    /// </summary>
    public class TvdbBanner
    {
        public string BannerPath { get; set; }

        /// <summary>
        /// The picture, once LoadBanner has succeeded.
        /// </summary>
        public Image BannerImage { get; private set; }

        /// <summary>
        /// Reads the picture from the service; false when it can't be had.
        /// </summary>
        public bool LoadBanner()
        {
            try
            {
                byte[] data = File.ReadAllBytes(Path.Combine(Path.Combine(TvdbHandler.Mirror, "banners"), BannerPath));
                BannerImage = Image.FromStream(new MemoryStream(data));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class TvdbSeriesBanner : TvdbBanner { }

    public class TvdbEpisodeBanner : TvdbBanner { }

    public class TvdbSeasonBanner : TvdbBanner
    {
        public int Season { get; set; }
    }

    public class TvdbFanartBanner : TvdbBanner
    {
        /// <summary>
        /// Width and height the picture is made for, such as 1280 x 720.
        /// </summary>
        public Point Resolution { get; set; }
    }
}
