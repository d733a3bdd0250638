/*
 * Compares strings ignoring case under the invariant culture and hashes the lowercased string, so
 * case variants share a bucket; AddCustomFields uses it to remove duplicate column names.
 */
using System;
using System.Collections.Generic;

namespace ConnectorCSV
{
    public class CaseInsensitiveStringComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            return string.Equals(x, y, StringComparison.InvariantCultureIgnoreCase);
        }

        public int GetHashCode(string obj)
        {
            return obj.ToLower().GetHashCode();
        }
    }
}
