/*
 * The text settings last applied by frmProgresssettings.
 */
namespace iutility
{
    public static class Properties
    {
        public static string THDTEXTVALUE = string.Empty;
        public static string TTEXTHOJDVALUE = string.Empty;
        public static string TTEXTSTYLEVALUE = string.Empty;
    }
}
