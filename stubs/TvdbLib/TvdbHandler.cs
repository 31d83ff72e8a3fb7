// Stand-in for TvdbLib's TvdbHandler (the TvdbLib client is served by no registry, and TheTVDB
// can't be reached here): it reads the service's XML from the local folder named by the
// environment variable TVDB_MIRROR and keeps what it loaded in the cache provider.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using TvdbLib.Cache;
using TvdbLib.Data;

namespace TvdbLib
{
    public class TvdbHandler
    {
        public class UpdateProgressEventArgs : EventArgs
        {
            public string CurrentUpdateDescription { get; set; }
        }

        public class UpdateFinishedEventArgs : EventArgs { }

        public delegate void UpdateProgressDelegate(UpdateProgressEventArgs _event);

        public delegate void UpdateFinishedDelegate(UpdateFinishedEventArgs _event);

        /// <summary>
        /// Raised by UpdateAllSeries after each cached series is reloaded.
        /// </summary>
        public event UpdateProgressDelegate UpdateProgressed;

        /// <summary>
        /// Raised by UpdateAllSeries once every cached series is reloaded.
        /// </summary>
        public event UpdateFinishedDelegate UpdateFinished;

        private ICacheProvider m_cacheProvider;
        private List<TvdbLanguage> m_languages;

        /// <summary>
        /// The characters that a search leaves out: all but letters, digits and spaces.
        /// </summary>
        private static readonly Regex m_notSearched = new Regex(@"[^\p{L}\p{N} ]");

        /// <summary>
        /// The local copy of the service needs no API key.
        /// </summary>
        public TvdbHandler(ICacheProvider cacheProvider, string sApiKey)
        {
            m_cacheProvider = cacheProvider;
        }

        /// <summary>
        /// The folder that holds the service's data.
        /// </summary>
        public static string Mirror
        {
            get
            {
                string sMirror = Environment.GetEnvironmentVariable("TVDB_MIRROR");
                if (string.IsNullOrEmpty(sMirror))
                    throw new InvalidOperationException("TVDB_MIRROR names no TheTVDB data folder.");
                return sMirror;
            }
        }

        public void InitCache()
        {
            m_cacheProvider.InitCache();
        }

        /// <summary>
        /// The service's languages, from the cache when they are there.
        /// </summary>
        public List<TvdbLanguage> Languages
        {
            get
            {
                if (m_languages == null)
                {
                    XElement data = m_cacheProvider.Load("languages");
                    if (data == null)
                    {
                        data = XElement.Load(Path.Combine(Mirror, "languages.xml"));
                        m_cacheProvider.Save("languages", data);
                    }

                    m_languages = new List<TvdbLanguage>();
                    foreach (XElement language in data.Elements("Language"))
                        m_languages.Add(new TvdbLanguage { Name = (string)language.Element("name"), Abbriviation = (string)language.Element("abbreviation") });
                }
                return m_languages;
            }
        }

        /// <summary>
        /// When UpdateAllSeries last ran; DateTime.MinValue when it never did.
        /// </summary>
        public DateTime GetLastUpdate()
        {
            XElement lastUpdate = m_cacheProvider.Load("lastupdate");
            return (lastUpdate == null) ? DateTime.MinValue : (DateTime)lastUpdate;
        }

        /// <summary>
        /// Reloads every cached series from the service.
        /// </summary>
        public void UpdateAllSeries()
        {
            foreach (string sName in m_cacheProvider.GetNames("series_"))
            {
                // Cache names are "series_<id>_<language>".
                string[] parts = sName.Split('_');
                XElement record = LoadSeriesRecord(Int32.Parse(parts[1]), parts[2]);
                m_cacheProvider.Save(sName, record);

                if (UpdateProgressed != null)
                    UpdateProgressed(new UpdateProgressEventArgs { CurrentUpdateDescription = "Updated " + (string)record.Element("Data").Element("Series").Element("SeriesName") });
            }

            m_cacheProvider.Save("lastupdate", new XElement("LastUpdate", DateTime.Now));
            if (UpdateFinished != null)
                UpdateFinished(new UpdateFinishedEventArgs());
        }

        public void ClearCache()
        {
            m_cacheProvider.ClearCache();
        }

        /// <summary>
        /// The series whose name in that language contains sName, ignoring case and the
        /// characters that are not letters, digits or spaces in both.
        /// </summary>
        public List<TvdbSearchResult> SearchSeries(string sName, TvdbLanguage language)
        {
            List<TvdbSearchResult> results = new List<TvdbSearchResult>();
            string[] folders = Directory.GetDirectories(Path.Combine(Mirror, "series"));
            Array.Sort(folders);
            string sQuery = m_notSearched.Replace(sName, "");

            foreach (string sFolder in folders)
            {
                string sFile = Path.Combine(sFolder, language.Abbriviation + ".xml");
                if (!File.Exists(sFile))
                    continue;

                XElement series = XElement.Load(sFile).Element("Series");
                string sSeriesName = (string)series.Element("SeriesName");
                if (m_notSearched.Replace(sSeriesName, "").IndexOf(sQuery, StringComparison.OrdinalIgnoreCase) >= 0)
                    results.Add(new TvdbSearchResult { Id = (int)series.Element("id"), SeriesName = sSeriesName });
            }
            return results;
        }

        /// <summary>
        /// The series from the cache when it is there, else from the service, and then cached.
        /// There are no actors in the data, so bLoadActors changes nothing.
        /// </summary>
        public TvdbSeries GetSeries(int iSeriesId, TvdbLanguage language, bool bLoadEpisodes, bool bLoadActors, bool bLoadBanners)
        {
            string sName = "series_" + iSeriesId + "_" + language.Abbriviation;
            XElement record = m_cacheProvider.Load(sName);
            if (record == null)
            {
                record = LoadSeriesRecord(iSeriesId, language.Abbriviation);
                m_cacheProvider.Save(sName, record);
            }

            XElement data = record.Element("Data");
            TvdbSeries series = new TvdbSeries { Id = (int)data.Element("Series").Element("id"), SeriesName = (string)data.Element("Series").Element("SeriesName") };

            if (bLoadEpisodes)
            {
                foreach (XElement episode in data.Elements("Episode"))
                {
                    DateTime firstAired;
                    DateTime.TryParse((string)episode.Element("FirstAired"), out firstAired);
                    string sImage = (string)episode.Element("filename");

                    series.Episodes.Add(new TvdbEpisode
                    {
                        SeasonNumber = (int)episode.Element("SeasonNumber"),
                        EpisodeNumber = (int)episode.Element("EpisodeNumber"),
                        EpisodeName = (string)episode.Element("EpisodeName"),
                        FirstAired = firstAired,
                        Overview = (string)episode.Element("Overview"),
                        Banner = string.IsNullOrEmpty(sImage) ? null : new TvdbEpisodeBanner { BannerPath = sImage }
                    });
                }
            }

            if (bLoadBanners)
            {
                foreach (XElement banner in record.Element("Banners").Elements("Banner"))
                {
                    string sPath = (string)banner.Element("BannerPath");
                    switch ((string)banner.Element("BannerType"))
                    {
                        case "series":
                            series.SeriesBanners.Add(new TvdbSeriesBanner { BannerPath = sPath });
                            break;
                        case "season":
                            series.SeasonBanners.Add(new TvdbSeasonBanner { BannerPath = sPath, Season = (int)banner.Element("Season") });
                            break;
                        case "fanart":
                            // BannerType2 holds the size, such as "1280x720".
                            string[] size = ((string)banner.Element("BannerType2")).Split('x');
                            series.FanartBanners.Add(new TvdbFanartBanner { BannerPath = sPath, Resolution = new Point(Int32.Parse(size[0]), Int32.Parse(size[1])) });
                            break;
                    }
                }
            }
            return series;
        }

        /// <summary>
        /// One series' record of the service: its data in that language and its banners.
        /// </summary>
        private XElement LoadSeriesRecord(int iSeriesId, string sLanguage)
        {
            string sFolder = Path.Combine(Path.Combine(Mirror, "series"), iSeriesId.ToString());
            return new XElement("Record",
                XElement.Load(Path.Combine(sFolder, sLanguage + ".xml")),
                XElement.Load(Path.Combine(sFolder, "banners.xml")));
        }
    }
}
