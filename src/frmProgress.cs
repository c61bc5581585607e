/*
 * Wait dialog that sets GblVal.AppInit to true and runs saveCurrentSettings on
 * GblVal.CurrentProperties asynchronously. A second asynchronous loop polls GblVal.ThreadCompleted
 * to move the progress bar and closes with DialogResult OK once the flag is set. Unlike
 * frmProgresssettings, it writes no environment values and changes no cursors.
 */
using System;
using System.Windows.Forms;
using iutility;
namespace ValbeVik
{
    public partial class frmProgress : Form
    {
        public frmProgress()
        {
            InitializeComponent();
        }
        private void frmProgress_Load(object sender, EventArgs e)
        {
            Text = "Vänta.. skapar IxdeRoTELE miljön";
            // The index and flag are reset before the delegates start, so the loop waits for this
            // save only.
            GblVal.ThreadCompleted = false;
            GblVal.ThreadIndex = 0;
            GblVal.AppInit = true;
            AsyncsaveCurrentSettings save = new AsyncsaveCurrentSettings(IxdeRoTELESettingsBL.saveCurrentSettings);
            save.BeginInvoke(GblVal.CurrentProperties, null, null);
            AsyncPollProgress poll = new AsyncPollProgress(PollProgress);
            poll.BeginInvoke(null, null);

        }
        private delegate void AsyncSetEnviroments();

        private delegate void AsyncPollProgress();

        private void PollProgress()
        {          
            while(!GblVal.ThreadCompleted)
            {
                int percentage = 1;
                try
                {
                    // An index of 10 out of 20 gives 49. Division by an empty map makes the
                    // conversion throw, and the catch falls back to 1.
                    percentage = Convert.ToInt32(GblVal.ThreadIndex * 100d / GblVal.CurrentProperties.Count - 1d);
                }
                catch(Exception)
                {
                    percentage = 1;
                }
                if(percentage < 1)
                {
                    percentage = 1;
                }

                if(progressBar1.InvokeRequired)
                    BeginInvoke(new Action(() => progressBar1.Value = percentage));
                else
                    progressBar1.Value = percentage;
                Application.DoEvents();
            }
            // Close is marshalled to the UI thread when the loop runs on a pool thread, which is
            // always the case when started from Load.
            DialogResult = DialogResult.OK;
            if(InvokeRequired)
                BeginInvoke(new Action(Close));
            else
            {
                Close();
            }
        }

        private delegate void AsyncsaveCurrentSettings(iutility.DataMap dm);
    }
}
