/*
 * Finds a show on TheTVDB and writes its pictures and episode synopses into the folders of the
 * matching media files. GetSeriesInfo must succeed first, because it stores the owner form and the
 * loaded series that every later call reads. GetSeriesBanner, GetSeasonInfo and GetSeasonFanart
 * each pick one loaded banner through PickBanner and keep it in a field. GetSeasonInfo also sets
 * the season that GetEpisodes and DrawSynopsis use, so it must run before GetEpisodes. GetEpisodes
 * matches each media file to episode numbers, then calls WriteFiles once per file, which saves the
 * kept banners, the episode image and a drawn synopsis.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using TvdbLib;
using TvdbLib.Data;

namespace MyTV
{
    //*****************************************************************************************
    //	One show, and season, of a run
    //*****************************************************************************************
    /// <summary>
    /// Looks the show up on TheTVDB, loads its series banner, season banner and fanart, and
    /// writes them with each episode's image and synopsis beside the media files.
    /// </summary>
    class TVSeries
    {
        string m_sShowName;
        /// <summary>
        /// Passed to Parser.ParseMediaFileName to read season and episode numbers from each media
        /// file name.
        /// </summary>
        string m_sRegEx;
        /// <summary>
        /// Characters removed from search result names before they are compared with the show name.
        /// </summary>
        string m_sBadPathChars;
        /// <summary>
        /// When set, files whose names give no episode number take the season's unclaimed episodes.
        /// </summary>
        bool m_bLoadAllEpisodes;
        TvdbHandler m_tvdbHandler;
        TvdbLanguage m_language;
        Size m_fanartSize;
        bool m_bScaleUpEpisodeBanner;
        bool m_bUseRandomSeriesBanners;
        bool m_bUseRandomFanArt;
        bool m_bUseRandomSeasonBanners;
        bool m_bChooseFanArt;
        bool m_bChooseSeriesBanners;
        bool m_bChooseSeasonBanners;
        bool m_bIncludeEpisodeImageInSynopsis;
        bool m_bOverwriteSeriesBanners;
        bool m_bOverwriteSeasonBanners;
        bool m_bOverwriteEpisodeBanners;
        bool m_bOverwriteEpisodeSynopsis;
        bool m_bOverwriteFanart;

        /// <summary>
        /// State filled in by the calls in order: owner and series by GetSeriesInfo, season and
        /// season banner by GetSeasonInfo, the other banners by their Get methods.
        /// </summary>
        frmMain m_owner;
        TvdbSeries m_series;
        int m_iSeason;
        TvdbBanner m_seriesBanner;
        TvdbBanner m_seasonBanner;
        TvdbBanner m_fanart;

        /// <summary>
        /// Static, so every TVSeries instance draws random banners from one generator.
        /// </summary>
        static Random m_random = new Random();

        //*****************************************************************************************
        public TVSeries(string sTVPath, string sShowName, string sRegEx, string sBadPathChars, bool bLoadAllEpisodes,
                        TvdbHandler tvdbHandler, TvdbLanguage language, bool bFanart720,
                        string sTVSeriesFolder, bool bUseSeasonFolders, bool bScaleUpEpisodeBanner,
                        bool bUseRandomSeriesBanners, bool bUseRandomFanArt, bool bUseRandomSeasonBanners, bool bChooseFanArt,
                        bool bChooseSeriesBanners, bool bChooseSeasonBanners, bool bIncludeEpisodeImageInSynopsis,
                        bool bOverwriteSeriesBanners, bool bOverwriteSeasonBanners, bool bOverwriteEpisodeBanners,
                        bool bOverwriteEpisodeSynopsis, bool bOverwriteFanart)
        {
            m_sShowName = sShowName;
            m_sRegEx = sRegEx;
            m_sBadPathChars = sBadPathChars;
            m_bLoadAllEpisodes = bLoadAllEpisodes;
            m_tvdbHandler = tvdbHandler;
            m_language = language;
            // Fanart, scaled episode banners and synopses are made in this format.
            m_fanartSize = bFanart720 ? new Size(1280, 720) : new Size(1920, 1080);
            m_bScaleUpEpisodeBanner = bScaleUpEpisodeBanner;
            m_bUseRandomSeriesBanners = bUseRandomSeriesBanners;
            m_bUseRandomFanArt = bUseRandomFanArt;
            m_bUseRandomSeasonBanners = bUseRandomSeasonBanners;
            m_bChooseFanArt = bChooseFanArt;
            m_bChooseSeriesBanners = bChooseSeriesBanners;
            m_bChooseSeasonBanners = bChooseSeasonBanners;
            m_bIncludeEpisodeImageInSynopsis = bIncludeEpisodeImageInSynopsis;
            m_bOverwriteSeriesBanners = bOverwriteSeriesBanners;
            m_bOverwriteSeasonBanners = bOverwriteSeasonBanners;
            m_bOverwriteEpisodeBanners = bOverwriteEpisodeBanners;
            m_bOverwriteEpisodeSynopsis = bOverwriteEpisodeSynopsis;
            m_bOverwriteFanart = bOverwriteFanart;
        }

        //*****************************************************************************************
        /// <summary>
        /// Searches for the show and loads the series picked: with bAutoMatch the result whose name,
        /// less the bad path characters, is the show name, else the first; without it the user's
        /// choice. False, with iSeriesID -1, when nothing is found or the user cancels.
        /// </summary>
        public bool GetSeriesInfo(out int iSeriesID, frmMain owner, out bool bFatalError, bool bAutoMatch)
        {
            // The out values are set before the try so every return path leaves them defined; the
            // owner is kept for Choose, which all later picks use.
            iSeriesID = -1;
            bFatalError = false;
            m_owner = owner;

            try
            {
                List<TvdbSearchResult> results = m_tvdbHandler.SearchSeries(m_sShowName, m_language);
                // No results gives false with bFatalError still false, which separates "not found"
                // from the failures caught below.
                if (results.Count == 0)
                    return (false);

                TvdbSearchResult match = null;
                if (bAutoMatch)
                {
                    // The fallback when no result's cleaned name matches.
                    match = results[0];
                    foreach (TvdbSearchResult result in results)
                    {
                        string sName = result.SeriesName;
                        // For example, if ':' is among the bad characters, "Show: Name" becomes
                        // "Show Name" and matches a show name of "show name", since the comparison
                        // ignores case.
                        foreach (char cBad in m_sBadPathChars)
                            sName = sName.Replace(cBad.ToString(), "");

                        if (sName.Equals(m_sShowName, StringComparison.OrdinalIgnoreCase))
                        {
                            match = result;
                            break;
                        }
                    }
                }
                else
                {
                    // Choose returns null when the user cancels.
                    match = (TvdbSearchResult)Choose("Choose The Series For " + m_sShowName, results, "SeriesName");
                    if (match == null)
                        return (false);
                }

                // Every banner list and episode that the later calls use comes from this series;
                // an exception here is logged and reported as fatal.
                m_series = m_tvdbHandler.GetSeries(match.Id, m_language, true, false, true);
                iSeriesID = m_series.Id;
                return (true);
            }
            catch (Exception e)
            {
                Logger.Log(" -- Lookup Of " + m_sShowName + " Failed: " + e.Message, true);
                bFatalError = true;
                return (false);
            }
        }

        //*****************************************************************************************
        public bool GetSeriesBanner()
        {
            // Reads m_series, so it needs a successful GetSeriesInfo first; false when there are
            // no series banners, the user cancels or the picture fails to load.
            m_seriesBanner = PickBanner(m_series.SeriesBanners, m_bChooseSeriesBanners, m_bUseRandomSeriesBanners, "Choose A Series Banner For " + m_series.SeriesName);
            return (m_seriesBanner != null);
        }

        //*****************************************************************************************
        public bool GetSeasonInfo(int iSeason)
        {
            m_iSeason = iSeason;
            // Only the banners tagged with this season are offered; the season stored here is the
            // one GetEpisodes and DrawSynopsis use.
            m_seasonBanner = PickBanner(m_series.SeasonBanners.FindAll(b => b.Season == iSeason), m_bChooseSeasonBanners, m_bUseRandomSeasonBanners, "Choose A Season " + iSeason + " Banner For " + m_series.SeriesName);
            return (m_seasonBanner != null);
        }

        //*****************************************************************************************
        /// <summary>
        /// Picks from the fanart made for the preferred format, or from all of it when none is.
        /// </summary>
        public bool GetSeasonFanart()
        {
            // Resolution is a Point, so the preferred size is turned into one to compare; at 1920
            // x 1080 only fanart tagged (1920, 1080) is kept.
            Point resolution = new Point(m_fanartSize.Width, m_fanartSize.Height);
            List<TvdbFanartBanner> fanart = m_series.FanartBanners.FindAll(b => b.Resolution == resolution);
            if (fanart.Count == 0)
                fanart = m_series.FanartBanners;

            m_fanart = PickBanner(fanart, m_bChooseFanArt, m_bUseRandomFanArt, "Choose Fan Art For " + m_series.SeriesName);
            return (m_fanart != null);
        }

        //*****************************************************************************************
        /// <summary>
        /// Writes the pictures and synopsis for each media file: in season folder mode the files
        /// matching sExts under this season's folder, else sMediaFile alone. iNoCDs counts the
        /// files written for.
        /// </summary>
        public bool GetEpisodes(string sSeriesPath, out int iNoCDs, string sExts, string sMediaFile, bool bUseSeasonFolders)
        {
            List<string> mediaFiles = new List<string>();
            iNoCDs = 0;

            if (bUseSeasonFolders)
            {
                // With no subfolder read as this show and season, nothing is written and iNoCDs
                // stays 0.
                string sSeasonFolder = FindSeasonFolder(sSeriesPath);
                if (sSeasonFolder == null)
                    return (false);

                string sFile;
                MediaFileSearcher searcher = new MediaFileSearcher(sSeasonFolder, sExts, true);
                while (searcher.GetNextFile(out sFile))
                    mediaFiles.Add(sFile);
                // Sorting by name fixes the order in which unnumbered files take free episodes.
                mediaFiles.Sort(StringComparer.OrdinalIgnoreCase);
            }
            else
                mediaFiles.Add(sMediaFile);

            // The episode numbers each file's name gives; a multi-episode file covers its episodes
            // in turn.
            Dictionary<string, List<int>> fileEpisodes = new Dictionary<string, List<int>>();
            List<int> taken = new List<int>();
            foreach (string sFile in mediaFiles)
            {
                string sName, sResolution, sType;
                int iSeasonNo, iEpisodeNo, iNumEpisodes;
                bool bMultipleEpisodes, bIsSpecial;
                List<int> numbers = new List<int>();

                // A name that fails to parse leaves numbers empty; for one that parses with
                // episode 3 and iNumEpisodes 2, numbers is 3, 4.
                if (Parser.ParseMediaFileName(Path.GetFileName(sFile), m_sRegEx, out sName, out iSeasonNo, out iEpisodeNo, out sResolution, out sType, out bMultipleEpisodes, out iNumEpisodes, out bIsSpecial))
                {
                    for (int i = 0; i < iNumEpisodes; i++)
                        numbers.Add(iEpisodeNo + i);
                }
                // All files' numbers are gathered before any free episode is handed out, so an
                // episode claimed by a later file is never given to an unnumbered one.
                taken.AddRange(numbers);
                fileEpisodes[sFile] = numbers;
            }

            // Files whose names give no number take, in name order, the season's episodes that no
            // other file has, lowest first.
            List<TvdbEpisode> free = m_series.Episodes.FindAll(e => e.SeasonNumber == m_iSeason && !taken.Contains(e.EpisodeNumber));
            // For example, if the season has episodes 1 to 5 and files claim 2 and 4, free is 1,
            // 3, 5, and the first unnumbered file by name gets 1.
            free.Sort((a, b) => a.EpisodeNumber.CompareTo(b.EpisodeNumber));

            foreach (string sFile in mediaFiles)
            {
                List<int> numbers = fileEpisodes[sFile];
                if (numbers.Count == 0)
                {
                    // Without LoadAllEpisodes, or once the free episodes are used up, an
                    // unnumbered file is logged and skipped.
                    if (!m_bLoadAllEpisodes || free.Count == 0)
                    {
                        Logger.Log(" -- No Episode Number For: " + Path.GetFileName(sFile) + " Skipped", true);
                        continue;
                    }
                    // numbers is the same list stored in fileEpisodes, so the episode is recorded
                    // for the file in place.
                    numbers.Add(free[0].EpisodeNumber);
                    free.RemoveAt(0);
                }

                List<TvdbEpisode> episodes = new List<TvdbEpisode>();
                foreach (int iEpisode in numbers)
                {
                    // A number with no episode in this season is logged and dropped, and the
                    // file's other episodes are kept.
                    TvdbEpisode episode = m_series.Episodes.Find(e => e.SeasonNumber == m_iSeason && e.EpisodeNumber == iEpisode);
                    if (episode != null)
                        episodes.Add(episode);
                    else
                        Logger.Log(" -- No Season " + m_iSeason + " Episode " + iEpisode + " For: " + Path.GetFileName(sFile), true);
                }

                // A file left with no known episode gets nothing written and is not counted.
                if (episodes.Count == 0)
                    continue;

                // The files go into the media file's own folder in both modes.
                WriteFiles(Path.GetDirectoryName(sFile), episodes);
                iNoCDs++;
            }

            // True only when at least one file had pictures written.
            return (iNoCDs > 0);
        }

        //*****************************************************************************************
        /// <summary>
        /// The subfolder of sSeriesPath that TVPath reads as this show and season.
        /// </summary>
        private string FindSeasonFolder(string sSeriesPath)
        {
            // An exception from listing a missing sSeriesPath is not caught here and reaches
            // GetEpisodes' caller.
            foreach (string sFolder in Directory.GetDirectories(sSeriesPath))
            {
                string sShowName;
                int iSeasonNo;

                try
                {
                    TVPath.ParseSeasonFolder(sFolder, out sShowName, out iSeasonNo);
                }
                catch (Exception)
                {
                    continue;   // Not a season folder: TVPath skips it too.
                }

                // The name comparison here is exact and case-sensitive, unlike the match in
                // GetSeriesInfo; the first folder that matches is used.
                if (sShowName == m_sShowName && iSeasonNo == m_iSeason)
                    return (sFolder);
            }
            return (null);
        }

        //*****************************************************************************************
        /// <summary>
        /// The banner the settings pick, loaded: the user's choice, a random one or the first. Null
        /// when there is none, the user cancels or it fails to load.
        /// </summary>
        private TvdbBanner PickBanner<T>(List<T> banners, bool bChoose, bool bRandom, string sTitle) where T : TvdbBanner
        {
            TvdbBanner banner;

            // An empty list gives null without showing a dialog.
            if (banners.Count == 0)
                return (null);

            // Choosing outranks random; Next(Count) gives an index from 0 to Count - 1.
            if (bChoose)
                banner = (TvdbBanner)Choose(sTitle, banners, "BannerPath");
            else if (bRandom)
                banner = banners[m_random.Next(banners.Count)];
            else
                banner = banners[0];

            // Only a banner whose LoadBanner succeeded is returned, so its BannerImage is set when
            // SaveImage later writes it.
            return (banner != null && banner.LoadBanner()) ? banner : null;
        }

        //*****************************************************************************************
        /// <summary>
        /// Shows the chooser on the owner's UI thread, as this runs on the worker thread; the item
        /// picked, or null on Cancel.
        /// </summary>
        private object Choose(string sTitle, IList items, string sDisplayMember)
        {
            // Invoke blocks the calling thread until the dialog closes and passes the delegate's
            // result back; m_owner must have been set by GetSeriesInfo.
            return m_owner.Invoke(new Func<object>(delegate
            {
                using (frmChooser chooser = new frmChooser(sTitle, items, sDisplayMember))
                    return (chooser.ShowDialog(m_owner) == DialogResult.OK) ? chooser.m_selected : null;
            }));
        }

        //*****************************************************************************************
        /// <summary>
        /// Writes the five files into the media file's folder; a file already there is kept unless
        /// its overwrite flag is set.
        /// </summary>
        private void WriteFiles(string sFolder, List<TvdbEpisode> episodes)
        {
            // A banner that could not be picked is null, and SaveImage skips it.
            SaveImage(m_seriesBanner, Path.Combine(sFolder, ".seriesbanner.jpg"), m_bOverwriteSeriesBanners, ImageFormat.Jpeg);
            SaveImage(m_seasonBanner, Path.Combine(sFolder, ".seasonbanner.jpg"), m_bOverwriteSeasonBanners, ImageFormat.Jpeg);
            SaveImage(m_fanart, Path.Combine(sFolder, ".fanart.jpg"), m_bOverwriteFanart, ImageFormat.Jpeg);

            // The caller passes at least one episode; a multi-episode file uses the first
            // episode's image.
            TvdbEpisodeBanner episodeBanner = episodes[0].Banner;
            Image episodeImage = null;
            if (episodeBanner != null && episodeBanner.LoadBanner())
            {
                episodeImage = episodeBanner.BannerImage;
                if (m_bScaleUpEpisodeBanner)
                    episodeImage = new Bitmap(episodeImage, m_fanartSize);
            }

            string sEpisodeBanner = Path.Combine(sFolder, ".episodebanner.jpg");
            // With no episode image nothing is written here, but the synopsis below is still
            // drawn.
            if (episodeImage != null && (m_bOverwriteEpisodeBanners || !File.Exists(sEpisodeBanner)))
                episodeImage.Save(sEpisodeBanner, ImageFormat.Jpeg);

            string sSynopsis = Path.Combine(sFolder, "-.bmp");
            if (m_bOverwriteEpisodeSynopsis || !File.Exists(sSynopsis))
            {
                // The bitmap is disposed once it is saved.
                using (Bitmap synopsis = DrawSynopsis(episodes, episodeImage))
                    synopsis.Save(sSynopsis, ImageFormat.Bmp);
            }
        }

        //*****************************************************************************************
        private static void SaveImage(TvdbBanner banner, string sFile, bool bOverwrite, ImageFormat format)
        {
            // Relies on the banner being loaded, which PickBanner ensures for every banner it
            // returns.
            if (banner != null && (bOverwrite || !File.Exists(sFile)))
                banner.BannerImage.Save(sFile, format);
        }

        //*****************************************************************************************
        /// <summary>
        /// The synopsis at the fanart format: the episode name(s), season and episode number,
        /// first aired date and overview, and the episode's image with
        /// IncludeEpisodeImageInSynopsis.
        /// </summary>
        private Bitmap DrawSynopsis(List<TvdbEpisode> episodes, Image episodeImage)
        {
            string sNames = string.Empty;
            string sOverview = string.Empty;
            foreach (TvdbEpisode episode in episodes)
            {
                // For episodes named A and B, sNames is "A / B", and each overview is followed by
                // a blank line.
                sNames += (sNames.Length > 0 ? " / " : "") + episode.EpisodeName;
                sOverview += episode.Overview + "\n\n";
            }

            // For season 2, episodes 3 and 4, the heading is "A / B", then "Season 2 Episode 3-4",
            // then the first episode's air date in the current culture's short format.
            string sHeading = sNames + "\nSeason " + m_iSeason + " Episode " + episodes[0].EpisodeNumber
                + (episodes.Count > 1 ? "-" + episodes[episodes.Count - 1].EpisodeNumber : "")
                + "\nFirst Aired: " + episodes[0].FirstAired.ToShortDateString();

            int iWidth = m_fanartSize.Width, iHeight = m_fanartSize.Height;
            // At 1920 x 1080 the margin is 96 and the text width 1728; the heading font is 45
            // pixels and the text font 33.75.
            int iMargin = iWidth / 20;
            float fTextWidth = iWidth - 2 * iMargin;
            Bitmap synopsis = new Bitmap(iWidth, iHeight);

            using (Graphics g = Graphics.FromImage(synopsis))
            using (Font headingFont = new Font(FontFamily.GenericSansSerif, iHeight / 24f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (Font textFont = new Font(FontFamily.GenericSansSerif, iHeight / 32f, GraphicsUnit.Pixel))
            {
                g.Clear(Color.Black);

                if (m_bIncludeEpisodeImageInSynopsis && episodeImage != null)
                {
                    // The image takes the top right third, keeping its proportions.
                    int iImageWidth = iWidth / 3;
                    // At 1920 x 1080 the image is 640 wide at x = 1184, y = 96, and a 400 x 225
                    // image is drawn 360 high by integer arithmetic; the text width then drops to
                    // 992.
                    g.DrawImage(episodeImage, iWidth - iMargin - iImageWidth, iMargin, iImageWidth, episodeImage.Height * iImageWidth / episodeImage.Width);
                    fTextWidth -= iImageWidth + iMargin;
                }

                // The heading box is the top third (360 high at 1080); DrawString wraps the text
                // to the width and clips it to the box.
                g.DrawString(sHeading, headingFont, Brushes.White, new RectangleF(iMargin, iMargin, fTextWidth, iHeight / 3));
                // The overview box starts at 96 + 360 = 456 and is 1080 - 360 - 192 = 528 high, so
                // it ends one margin above the bottom.
                g.DrawString(sOverview, textFont, Brushes.White, new RectangleF(iMargin, iMargin + iHeight / 3, fTextWidth, iHeight - iHeight / 3 - 2 * iMargin));
            }
            // The caller owns the bitmap and disposes it.
            return (synopsis);
        }
    }
}
