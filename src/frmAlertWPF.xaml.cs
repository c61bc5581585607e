/*
 * Shows a caller-supplied message in the XAML Run and closes when the OK button is clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace ValbeVik
{
    /// <summary>
    /// Interaction logic for frmAlertWPF.xaml
    /// </summary>
    public partial class frmAlertWPF : Window
    {
        public frmAlertWPF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call after construction; RunMessage is assigned by InitializeComponent.
        /// </summary>
        public void frmAlert(string prompt)
        {
            RunMessage.Text = prompt;
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
