/*
 * Shows a modal wait dialog while the current settings are saved in the background. On load it
 * copies two reference values into the environment and, on zwcad or bcad hosts, applies the text
 * height, the scaled text size and the text style from GblVal.CurrentProperties. It then starts
 * saveCurrentSettings and the polling loop as two asynchronous delegate calls. Both share
 * GblVal.ThreadIndex and GblVal.ThreadCompleted, and the form closes with DialogResult OK only
 * once ThreadCompleted becomes true.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using iutility;
namespace ValbeVik
{
	public partial class frmProgresssettings : Form
	{
		public frmProgresssettings()
		{
			InitializeComponent();
		}

		private void frmProgresssettings_Load(object sender, EventArgs e)
		{
			Text = "Vänta.. skapar IxdeRoTELE miljön";
			// The shared flag and index are reset before either delegate starts, so a true left
			// over from an earlier run cannot end the polling loop at once.
			GblVal.ThreadCompleted = false;
			GblVal.ThreadIndex = 0;

			try
			{
				DLLWraper.SetEnvironment("TELEReferencsbeteckning", GblVal.IxdeRoTELEDataMap.GetStrParam("TELEReferencsbeteckning"));
				DLLWraper.SetEnvironment("TDEKB", GblVal.IxdeRoTELEDataMap.GetStrParam("TDEKB"));
			}
			catch(Exception ex)
			{
				MessageBox.Show("frmProgresssettings Ln 41 " + ex.Message + " " + ex.StackTrace);
			}
			// frmProgress sets AppInit to true before making the same save call; this dialog runs
			// the save with it false.
			GblVal.AppInit = false;
			// text hojd sätt i miljön vara här
			if(GblVal.ParentModuleName.ToLower().Equals("zwcad") || GblVal.ParentModuleName.ToLower().Equals("bcad")) SetTEXTHOJD(GblVal.CurrentProperties);
			// BeginInvoke runs the save on a thread-pool thread, so Load returns and the dialog
			// paints while saving goes on; the text settings above were already written into the
			// same map.
			AsyncsaveCurrentSettings save = new AsyncsaveCurrentSettings(IxdeRoTELESettingsBL.saveCurrentSettings);
			save.BeginInvoke(GblVal.CurrentProperties, null, null);
			AsyncPollProgress poll = new AsyncPollProgress(PollProgress);
			poll.BeginInvoke(null, null);
		}
		/// <summary>
		/// Maps the TTEXTHOJD label to a height string, for example "Texthöjd 2,5 mm" gives "2.5".
		/// An unlisted label leaves THDTEXTVALUE unchanged. On zwcad or bcad hosts, TEXTSIZE is the
		/// line-type scale factor times the height: a TLTSCALEFACTOR of 10 and a height of 2.5 give
		/// 25. It then writes the results back into data and applies the text style.
		/// </summary>
		private void SetTEXTHOJD(iutility.DataMap data)
		{
			string typ = string.Empty;
			double dTextsize;
			try
			{
				typ = data.GetStrParam("TTEXTHOJD");
			}
			catch(Exception ex)
			{
				MessageBox.Show("TTEXTHOJD " + ex.Message + " " + ex.StackTrace);
			}
			// sätt aktuellt värde för texthöjd
			try
			{
				switch(typ)
				{
					case "Texthöjd 1,8 mm":
						iutility.Properties.THDTEXTVALUE = "1.8";
						break;
					case "Texthöjd 2,5 mm":
						iutility.Properties.THDTEXTVALUE = "2.5";
						break;
					case "Texthöjd 3,0 mm":
						iutility.Properties.THDTEXTVALUE = "3";
						break;
					case "Texthöjd 3,5 mm":
						iutility.Properties.THDTEXTVALUE = "3.5";
						break;
					case "Texthöjd 5,0 mm":
						iutility.Properties.THDTEXTVALUE = "5";
						break;
					case "Texthöjd 7,0 mm":
						iutility.Properties.THDTEXTVALUE = "7";
						break;
					case "Texthöjd 10,0 mm":
						iutility.Properties.THDTEXTVALUE = "10";
						break;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("SETTEXTHOJD switch " + ex.Message + " " + ex.StackTrace);
			}
			// If either conversion fails, the product stays 0 or uses an LTS of 0, and TEXTSIZE is
			// still set to that value.
			dTextsize = 0.0;
			if(GblVal.ParentModuleName.ToLower().Equals("zwcad") || GblVal.ParentModuleName.ToLower().Equals("bcad"))
			{
				StringBuilder ltsvalues = new StringBuilder(1000);
				ltsvalues.Append(data.GetStrParam("TLTSCALEFACTOR"));
				double dLTS = 0.0;
				try
				{
					dLTS = GblVal.ConvertToDouble(ltsvalues.ToString().Trim());
				}
				catch(Exception ex)
				{
					MessageBox.Show("Set LTS " + ex.Message + " sb : " + ltsvalues.ToString(), GblVal.productname);
				}
				try
				{
					dTextsize = dLTS * GblVal.ConvertToDouble(iutility.Properties.THDTEXTVALUE.Trim());
				}
				catch(Exception ex)
				{
					MessageBox.Show("Set textsize " + ex.Message + " lts : " + dLTS.ToString() + " hdtext " + iutility.Properties.THDTEXTVALUE, GblVal.productname);
				}

				DLLWraper.Invokesds_SetVar("TEXTSIZE", dTextsize);
				DLLWraper.Invokesds_setenv("THDTEXT", iutility.Properties.THDTEXTVALUE);
				DLLWraper.Invokesds_setenv("TTEXTHOJD", typ);
			}
			// These lines run on every host, so the map passed on to saveCurrentSettings carries
			// the chosen height and label.
			iutility.Properties.TTEXTHOJDVALUE = typ;
			data["THDTEXT"] = iutility.Properties.THDTEXTVALUE;
			data["TTEXTHOJD"] = iutility.Properties.TTEXTHOJDVALUE;

			SetTextStyle(data);
		}

		/// <summary>
		/// Sets the host TEXTSTYLE to TTEXTSTYLE if a style with that name exists, compared without
		/// regard to case, and otherwise to "Standard". The environment and Properties keep the
		/// requested name, not the fallback.
		/// </summary>
		private void SetTextStyle(DataMap data)
		{
			string typ = string.Empty;
			// hämta aktilt typ från sqlite
			try
			{
				typ = data.GetStrParam("TTEXTSTYLE");
			}
			catch(Exception ex)
			{
				MessageBox.Show("SetTextStyle " + ex.Message + " " + ex.StackTrace);
			}
			// sätt aktuellt värde för text stilen
			StringBuilder sb = new StringBuilder();
			sb.Append(typ);
			try
			{
				string[] fonts = iutility.DLLWraper.GetTextStyleList().Where(t => t.ToLower() == sb.ToString().ToLower()).ToArray();
				if(fonts.Length == 0)
				{
					sb = new StringBuilder();
					sb.Append("Standard");
				}
				iutility.DLLWraper.SetSystemVariable("TEXTSTYLE", sb.ToString());
				iutility.DLLWraper.Invokesds_setenv("TTEXTSTYLE", typ);
			}
			catch(Exception ex)
			{
				MessageBox.Show("frmprogresssettings error setting TEXTSTYLE " + ex.Message, iutility.GblVal.productname);
			}
			iutility.Properties.TTEXTSTYLEVALUE = typ;
		}

		/// <summary>
		/// Reads TTEXTSTYLE back from the environment, falls back to "Standard" if no style
		/// matches, and copies TTEMPTEXTSIZE from the environment into the variable of the same
		/// name.
		/// </summary>
		private void callback()
		{
			if(GblVal.ParentModuleName.ToLower().Equals("zwcad") || GblVal.ParentModuleName.ToLower().Equals("bcad"))
			{
				StringBuilder sb = new StringBuilder(1000);
				// Texstilen ligger i kablage, vi hämtar den här i miljön och hämtar textsizen från miljön
				iutility.DLLWraper.Invokesds_getenv("TTEXTSTYLE", sb);
				string[] fonts = DLLWraper.GetTextStyleList().Where(t => t.ToLower() == sb.ToString().ToLower()).ToArray();
				if(fonts.Length == 0)
				{
					sb = new StringBuilder();
					sb.Append("Standard");
				}
				DLLWraper.Invokesds_SetTextStyle("TEXTSTYLE", sb);
				sb = new StringBuilder(1000);
				DLLWraper.Invokesds_getenv("TTEMPTEXTSIZE", sb);
				DLLWraper.Invokesds_SetVar("TTEMPTEXTSIZE", GblVal.ConvertToDouble(sb.ToString()));
			}
		}

		private delegate void AsyncPollProgress();

		/// <summary>
		/// Runs on a thread-pool thread and polls until ThreadCompleted is set. The percentage is
		/// ThreadIndex*100/Count minus 1, clamped to 1..100: an index of 30 out of 60 gives 49.
		/// With an empty map the division gives NaN or infinity, Convert.ToInt32 throws, and the
		/// catch uses 1.
		/// </summary>
		private void PollProgress()
		{
			// The loop runs off the UI thread, so the cursors are set through BeginInvoke.
			BeginInvoke(new Action(() =>
			{
				frmMain.getInstance().Cursor = Cursors.WaitCursor;
				frmMain.getInstance().UseWaitCursor = true;
				Application.UseWaitCursor = true;
			}));

			while(!GblVal.ThreadCompleted)
			{
				int percentage = 1;
				try
				{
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
				if(percentage > 100)
				{
					percentage = 100;
				}

				// The loop runs off the UI thread, so progress updates go through BeginInvoke.
				if(progressBar1.InvokeRequired)
					BeginInvoke(new Action(() => progressBar1.Value = percentage));
				else
					progressBar1.Value = percentage;
				Application.DoEvents();
			}
			BeginInvoke(new Action(() =>
			{
				frmMain.getInstance().Cursor = Cursors.Arrow;
				frmMain.getInstance().UseWaitCursor = false;
				Application.UseWaitCursor = false;
			}));
			// Setting DialogResult before closing makes ShowDialog return OK to the caller.
			DialogResult = DialogResult.OK;
			if(InvokeRequired)
				BeginInvoke(new Action(Close));
			else
				Close();
		}

		private delegate void AsyncsaveCurrentSettings(iutility.DataMap dm);
	}
}
