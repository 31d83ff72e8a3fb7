/*
 * A modal settings dialog edits a set of public fields that the caller fills before showing it and
 * reads back afterwards. On load, each field is copied into its matching control, and the language
 * list is fetched through a TvdbHandler backed by an XML cache. OK copies every control back into
 * its field, including the chosen language, and closes with DialogResult.OK. Cancel closes without
 * touching the fields, so the caller still sees the values it passed in.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TvdbLib;
using TvdbLib.Data;
using TvdbLib.Cache;

#endregion


namespace MyTV
{
    public partial class MyTVSettings : Form
    {

        #region Variables

        /// <summary>
        /// These fields are the dialog's input and output. Set them before ShowDialog and read them
        /// only after an OK result.
        /// </summary>
        public string  m_sMediaFileExtensions;
        public string  m_sTVSeriesFolder;
        public string  m_sRegEx;
        public string  m_sBadPathChars;

        public bool    m_bAutoMatch;
        public bool    m_bLoadAllEpisodes;
        public bool    m_bUseSeasonFolderMode;
        public bool    m_bRecurseFolders;
        public bool    m_bPreferredFanArtResolution1080;
        public bool    m_bScaleUpEpisodeBanner;
        public bool    m_bUseRandomSeriesBanners;
        public bool    m_bUseRandomFanArt;
        public bool    m_bUseRandomSeasonBanners;
        public bool    m_bChooseFanArt;
        public bool    m_bChooseSeriesBanners;
        public bool    m_bChooseSeasonBanners;
        public bool    m_bIncludeEpisodeImageInSynopsis;

        /// <summary>
        /// This must be assigned before the form loads, because Load compares its ToString against
        /// each listed language.
        /// </summary>
        public TvdbLib.Data.TvdbLanguage m_Language;

        private TvdbHandler m_tvdbHandler;

        #endregion


        public MyTVSettings()
        {
            InitializeComponent();
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        
        
        /// <summary>
        /// Because the fields are pushed into the controls here, values the caller set after
        /// construction but before showing still take effect.
        /// </summary>
        private void MyTVSettings_Load(object sender, EventArgs e)
        {
            txtExtensions.Text = m_sMediaFileExtensions;
            txtTVSeriesFolder.Text = m_sTVSeriesFolder;
            chkAutoMatch.Checked = m_bAutoMatch;
            chkLoadAllEpisodes.Checked = m_bLoadAllEpisodes;
            // If this turns the box on, CheckedChanged fires and disables the recurse option, so
            // the initial state matches the rule in chkUseSeasonFolders_CheckedChanged.
            chkUseSeasonFolders.Checked = m_bUseSeasonFolderMode;
            chkRecurseFolders.Checked = m_bRecurseFolders;
            rad1080.Checked = m_bPreferredFanArtResolution1080;
            chkScaleEpisodeBanner.Checked = m_bScaleUpEpisodeBanner;
            chkUseRandomSeriesBanners.Checked = m_bUseRandomSeriesBanners;
            chkUseRandomFanArt.Checked = m_bUseRandomFanArt;
            chkUseRandomSeasonBanners.Checked = m_bUseRandomSeasonBanners;
            txtRegEx.Text = m_sRegEx;
            txtBadPathChars.Text = m_sBadPathChars;
            chkChooseFanArt.Checked = m_bChooseFanArt;
            chkChooseSeriesBanners.Checked = m_bChooseSeriesBanners;
            chkChooseSeasonBanners.Checked = m_bChooseSeasonBanners;
            chkEpisodeImageInSynopsis.Checked = m_bIncludeEpisodeImageInSynopsis;
            
            XmlCacheProvider cacheProvider = new XmlCacheProvider(Constants.XMLCache);
            // The API key is read from application settings by name, and the handler uses the
            // cache path in Constants.XMLCache.
            m_tvdbHandler = new TvdbHandler(cacheProvider, (string)MyTV.Properties.Settings.Default["theTVDBapiKey"]);
            List<TvdbLanguage> allLanguages = m_tvdbHandler.Languages;

            foreach (TvdbLanguage language in allLanguages)
            {
                cbbLanguage.Items.Add(language);
            }

            // Languages are matched by display string, not by reference, because the listed items
            // are fresh objects from the handler rather than the caller's m_Language instance.
            for (int i = 0; i < cbbLanguage.Items.Count; ++i)
            {
                if (cbbLanguage.Items[i].ToString() == m_Language.ToString())
                {
                    cbbLanguage.SelectedItem = i;
                    cbbLanguage.Text = cbbLanguage.Items[i].ToString();
                    break;
                }
            }
        }

        
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_sMediaFileExtensions = txtExtensions.Text;
            m_sTVSeriesFolder = txtTVSeriesFolder.Text;
            m_bAutoMatch = chkAutoMatch.Checked;
            m_bLoadAllEpisodes = chkLoadAllEpisodes.Checked;
            m_bUseSeasonFolderMode = chkUseSeasonFolders.Checked;
            m_bRecurseFolders = chkRecurseFolders.Checked;
            m_bPreferredFanArtResolution1080 = rad1080.Checked;
            m_bScaleUpEpisodeBanner = chkScaleEpisodeBanner.Checked;
            m_bUseRandomSeriesBanners = chkUseRandomSeriesBanners.Checked;
            m_bUseRandomFanArt = chkUseRandomFanArt.Checked;
            m_bUseRandomSeasonBanners = chkUseRandomSeasonBanners.Checked;
            m_sRegEx = txtRegEx.Text;
            m_sBadPathChars = txtBadPathChars.Text;
            m_bChooseFanArt = chkChooseFanArt.Checked;
            m_bChooseSeriesBanners = chkChooseSeriesBanners.Checked;
            m_bChooseSeasonBanners = chkChooseSeasonBanners.Checked;
            m_bIncludeEpisodeImageInSynopsis = chkEpisodeImageInSynopsis.Checked;
            // If no item is selected, the cast yields null and m_Language becomes null.
            m_Language = (TvdbLanguage)cbbLanguage.SelectedItem;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Season folder mode and recursion are kept mutually exclusive in the UI. While season
        /// folders are checked, the recurse box stays disabled, but its checked value is left as it
        /// is and is still saved on OK.
        /// </summary>
        private void chkUseSeasonFolders_CheckedChanged(object sender, EventArgs e)
        {
            chkRecurseFolders.Enabled = !chkUseSeasonFolders.Checked;
        }
    }
}
