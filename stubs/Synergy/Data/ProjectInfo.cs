// Stand-in for the entity records of Contracts.Data (Synergy server's connector SDK) that the
// Abtrac Cloud connector reads: an attribute, its value, a project with its attributes, and the
// id of a connector configuration row.
using System.Collections.Generic;

namespace Contracts.Data
{
    public partial class AttributeValue
    {
        public string string_value { get; set; }

        public AttributeValue(string string_value)
        {
            this.string_value = string_value;
        }

        public override string ToString()
        {
            return string_value;
        }
    }

    /// <summary>An attribute defined in Synergy and, on a project, the value it has there.</summary>
    public partial class AttributeInfo
    {
        public EntityID attribute_id { get; set; }
        public string name { get; set; }
        public AttributeValue value { get; set; }
    }

    public partial class ProjectInfo
    {
        public EntityID project_id { get; set; }
        public string name { get; set; }
        public List<AttributeInfo> attributes { get; set; } = new List<AttributeInfo>();
    }

    public partial class ConnectorConfigInfo
    {
        /// <summary>The ConnectorConfig row that holds this value; Connector.UpdateConnectorConfig writes it.</summary>
        public EntityID connector_config_id { get; set; }
    }
}
