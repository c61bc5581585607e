/*
 * A map of setting name to value. GetStrParam gives string.Empty for a name that is not there.
 */
using System.Collections.Generic;
namespace iutility
{
    public class DataMap : Dictionary<string, string>
    {
        public string GetStrParam(string name)
        {
            string value;
            return TryGetValue(name, out value) ? value : string.Empty;
        }
    }
}
