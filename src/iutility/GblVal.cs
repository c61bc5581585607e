/*
 * Values shared by the start, the main window and the wait dialogs. ThreadIndex and
 * ThreadCompleted are written by the background save and polled by the dialogs.
 */
using System;
using System.Globalization;
using System.IO;
namespace iutility
{
    public static class GblVal
    {
        public const string productname = "IxdeRoTELE";
        public static volatile bool ThreadCompleted;
        public static int ThreadIndex;
        public static bool AppInit;
        public static DataMap CurrentProperties = new DataMap();
        public static DataMap IxdeRoTELEDataMap = new DataMap();
        public static string ParentModuleName = string.Empty;
        public static string DatabasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IxdeRoTELE.db");

        /// <summary>
        /// Reads "2,5" and "2.5" alike in any culture; throws on text that is no number.
        /// </summary>
        public static double ConvertToDouble(string value)
        {
            return double.Parse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
