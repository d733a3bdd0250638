/*
 * Describes the CSV connector to the host: its display name, the three file-path settings the
 * parser reads, the default contact column mappings and the test-mode settings. CSVConnectorEngine
 * uses SourceFields as the column names it reads directly, uses GetDefaultMappings to decide which
 * columns are not offered as custom fields, and looks up test-mode values by the MANUAL_ constants
 * declared here, so names must match across both files.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Contracts.Data;
using SynergyServerScripting.Connectors;


namespace ConnectorCSV
{
    public class CSVDescriber : BaseConnectorDescriber<CSVConnectorEngine>
    {
        /// <summary>
        /// Names of the configuration entries; GetDefaultConfig uses these values as entry names.
        /// </summary>
        public static class Settings
        {
            public const string CONTACT_FILE_PATH = "Contact File";
            public const string JOB_FILE_PATH = "Job File";
            public const string COMPANY_FILE_PATH = "Company File";
        }

        /// <summary>
        /// Column names read from the CSV files. Several entries are alternatives for the same
        /// data, tried in turn by CreateContact.
        /// </summary>
        public static class SourceFields
        {
            public const string CONTACT_PHONE = "Phone";
            public const string CONTACT_MOBILE = "Mobile";
            public const string CONTRACT_FAX = "Fax";
            public const string CONTACT_ADDRESS = "Address";
            public const string CONTACT_POSTAL_ADDRESS = "PostalAddress";
            public const string CONTACT_POSITION = "Position";
            public const string CONTACT_SECONDARY_EMAIL = "SecondaryEmail";
            public const string EMAIL1 = "E-mail Address";
            public const string EMAIL2 = "Email";
            public const string EMAIL3 = "E-mail";
            public const string EMAIL4 = "E-mail_Address";
            public const string FIRST_NAME1 = "First Name";
            public const string LAST_NAME1 = "Last Name";
            public const string FIRST_NAME2 = "First_Name";
            public const string LAST_NAME2 = "Last_Name";
            public const string COMPANY_NAME = "Company";
        }

        /// <summary>
        /// Manifest resource name of the embedded small logo.
        /// </summary>
        private const string SMALL_LOGO = "ConnectorCSV.LogoSmall.png";

        /// <summary>
        /// Setting names shared between GetTestModeSetup and ApplyTestModeFiltering in the engine.
        /// </summary>
        public const string MANUAL_CONTACT_EMAIL = "Contact Email";
        public const string MANUAL_JOB_NAME = "Job Name";
        public const string MANUAL_COMPANY_NAME = "Company Name";

        public override string GetFriendlyName()
        {
            return "CSV Connector";
        }

        /// <summary>
        /// Returns three file-path settings, each starting with an empty value; a file left unset
        /// can give the engine a null document, which is then skipped.
        /// </summary>
        public override IList<ConnectorConfigInfo> GetDefaultConfig()
        {
            return new List<ConnectorConfigInfo>
            {
                new ConnectorConfigInfo
                {
                    name = Settings.CONTACT_FILE_PATH,
                    value = "",
                    description = "The path to the contact import file within oblazo Synergy.",
                    type = ConnectorConfigInfoType.SynergyFilePath
                },
                new ConnectorConfigInfo
                {
                    name = Settings.COMPANY_FILE_PATH,
                    value = "",
                    description = "The path to the company import file within oblazo Synergy.",
                    type = ConnectorConfigInfoType.SynergyFilePath
                },
                new ConnectorConfigInfo
                {
                    name = Settings.JOB_FILE_PATH,
                    value = "",
                    description = "The path to the job import file within oblazo Synergy.",
                    type = ConnectorConfigInfoType.SynergyFilePath
                }
            };
        }

        /// <summary>
        /// Only contact mappings are defined, all seven with a source field, so they are the only
        /// columns AddCustomFields treats as defaults.
        /// </summary>
        public override IList<ConnectorDefaultMapping> GetDefaultMappings()
        {
            var mappings = new List<ConnectorDefaultMapping>();

            mappings.Add(new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, SourceFields.CONTACT_PHONE, "Phone", AttributeType.String));
            mappings.Add(new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, SourceFields.CONTACT_MOBILE, "Mobile", AttributeType.String));
            mappings.Add(new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, SourceFields.CONTRACT_FAX, "Fax", AttributeType.String));
            mappings.Add(new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, SourceFields.CONTACT_ADDRESS, "Address", AttributeType.Address));
            mappings.Add(new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, SourceFields.CONTACT_POSTAL_ADDRESS, "PostalAddress", AttributeType.Address));
            mappings.Add(new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, SourceFields.CONTACT_POSITION, "Position", AttributeType.String));
            mappings.Add(new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, SourceFields.CONTACT_SECONDARY_EMAIL, "SecondaryEmail", AttributeType.String));
            return mappings;
        }

        public override string GetDownloadLink()
        {
            return "http://www.connectors.example/downloads/connectors/#CSV";
        }

        /// <summary>
        /// Any failure reading the embedded logo is logged under the resource name and gives null
        /// instead of an exception.
        /// </summary>
        public override byte[] GetLogoSmall(ILogger logger)
        {
            try
            {
                return GetResourceImageBytes(Assembly.GetExecutingAssembly().GetManifestResourceStream(SMALL_LOGO));
            }
            catch (Exception ex)
            {
                logger.LogException(SMALL_LOGO, ex);
                return null;
            }
        }

        /// <summary>
        /// The Contact Email filter is matched against the contact's Email property, which
        /// CreateContact fills from the first non-blank of the four email columns.
        /// </summary>
        public override ConnectorManualModeSetup GetTestModeSetup()
        {
            return new ConnectorManualModeSetup
            {
                IsSupported = true,
                Settings = new List<ConnectorManualModeSetting>
                {
                    new ConnectorManualModeSetting{ Name = MANUAL_CONTACT_EMAIL, Type = ConnectorMappingEntityType.Contact, SourceField = SourceFields.EMAIL2, Description = "Enter the exact email address of a single contact to import" },
                    new ConnectorManualModeSetting{ Name = MANUAL_JOB_NAME, Type = ConnectorMappingEntityType.Project, SourceField = "Name", Description = "Enter the exact name of a single job to import" },
                    new ConnectorManualModeSetting{ Name = MANUAL_COMPANY_NAME, Type = ConnectorMappingEntityType.Company, SourceField = "Name", Description = "Enter the exact name of a single company to import" }
                }
            };
        }

        /// <summary>
        /// Marks custom fields as supported for this connector.
        /// </summary>
        public override ConnectorCustomFieldSettings GetCustomFieldSettings()
        {
            return new ConnectorCustomFieldSettings
            {
                IsSupported = true
            };
        }
    }
}
