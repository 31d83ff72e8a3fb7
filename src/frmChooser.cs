using System;
using System.Collections;
using System.Windows.Forms;
using TvdbLib.Data;

namespace MyTV
{
    /// <summary>
    /// Lets the user pick one of a list: a series that a search found, or a banner, whose picture
    /// is shown when it is selected.
    /// </summary>
    public partial class frmChooser : Form
    {
        /// <summary>
        /// The item picked, set on OK.
        /// </summary>
        public object m_selected;

        public frmChooser(string sTitle, IList items, string sDisplayMember)
        {
            InitializeComponent();

            this.Text = sTitle;
            lstItems.DisplayMember = sDisplayMember;
            foreach (object item in items)
                lstItems.Items.Add(item);
            lstItems.SelectedIndex = 0;
        }

        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            TvdbBanner banner = lstItems.SelectedItem as TvdbBanner;
            picBanner.Image = (banner != null && banner.LoadBanner()) ? banner.BannerImage : null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_selected = lstItems.SelectedItem;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
