// Stand-in for Contracts.Data of the Synergy server's connector SDK: the connector's
// configuration, mappings, test-mode settings and licence detail as the server hands them over.
using System;
using System.Collections.Generic;

namespace Contracts.Data
{
    public enum ConnectorRunType
    {
        Scheduled,
        Manual
    }

    public enum ConnectorConfigInfoType
    {
        String,
        Password,
        Bool,
        DateTime,
        SynergyFilePath
    }

    public enum ConnectorMappingEntityType
    {
        Contact,
        Company,
        Project
    }

    public enum AttributeType
    {
        String,
        Date,
        Integer,
        Real,
        YesNo,
        Enum,
        Company,
        Contact,
        Address
    }

    public partial class ConnectorConfigInfo
    {
        public string name { get; set; }
        public string value { get; set; }
        public string description { get; set; }
        public ConnectorConfigInfoType type { get; set; }
    }

    /// <summary>
    /// One mapping of a source field to a Synergy attribute: the describer's defaults, and the
    /// custom fields that a user mapped on the connector instance.
    /// </summary>
    public partial class ConnectorDefaultMapping
    {
        public ConnectorMappingEntityType entity_type { get; set; }
        public string source_field { get; set; }
        public string attribute_name { get; set; }
        public AttributeType attribute_type { get; set; }

        public ConnectorDefaultMapping()
        {
        }

        public ConnectorDefaultMapping(ConnectorMappingEntityType entity_type, string source_field, string attribute_name, AttributeType attribute_type)
        {
            this.entity_type = entity_type;
            this.source_field = source_field;
            this.attribute_name = attribute_name;
            this.attribute_type = attribute_type;
        }
    }

    /// <summary>A source field that the user chose not to import.</summary>
    public partial class ConnectorMappingExclusion
    {
        public ConnectorMappingEntityType entity_type { get; set; }
        public string source_field { get; set; }
    }

    /// <summary>A field found in the source that the user may map to an attribute.</summary>
    public partial class ConnectorCustomField
    {
        public ConnectorMappingEntityType entity_type { get; set; }
        public string source_field { get; set; }
        public string name { get; set; }
        public List<AttributeType> attribute_types { get; set; }

        public ConnectorCustomField(ConnectorMappingEntityType entity_type, string source_field, string name, List<AttributeType> attribute_types)
        {
            this.entity_type = entity_type;
            this.source_field = source_field;
            this.name = name;
            this.attribute_types = attribute_types;
        }
    }

    public partial class ConnectorManualModeSetting
    {
        public string Name { get; set; }
        public ConnectorMappingEntityType Type { get; set; }
        public string SourceField { get; set; }
        public string Description { get; set; }
        /// <summary>The value the user entered for a manual run.</summary>
        public string Value { get; set; }
    }

    public partial class ConnectorManualModeSetup
    {
        public bool IsSupported { get; set; }
        public List<ConnectorManualModeSetting> Settings { get; set; }
    }

    public partial class ConnectorCustomFieldSettings
    {
        public bool IsSupported { get; set; }
    }

    public partial class ConnectorLicenseDetail
    {
        public Guid ConnectorLicenseId { get; set; }
        public bool RequiresLicense { get; set; }
    }

    /// <summary>One configured connector instance.</summary>
    public partial class ConnectorInfo
    {
        public List<ConnectorConfigInfo> configuration { get; set; } = new List<ConnectorConfigInfo>();
        /// <summary>The custom fields the user mapped to attributes.</summary>
        public List<ConnectorDefaultMapping> custom_field_default_mappings { get; set; } = new List<ConnectorDefaultMapping>();
        /// <summary>The Synergy user the run is made as.</summary>
        public EntityID run_as_user_id { get; set; }
    }

    /// <summary>The id of a row of the Synergy database.</summary>
    public partial class EntityID : IEquatable<EntityID>
    {
        public long Id { get; }

        public EntityID(long id)
        {
            Id = id;
        }

        public bool Equals(EntityID other)
        {
            return other != null && other.Id == Id;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EntityID);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Id.ToString();
        }
    }

    public enum LogLevel
    {
        Debug,
        General,
        Error
    }

    public partial interface ILogger
    {
        void LogMessage(string message, LogLevel level);
        void LogException(string message, Exception exception);
    }
}
