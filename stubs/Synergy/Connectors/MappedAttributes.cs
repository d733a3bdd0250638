// Stand-in for BaseConnectorEngine.ResolveMappedAttrib of the Synergy server's connector SDK,
// which the Abtrac Cloud connector calls to identify an entity by one of its attributes.
using System.Linq;
using Contracts.Data.ImportModel;
using Attribute = Contracts.Data.ImportModel.Attribute;

namespace SynergyServerScripting.Connectors
{
    public abstract partial class BaseConnectorEngine
    {
        /// <summary>The entity's attribute for this source field; null when it has none (no value, or excluded).</summary>
        protected Attribute ResolveMappedAttrib(ImportEntity entity, string source_field)
        {
            return entity.Attributes.FirstOrDefault(a => a.SourceField == source_field);
        }
    }
}
