/*
 * ToStr turns a missing attribute, or one with a null value, into an empty string.
 */
using System.Xml.Linq;

namespace BuildSidekick.Tools
{
    static class XAttibuteExtensions
    {
        public static string ToStr(this XAttribute attr)
        {
            if (attr == null || attr.Value == null)
            {
                return string.Empty;
            }

            return attr.Value;
        }
    }
}
