/*
 * Describes a connector to the hosting framework: its display name, embedded logo images,
 * configuration options with defaults, default field mappings, manual-mode inputs and custom-field
 * support. The class derives from BaseConnectorDescriber with AbtracCloudConnectorEngine as its
 * type argument, which ties this describer to that engine class. None of the methods keep instance
 * state, and the list-returning ones build a new list on each call. Two nested static classes hold
 * the string keys: Settings names the configuration entries returned by GetDefaultConfig, and
 * SourceFields repeats the source-field names passed as the first argument of each mapping in
 * GetDefaultMappings.
 */
using Contracts.Data;
using SynergyServerScripting.Connectors;
using System.Collections.Generic;
using System.Reflection;

namespace ConnectorAbtracCloud
{
    /// <summary>
    /// The type argument binds this describer to its engine class. The overrides below only return
    /// metadata; none of them read configuration or talk to the remote API.
    /// </summary>
    public class AbtracCloudDescriber : BaseConnectorDescriber<AbtracCloudConnectorEngine>
    {
        /// <summary>
        /// Manifest resource names, looked up with GetManifestResourceStream. They must match the
        /// embedded resource names exactly, including the namespace-style prefix, so renaming the
        /// image files or the default namespace breaks the lookup.
        /// </summary>
        private const string SMALL_LOGO = "ConnectorAbtracCloud.LogoSmall.png";
        private const string LARGE_LOGO = "ConnectorAbtracCloud.LogoLarge.png";

        /// <summary>
        /// Input names for the manual-mode settings built in GetTestModeSetup. MANUAL_CLIENT_NAME
        /// is also used in GetDefaultMappings as the destination field of the Job Client Name
        /// mapping, so changing its text changes both places at once.
        /// </summary>
        public const string MANUAL_JOB_NAME = "Job Name";
        public const string MANUAL_CLIENT_NAME = "Client Name";
        public const string MANUAL_CLIENT_CONTACT_EMAIL = "Client Contact Email";

        /// <summary>
        /// Display name for the connector, returned as a fixed literal that does not depend on any
        /// setting.
        /// </summary>
        public override string GetFriendlyName()
        {
            return "Abtrac Cloud Connector";
        }

        /// <summary>
        /// Reads the small logo from this assembly's embedded resources. GetManifestResourceStream
        /// returns null when no resource has the given name. Any exception raised while fetching or
        /// converting the image is logged with the resource name as its message, and null is
        /// returned instead of propagating the error.
        /// </summary>
        public override byte[] GetLogoSmall(ILogger logger)
        {
            try
            {
                return GetResourceImageBytes(Assembly.GetExecutingAssembly().GetManifestResourceStream(SMALL_LOGO));
            }
            catch (System.Exception e)
            {
                logger.LogException(SMALL_LOGO, e);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as GetLogoSmall for the large image: failures are logged under LARGE_LOGO
        /// and the method returns null rather than throwing.
        /// </summary>
        public override byte[] GetLogoLarge(ILogger logger)
        {
            try
            {
                return GetResourceImageBytes(Assembly.GetExecutingAssembly().GetManifestResourceStream(LARGE_LOGO));
            }
            catch (System.Exception e)
            {
                logger.LogException(LARGE_LOGO, e);
                return null;
            }
        }

        /// <summary>
        /// List of all the config options with descriptions and default values
        /// </summary>
        public override IList<ConnectorConfigInfo> GetDefaultConfig()
        {
            // Each entry's name is a Settings key, its value is the initial setting, and its type
            // declares how the value is treated (String, Password, Bool or DateTime). Bool options
            // are held as strings, "0" for off and "1" for on. Here linking by proposal number and
            // linking owners to contacts start off, while importing only current jobs starts on.
            // The secret key and password start empty and are typed Password.
            return new List<ConnectorConfigInfo>()
            {
                new ConnectorConfigInfo()
                {
                    // The base URL and user name start with prompt text instead of a real value.
                    // By its description, the last sync version starts at -1, which means all data
                    // is synchronised. The earliest job date starts empty, which its description
                    // says means job dates are ignored.
                    name = Settings.BASE_URL,
                    value = ("Enter base API URL"),
                    type = ConnectorConfigInfoType.String,
                    description = "The URL of the Abtrac API."
                },
                new ConnectorConfigInfo()
                {
                    name = Settings.SECRET_KEY,
                    value = (""),
                    type = ConnectorConfigInfoType.Password,
                    description = "The Abtrac cloud secret key."
                },
                new ConnectorConfigInfo()
                {
                    name = Settings.USERNAME,
                    value = ("Enter your Username or leave blank"),
                    type = ConnectorConfigInfoType.String,
                    description = "The username if required."
                },
                new ConnectorConfigInfo()
                {
                    name = Settings.PASSWORD,
                    value = (""),
                    type = ConnectorConfigInfoType.Password,
                    description = "The password if required."
                },
                new ConnectorConfigInfo()
                {
                    name = Settings.LINK_BY_PROPOSAL_NUM,
                    value = ("0"),
                    type = ConnectorConfigInfoType.Bool,
                    description = "Links Abtrac jobs to oblazo Synergy jobs by the Proposal Number field. (Defaults back to Abtract ID if Proposal Number is not found)."
                },
                new ConnectorConfigInfo()
                {
                    name = Settings.ONLY_CURRENT_JOBS,
                    value = ("1"),
                    type = ConnectorConfigInfoType.Bool,
                    description = "Only import jobs marked as current."
                },
                new ConnectorConfigInfo()
                {
                    name = Settings.LINK_JOB_OWNERS_TO_CONTACTS,
                    value = ("0"),
                    type = ConnectorConfigInfoType.Bool,
                    description = "Links job owners to existing oblazo Synergy contacts rather than text. Not suitable if more than one contact has the same name."
                },
                new ConnectorConfigInfo()
                {
                    name = Settings.LAST_SYNC_VERSION,
                    value = ("-1"),
                    type = ConnectorConfigInfoType.String,
                    description = "The last version synchronised. Only imports data modified after this version. Reset to -1 to synchronise all data."
                },
                new ConnectorConfigInfo()
                {
                    name = Settings.EARLIEST_JOB_DATE,
                    value = "",
                    type = ConnectorConfigInfoType.DateTime,
                    description = "Only import jobs created on or after this date. Jobs without a date will be skipped. Clear this setting to ignore job dates."
                }
            };
        }
        /// <summary>
        /// Keys of the configuration entries built in GetDefaultConfig. Any code reading a setting
        /// must use the same string that GetDefaultConfig registered, and these constants keep the
        /// two in step.
        /// </summary>
        public static class Settings
        {
            public const string BASE_URL = "Base URL";
            public const string SECRET_KEY = "Secret Key";
            public const string USERNAME = "User Name";
            public const string PASSWORD = "Password";
            /// <summary>
            /// Bool option, defaulting to "0". Its description says that when a job has no proposal
            /// number match, linking falls back to the ID.
            /// </summary>
            public const string LINK_BY_PROPOSAL_NUM = "Link By Proposal Number";
            /// <summary>
            /// Bool option, defaulting to "1", which limits the import to jobs marked as current.
            /// </summary>
            public const string ONLY_CURRENT_JOBS = "Only Current Jobs";
            /// <summary>
            /// Bool option, defaulting to "0". Its description warns that it is unsuitable when two
            /// contacts share a name, because owners are matched to contacts by name.
            /// </summary>
            public const string LINK_JOB_OWNERS_TO_CONTACTS = "Link Job Owners To Contacts";
            /// <summary>
            /// Holds a version number as a string. The default of -1 requests a full
            /// synchronisation, and per its description only data modified after the stored version
            /// is imported.
            /// </summary>
            public const string LAST_SYNC_VERSION = "Last Sync Version";
            /// <summary>
            /// Typed DateTime with an empty default. Per its description, jobs without a date are
            /// skipped while this is set, and clearing it disables the date check.
            /// </summary>
            public const string EARLIEST_JOB_DATE = "Earliest Job Date";
        }

        /// <summary>
        /// Default mappings for oblazo Synergy. These are mappings that can be useful for some clients, you can still override 
        /// them or just not use them.
        /// </summary>
        public override IList<ConnectorDefaultMapping> GetDefaultMappings()
        {
            // Each ConnectorDefaultMapping takes the entity type, a source-field name that matches
            // a SourceFields constant, a suggested destination field name and an attribute type.
            // Entries are grouped as Company, then Contact, then Project. Beyond plain strings,
            // Address carries the address blocks, YesNo the flags, Date the dates, and Enum the
            // work-source pair. Company and Contact mark fields that point at another imported
            // record, such as a contact's client, a job's client or its owners. Job owners appear
            // both as Contact links and as plain-text names, matching the choice described by the
            // Link Job Owners To Contacts setting.
            return new List<ConnectorDefaultMapping>()
            {
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Abtrac ID", "Abtrac ID", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Owner", "Owner", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Type", "Client Type", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Rating", "Rating", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Office", "Office", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Code", "Abtract Client Code", AttributeType.String),

                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Default Invoice Address", "Default Invoice Address", AttributeType.Address),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Address", "Address", AttributeType.Address),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Postal Address", "Postal Address", AttributeType.Address),

                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Website", "Website", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Phone", "Phone", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Fax", "Fax", AttributeType.String),

                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Abbreviation", "Abbreviation", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Current", "Current", AttributeType.YesNo),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Company, "Company Billable", "Billable", AttributeType.YesNo),

                new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, "Contact Abtrac ID", "Abtrac ID", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, "Contact Client", "Client", AttributeType.Company),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, "Contact Title", "Title", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, "Contact Greeting Name", "Greeting Name", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, "Contact Phone", "Phone", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, "Contact Mobile", "Mobile", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, "Contact Role", "Role", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, "Contact Is Main Contact", "Is Main Contact", AttributeType.YesNo),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, "Contact Is Accounts Contact", "Is Accounts Contact", AttributeType.YesNo),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Contact, "Contact Current", "Current", AttributeType.YesNo),

                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Abtrac ID", "Abtrac ID", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Code", "Abtrac Job Code", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Billable", "Billable", AttributeType.YesNo),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Current", "Current", AttributeType.YesNo),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job At Work", "At Work", AttributeType.YesNo),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Referred From", "Referred From", AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Commencement Date", "Commencement Date", AttributeType.Date),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Expected Completion Date", "Expected Completion Data", AttributeType.Date),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Date Completed", "Date Completed",  AttributeType.Date),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Task Required", "Task Required", AttributeType.YesNo),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Activity Required", "Activity Required", AttributeType.YesNo),

                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Type", "Job Type",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Status", "Status",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Team", "Team",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Department", "Department",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Office", "Office",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Proposal Number", "Proposal Number",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Confirmed Date", "Confirmed Date",  AttributeType.Date),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Purchase Order Number", "Order Number",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Client Job Number", "Abtrac Client Job Number",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Bill Recipient", "Bill Recipient",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Bill Recipient Role", "Bill Recipient Role",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Bill Company", "Bill Company Name",  AttributeType.String),

                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Billing Address", "Billing Address",  AttributeType.Address),

                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Billing Email", "Billing Email",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Owner 1", "Job Owner 1",  AttributeType.Contact),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Owner 2", "Job Owner 2",  AttributeType.Contact),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Owner 1 Name", "Job Owner 1 Name",  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Owner 2 Name", "Job Owner 2 Name",  AttributeType.String),

                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Description", "Description",  AttributeType.String),

                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Client", "Client",  AttributeType.Company),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Client Name", MANUAL_CLIENT_NAME,  AttributeType.String),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Client Contact", "Client Contact",  AttributeType.Contact),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Work Source", "Work Source",  AttributeType.Enum),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Work Source Detail", "Work Source Detail",  AttributeType.Enum),
                new ConnectorDefaultMapping(ConnectorMappingEntityType.Project, "Job Address", "Address",  AttributeType.Address),
            };
        }

        /// <summary>
        /// Returns a fixed download page address for the connector, independent of configuration.
        /// </summary>
        public override string GetDownloadLink()
        {
            return "http://www.connector-downloads.example/downloads/connectors#abtraccloud";
        }

        /// <summary>
        /// Source-field names, each equal to the first argument of one entry in GetDefaultMappings.
        /// They let a mapped field be referenced by name. A string changed here but not in
        /// GetDefaultMappings, or the reverse, no longer matches.
        /// </summary>
        public static class SourceFields
        {
            /// <summary>
            /// Constant names use the CLIENT_ prefix, but their values begin with "Company", the
            /// text the mappings use for entity type Company. The value is what must match, not the
            /// constant name.
            /// </summary>
            public const string CLIENT_ABTRAC_ID = "Company Abtrac ID";
            public const string CLIENT_OWNER = "Company Owner";
            public const string CLIENT_TYPE = "Company Type";
            public const string CLIENT_RATING = "Company Rating";
            public const string CLIENT_OFFICE = "Company Office";
            public const string CLIENT_CODE = "Company Code";
            public const string CLIENT_DEFAULT_INVOICE_ADDRESS = "Company Default Invoice Address";
            public const string CLIENT_ADDRESS = "Company Address";
            public const string CLIENT_POSTAL_ADDRESS = "Company Postal Address";
            public const string CLIENT_WEBSITE = "Company Website";
            public const string CLIENT_PHONE = "Company Phone";
            public const string CLIENT_FAX = "Company Fax";
            public const string CLIENT_ABBREVIATION = "Company Abbreviation";
            public const string CLIENT_CURRENT = "Company Current";
            public const string CLIENT_BILLABLE = "Company Billable";

            /// <summary>
            /// Contact field names. CONTACT_CLIENT's mapping is typed Company, so it links a
            /// contact to a client record rather than holding text.
            /// </summary>
            public const string CONTACT_ABTRAC_ID = "Contact Abtrac ID";
            public const string CONTACT_CLIENT = "Contact Client";
            public const string CONTACT_TITLE = "Contact Title";
            public const string CONTACT_GREETING_NAME = "Contact Greeting Name";
            public const string CONTACT_PHONE = "Contact Phone";
            public const string CONTACT_MOBILE = "Contact Mobile";
            public const string CONTACT_ROLE = "Contact Role";
            public const string CONTACT_IS_MAIN_CONTACT = "Contact Is Main Contact";
            public const string CONTACT_IS_ACCOUNTS_CONTACT = "Contact Is Accounts Contact";
            public const string CONTACT_CURRENT = "Contact Current";

            /// <summary>
            /// Job field names belong to mappings of entity type Project; the values start with
            /// "Job" even though the entity type is Project.
            /// </summary>
            public const string JOB_ABTRAC_ID = "Job Abtrac ID";
            public const string JOB_CODE = "Job Code";
            public const string JOB_BILLABLE = "Job Billable";
            public const string JOB_CURRENT = "Job Current";
            public const string JOB_AT_WORK = "Job At Work";
            public const string JOB_REFERRED_FROM = "Job Referred From";
            public const string JOB_COMMENCEMENT_DATE = "Job Commencement Date";
            public const string JOB_EXPECTED_COMPLETION_DATE = "Job Expected Completion Date";
            public const string JOB_DATE_COMPLETED = "Job Date Completed";
            public const string JOB_TASK_REQUIRED = "Job Task Required";
            public const string JOB_ACTIVITY_REQUIRED = "Job Activity Required";

            public const string JOB_TYPE = "Job Type";
            public const string JOB_STATUS = "Job Status";
            public const string JOB_TEAM = "Job Team";
            public const string JOB_DEPARTMENT = "Job Department";
            public const string JOB_OFFICE = "Job Office";
            public const string JOB_PROPOSAL_NUMBER = "Job Proposal Number";
            public const string JOB_CONFIRMED_DATE = "Job Confirmed Date";
            public const string JOB_PURCHASE_ORDER_NUMBER = "Job Purchase Order Number";
            public const string JOB_CLIENT_JOB_NUMBER = "Job Client Job Number";
            public const string JOB_BILL_RECIPIENT = "Job Bill Recipient";
            public const string JOB_BILL_RECIPIENT_ROLE = "Job Bill Recipient Role";
            /// <summary>
            /// The constant name ends in _NAME, but its value is "Job Bill Company", the same
            /// string used as that mapping's source field.
            /// </summary>
            public const string JOB_BILL_COMPANY_NAME = "Job Bill Company";

            /// <summary>
            /// The only job-level billing field typed Address; the other billing values are plain
            /// strings.
            /// </summary>
            public const string JOB_BILLING_ADDRESS = "Job Billing Address";

            public const string JOB_BILLING_EMAIL = "Job Billing Email";
            /// <summary>
            /// Owner fields come in pairs. JOB_OWNER_1 and JOB_OWNER_2 map as Contact links, and
            /// the _NAME variants map as plain strings.
            /// </summary>
            public const string JOB_OWNER_1 = "Job Owner 1";
            public const string JOB_OWNER_2 = "Job Owner 2";
            public const string JOB_OWNER_1_NAME = "Job Owner 1 Name";
            public const string JOB_OWNER_2_NAME = "Job Owner 2 Name";

            public const string JOB_DESCRIPTION = "Job Description";

            /// <summary>
            /// JOB_CLIENT is a Company link. JOB_CLIENT_NAME is its plain-string counterpart, and
            /// its mapping targets the field named by MANUAL_CLIENT_NAME.
            /// </summary>
            public const string JOB_CLIENT = "Job Client";
            public const string JOB_CLIENT_NAME = "Job Client Name";
            public const string JOB_CLIENT_CONTACT = "Job Client Contact";
            /// <summary>
            /// Both work-source fields map with AttributeType.Enum, not String.
            /// </summary>
            public const string JOB_WORK_SOURCE = "Job Work Source";
            public const string JOB_WORK_SOURCE_DETAIL = "Job Work Source Detail";

            public const string JOB_ADDRESS = "Job Address";
        }

        /// <summary>
        /// Tell oblazo Synergy about the manual mode settings so we can configure the UI for it/validate user input
        /// </summary>
        public override ConnectorManualModeSetup GetTestModeSetup()
        {
            // Enables manual (test) mode and lists its three inputs. Each setting pairs an input
            // name with the entity type it selects and the source field the entered value refers
            // to: a job or a client company by Name, and a contact by Email. The descriptions ask
            // for the exact name, or the email, of a single record.
            return new ConnectorManualModeSetup()
            {
                IsSupported = true,
                Settings = new List<ConnectorManualModeSetting>()
                {
                    new ConnectorManualModeSetting()
                    {
                        // Type Project with SourceField Name, so the entered text is a job's name
                        // rather than an ID or job code.
                        Name = MANUAL_JOB_NAME,
                        Type = ConnectorMappingEntityType.Project,
                        SourceField = "Name",
                        Description = "Enter the exact name of a single job to import from Abtrac"
                    },
                    new ConnectorManualModeSetting()
                    {
                        Name = MANUAL_CLIENT_NAME,
                        Type = ConnectorMappingEntityType.Company,
                        SourceField = "Name",
                        Description = "Enter the exact name of a single client company to import from Abtrac"
                    },
                    new ConnectorManualModeSetting()
                    {
                        Name = MANUAL_CLIENT_CONTACT_EMAIL,
                        Type = ConnectorMappingEntityType.Contact,
                        SourceField = "Email",
                        Description = "Enter the email of a single client contact to import from Abtrac"
                    }
                }
            };
        }

        /// <summary>
        /// Connector supports custom fields.
        /// </summary>
        public override ConnectorCustomFieldSettings GetCustomFieldSettings()
        {
            // Reports that custom fields are supported. Only IsSupported is set; every other
            // property keeps its default.
            return new ConnectorCustomFieldSettings()
            {
                IsSupported = true
            };
        }
    }
}
