// Stand-in for the XElement helpers of the Synergy server's connector SDK (SynergyServerScripting).
using System;
using System.Globalization;
using System.Xml.Linq;

namespace SynergyServerScripting
{
    public static partial class XElementExtensions
    {
        /// <summary>
        /// The value of the first child element of this name, converted to T; default(T) when the
        /// element is missing.
        /// </summary>
        public static T GetValue<T>(this XElement element, string child_name)
        {
            XElement child = element.Element(child_name);
            if (child == null)
                return default(T);
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(child.Value, type, CultureInfo.InvariantCulture);
        }
    }
}
