/*
 * Start: the first argument names the CAD host module (zwcad or bcad); both setting maps are
 * loaded from the settings database before the main window runs.
 */
using System;
using System.Windows.Forms;
using iutility;
namespace ValbeVik
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if(args.Length > 0)
                GblVal.ParentModuleName = args[0];
            GblVal.CurrentProperties = IxdeRoTELESettingsBL.loadSettings("CurrentProperties");
            GblVal.IxdeRoTELEDataMap = IxdeRoTELESettingsBL.loadSettings("IxdeRoTELE");
            Application.Run(frmMain.getInstance());
        }
    }
}
