// Stand-in for SynergyServerScripting.Connectors.BaseConnectorEngine of the Synergy server's
// connector SDK: what the server calls on an engine (preload, import run with test-mode
// filtering after extraction, after-import, licence detail) and the helpers engines use.
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.Data;
using Contracts.Data.ImportModel;
using Attribute = Contracts.Data.ImportModel.Attribute;

namespace SynergyServerScripting.Connectors
{
    public abstract partial class BaseConnectorEngine
    {
        protected readonly ConnectorInfo _connector_instance;
        protected readonly ILogger _logger;
        protected readonly ConnectorRunType _connector_run_type;
        protected readonly List<ConnectorManualModeSetting> _manual_mode_settings;
        protected readonly List<ConnectorMappingExclusion> _mapping_exclusions;

        protected BaseConnectorEngine(ConnectorInfo connector_instance, ILogger logger, ConnectorRunType connector_run_type, List<ConnectorManualModeSetting> manual_mode_settings, List<ConnectorMappingExclusion> mapping_exclusions)
        {
            _connector_instance = connector_instance;
            _logger = logger;
            _connector_run_type = connector_run_type;
            _manual_mode_settings = manual_mode_settings ?? new List<ConnectorManualModeSetting>();
            _mapping_exclusions = mapping_exclusions ?? new List<ConnectorMappingExclusion>();
        }

        protected abstract int EngineRevision { get; }

        public abstract ModelRoot MyExtractData();

        protected virtual List<ConnectorCustomField> MyExtractPreLoadAttributes()
        {
            return new List<ConnectorCustomField>();
        }

        protected virtual void ApplyTestModeFiltering(ModelRoot import_model)
        {
        }

        public virtual void OnAfterImport()
        {
        }

        public virtual ConnectorLicenseDetail GetLicenseDetail()
        {
            return new ConnectorLicenseDetail { RequiresLicense = false };
        }

        public virtual bool SkipJobNamingRules()
        {
            return false;
        }

        /// <summary>The server's preload: the fields the user may map as custom fields.</summary>
        public List<ConnectorCustomField> ExtractPreLoadAttributes()
        {
            _logger.LogMessage(string.Format("Preloading custom fields (engine revision {0})", EngineRevision), LogLevel.Debug);
            return MyExtractPreLoadAttributes();
        }

        /// <summary>
        /// The server's import run: extraction, then test-mode filtering; a manual run keeps only
        /// the entities that the filtering marked included.
        /// </summary>
        public ModelRoot ExtractData()
        {
            _logger.LogMessage(string.Format("Extracting data, {0} run (engine revision {1})", _connector_run_type, EngineRevision), LogLevel.Debug);
            ModelRoot import_model = MyExtractData();
            ApplyTestModeFiltering(import_model);
            if (_connector_run_type == ConnectorRunType.Manual)
            {
                import_model.Contacts.RemoveAll(e => !e.IncludedInTestMode);
                import_model.Companies.RemoveAll(e => !e.IncludedInTestMode);
                import_model.Projects.RemoveAll(e => !e.IncludedInTestMode);
            }
            return import_model;
        }

        /// <summary>The value entered for a test-mode setting; empty when none was entered.</summary>
        protected string GetTestModeSetting(string name)
        {
            var setting = _manual_mode_settings.FirstOrDefault(s => s.Name == name);
            return setting == null || setting.Value == null ? "" : setting.Value;
        }

        protected void MarkFilterEntityIncluded<T>(IEnumerable<T> entities, Func<T, bool> filter) where T : ImportEntity
        {
            foreach (var entity in entities.Where(filter))
                entity.IncludedInTestMode = true;
        }

        /// <summary>
        /// An attribute for a source field; null when there is no value or the user excluded the
        /// field. A mapped custom field takes the mapping's type, else the value gives it.
        /// </summary>
        protected Attribute CreateAttrib(string source_field, object value)
        {
            if (value == null || _mapping_exclusions.Any(e => e.source_field == source_field))
                return null;

            ConnectorDefaultMapping mapping = _connector_instance == null ? null
                : _connector_instance.custom_field_default_mappings.FirstOrDefault(m => m.source_field == source_field);
            return new Attribute
            {
                SourceField = source_field,
                Type = mapping != null ? mapping.attribute_type : TypeOfValue(value),
                Value = value
            };
        }

        private static AttributeType TypeOfValue(object value)
        {
            if (value is Address) return AttributeType.Address;
            if (value is Contact) return AttributeType.Contact;
            if (value is Company) return AttributeType.Company;
            if (value is EnumValue) return AttributeType.Enum;
            if (value is bool) return AttributeType.YesNo;
            if (value is DateTime) return AttributeType.Date;
            if (value is int || value is long) return AttributeType.Integer;
            if (value is double || value is decimal || value is float) return AttributeType.Real;
            return AttributeType.String;
        }
    }
}
