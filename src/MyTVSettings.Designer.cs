namespace MyTV
{
    partial class MyTVSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.cbbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.txtBadPathChars = new System.Windows.Forms.TextBox();
            this.lblBadPathChars = new System.Windows.Forms.Label();
            this.txtRegEx = new System.Windows.Forms.TextBox();
            this.lblRegEx = new System.Windows.Forms.Label();
            this.txtTVSeriesFolder = new System.Windows.Forms.TextBox();
            this.lblTVSeriesFolder = new System.Windows.Forms.Label();
            this.txtExtensions = new System.Windows.Forms.TextBox();
            this.lblExtensions = new System.Windows.Forms.Label();
            this.grpProcessing = new System.Windows.Forms.GroupBox();
            this.chkChooseSeasonBanners = new System.Windows.Forms.CheckBox();
            this.chkChooseSeriesBanners = new System.Windows.Forms.CheckBox();
            this.chkChooseFanArt = new System.Windows.Forms.CheckBox();
            this.chkUseRandomSeasonBanners = new System.Windows.Forms.CheckBox();
            this.chkUseRandomFanArt = new System.Windows.Forms.CheckBox();
            this.chkUseRandomSeriesBanners = new System.Windows.Forms.CheckBox();
            this.chkScaleEpisodeBanner = new System.Windows.Forms.CheckBox();
            this.chkRecurseFolders = new System.Windows.Forms.CheckBox();
            this.chkUseSeasonFolders = new System.Windows.Forms.CheckBox();
            this.chkLoadAllEpisodes = new System.Windows.Forms.CheckBox();
            this.chkAutoMatch = new System.Windows.Forms.CheckBox();
            this.grpFanArtResolution = new System.Windows.Forms.GroupBox();
            this.rad1080 = new System.Windows.Forms.RadioButton();
            this.rad720 = new System.Windows.Forms.RadioButton();
            this.chkEpisodeImageInSynopsis = new System.Windows.Forms.CheckBox();
            this.grpGeneral.SuspendLayout();
            this.grpProcessing.SuspendLayout();
            this.grpFanArtResolution.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(352, 507);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(271, 507);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.cbbLanguage);
            this.grpGeneral.Controls.Add(this.lblLanguage);
            this.grpGeneral.Controls.Add(this.txtBadPathChars);
            this.grpGeneral.Controls.Add(this.lblBadPathChars);
            this.grpGeneral.Controls.Add(this.txtRegEx);
            this.grpGeneral.Controls.Add(this.lblRegEx);
            this.grpGeneral.Controls.Add(this.txtTVSeriesFolder);
            this.grpGeneral.Controls.Add(this.lblTVSeriesFolder);
            this.grpGeneral.Controls.Add(this.txtExtensions);
            this.grpGeneral.Controls.Add(this.lblExtensions);
            this.grpGeneral.Location = new System.Drawing.Point(32, 27);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Size = new System.Drawing.Size(417, 173);
            this.grpGeneral.TabIndex = 2;
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Text = "General";
            // 
            // cbbLanguage
            // 
            this.cbbLanguage.FormattingEnabled = true;
            this.cbbLanguage.Location = new System.Drawing.Point(134, 135);
            this.cbbLanguage.Name = "cbbLanguage";
            this.cbbLanguage.Size = new System.Drawing.Size(266, 21);
            this.cbbLanguage.TabIndex = 9;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(6, 138);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(58, 13);
            this.lblLanguage.TabIndex = 8;
            this.lblLanguage.Text = "Language:";
            // 
            // txtBadPathChars
            // 
            this.txtBadPathChars.Location = new System.Drawing.Point(134, 109);
            this.txtBadPathChars.Name = "txtBadPathChars";
            this.txtBadPathChars.Size = new System.Drawing.Size(266, 20);
            this.txtBadPathChars.TabIndex = 7;
            // 
            // lblBadPathChars
            // 
            this.lblBadPathChars.AutoSize = true;
            this.lblBadPathChars.Location = new System.Drawing.Point(6, 112);
            this.lblBadPathChars.Name = "lblBadPathChars";
            this.lblBadPathChars.Size = new System.Drawing.Size(84, 13);
            this.lblBadPathChars.TabIndex = 6;
            this.lblBadPathChars.Text = "Bad Path Chars:";
            // 
            // txtRegEx
            // 
            this.txtRegEx.Location = new System.Drawing.Point(134, 82);
            this.txtRegEx.Name = "txtRegEx";
            this.txtRegEx.Size = new System.Drawing.Size(266, 20);
            this.txtRegEx.TabIndex = 5;
            // 
            // lblRegEx
            // 
            this.lblRegEx.AutoSize = true;
            this.lblRegEx.Location = new System.Drawing.Point(6, 85);
            this.lblRegEx.Name = "lblRegEx";
            this.lblRegEx.Size = new System.Drawing.Size(124, 13);
            this.lblRegEx.TabIndex = 4;
            this.lblRegEx.Text = "RegEx (Change At Peril):";
            // 
            // txtTVSeriesFolder
            // 
            this.txtTVSeriesFolder.Location = new System.Drawing.Point(134, 55);
            this.txtTVSeriesFolder.Name = "txtTVSeriesFolder";
            this.txtTVSeriesFolder.Size = new System.Drawing.Size(266, 20);
            this.txtTVSeriesFolder.TabIndex = 3;
            // 
            // lblTVSeriesFolder
            // 
            this.lblTVSeriesFolder.AutoSize = true;
            this.lblTVSeriesFolder.Location = new System.Drawing.Point(6, 58);
            this.lblTVSeriesFolder.Name = "lblTVSeriesFolder";
            this.lblTVSeriesFolder.Size = new System.Drawing.Size(88, 13);
            this.lblTVSeriesFolder.TabIndex = 2;
            this.lblTVSeriesFolder.Text = "TV Series Folder:";
            // 
            // txtExtensions
            // 
            this.txtExtensions.Location = new System.Drawing.Point(134, 29);
            this.txtExtensions.Name = "txtExtensions";
            this.txtExtensions.Size = new System.Drawing.Size(266, 20);
            this.txtExtensions.TabIndex = 1;
            // 
            // lblExtensions
            // 
            this.lblExtensions.AutoSize = true;
            this.lblExtensions.Location = new System.Drawing.Point(6, 29);
            this.lblExtensions.Name = "lblExtensions";
            this.lblExtensions.Size = new System.Drawing.Size(112, 13);
            this.lblExtensions.TabIndex = 0;
            this.lblExtensions.Text = "Media File Extensions:";
            // 
            // grpProcessing
            // 
            this.grpProcessing.Controls.Add(this.chkEpisodeImageInSynopsis);
            this.grpProcessing.Controls.Add(this.chkChooseSeasonBanners);
            this.grpProcessing.Controls.Add(this.chkChooseSeriesBanners);
            this.grpProcessing.Controls.Add(this.chkChooseFanArt);
            this.grpProcessing.Controls.Add(this.chkUseRandomSeasonBanners);
            this.grpProcessing.Controls.Add(this.chkUseRandomFanArt);
            this.grpProcessing.Controls.Add(this.chkUseRandomSeriesBanners);
            this.grpProcessing.Controls.Add(this.chkScaleEpisodeBanner);
            this.grpProcessing.Controls.Add(this.chkRecurseFolders);
            this.grpProcessing.Controls.Add(this.chkUseSeasonFolders);
            this.grpProcessing.Controls.Add(this.chkLoadAllEpisodes);
            this.grpProcessing.Controls.Add(this.chkAutoMatch);
            this.grpProcessing.Location = new System.Drawing.Point(32, 218);
            this.grpProcessing.Name = "grpProcessing";
            this.grpProcessing.Size = new System.Drawing.Size(417, 183);
            this.grpProcessing.TabIndex = 3;
            this.grpProcessing.TabStop = false;
            this.grpProcessing.Text = "Processing";
            // 
            // chkChooseSeasonBanners
            // 
            this.chkChooseSeasonBanners.AutoSize = true;
            this.chkChooseSeasonBanners.Location = new System.Drawing.Point(17, 147);
            this.chkChooseSeasonBanners.Name = "chkChooseSeasonBanners";
            this.chkChooseSeasonBanners.Size = new System.Drawing.Size(143, 17);
            this.chkChooseSeasonBanners.TabIndex = 27;
            this.chkChooseSeasonBanners.Text = "Choose Season Banners";
            this.chkChooseSeasonBanners.UseVisualStyleBackColor = true;
            // 
            // chkChooseSeriesBanners
            // 
            this.chkChooseSeriesBanners.AutoSize = true;
            this.chkChooseSeriesBanners.Location = new System.Drawing.Point(239, 124);
            this.chkChooseSeriesBanners.Name = "chkChooseSeriesBanners";
            this.chkChooseSeriesBanners.Size = new System.Drawing.Size(136, 17);
            this.chkChooseSeriesBanners.TabIndex = 26;
            this.chkChooseSeriesBanners.Text = "Choose Series Banners";
            this.chkChooseSeriesBanners.UseVisualStyleBackColor = true;
            // 
            // chkChooseFanArt
            // 
            this.chkChooseFanArt.AutoSize = true;
            this.chkChooseFanArt.Location = new System.Drawing.Point(17, 124);
            this.chkChooseFanArt.Name = "chkChooseFanArt";
            this.chkChooseFanArt.Size = new System.Drawing.Size(99, 17);
            this.chkChooseFanArt.TabIndex = 25;
            this.chkChooseFanArt.Text = "Choose Fan Art";
            this.chkChooseFanArt.UseVisualStyleBackColor = true;
            // 
            // chkUseRandomSeasonBanners
            // 
            this.chkUseRandomSeasonBanners.AutoSize = true;
            this.chkUseRandomSeasonBanners.Location = new System.Drawing.Point(239, 102);
            this.chkUseRandomSeasonBanners.Name = "chkUseRandomSeasonBanners";
            this.chkUseRandomSeasonBanners.Size = new System.Drawing.Size(169, 17);
            this.chkUseRandomSeasonBanners.TabIndex = 24;
            this.chkUseRandomSeasonBanners.Text = "Use Random Season Banners";
            this.chkUseRandomSeasonBanners.UseVisualStyleBackColor = true;
            // 
            // chkUseRandomFanArt
            // 
            this.chkUseRandomFanArt.AutoSize = true;
            this.chkUseRandomFanArt.Location = new System.Drawing.Point(17, 101);
            this.chkUseRandomFanArt.Name = "chkUseRandomFanArt";
            this.chkUseRandomFanArt.Size = new System.Drawing.Size(125, 17);
            this.chkUseRandomFanArt.TabIndex = 23;
            this.chkUseRandomFanArt.Text = "Use Random Fan Art";
            this.chkUseRandomFanArt.UseVisualStyleBackColor = true;
            // 
            // chkUseRandomSeriesBanners
            // 
            this.chkUseRandomSeriesBanners.AutoSize = true;
            this.chkUseRandomSeriesBanners.Location = new System.Drawing.Point(239, 78);
            this.chkUseRandomSeriesBanners.Name = "chkUseRandomSeriesBanners";
            this.chkUseRandomSeriesBanners.Size = new System.Drawing.Size(162, 17);
            this.chkUseRandomSeriesBanners.TabIndex = 22;
            this.chkUseRandomSeriesBanners.Text = "Use Random Series Banners";
            this.chkUseRandomSeriesBanners.UseVisualStyleBackColor = true;
            // 
            // chkScaleEpisodeBanner
            // 
            this.chkScaleEpisodeBanner.AutoSize = true;
            this.chkScaleEpisodeBanner.Location = new System.Drawing.Point(17, 78);
            this.chkScaleEpisodeBanner.Name = "chkScaleEpisodeBanner";
            this.chkScaleEpisodeBanner.Size = new System.Drawing.Size(148, 17);
            this.chkScaleEpisodeBanner.TabIndex = 21;
            this.chkScaleEpisodeBanner.Text = "Scale Up Episode Banner";
            this.chkScaleEpisodeBanner.UseVisualStyleBackColor = true;
            // 
            // chkRecurseFolders
            // 
            this.chkRecurseFolders.AutoSize = true;
            this.chkRecurseFolders.Location = new System.Drawing.Point(239, 54);
            this.chkRecurseFolders.Name = "chkRecurseFolders";
            this.chkRecurseFolders.Size = new System.Drawing.Size(103, 17);
            this.chkRecurseFolders.TabIndex = 20;
            this.chkRecurseFolders.Text = "Recurse Folders";
            this.chkRecurseFolders.UseVisualStyleBackColor = true;
            // 
            // chkUseSeasonFolders
            // 
            this.chkUseSeasonFolders.AutoSize = true;
            this.chkUseSeasonFolders.Location = new System.Drawing.Point(239, 30);
            this.chkUseSeasonFolders.Name = "chkUseSeasonFolders";
            this.chkUseSeasonFolders.Size = new System.Drawing.Size(146, 17);
            this.chkUseSeasonFolders.TabIndex = 19;
            this.chkUseSeasonFolders.Text = "Use Season Folder Mode";
            this.chkUseSeasonFolders.UseVisualStyleBackColor = true;
            this.chkUseSeasonFolders.CheckedChanged += new System.EventHandler(this.chkUseSeasonFolders_CheckedChanged);
            // 
            // chkLoadAllEpisodes
            // 
            this.chkLoadAllEpisodes.AutoSize = true;
            this.chkLoadAllEpisodes.Location = new System.Drawing.Point(17, 54);
            this.chkLoadAllEpisodes.Name = "chkLoadAllEpisodes";
            this.chkLoadAllEpisodes.Size = new System.Drawing.Size(149, 17);
            this.chkLoadAllEpisodes.TabIndex = 18;
            this.chkLoadAllEpisodes.Text = "Load All Season Episodes";
            this.chkLoadAllEpisodes.UseVisualStyleBackColor = true;
            // 
            // chkAutoMatch
            // 
            this.chkAutoMatch.AutoSize = true;
            this.chkAutoMatch.Location = new System.Drawing.Point(17, 30);
            this.chkAutoMatch.Name = "chkAutoMatch";
            this.chkAutoMatch.Size = new System.Drawing.Size(164, 17);
            this.chkAutoMatch.TabIndex = 17;
            this.chkAutoMatch.Text = "Auto Match Series If Possible";
            this.chkAutoMatch.UseVisualStyleBackColor = true;
            // 
            // grpFanArtResolution
            // 
            this.grpFanArtResolution.Controls.Add(this.rad1080);
            this.grpFanArtResolution.Controls.Add(this.rad720);
            this.grpFanArtResolution.Location = new System.Drawing.Point(32, 417);
            this.grpFanArtResolution.Name = "grpFanArtResolution";
            this.grpFanArtResolution.Size = new System.Drawing.Size(164, 69);
            this.grpFanArtResolution.TabIndex = 15;
            this.grpFanArtResolution.TabStop = false;
            this.grpFanArtResolution.Text = "Preferred Fanart Resolution";
            // 
            // rad1080
            // 
            this.rad1080.AutoSize = true;
            this.rad1080.Location = new System.Drawing.Point(15, 42);
            this.rad1080.Name = "rad1080";
            this.rad1080.Size = new System.Drawing.Size(84, 17);
            this.rad1080.TabIndex = 12;
            this.rad1080.TabStop = true;
            this.rad1080.Text = "1920 x 1080";
            this.rad1080.UseVisualStyleBackColor = true;
            // 
            // rad720
            // 
            this.rad720.AutoSize = true;
            this.rad720.Location = new System.Drawing.Point(15, 19);
            this.rad720.Name = "rad720";
            this.rad720.Size = new System.Drawing.Size(78, 17);
            this.rad720.TabIndex = 11;
            this.rad720.TabStop = true;
            this.rad720.Text = "1280 x 720";
            this.rad720.UseVisualStyleBackColor = true;
            // 
            // chkEpisodeImageInSynopsis
            // 
            this.chkEpisodeImageInSynopsis.AutoSize = true;
            this.chkEpisodeImageInSynopsis.Location = new System.Drawing.Point(239, 148);
            this.chkEpisodeImageInSynopsis.Name = "chkEpisodeImageInSynopsis";
            this.chkEpisodeImageInSynopsis.Size = new System.Drawing.Size(153, 17);
            this.chkEpisodeImageInSynopsis.TabIndex = 28;
            this.chkEpisodeImageInSynopsis.Text = "Episode Image In Synopsis";
            this.chkEpisodeImageInSynopsis.UseVisualStyleBackColor = true;
            // 
            // MyTVSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(477, 554);
            this.Controls.Add(this.grpFanArtResolution);
            this.Controls.Add(this.grpProcessing);
            this.Controls.Add(this.grpGeneral);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyTVSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MyTVSettings";
            this.Load += new System.EventHandler(this.MyTVSettings_Load);
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.grpProcessing.ResumeLayout(false);
            this.grpProcessing.PerformLayout();
            this.grpFanArtResolution.ResumeLayout(false);
            this.grpFanArtResolution.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpGeneral;
        private System.Windows.Forms.Label lblExtensions;
        private System.Windows.Forms.TextBox txtExtensions;
        private System.Windows.Forms.GroupBox grpProcessing;
        private System.Windows.Forms.CheckBox chkRecurseFolders;
        private System.Windows.Forms.CheckBox chkUseSeasonFolders;
        private System.Windows.Forms.CheckBox chkLoadAllEpisodes;
        private System.Windows.Forms.CheckBox chkAutoMatch;
        private System.Windows.Forms.GroupBox grpFanArtResolution;
        private System.Windows.Forms.RadioButton rad1080;
        private System.Windows.Forms.RadioButton rad720;
        private System.Windows.Forms.Label lblTVSeriesFolder;
        private System.Windows.Forms.TextBox txtTVSeriesFolder;
        private System.Windows.Forms.CheckBox chkScaleEpisodeBanner;
        private System.Windows.Forms.CheckBox chkUseRandomSeasonBanners;
        private System.Windows.Forms.CheckBox chkUseRandomFanArt;
        private System.Windows.Forms.CheckBox chkUseRandomSeriesBanners;
        private System.Windows.Forms.TextBox txtRegEx;
        private System.Windows.Forms.Label lblRegEx;
        private System.Windows.Forms.TextBox txtBadPathChars;
        private System.Windows.Forms.Label lblBadPathChars;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cbbLanguage;
        private System.Windows.Forms.CheckBox chkChooseSeasonBanners;
        private System.Windows.Forms.CheckBox chkChooseSeriesBanners;
        private System.Windows.Forms.CheckBox chkChooseFanArt;
        private System.Windows.Forms.CheckBox chkEpisodeImageInSynopsis;
    }
}
