/*
 * The main window, one instance. When first shown it creates the IxdeRoTELE environment with
 * frmProgress; its button applies and saves the settings with frmProgresssettings.
 */
using System;
using System.Windows.Forms;
namespace ValbeVik
{
    public partial class frmMain : Form
    {
        private static frmMain instance;

        public static frmMain getInstance()
        {
            if(instance == null)
                instance = new frmMain();
            return instance;
        }

        private frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            using(frmProgress progress = new frmProgress())
                progress.ShowDialog(this);
        }

        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            using(frmProgresssettings settings = new frmProgresssettings())
                settings.ShowDialog(this);
        }
    }
}
