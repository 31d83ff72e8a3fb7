/*
 * Fills the about dialog's title and labels with the product name and version that Application
 * reports for the running program.
 */
using System.Windows.Forms;

namespace MyTV
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            // Runs first so the designer's labels exist before their text is set below.
            InitializeComponent();
            this.Text = "About " + Application.ProductName;
            lblProductName.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
