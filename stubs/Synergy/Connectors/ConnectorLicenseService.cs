// Stand-in for the Synergy server's connector licence service. It holds no licences and makes
// none, so it refuses every connector whose licence detail requires one.
using Contracts.Data;

namespace SynergyServerScripting.Connectors
{
    public static partial class ConnectorLicenseService
    {
        /// <summary>
        /// True when the connector may run. A connector that requires a licence is always refused,
        /// with the reason in <paramref name="reason"/>.
        /// </summary>
        public static bool CheckLicense(ConnectorLicenseDetail detail, out string reason)
        {
            if (detail == null || !detail.RequiresLicense)
            {
                reason = null;
                return true;
            }
            reason = string.Format("no licence is held for connector licence {0}: this server's licence service grants none", detail.ConnectorLicenseId);
            return false;
        }
    }
}
