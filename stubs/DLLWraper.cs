/*
 * Stand-in for the CAD host's API (the sds_* calls of ZWCAD or BricsCAD), which is not rebuilt here.
 * It keeps the host's environment and system variables in memory and prints each write as one line
 * on standard output ("setenv NAME=VALUE", "setvar NAME=VALUE"). The drawing's text styles are
 * "Standard" and the names in the environment variable CAD_TEXTSTYLES, separated by ';'.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
namespace iutility
{
    public static class DLLWraper
    {
        private static readonly Dictionary<string, string> environment = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> variables = new Dictionary<string, string>();

        private static void Write(Dictionary<string, string> store, string kind, string name, string value)
        {
            store[name] = value;
            Console.WriteLine(kind + " " + name + "=" + value);
        }

        public static void SetEnvironment(string name, string value)
        {
            Write(environment, "setenv", name, value);
        }

        public static void Invokesds_setenv(string name, string value)
        {
            Write(environment, "setenv", name, value);
        }

        public static void Invokesds_getenv(string name, StringBuilder value)
        {
            string stored;
            if(environment.TryGetValue(name, out stored))
                value.Append(stored);
        }

        public static void Invokesds_SetVar(string name, double value)
        {
            Write(variables, "setvar", name, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetSystemVariable(string name, string value)
        {
            Write(variables, "setvar", name, value);
        }

        public static void Invokesds_SetTextStyle(string name, StringBuilder value)
        {
            Write(variables, "setvar", name, value.ToString());
        }

        public static string[] GetTextStyleList()
        {
            List<string> styles = new List<string> { "Standard" };
            string names = System.Environment.GetEnvironmentVariable("CAD_TEXTSTYLES");
            if(names != null)
                styles.AddRange(names.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            return styles.ToArray();
        }
    }
}
