/*
 * Main window of a tool that walks a TV folder and, for each series folder or episode file found,
 * looks the show up through a TvdbLib handler backed by an XML cache, then fetches banners, season
 * info, fanart and episode data. Settings are read from application settings at Load, edited
 * through a settings dialog and written back by SaveSettings. The Go button runs Process on a new
 * thread, which reaches the form's controls only through Invoke and stops between items when the
 * Stop button sets the shared m_bAbort flag. The force-overwrite check boxes set flags that make
 * Process purge existing files under the TV path before the loop and that are passed on to each
 * TVSeries. Load must run before Process, because it creates the handler and picks the language
 * that Process uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;


namespace MyTV
{
    /// <summary>
    /// Fields here are shared between the UI thread, which sets them from settings, the dialog and
    /// the check boxes, and the worker thread running Process, which reads them for the whole run.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Abort current processing flag
        /// </summary>
        private bool m_bAbort;

        /// <summary>
        /// Media File Extensions
        /// </summary>
        private string m_sMediaFileExtensions;

        /// <summary>
        /// TV series folder setting
        /// </summary>
        private string m_sTVSeriesFolder;

        /// <summary>
        /// Regular Expression setting
        /// </summary>
        private string m_sRegEx;

        /// <summary>
        /// Bad Path characters setting
        /// </summary>
        private string m_sBadPathChars;
        
        /// <summary>
        /// Toggle auto select mode
        /// </summary>
        private bool m_bAutoMatch;

        /// <summary>
        /// Load all episodes because no episode number has been found
        /// matching the files
        /// </summary>
        private bool m_bLoadAllEpisodes;

        /// <summary>
        /// Toggle use season/series folder mode
        /// </summary>
        private bool m_bUseSeasonFolders;

        /// <summary>
        /// Recurse the sub folders mode
        /// </summary>
        private bool m_bRecurseFolders;

        /// <summary>
        /// Use 1080p images for fanart instead of 720
        /// </summary>
        private bool m_bPreferredFanArtResolution1080;

        /// <summary>
        /// Scale up the episode banner to format passed in
        /// </summary>
        private bool m_bScaleUpEpisodeBanner;

        /// <summary>
        /// toggle use random series banners
        /// </summary>
        private bool m_bUseRandomSeriesBanners;

        /// <summary>
        /// toggle use random fanart
        /// </summary>
        private bool m_bUseRandomFanArt;

        /// <summary>
        /// toggle use random season banners
        /// </summary>
        private bool m_bUseRandomSeasonBanners;

        /// <summary>
        /// toggle let the user choose the fanart
        /// </summary>
        private bool m_bChooseFanArt;

        /// <summary>
        /// toggle let the user choose the series banners
        /// </summary>
        private bool m_bChooseSeriesBanners;

        /// <summary>
        /// toggle let the user choose the season banners
        /// </summary>
        private bool m_bChooseSeasonBanners;

        /// <summary>
        /// Will the final episode description include the images url
        /// </summary>
        private bool m_bIncludeEpisodeImageInSynopsis;


        /// <summary>
        /// The five overwrite flags are not loaded from or saved to settings, so each session
        /// starts with all of them false; only the matching CheckedChanged handlers set them.
        /// </summary>
        bool m_bOverwriteSeasonBanners = false;

        bool m_bOverwriteSeriesBanners = false;

        bool m_bOverwriteEpisodeBanners = false;

        bool m_bOverwriteEpisodeSynopsis = false;

        bool m_bOverwriteFanart = false;

        /// <summary>
        /// TVDB Handler - to use the tvdb api wrapper
        /// </summary>
        private TvdbLib.TvdbHandler m_tvdbHandler;

        /// <summary>
        /// Currently Selected Language
        /// </summary>
        private TvdbLib.Data.TvdbLanguage m_currentLanguage;

        /// <summary>
        /// Created once in frmMain_Load over the folder in Constants.XMLCache and handed to the
        /// TvdbHandler, which reads and writes its cached series data through it.
        /// </summary>
        private TvdbLib.Cache.ICacheProvider m_cacheProvider;


        /// <summary>
        /// Standard form disposal: the designer container is disposed only when it was created and
        /// disposal was requested explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.TVfolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.txtTVPath = new System.Windows.Forms.TextBox();
            this.btnGetTVPath = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGo = new System.Windows.Forms.Button();
            this.lstLog = new System.Windows.Forms.ListBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnClearCache = new System.Windows.Forms.Button();
            this.chkOverwriteSeries = new System.Windows.Forms.CheckBox();
            this.chkOverwriteSeason = new System.Windows.Forms.CheckBox();
            this.chkOverwriteEpisode = new System.Windows.Forms.CheckBox();
            this.lblForceOverwrite = new System.Windows.Forms.Label();
            this.chkOverwriteSynopis = new System.Windows.Forms.CheckBox();
            this.chkOverwriteFanart = new System.Windows.Forms.CheckBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtTVPath
            // 
            this.txtTVPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTVPath.Location = new System.Drawing.Point(170, 298);
            this.txtTVPath.Name = "txtTVPath";
            this.txtTVPath.Size = new System.Drawing.Size(524, 24);
            this.txtTVPath.TabIndex = 2;
            // 
            // btnGetTVPath
            // 
            this.btnGetTVPath.Location = new System.Drawing.Point(710, 299);
            this.btnGetTVPath.Name = "btnGetTVPath";
            this.btnGetTVPath.Size = new System.Drawing.Size(40, 23);
            this.btnGetTVPath.TabIndex = 3;
            this.btnGetTVPath.Text = "...";
            this.btnGetTVPath.UseVisualStyleBackColor = true;
            this.btnGetTVPath.Click += new System.EventHandler(this.btnGetTVPath_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(981, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "&Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(770, 299);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(40, 23);
            this.btnGo.TabIndex = 5;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // lstLog
            // 
            this.lstLog.FormattingEnabled = true;
            this.lstLog.HorizontalScrollbar = true;
            this.lstLog.Location = new System.Drawing.Point(170, 354);
            this.lstLog.Name = "lstLog";
            this.lstLog.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstLog.Size = new System.Drawing.Size(731, 134);
            this.lstLog.TabIndex = 6;
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(816, 299);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(47, 23);
            this.btnStop.TabIndex = 14;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MyTV.Properties.Resources.tvdb_logo1;
            this.pictureBox1.Location = new System.Drawing.Point(170, 127);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(662, 140);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // btnClearCache
            // 
            this.btnClearCache.Location = new System.Drawing.Point(869, 299);
            this.btnClearCache.Name = "btnClearCache";
            this.btnClearCache.Size = new System.Drawing.Size(75, 23);
            this.btnClearCache.TabIndex = 15;
            this.btnClearCache.Text = "Clear Cache";
            this.btnClearCache.UseVisualStyleBackColor = true;
            this.btnClearCache.Click += new System.EventHandler(this.btnClearCache_Click);
            // 
            // chkOverwriteSeries
            // 
            this.chkOverwriteSeries.AutoSize = true;
            this.chkOverwriteSeries.BackColor = System.Drawing.SystemColors.ControlDark;
            this.chkOverwriteSeries.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkOverwriteSeries.Location = new System.Drawing.Point(341, 503);
            this.chkOverwriteSeries.Name = "chkOverwriteSeries";
            this.chkOverwriteSeries.Size = new System.Drawing.Size(55, 17);
            this.chkOverwriteSeries.TabIndex = 16;
            this.chkOverwriteSeries.Text = "Series";
            this.chkOverwriteSeries.UseVisualStyleBackColor = false;
            this.chkOverwriteSeries.CheckedChanged += new System.EventHandler(this.chkOverwriteSeries_CheckedChanged);
            // 
            // chkOverwriteSeason
            // 
            this.chkOverwriteSeason.AutoSize = true;
            this.chkOverwriteSeason.BackColor = System.Drawing.SystemColors.ControlDark;
            this.chkOverwriteSeason.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkOverwriteSeason.Location = new System.Drawing.Point(401, 503);
            this.chkOverwriteSeason.Name = "chkOverwriteSeason";
            this.chkOverwriteSeason.Size = new System.Drawing.Size(62, 17);
            this.chkOverwriteSeason.TabIndex = 17;
            this.chkOverwriteSeason.Text = "Season";
            this.chkOverwriteSeason.UseVisualStyleBackColor = false;
            this.chkOverwriteSeason.CheckedChanged += new System.EventHandler(this.chkOverwriteSeason_CheckedChanged);
            // 
            // chkOverwriteEpisode
            // 
            this.chkOverwriteEpisode.AutoSize = true;
            this.chkOverwriteEpisode.BackColor = System.Drawing.SystemColors.ControlDark;
            this.chkOverwriteEpisode.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkOverwriteEpisode.Location = new System.Drawing.Point(469, 503);
            this.chkOverwriteEpisode.Name = "chkOverwriteEpisode";
            this.chkOverwriteEpisode.Size = new System.Drawing.Size(64, 17);
            this.chkOverwriteEpisode.TabIndex = 18;
            this.chkOverwriteEpisode.Text = "Episode";
            this.chkOverwriteEpisode.UseVisualStyleBackColor = false;
            this.chkOverwriteEpisode.CheckedChanged += new System.EventHandler(this.chkOverwriteEpisode_CheckedChanged);
            // 
            // lblForceOverwrite
            // 
            this.lblForceOverwrite.AutoSize = true;
            this.lblForceOverwrite.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblForceOverwrite.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblForceOverwrite.Location = new System.Drawing.Point(167, 504);
            this.lblForceOverwrite.Name = "lblForceOverwrite";
            this.lblForceOverwrite.Size = new System.Drawing.Size(88, 13);
            this.lblForceOverwrite.TabIndex = 19;
            this.lblForceOverwrite.Text = "Force Overwrite :";
            // 
            // chkOverwriteSynopis
            // 
            this.chkOverwriteSynopis.AutoSize = true;
            this.chkOverwriteSynopis.BackColor = System.Drawing.SystemColors.ControlDark;
            this.chkOverwriteSynopis.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkOverwriteSynopis.Location = new System.Drawing.Point(536, 503);
            this.chkOverwriteSynopis.Name = "chkOverwriteSynopis";
            this.chkOverwriteSynopis.Size = new System.Drawing.Size(68, 17);
            this.chkOverwriteSynopis.TabIndex = 20;
            this.chkOverwriteSynopis.Text = "Synopsis";
            this.chkOverwriteSynopis.UseVisualStyleBackColor = false;
            this.chkOverwriteSynopis.CheckedChanged += new System.EventHandler(this.chkOverwriteSynopis_CheckedChanged);
            // 
            // chkOverwriteFanart
            // 
            this.chkOverwriteFanart.AutoSize = true;
            this.chkOverwriteFanart.BackColor = System.Drawing.SystemColors.ControlDark;
            this.chkOverwriteFanart.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkOverwriteFanart.Location = new System.Drawing.Point(271, 503);
            this.chkOverwriteFanart.Name = "chkOverwriteFanart";
            this.chkOverwriteFanart.Size = new System.Drawing.Size(56, 17);
            this.chkOverwriteFanart.TabIndex = 21;
            this.chkOverwriteFanart.Text = "Fanart";
            this.chkOverwriteFanart.UseVisualStyleBackColor = false;
            this.chkOverwriteFanart.CheckedChanged += new System.EventHandler(this.chkOverwriteFanart_CheckedChanged);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(981, 540);
            this.Controls.Add(this.chkOverwriteFanart);
            this.Controls.Add(this.chkOverwriteSynopis);
            this.Controls.Add(this.lblForceOverwrite);
            this.Controls.Add(this.chkOverwriteEpisode);
            this.Controls.Add(this.chkOverwriteSeason);
            this.Controls.Add(this.chkOverwriteSeries);
            this.Controls.Add(this.btnClearCache);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lstLog);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.btnGetTVPath);
            this.Controls.Add(this.txtTVPath);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MyTV";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FolderBrowserDialog TVfolderBrowserDialog;
        private System.Windows.Forms.TextBox txtTVPath;
        private System.Windows.Forms.Button btnGetTVPath;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Button btnGo;
        /// <summary>
        /// Public, and passed to Logger.SetListBox in frmMain_Load, so log lines written during a
        /// run appear in this list.
        /// </summary>
        public System.Windows.Forms.ListBox lstLog;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.Button btnClearCache;
        private System.Windows.Forms.CheckBox chkOverwriteSeries;
        private System.Windows.Forms.CheckBox chkOverwriteSeason;
        private System.Windows.Forms.CheckBox chkOverwriteEpisode;
        private System.Windows.Forms.Label lblForceOverwrite;
        private System.Windows.Forms.CheckBox chkOverwriteSynopis;
        private System.Windows.Forms.CheckBox chkOverwriteFanart;

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public frmMain()
        {
            // Controls must exist before anything else in the form uses them.
            InitializeComponent();

            //check if user has installed the .net 3.5 runtime
            string[] dotNetFolder = Directory.GetDirectories(@"C:\Windows\Microsoft.NET\Framework");
            // Only directory names are tested: any folder under the Framework directory whose path
            // contains "v3.5" counts as an installed runtime, and the scan stops at the first
            // match.
            bool DotNet35Installed = false;
            foreach (string folder in dotNetFolder)
            {
                if (folder.Contains("v3.5"))
                {
                    DotNet35Installed = true;
                    break;
                }
            }
            // Without a match the user is told why, and the process ends with exit code 1 before
            // the form is shown.
            if (!DotNet35Installed)
            {
                MessageBox.Show("To use this program, you have to install the .net 3.5 runtime");
                // No message loop runs yet, so Application.Exit would not stop it.
                Environment.Exit(1);
            }
        }
        #endregion Construction

        #region Event Handlers
        /// <summary>
        /// Get the directory path chosen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetTVPath_Click(object sender, EventArgs e)
        {
            // The dialog only selects an existing folder; creating a new one is not offered.
            TVfolderBrowserDialog.ShowNewFolderButton = false;
            TVfolderBrowserDialog.Description = "Choose the path to the TV files ..";
            DialogResult result = TVfolderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // A cancelled dialog leaves the text box and settings as they were.
                txtTVPath.Text = TVfolderBrowserDialog.SelectedPath;
                // The chosen path is persisted at once, together with every other current setting.
                SaveSettings();
            }
        }

        /// <summary>
        /// Close the app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Settings are saved before exit so the last TV path and options survive to the next
            // start.
            SaveSettings();
            Application.Exit();
        }

        /// <summary>
        /// Set up the gui and initialise class level variables
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Logger is pointed at the list box and the log folder first, so every later step,
            // including the cache work below, can log.
            Logger.SetListBox(lstLog);
            Logger.SetLogPath(Constants.Logs);

            // The handler is built over the XML cache with the API key stored in settings, and
            // InitCache loads what the cache already holds.
            m_cacheProvider = new TvdbLib.Cache.XmlCacheProvider(Constants.XMLCache);

            m_tvdbHandler = new TvdbLib.TvdbHandler(m_cacheProvider, (string)Properties.Settings.Default["theTVDBapiKey"]);

            m_tvdbHandler.InitCache();


            // LoadSettings has to come after the handler exists, since it resolves the saved
            // language through m_tvdbHandler.Languages.
            LoadSettings();

            // When the saved abbreviation matched no language, the code falls back to the entry
            // whose abbreviation is "en"; if there is none, the language stays null.
            if (m_currentLanguage == null)
            {
                //check for english
                List<TvdbLib.Data.TvdbLanguage> languages = m_tvdbHandler.Languages;
                foreach (TvdbLib.Data.TvdbLanguage language in languages)
                {
                    if (language.Abbriviation.Equals("en"))
                    {
                        m_currentLanguage = language;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Start the processing of folders/files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGo_Click(object sender, EventArgs e)
        {
            //start up the processing code
            m_bAbort = false;
            // Process runs off the UI thread so the window stays responsive; no reference to the
            // thread is kept, and Stop reaches it only through m_bAbort.
            Thread theThread = new Thread(Process);
            theThread.Start();
        }


        #endregion Event Handlers

        #region Private Methods

        /// <summary>
        /// Main Worker function
        /// </summary>
        private void Process()
        {
            // Most of these locals are filled by the out parameters of TVPath and GetTVSeries for
            // each item of the loop.
            TVPath TVfiles = null;
            string strFullFileName, strTVSeriesFolder;
            int iSeason, iSeriesID;
            int iNoSeriesFolders = 0;
            int iNoCDs, iEpisode;
            string strVideoResolution, strContainer, strSeriesPath, strEpisodeName;

            EnableDisableScreenControls DisableScreen = new EnableDisableScreenControls(DisableControls);
            EnableDisableScreenControls EnableScreen = new EnableDisableScreenControls(EnableControls);

            // Invoke is synchronous, so the controls are disabled before any processing starts.
            this.Invoke(DisableScreen);

            // Persists the current settings before the run, on the UI thread as it reads the text
            // box. This requires m_currentLanguage to be non-null.
            this.Invoke(new MethodInvoker(SaveSettings));
            // The run reads the TV path once, through the UI thread that owns the text box.
            string strTVPath = (string)this.Invoke(new Func<string>(() => txtTVPath.Text));

            Logger.Log("Starting ..", false);

            //update cached series

            DateTime lastUpdateTime = m_tvdbHandler.GetLastUpdate();
            // The cache is refreshed only when the last update is more than 24 hours old: a last
            // update 30 hours ago gives 30 > 24 and updates, while exactly 24 hours does not.
            TimeSpan hoursSinceUpdate = DateTime.Now - lastUpdateTime;
            if (hoursSinceUpdate.TotalHours > 24)
            {
                Logger.Log("Updating Cache, Please Wait ...", false);
                // Handlers are removed first, so each run adds them once.
                m_tvdbHandler.UpdateProgressed -= CacheUpdateProgressed;
                m_tvdbHandler.UpdateFinished -= CacheUpdateFinished;
                m_tvdbHandler.UpdateProgressed += CacheUpdateProgressed;
                m_tvdbHandler.UpdateFinished += CacheUpdateFinished;
                // Progress and completion of the update are written to the log through the two
                // handlers attached just above.
                m_tvdbHandler.UpdateAllSeries();
            }

            //we use two different methods 
            try
            {
                // Season-folder mode only enumerates series folders and reports how many it found;
                // the other mode enumerates single media files matching the extensions, recursing
                // when set. Both constructors also fill strSeriesPath, which GetEpisodes uses
                // later.
                if (m_bUseSeasonFolders)
                {
                    //just enum series folders
                    TVfiles = new TVPath(strTVPath,m_sRegEx,out strSeriesPath,out iNoSeriesFolders,m_sTVSeriesFolder);
                }
                else
                {
                    //enum individual episodes but also calculate tv series folder first 
                    TVfiles = new TVPath(strTVPath, m_sRegEx, out strSeriesPath,m_sMediaFileExtensions, m_bRecurseFolders, m_sTVSeriesFolder);
                }
            }
            catch (Exception exc)
            {
                // A failure to enumerate the folder ends the run here, after re-enabling the
                // controls so the user can correct the path and try again.
                MessageBox.Show(exc.Message);
                Logger.Log("Failed.", true);
                this.Invoke(EnableScreen);
                return;
            }

            if (m_bUseSeasonFolders)
            {
                // The folder count is only known in season-folder mode; in file mode
                // iNoSeriesFolders stays 0.
                Logger.Log("Found " + iNoSeriesFolders + " TV Series", false);
            }

            //check if overwriting banners
            if (m_bUseRandomSeriesBanners || m_bOverwriteSeriesBanners)
            {
                // Purging covers the random-selection modes as well as force overwrite, and each
                // purge works on the whole TV path before any series is processed.
                Logger.Log("Purging Series Banners ..", false);
                Cleanup.PurgeSeriesBanners(strTVPath);
            }
            if (m_bUseRandomFanArt || m_bOverwriteFanart)
            {
                Logger.Log("Purging Fan Art ..", false);
                Cleanup.PurgeFanArt(strTVPath);
            }
            if (m_bUseRandomSeasonBanners || m_bOverwriteSeasonBanners)
            {
                Logger.Log("Purging Season Banners ..", false);
                Cleanup.PurgeSeasonBanners(strTVPath);
            }
            // Episode banners and synopsis files have no random mode, so only their overwrite
            // flags trigger a purge.
            if (m_bOverwriteEpisodeBanners)
            {
                Logger.Log("Purging Episode Banners ..", false);
                Cleanup.PurgeEpisodeBanners(strTVPath);
            }
            if (m_bOverwriteEpisodeSynopsis)
            {
                Logger.Log("Purging Episode Synopsis Files ..", false);
                Cleanup.PurgeEpisodeSynopsisFiles(strTVPath);
            }

            // Each pass handles one item: a series folder in season-folder mode, or one episode
            // file otherwise. GetTVSeries is evaluated before the abort flag, so after Stop one
            // more item may be fetched but it is not processed.
            while (TVfiles.GetTVSeries(out strFullFileName, out strTVSeriesFolder, out iSeason, out iEpisode,
                    out strVideoResolution, out strContainer, out strEpisodeName) && !m_bAbort)
            {
                //the main tv series loop
                bool bFatalErrorOccurred = false;

                string strProcessingMessage = "Processing Series: " + strTVSeriesFolder + " Season: " + iSeason;
                // Episode number, resolution and container only describe a single file, so they
                // are logged only in file mode.
                if (!m_bUseSeasonFolders)
                {
                    strProcessingMessage += " Episode: " + iEpisode + " Resolution: " + strVideoResolution + " Type: " + strContainer;
                }
                Logger.Log(strProcessingMessage, false);
                Logger.LogToErrFile(strProcessingMessage);
                
                //we need to control episode processing from here
                TVSeries TVShow = null ;
                try
                {
                    // A new TVSeries is built for every item with the full set of current options;
                    // the fanart resolution flag is passed negated, so that argument is true when
                    // 1080 is not preferred.
                    TVShow = new TVSeries(strTVPath, strTVSeriesFolder, m_sRegEx,
                                                   m_sBadPathChars, m_bLoadAllEpisodes,  
                                                   m_tvdbHandler, m_currentLanguage,
                                                   !m_bPreferredFanArtResolution1080,
                                                   m_sTVSeriesFolder, m_bUseSeasonFolders, m_bScaleUpEpisodeBanner,
                                                   m_bUseRandomSeriesBanners, m_bUseRandomFanArt, m_bUseRandomSeasonBanners, m_bChooseFanArt,
                                                   m_bChooseSeriesBanners, m_bChooseSeasonBanners, m_bIncludeEpisodeImageInSynopsis,
                                                   m_bOverwriteSeriesBanners, m_bOverwriteSeasonBanners, m_bOverwriteEpisodeBanners,
                                                   m_bOverwriteEpisodeSynopsis, m_bOverwriteFanart);

                    // The form itself is passed to GetSeriesInfo along with the auto-match flag. A
                    // fatal error sets m_bAbort, and the continue returns to the loop condition,
                    // which then ends the loop.
                    bool bFoundSeries = TVShow.GetSeriesInfo(out iSeriesID, this, out bFatalErrorOccurred, m_bAutoMatch);
                    if (bFatalErrorOccurred)
                    {
                        m_bAbort = true;
                        continue;
                    }

                    // A found result with series ID -1 is treated the same as not found, and the
                    // item is skipped.
                    if (bFoundSeries && iSeriesID != -1)
                    {
                        if (m_bUseSeasonFolders)
                        {
                            Logger.Log(" -- Found Series ID: " + iSeriesID, false);
                        }
                    }
                    else
                    {
                        Logger.Log("Could Not Find Information For Show: " + strTVSeriesFolder, true);
                        Logger.Log(" -- Skipping : " + strFullFileName, true);
                        continue;
                    }

                    // The banner, season, fanart and episode steps run in this order and are
                    // independent: a failure in one is logged and the next one still runs.
                    if (TVShow.GetSeriesBanner())
                    {
                        //success
                        if (m_bUseSeasonFolders)
                        {
                            Logger.Log(" -- Loaded Banner Successfully", false);
                        }
                    }
                    else
                    {
                        Logger.Log(" -- Failed To Load Banner", true);
                    }

                    // Only the season number of the current item is processed here.
                    if (TVShow.GetSeasonInfo(iSeason))
                    {
                        //success
                        if (m_bUseSeasonFolders)
                        {
                            Logger.Log(" -- Processing Season " + iSeason, false);
                        }
                    }
                    else
                    {
                        Logger.Log(" -- Processing Of Season " + iSeason + " Failed", true);
                    }

                    

                    if (TVShow.GetSeasonFanart())
                    {
                        if (m_bUseSeasonFolders)
                        {
                            Logger.Log(" -- Loaded Fanart Successfully", false);
                        }
                    }
                    else
                    {
                        Logger.Log(" -- Failed To Load Fanart", true);
                    }

                    // GetEpisodes receives the series path computed by TVPath and the episode name
                    // from the current item, and reports through iNoCDs how many episodes it
                    // processed.
                    if (TVShow.GetEpisodes(strSeriesPath,out iNoCDs, m_sMediaFileExtensions, strEpisodeName, m_bUseSeasonFolders))
                    {
                        //success
                        if (m_bUseSeasonFolders)
                        {
                            Logger.Log(" -- Processed " + iNoCDs + " Episodes.", false);
                        }
                    }
                    else
                    {
                        Logger.Log(" -- Processing Of Episodes Failed.", true);
                    }
                }
                catch (Exception em)
                {
                    // An exception is contained to the current item: it is logged with the file
                    // name and the loop goes on to the next one.
                    Logger.Log(strFullFileName + " : Exception: " + em.Message, true);
                    Logger.Log(" -- Skipping : " + strFullFileName, true);

                }
            }

            // A fatal error from GetSeriesInfo also sets m_bAbort, so it is reported with the same
            // message as a Stop click.
            if (m_bAbort)
            {
                Logger.Log("Aborted By User Request.", true);
            }
            else
            {
                Logger.Log("Finished !", false);
            }

            // Controls are re-enabled on the UI thread whether the run finished or was aborted.
            this.Invoke(EnableScreen);
        }

        /// <summary>
        /// Load the users saved settings
        /// </summary>
        private void LoadSettings()
        {
            //get last used folder
            txtTVPath.Text = (string)Properties.Settings.Default["TVPath"];
            // Each value is cast straight to its stored type, so every named setting must exist
            // and hold a string or bool as read here.
            m_sMediaFileExtensions = (string)Properties.Settings.Default["MediaFileExtensions"];
            m_sTVSeriesFolder = (string)Properties.Settings.Default["TVSeriesFolder"];
            m_sRegEx = (string)Properties.Settings.Default["RegEx"];
            m_sBadPathChars = (string)Properties.Settings.Default["BadPathChars"];
            m_bAutoMatch = (bool)Properties.Settings.Default["AutoMatch"];
            m_bLoadAllEpisodes = (bool)Properties.Settings.Default["LoadAllEpisodes"];
            m_bUseSeasonFolders = (bool)Properties.Settings.Default["UseSeasonFolders"];
            m_bRecurseFolders = (bool)Properties.Settings.Default["RecurseFolders"];
            m_bPreferredFanArtResolution1080 = (bool)Properties.Settings.Default["PreferredFanArtResolution1080"];
            m_bScaleUpEpisodeBanner = (bool)Properties.Settings.Default["ScaleUpEpisodeBanner"];
            m_bUseRandomSeriesBanners = (bool)Properties.Settings.Default["UseRandomSeriesBanners"];
            m_bUseRandomFanArt = (bool)Properties.Settings.Default["UseRandomFanArt"];
            m_bUseRandomSeasonBanners = (bool)Properties.Settings.Default["UseRandomSeasonBanners"];
            m_bChooseFanArt = (bool)Properties.Settings.Default["ChooseFanArt"];
            m_bChooseSeriesBanners = (bool)Properties.Settings.Default["ChooseSeriesBanners"];
            m_bChooseSeasonBanners = (bool)Properties.Settings.Default["ChooseSeasonBanners"];
            m_bIncludeEpisodeImageInSynopsis = (bool)Properties.Settings.Default["IncludeEpisodeImageInSynopsis"];

            // The saved language is matched by abbreviation against the handler's language list;
            // with no match m_currentLanguage keeps its previous value, which is null on the first
            // Load.
            string languageAbr = (string) Properties.Settings.Default["Language"];
            List<TvdbLib.Data.TvdbLanguage> languages = m_tvdbHandler.Languages;
            foreach(TvdbLib.Data.TvdbLanguage language in languages) {
                if(language.Abbriviation.Equals(languageAbr)) {
                    m_currentLanguage = language;
                    break;
                }
            }
        }

        /// <summary>
        /// Saves any changed settings
        /// </summary>
        private void SaveSettings()
        {
            // Reads the text box, so this must run on the UI thread; Process calls it through
            // Invoke.
            Properties.Settings.Default["TVPath"] = txtTVPath.Text;
            Properties.Settings.Default["MediaFileExtensions"] = m_sMediaFileExtensions; 
            Properties.Settings.Default["TVSeriesFolder"] = m_sTVSeriesFolder;
            Properties.Settings.Default["RegEx"] = m_sRegEx;
            Properties.Settings.Default["BadPathChars"] = m_sBadPathChars;
            Properties.Settings.Default["AutoMatch"] = m_bAutoMatch;
            Properties.Settings.Default["LoadAllEpisodes"] = m_bLoadAllEpisodes;
            Properties.Settings.Default["UseSeasonFolders"] = m_bUseSeasonFolders;
            Properties.Settings.Default["RecurseFolders"] = m_bRecurseFolders;
            Properties.Settings.Default["PreferredFanArtResolution1080"] = m_bPreferredFanArtResolution1080;
            Properties.Settings.Default["ScaleUpEpisodeBanner"] = m_bScaleUpEpisodeBanner;
            Properties.Settings.Default["UseRandomSeriesBanners"] = m_bUseRandomSeriesBanners;
            Properties.Settings.Default["UseRandomFanArt"] = m_bUseRandomFanArt;
            Properties.Settings.Default["UseRandomSeasonBanners"] = m_bUseRandomSeasonBanners;
            Properties.Settings.Default["ChooseFanArt"] = m_bChooseFanArt;
            Properties.Settings.Default["ChooseSeriesBanners"] = m_bChooseSeriesBanners;
            Properties.Settings.Default["ChooseSeasonBanners"] = m_bChooseSeasonBanners;
            Properties.Settings.Default["IncludeEpisodeImageInSynopsis"] = m_bIncludeEpisodeImageInSynopsis;

            Properties.Settings.Default["Language"] = m_currentLanguage.Abbriviation;

            // Nothing is persisted until Save is called; the assignments above only change the
            // in-memory settings.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Enable/Disable controls on the form
        /// </summary>
        private delegate void EnableDisableScreenControls();

        /// <summary>
        /// Disable the controls while processing runs
        /// </summary>
        private void DisableControls()
        {
            // While a run is active Stop is the only enabled button, so Go cannot start a second
            // worker and the path cannot change mid-run.
            txtTVPath.Enabled = false;
            btnGetTVPath.Enabled = false;
            btnGo.Enabled = false;
            btnStop.Enabled = true;
            btnClearCache.Enabled = false;
        }

        /// <summary>
        /// Enable the controls once processing has stopped
        /// </summary>
        private void EnableControls()
        {
            // The exact reverse of DisableControls, called through Invoke when a run ends or fails
            // to start.
            txtTVPath.Enabled = true;
            btnGetTVPath.Enabled = true;
            btnGo.Enabled = true;
            btnStop.Enabled = false;
            btnClearCache.Enabled = true;

        }
        #endregion Private Methods

        /// <summary>
        /// Stop processing (user has clicked button)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Only sets the flag; the worker finishes the item in progress and stops at the next
            // loop check.
            m_bAbort = true;
        }

        /// <summary>
        /// show about box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally; nothing is read back from it.
            AboutBox ab = new AboutBox();
            ab.ShowDialog();
        }

        /// <summary>
        /// Show the settings dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets a copy of the current options and language; the force-overwrite
            // flags are not part of it.
            MyTVSettings mySettings = new MyTVSettings();
            mySettings.m_sMediaFileExtensions = m_sMediaFileExtensions;
            mySettings.m_sTVSeriesFolder = m_sTVSeriesFolder;
            mySettings.m_sRegEx = m_sRegEx;
            mySettings.m_sBadPathChars = m_sBadPathChars;
            mySettings.m_bAutoMatch = m_bAutoMatch;
            mySettings.m_bLoadAllEpisodes = m_bLoadAllEpisodes;
            mySettings.m_bUseSeasonFolderMode = m_bUseSeasonFolders;
            mySettings.m_bRecurseFolders = m_bRecurseFolders;
            mySettings.m_bPreferredFanArtResolution1080 = m_bPreferredFanArtResolution1080;
            mySettings.m_bScaleUpEpisodeBanner = m_bScaleUpEpisodeBanner;
            mySettings.m_bUseRandomSeriesBanners = m_bUseRandomSeriesBanners;
            mySettings.m_bUseRandomFanArt = m_bUseRandomFanArt;
            mySettings.m_bUseRandomSeasonBanners = m_bUseRandomSeasonBanners;
            mySettings.m_bChooseFanArt = m_bChooseFanArt;
            mySettings.m_bChooseSeasonBanners = m_bChooseSeasonBanners;
            mySettings.m_bChooseSeriesBanners = m_bChooseSeriesBanners;
            mySettings.m_bIncludeEpisodeImageInSynopsis = m_bIncludeEpisodeImageInSynopsis;
            mySettings.m_Language = m_currentLanguage;

            // Only OK copies the edited values back and saves them; any other result leaves every
            // option unchanged.
            DialogResult theResult = mySettings.ShowDialog();
            if (theResult == DialogResult.OK)
            {
                m_sMediaFileExtensions = mySettings.m_sMediaFileExtensions;
                m_sTVSeriesFolder = mySettings.m_sTVSeriesFolder;
                m_sRegEx = mySettings.m_sRegEx;
                m_sBadPathChars = mySettings.m_sBadPathChars;
                m_bAutoMatch = mySettings.m_bAutoMatch;
                m_bLoadAllEpisodes = mySettings.m_bLoadAllEpisodes;
                m_bUseSeasonFolders = mySettings.m_bUseSeasonFolderMode;
                m_bRecurseFolders = mySettings.m_bRecurseFolders;
                m_bPreferredFanArtResolution1080 = mySettings.m_bPreferredFanArtResolution1080;
                m_bScaleUpEpisodeBanner = mySettings.m_bScaleUpEpisodeBanner;
                m_bUseRandomSeriesBanners = mySettings.m_bUseRandomSeriesBanners;
                m_bUseRandomFanArt = mySettings.m_bUseRandomFanArt;
                m_bUseRandomSeasonBanners = mySettings.m_bUseRandomSeasonBanners ;
                m_bChooseFanArt = mySettings.m_bChooseFanArt;
                m_bChooseSeasonBanners = mySettings.m_bChooseSeasonBanners;
                m_bChooseSeriesBanners = mySettings.m_bChooseSeriesBanners;
                m_bIncludeEpisodeImageInSynopsis = mySettings.m_bIncludeEpisodeImageInSynopsis;
                m_currentLanguage = mySettings.m_Language;
              
                SaveSettings();

            }
        }


        /// <summary>
        /// cache update has progressed
        /// </summary>
        /// <param name="_event"></param>
        private void CacheUpdateProgressed(TvdbLib.TvdbHandler.UpdateProgressEventArgs _event) {
            // Called by the handler for each step of UpdateAllSeries, so every step appears in the
            // log with a dash prefix.
            Logger.Log(" -- " + _event.CurrentUpdateDescription, false);
        }
        /// <summary>
        /// cache update has finished
        /// </summary>
        /// <param name="_event"></param>
        private void CacheUpdateFinished(TvdbLib.TvdbHandler.UpdateFinishedEventArgs _event) {
            // Marks the end of the update that Process starts when the cache is more than 24 hours
            // old.
            Logger.Log("Cache Update Finished.", false);
        }

        /// <summary>
        /// Enabled only while no run is active, since DisableControls turns it off.
        /// </summary>
        private void btnClearCache_Click(object sender, EventArgs e)
        {
            Logger.Log("Clearing Cache ..", false);
            // ClearCache runs synchronously on the UI thread, so the window is unresponsive until
            // it returns.
            m_tvdbHandler.ClearCache();
            Logger.Log("Cache Cleared", false);
        }

        private void chkOverwriteSeries_CheckedChanged(object sender, EventArgs e)
        {
            // Each check box writes its own flag directly; Process reads the flags at purge time
            // and again when building each TVSeries.
            m_bOverwriteSeriesBanners = chkOverwriteSeries.Checked;
        }

        private void chkOverwriteSeason_CheckedChanged(object sender, EventArgs e)
        {
            m_bOverwriteSeasonBanners = chkOverwriteSeason.Checked;
        }

        private void chkOverwriteEpisode_CheckedChanged(object sender, EventArgs e)
        {
            m_bOverwriteEpisodeBanners = chkOverwriteEpisode.Checked;
        }

        private void chkOverwriteSynopis_CheckedChanged(object sender, EventArgs e)
        {
            m_bOverwriteEpisodeSynopsis = chkOverwriteSynopis.Checked;
        }

        private void chkOverwriteFanart_CheckedChanged(object sender, EventArgs e)
        {
            m_bOverwriteFanart = chkOverwriteFanart.Checked;
        }

      
    }
}
