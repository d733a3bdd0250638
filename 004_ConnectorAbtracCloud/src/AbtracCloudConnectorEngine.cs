/*
 * Pulls clients, jobs, client contacts and client addresses from the Abtrac API and turns them
 * into an import model of companies, projects and contacts. MyExtractData seeds four row-version
 * thresholds from one stored sync version and caches the four lists. It then builds companies,
 * which attach their own contacts, then projects, which find their client company in the model,
 * then the remaining contacts. Each Create method raises a per-type maximum row version as it
 * includes a record, and OnAfterImport stores the largest maximum as the next threshold unless the
 * run was manual. Manual runs filter jobs and companies by name settings instead of by row
 * version, and _created_contact_ids keeps a contact from being added twice.
 */
using Contracts.Data;
using Contracts.Data.ImportModel;
using Synergy.Connector.Support;
using SynergyServerScripting.Connectors;
using System;
using System.Collections.Generic;
using System.Linq;
using Attribute = Contracts.Data.ImportModel.Attribute;
using Contracts.Databases;


namespace ConnectorAbtracCloud
{
    /// <summary>
    /// Connector engine whose fields hold state for one run, so MyExtractData must run before
    /// OnAfterImport for the stored maximum to reflect what was imported.
    /// </summary>
    public class AbtracCloudConnectorEngine : BaseConnectorEngine
    {
        /// <summary>
        /// Names of older per-entity rows in the server Setting table. GetLastSyncVersion reads
        /// them only to move their values into the single connector config value, and deletes them
        /// as it reads them.
        /// </summary>
        private const string TIMESTAMP_JOB = "Custom_Abtrac Cloud Timestamp";
        private const string TIMESTAMP_CLIENT = "Custom_Abtrac Cloud Client Timestamp";
        private const string TIMESTAMP_CONTACT = "Custom_Abtrac Cloud Client Contact Timestamp";
        private const string TIMESTAMP_CLIENT_ADDRESS = "Custom_Abtrac Cloud Client Address Timestamp";

        /// <summary>
        /// Created in the constructor from the configured credentials; SetAPIClient can replace it.
        /// </summary>
        private AbtracAPIClient _api_client;
        /// <summary>
        /// Entity id of the first attribute named AbtracID, looked up in MyExtractData. It stays
        /// null when no such attribute exists, and CreateProject then cannot attach the attribute
        /// to a linked existing project.
        /// </summary>
        private EntityID abtrac_attribute_id;

        /// <summary>
        /// ClientContactID values already added this run. Companies add their contacts before the
        /// final contact loop in MyExtractData, so this set stops those contacts being added a
        /// second time.
        /// </summary>
        private HashSet<int> _created_contact_ids;
        /// <summary>
        /// Each of these three flags is true only when its configuration value is exactly "1".
        /// </summary>
        private bool _link_by_proposal_num;
        private bool _only_current_jobs;
        private bool _link_job_owners_as_contacts;

        // Data cached to prevent multiple server queries:
        private List<AbtracClient> _clients;
        /// <summary>
        /// Cached by MyExtractData; the second CreateCompany overload reads the job and contact
        /// lists to decide whether a client has changed.
        /// </summary>
        private List<AbtracClientAddress> _client_addresses;
        private List<AbtracJob> _abtrac_jobs;
        private List<AbtracContact> _abtrac_contacts;

        /// <summary>
        /// DateTime.MinValue means no earliest-date filter is applied to jobs.
        /// </summary>
        private DateTime _earliest_job_date = DateTime.MinValue;

        // Timestamps:
        private long _job_timestamp;
        /// <summary>
        /// The four thresholds always hold the same value, because MyExtractData copies one stored
        /// version into each of them.
        /// </summary>
        private long _client_timestamp;
        private long _contact_timestamp;
        private long _client_address_timestamp;

        /// <summary>
        /// Highest row version included per entity type. MyExtractData resets each to the
        /// threshold, so a run with no newer records stores the same version back.
        /// </summary>
        private long _max_job_timestamp = -1;
        private long _max_client_timestamp = -1;
        private long _max_contact_timestamp = -1;
        private long _max_client_address_timestamp = -1;

        /// <summary>
        /// Reads configuration entries by name with First, so User Name, Password, Link By Proposal
        /// Number, Only Current Jobs and Link Job Owners To Contacts must all exist, or First
        /// throws. Earliest Job Date is optional.
        /// </summary>
        public AbtracCloudConnectorEngine(ConnectorInfo connector_instance, ILogger logger, ConnectorRunType connector_run_type, List<ConnectorManualModeSetting> manual_mode_settings = null, List<ConnectorMappingExclusion> mapping_exclusions = null)
            : base(connector_instance, logger, connector_run_type, manual_mode_settings, mapping_exclusions)
        {
            _api_client = new AbtracAPIClient(connector_instance, logger,
                (connector_instance.configuration.First(c => c.name == "User Name")).value,
                (connector_instance.configuration.First(c => c.name == "Password")).value
            );

            if ((connector_instance.configuration.First(c => c.name == "Link By Proposal Number")).value == "1")
            {
                _link_by_proposal_num = true;
            }

            if ((connector_instance.configuration.First(c => c.name == "Only Current Jobs")).value == "1")
            {
                _only_current_jobs = true;
            }

            if ((connector_instance.configuration.First(c => c.name == "Link Job Owners To Contacts")).value == "1")
            {
                _link_job_owners_as_contacts = true;
            }

            ConnectorConfigInfo earliest_job_object = connector_instance.configuration.FirstOrDefault(c => c.name == "Earliest Job Date");
            DateTime earliest_job_date = DateTime.MinValue;
            // A missing or blank Earliest Job Date leaves the filter off. A value that
            // DateTime.TryParse rejects under the current culture throws and stops construction.
            if (earliest_job_object != null && !string.IsNullOrWhiteSpace(earliest_job_object.value))
            {
                if (!DateTime.TryParse(earliest_job_object.value, out earliest_job_date))
                {
                    throw new Exception("The 'Earliest Job Date' configuration value of '" + earliest_job_object.value + "' was unable to be converted to a date value. Leave blank to ignore the create date.");
                }

                _earliest_job_date = earliest_job_date;
            }
        }

        /// <summary>
        /// Swaps in another API client. MyExtractData and MyExtractPreLoadAttributes call
        /// _api_client directly, so this must happen before either runs.
        /// </summary>
        public void SetAPIClient(AbtracAPIClient api_client)
        {
            _api_client = api_client;
        }

        protected override int EngineRevision { get { return 9; } }



        /// <summary>
        /// Order matters here: the timestamps and caches must be set before any Create method runs,
        /// and companies must be in the model before projects look them up.
        /// </summary>
        public override ModelRoot MyExtractData()
        {
            // Example: a stored version of 5000 makes a record with RowVersion 5000 count as
            // unchanged and one with 5001 count as changed.
            _job_timestamp = GetLastSyncVersion();
            _client_timestamp = _job_timestamp;
            _contact_timestamp = _job_timestamp;
            _client_address_timestamp = _job_timestamp;

            _max_job_timestamp = _job_timestamp;
            _max_client_timestamp = _client_timestamp;
            _max_contact_timestamp = _contact_timestamp;
            _max_client_address_timestamp = _client_address_timestamp;
            // Reset each run so the duplicate check only covers contacts added in this run.
            _created_contact_ids = new HashSet<int>();


            var root = new ModelRoot();

            // Reference-only contact for the run-as user, used as the author of job notes.
            Contact current_user = new Contact() { ImportMode = ImportMode.OnlySetReferences };
            current_user.IdentifyByEntityID(_connector_instance.run_as_user_id);

            // retrieve basic data
            _api_client.InitialiseHttpClient();

            // Clients, jobs and contacts are required, and a null result for any of them throws.
            // Addresses are optional: a null list is kept, and the first CreateCompany overload
            // checks for it.
            _clients = _api_client.GetClients();
            if (_clients == null)
            {
                throw new Exception("Unable to retrieve Abtrac client data");
            }
            _abtrac_jobs = _api_client.GetJobs();
            if (_abtrac_jobs == null)
            {
                throw new Exception("Unable to retrieve Abtrac job data");
            }
            _abtrac_contacts = _api_client.GetClientContacts();
            if (_abtrac_contacts == null)
            {
                throw new Exception("Unable to retrieve Abtrac contact data");
            }
            _client_addresses = _api_client.GetClientAddresses();
            if (_client_addresses == null)
            {
                _logger.LogMessage("Unable to retrieve Abtrac client addresses. Continuing without addresses.", LogLevel.Error);
            }



            // create the parent companies
            foreach (AbtracClient c in _clients)
            {
                CreateCompany(c, root, false);
            }

            // The AbtracID attribute is looked up once per run. If several attributes share the
            // name, the first is used.
            using (IDatabase db = SynergyServerScripting.Entities.Databases.Create(true))
            {
                List<AttributeInfo> attributes = SynergyServerScripting.Entities.Attribute.FindAttributeByName("AbtracID", db);
                if (attributes != null && attributes.Any())
                {
                    abtrac_attribute_id = attributes.First().attribute_id;
                }
                if (abtrac_attribute_id == null)
                {
                    _logger.LogMessage("AbtracID attribute not found in system.", LogLevel.Error);
                }
            }

            // Get any custom fields that have been populated to map to a project:
            List<AbtracJobUDF> job_custom_fields = _api_client.GetJobCustomFields();
            // A null list is passed on, and CreateProject then adds no custom-field attributes.
            if (job_custom_fields == null)
            {
                _logger.LogMessage("Unable to retrieve Abtrac job custom fields. Continuing without custom fields.", LogLevel.Error);
            }

            foreach (AbtracJob job in _abtrac_jobs)
            {
                CreateProject(job, current_user, job_custom_fields, root);
            }

            // Adds contacts not already added through a company, such as those whose company was
            // skipped; duplicates are caught by _created_contact_ids.
            foreach (AbtracContact abtrac_contact in _abtrac_contacts)
            {
                CreateContact(abtrac_contact, root);
            }

            _api_client.CloseHttpClient();

            return root;
        }

        /// <summary>
        /// Only manual runs are filtered. Each entity is marked when its trimmed name or email is
        /// exactly equal, case included, to the trimmed test setting; blank names or emails never
        /// match.
        /// </summary>
        protected override void ApplyTestModeFiltering(ModelRoot data)
        {
            if (_connector_run_type != ConnectorRunType.Manual)
            {
                return;
            }

            data.IsTestMode = true;

            string company_name_filter = GetTestModeSetting("Client Name").Trim();
            string contact_email_filter = GetTestModeSetting("Client Contact Email").Trim();
            string project_name_filter = GetTestModeSetting("Job Name").Trim();

            MarkFilterEntityIncluded<Company>(data.Companies,
                c => !String.IsNullOrWhiteSpace(c.Name) && c.Name.Trim() == company_name_filter);

            MarkFilterEntityIncluded<Contact>(data.Contacts,
                c => !String.IsNullOrWhiteSpace(c.Email) && c.Email.Trim() == contact_email_filter);

            MarkFilterEntityIncluded<Project>(data.Projects,
                p => !String.IsNullOrWhiteSpace(p.Name) && p.Name.Trim() == project_name_filter);
        }

        /// <summary>
        /// Offers one project custom field per distinct UDFName found in the job custom-field rows,
        /// with several attribute types it may be mapped to. A null fetch returns the empty list.
        /// </summary>
        protected override List<ConnectorCustomField> MyExtractPreLoadAttributes()
        {
            _api_client.InitialiseHttpClient();

            List<ConnectorCustomField> custom_fields = new List<ConnectorCustomField>();

            List<AbtracJobUDF> job_custom_fields = _api_client.GetJobCustomFields();
            if (job_custom_fields == null)
            {
                return custom_fields;
            }

            foreach (AbtracJobUDF abtrac_field in job_custom_fields)
            {
                // The rows come one per job, so names repeat. Example: rows for job 1 and job 2
                // that both carry UDFName "Stage" produce a single "Stage" field.
                if (custom_fields.All(f => f.source_field != abtrac_field.UDFName))
                {
                    custom_fields.Add(new ConnectorCustomField(ConnectorMappingEntityType.Project, abtrac_field.UDFName, abtrac_field.UDFName, new List<AttributeType>() { AttributeType.String, AttributeType.Date, AttributeType.Integer, AttributeType.Real, AttributeType.YesNo, AttributeType.Enum }));
                }
            }

            _api_client.CloseHttpClient();

            return custom_fields;
        }

        /// <summary>
        /// Builds one project from a job and adds it to the model, or returns early when a filter
        /// excludes the job.
        /// </summary>
        private void CreateProject(AbtracJob job, Contact current_user, List<AbtracJobUDF> job_custom_fields, ModelRoot import_model)
        {
            // Scheduled runs check, in order, current flag, row version and earliest date. A job
            // skipped by any of these does not raise _max_job_timestamp.
            if (_connector_run_type != ConnectorRunType.Manual)
            {
                if (_only_current_jobs && !job.JobCurrent)
                {
                    _logger.LogMessage("Skipping job " + job.JobCode + " - only importing jobs marked as current", LogLevel.Debug);
                    return;
                }
                // Example: with a threshold of 5000, a job at RowVersion 4990 is skipped and one
                // at 5010 continues.
                if (job.RowVersion <= _job_timestamp)
                {
                    _logger.LogMessage("Skipping job " + job.JobCode + " - no changes since last synchronised version", LogLevel.Debug);
                    return;
                }
                if (_earliest_job_date != DateTime.MinValue)
                {
                    DateTime job_date;
                    // The job date comes from the first of created, confirmed and commencement
                    // dates that is set. A job with none of them is skipped whenever the date
                    // filter is on.
                    if (job.DateCreated != null)
                    {
                        job_date = job.DateCreated.Value;
                    }
                    else if (job.ConfirmedDate != null)
                    {
                        job_date = job.ConfirmedDate.Value;
                    }
                    else if (job.JobCommencementDate != null)
                    {
                        job_date = job.JobCommencementDate.Value;
                    }
                    else
                    {
                        _logger.LogMessage("Skipping job " + job.JobCode + " - only importing jobs after " + _earliest_job_date.ToString() + " - job has no Create, Confirmed, or Commencement date", LogLevel.Debug);
                        return;
                    }

                    // A job dated exactly on the earliest date is kept, since only strictly
                    // earlier dates are skipped.
                    if (job_date < _earliest_job_date)
                    {
                        _logger.LogMessage("Skipping job " + job.JobCode + " - only importing jobs after " + _earliest_job_date.ToString() + " - job is dated " + job_date.ToString(), LogLevel.Debug);
                        return;
                    }
                }

                // Only scheduled runs raise the job maximum; manual runs leave it alone.
                if (job.RowVersion > _max_job_timestamp)
                {
                    _max_job_timestamp = job.RowVersion;
                }
            }
            else
            {
                // Manual mode, filter against manual mode settings:
                ConnectorManualModeSetting job_name_filter_setting = _manual_mode_settings.FirstOrDefault(s => s.Name == "Job Name");
                // In a manual run, a missing Job Name setting skips every job. Otherwise the
                // trimmed setting must equal the trimmed JobCode exactly.
                if (job_name_filter_setting == null || job_name_filter_setting.Value == null)
                {
                    _logger.LogMessage("Skipping job " + job.JobCode + " - Running in manual mode with no job filter", LogLevel.Debug);
                    return;
                }
                string job_name_filter = job_name_filter_setting.Value.Trim();
                if (string.IsNullOrWhiteSpace(job.JobCode) || job.JobCode.Trim() != job_name_filter)
                {
                    _logger.LogMessage("Skipping job " + job.JobCode + " - Running in manual mode for job filter " + job_name_filter, LogLevel.Debug);
                    return;
                }
            }



            // extract data to make things easier to handle
            Address job_billing_address = null;
            // An address is built only when at least one part is non-null, and an empty string
            // counts as present. Parts 3, 4 and 5 map to suburb, state and country.
            if (job.BillingAddress1 != null || job.BillingAddress2 != null || job.BillingAddress3 != null || job.BillingAddress4 != null || job.BillingAddress5 != null || job.BillingAddressPostCode != null)
            {
                job_billing_address = new Address()
                {
                    Address1 = job.BillingAddress1,
                    Address2 = job.BillingAddress2,
                    Suburb = job.BillingAddress3,
                    State = job.BillingAddress4,
                    Country = job.BillingAddress5,
                    PostCode = job.BillingAddressPostCode
                };
            }

            Address job_address = null;
            if (job.JobAddress1 != null || job.JobAddress2 != null || job.JobAddress3 != null || job.JobAddress4 != null || job.JobAddress5 != null || job.JobAddressPostCode != null)
            {
                job_address = new Address()
                {
                    Address1 = job.JobAddress1,
                    Address2 = job.JobAddress2,
                    Suburb = job.JobAddress3,
                    State = job.JobAddress4,
                    Country = job.JobAddress5,
                    PostCode = job.JobAddressPostCode
                };
            }

            // Finds the client company already in the model by its Abtrac client id. It is null
            // when CreateCompany skipped that client.
            Company job_client = GetCompany(job.ClientID.ToString(), import_model);
            // In a manual run the job's client usually fails the client-name filter. Here it is
            // forced in with always_import set to true, so the project can still reference it.
            if (job_client == null && _connector_run_type == ConnectorRunType.Manual)
            {
                // no existing company record, and we're running in manual mode - import only that company
                AbtracClient comp_info = _clients.FirstOrDefault(c => c.ClientID == job.ClientID);
                if (comp_info != null)
                {
                    job_client = CreateCompany(comp_info, import_model, true);
                }
            }

            // Uses the first staff contact that CreateContact attached to this company, which is
            // the first of the client's Abtrac contacts it added.
            Contact job_client_contact = null;
            if (job_client != null && job_client.StaffContacts != null)
            {
                job_client_contact = job_client.StaffContacts.FirstOrDefault();
            }
            // The project name is the job code, and the Abtrac job id and job code become
            // attributes that also identify the project further down.
            Project project = new Project()
            {
                // base data
                Name = job.JobCode,
                Description = job.Description,
                Attributes = AttributeList.Create(new Attribute[]
                {
                    // numeric id
                    CreateAttrib("Job Abtrac ID", job.JobID.ToString()),
                    CreateAttrib("Job Code", job.JobCode),
                    CreateAttrib("Job Description", job.Description),

                    // basic info
                    CreateAttrib("Job Billable", job.BillableJob),
                    CreateAttrib("Job Proposal Number", job.ProposalNumber),
                    CreateAttrib("Job Current", job.JobCurrent),
                    CreateAttrib("Job At Work", job.AtWorkJob),
                    CreateAttrib("Job Referred From", job.ReferredFromName),

                    // dates
                    CreateAttrib("Job Commencement Date", job.JobCommencementDate),
                    CreateAttrib("Job Expected Completion Date", job.ExpectedCompletionDate),
                    CreateAttrib("Job Date Completed", job.DateCompleted),

                    // people
                    CreateAttrib("Job Task Required", job.TaskRequired),
                    CreateAttrib("Job Activity Required", job.ActivityRequired),
                    CreateAttrib("Job Type", job.JobTypeName),
                    CreateAttrib("Job Status", job.JobStatusName),
                    CreateAttrib("Job Team", job.TeamName),
                    CreateAttrib("Job Department", job.DepartmentName),
                    CreateAttrib("Job Office", job.OfficeName),

                    // billing
                    CreateAttrib("Job Confirmed Date", job.ConfirmedDate),
                    CreateAttrib("Job Purchase Order Number", job.PurchaseOrderNo),
                    CreateAttrib("Job Client Job Number", job.ClientJobNumber),
                    CreateAttrib("Job Bill Recipient", job.BillRecipient),
                    CreateAttrib("Job Bill Recipient Role", job.RecipientRole),
                    CreateAttrib("Job Bill Company", job.BillCompanyName),
                    CreateAttrib("Job Billing Address", job_billing_address),
                    CreateAttrib("Job Billing Email", job.BillingAddressEmail),
                    CreateAttrib("Job Client", job_client),
                    CreateAttrib("Job Client Name", job.ClientName),
                    CreateAttrib("Job Client Contact", job_client_contact),

                    // misc
                    CreateAttrib("Job Work Source", job.WorkSourceName),
                    CreateAttrib("Job Work Source Detail", job.WorkSourceDetailName),
                    CreateAttrib("Job Address", job_address)
                })
            };

            // Each owner name is looked up as an existing contact. A match is linked as a contact
            // reference and marked for test mode; no match keeps the plain name as a text
            // attribute instead.
            if (_link_job_owners_as_contacts)
            {
                if (!string.IsNullOrWhiteSpace(job.JobOwner1Name))
                {
                    Contact job_owner_1 = GetContactByName(job.JobOwner1Name);
                    if (job_owner_1 == null)
                    {
                        project.Attributes.Add(CreateAttrib("Job Owner 1 Name", job.JobOwner1Name));
                    }
                    else
                    {
                        job_owner_1.IncludedInTestMode = true;
                        project.Attributes.Add(CreateAttrib("Job Owner 1", job_owner_1));
                    }
                }
                if (!string.IsNullOrWhiteSpace(job.JobOwner2Name))
                {
                    Contact job_owner_2 = GetContactByName(job.JobOwner2Name);
                    if (job_owner_2 == null)
                    {
                        project.Attributes.Add(CreateAttrib("Job Owner 2 Name", job.JobOwner2Name));
                    }
                    else
                    {
                        job_owner_2.IncludedInTestMode = true;
                        project.Attributes.Add(CreateAttrib("Job Owner 2", job_owner_2));
                    }
                }
            }
            // Only this job's custom-field rows are used. An attribute is added only when its
            // Value is a non-blank string; any other type of Value gives null from the as cast and
            // is left out.
            if (job_custom_fields != null)
            {
                // Add any included custom fields:
                foreach (AbtracJobUDF field in job_custom_fields.Where(f => f.JobID == job.JobID))
                {
                    Attribute field_attribute = CreateAttrib(field.UDFName, field.UDFValue);
                    if (field_attribute != null && !string.IsNullOrWhiteSpace(field_attribute.Value as string))
                    {
                        project.Attributes.Add(field_attribute);
                    }
                }
            }

            // The client is marked for test mode here so a filtered manual run still carries the
            // company the project associates with.
            if (job_client != null)
            {
                job_client.IncludedInTestMode = true;
                project.Associations.Add(new Association
                {
                    AssociatedEntity = job_client,
                    Description = job.Description + " Client"
                });
            }

            // One note per job holds the comment as both subject and body. It is identified by its
            // ExternalID, and CreatedDate is set to the current day on every run.
            if (job.Comment != null)
            {
                ProjectNote note = new ProjectNote()
                {
                    Subject = job.Comment,
                    Body = job.Comment,
                    From = current_user,
                    ExternalID = "NOTE-" + job.JobID, // additional prefix to avoid clashing with project ID
                    CreatedDate = DateTime.Today
                };
                note.IdentifyByProperty("ExternalID");
                project.Notes = new List<ProjectNote>() { note };
            }

            // Proposal number link:
            if (_link_by_proposal_num)
            {
                // look to existing projects that match this job code:
                EntityID existing_project_id = GetProjectIDByName(job.JobCode);

                // or by proposal number:
                if (existing_project_id == null && !string.IsNullOrWhiteSpace(job.ProposalNumber))
                {
                    existing_project_id = GetProjectIDByName(job.ProposalNumber);
                }

                if (existing_project_id != null)
                {
                    // These changes are committed straight to the database inside this method,
                    // apart from the import that later processes the model.
                    using (IDatabase db = SynergyServerScripting.Entities.Databases.Create(true))
                    {
                        // look up the AbtracId attribute:
                        ProjectInfo project_info = SynergyServerScripting.Entities.Project.GetProjectInfo(existing_project_id, true, db);
                        AttributeInfo existing_abtrac_id = project_info.attributes.FirstOrDefault(a => a.name == "AbtracID");
                        if (existing_abtrac_id == null)
                        {
                            // project didn't have this attribute - we need to add it:
                            if (abtrac_attribute_id == null)
                            {
                                return;
                            }
                            SynergyServerScripting.Entities.Project.AttachAttributeToProject(existing_project_id, abtrac_attribute_id, false, false, db);
                            project_info = SynergyServerScripting.Entities.Project.GetProjectInfo(existing_project_id, true, db);
                            existing_abtrac_id = project_info.attributes.FirstOrDefault(a => a.name == "AbtracID");
                            if (existing_abtrac_id == null)
                            {
                                _logger.LogMessage(string.Format("Unable to add AbtracId attribute to existing project {0}", project_info.name), LogLevel.Error);
                                return;
                            }
                            existing_abtrac_id.value = new AttributeValue(job.JobID.ToString());
                            SynergyServerScripting.Entities.Project.SetProjectAttributeValue(existing_project_id, existing_abtrac_id, db);
                            db.CommitChanges();
                        }
                    }
                }
            }

            // Two identities are registered: the mapped Abtrac ID attribute first, then the job
            // code attribute.
            project.IdentifyByAttribute(ResolveMappedAttrib(project, "Job Abtrac ID"));
            project.IdentifyByAttribute(ResolveMappedAttrib(project, "Job Code"));

            import_model.Projects.Add(project);
        }

        /// <summary>
        /// Looks up an existing contact by full name in a short-lived database session. Returns
        /// null when none is found, or otherwise a reference-only Contact identified by that entity
        /// id.
        /// </summary>
        private Contact GetContactByName(string full_name)
        {
            EntityID contact_id;
            using (IDatabase db = SynergyServerScripting.Entities.Databases.Create(true))
            {
                contact_id = SynergyServerScripting.Entities.Contact.GetContactID(full_name, db);
            }
            if (contact_id == null)
            {
                return null;
            }

            Contact contact = new Contact() { ImportMode = ImportMode.OnlySetReferences };
            contact.IdentifyByEntityID(contact_id);
            return contact;
        }

        /// <summary>
        /// Looks up an existing project id by name with a short-lived database session; the second
        /// argument is passed as null.
        /// </summary>
        private EntityID GetProjectIDByName(string project_name)
        {
            EntityID existing_project_id;
            using (IDatabase db = SynergyServerScripting.Entities.Databases.Create(true))
            {
                existing_project_id = SynergyServerScripting.Entities.Project.GetProjectID(project_name, null, db);
            }
            return existing_project_id;
        }


        /// <summary>
        /// Picks the first cached address whose ClientID matches, or none when addresses failed to
        /// load. It then delegates with the cached job and contact lists, so it needs MyExtractData
        /// to have filled them.
        /// </summary>
        private Company CreateCompany(AbtracClient client, ModelRoot import_model, bool always_import)
        {
            // find contact address if it exists
            AbtracClientAddress client_address = null;
            if (_client_addresses != null)
            {
                client_address = _client_addresses.FirstOrDefault(a => a.ClientID == client.ClientID);
            }

            return CreateCompany(client, client_address, import_model, _abtrac_jobs, _abtrac_contacts, always_import);
        }

        /// <summary>
        /// Returns the new company, or null when a filter skips it. always_import bypasses both the
        /// row-version check and the manual name filter.
        /// </summary>
        private Company CreateCompany(AbtracClient client, AbtracClientAddress address_info, ModelRoot import_model, List<AbtracJob> abtrac_jobs, List<AbtracContact> abtrac_contacts, bool always_import)
        {
            // The client's contacts are gathered up front because they both affect the skip
            // decision and are created with the company.
            List<AbtracContact> pending_client_contacts = abtrac_contacts.Where(c => c.ClientID == client.ClientID).ToList();
            if (!always_import)
            {
                if (_connector_run_type != ConnectorRunType.Manual)
                {
                    // A client counts as unchanged only when the client, every job and contact of
                    // that client, and its address are all at or below the threshold. Example:
                    // with a threshold of 5000, a client at 4000 with one job at 5200 is still
                    // imported, so the changed project can reference it.
                    if (client.RowVersion <= _client_timestamp
                        && !abtrac_jobs.Any(j => j.ClientID == client.ClientID && j.RowVersion > _job_timestamp)
                        && !pending_client_contacts.Any(c => c.RowVersion > _contact_timestamp)
                        && (address_info == null || address_info.RowVersion <= _client_address_timestamp))
                    {
                        _logger.LogMessage(string.Format("Skipping company {0} - no changes since last synchronised version", client.ClientName), LogLevel.Debug);
                        return null;
                    }
                }
                else
                {
                    // A manual run keeps only the client whose trimmed name exactly equals the
                    // trimmed Client Name setting; a missing setting skips every company.
                    ConnectorManualModeSetting client_name_filter_setting = _manual_mode_settings.FirstOrDefault(s => s.Name == "Client Name");
                    if (client_name_filter_setting == null || client_name_filter_setting.Value == null)
                    {
                        _logger.LogMessage("Skipping company " + client.ClientName + " - Running in manual mode with no company filter", LogLevel.Debug);
                        return null;
                    }
                    string company_name_filter = client_name_filter_setting.Value.Trim();
                    if (string.IsNullOrWhiteSpace(client.ClientName) || client.ClientName.Trim() != company_name_filter)
                    {
                        _logger.LogMessage("Skipping company " + client.ClientName + " - Running in manual mode for company filter " + company_name_filter, LogLevel.Debug);
                        return null;
                    }
                }
            }

            // Forced imports (manual runs only) also advance the client maximum; OnAfterImport
            // does not store it after a manual run.
            if (client.RowVersion > _max_client_timestamp)
            {
                _max_client_timestamp = client.RowVersion;
            }

            // extract data to make things easier to handle
            Address client_invoice_address = null;
            // The default invoice address comes from the client record itself, while the physical
            // and postal addresses come from the separate address record.
            if (client.InvDefaultAddress1 != null || client.InvDefaultAddress2 != null || client.InvDefaultAddress3 != null || client.InvDefaultAddress4 != null || client.InvDefaultAddress5 != null || client.InvDefaultAddressPostCode != null)
            {
                client_invoice_address = new Address()
                {
                    Address1 = client.InvDefaultAddress1,
                    Address2 = client.InvDefaultAddress2,
                    Suburb = client.InvDefaultAddress3,
                    State = client.InvDefaultAddress4,
                    Country = client.InvDefaultAddress5,
                    PostCode = client.InvDefaultAddressPostCode
                };
            }

            Address client_physical_address = null;
            Address client_postal_address = null;
            // Website, phone and fax stay as empty strings when the client has no address record.
            string client_website = "";
            string client_phone = "";
            string client_fax = "";

            if (address_info != null)
            {
                // The address maximum is raised only for addresses of companies that pass the
                // filters.
                if (address_info.RowVersion > _max_client_address_timestamp)
                {
                    _max_client_address_timestamp = address_info.RowVersion;
                }

                if (address_info.Address1 != null || address_info.Address2 != null || address_info.Address3 != null || address_info.Address4 != null || address_info.Address5 != null || address_info.AddressPostCode != null)
                {
                    client_physical_address = new Address()
                    {
                        Address1 = address_info.Address1,
                        Address2 = address_info.Address2,
                        Suburb = address_info.Address3,
                        State = address_info.Address4,
                        Country = address_info.Address5,
                        PostCode = address_info.AddressPostCode
                    };
                }

                if (address_info.Post1 != null || address_info.Post2 != null || address_info.Post3 != null || address_info.Post4 != null || address_info.Post5 != null || address_info.PostPostCode != null)
                {
                    client_postal_address = new Address()
                    {
                        Address1 = address_info.Post1,
                        Address2 = address_info.Post2,
                        Suburb = address_info.Post3,
                        State = address_info.Post4,
                        Country = address_info.Post5,
                        PostCode = address_info.PostPostCode
                    };
                }

                client_website = address_info.Website;
                client_phone = address_info.Phone;
                client_fax = address_info.Fax;
            }

            Company company = new Company()
            {
                Name = client.ClientName,
                Attributes = AttributeList.Create(new Attribute[]
                {
                    // numeric id
                    CreateAttrib("Company Abtrac ID", client.ClientID.ToString()),

                    // other basic data
                    CreateAttrib("Company Owner", client.ClientOwner1Name),
                    CreateAttrib("Company Type", client.ClientTypeName),
                    CreateAttrib("Company Rating", client.ClientRatingName),
                    CreateAttrib("Company Office", client.ClientOfficeName),

                    // misc
                    CreateAttrib("Company Code", client.ClientCode),
                    CreateAttrib("Company Default Invoice Address", client_invoice_address),
                    CreateAttrib("Company Address", client_physical_address),
                    CreateAttrib("Company Postal Address", client_postal_address),
                    CreateAttrib("Company Website", client_website),
                    CreateAttrib("Company Phone", client_phone),
                    CreateAttrib("Company Fax", client_fax),
                    CreateAttrib("Company Abbreviation", client.ClientAbbreviation),
                    CreateAttrib("Company Current", client.CurrentClient),
                    CreateAttrib("Company Billable", client.BillableClient)
                })
            };

            // The Abtrac ID identity is registered first, and GetCompany relies on that by
            // comparing only the first identity of a company; Name is the second identity.
            company.IdentifyByAttribute(ResolveMappedAttrib(company, "Company Abtrac ID"));
            company.IdentifyByProperty("Name");

            import_model.Companies.Add(company);

            // extract contacts
            foreach (AbtracContact pending_contact in pending_client_contacts)
            {
                // Contacts are created with this company passed in, so each is attached to its
                // StaffContacts and marked for test mode along with it.
                Contact contact_import = CreateContact(pending_contact, import_model, company);
                contact_import.IncludedInTestMode = true;
            }

            return company;
        }

        /// <summary>
        /// Scans the model's companies in order and returns the first whose identifier matches, or
        /// null. For a multiple identity only the first identity is compared, which CreateCompany
        /// registers from the Abtrac ID.
        /// </summary>
        private Company GetCompany(string company_abtrac_id, ModelRoot import_model)
        {
            foreach (Company c in import_model.Companies)
            {
                if (c.Identity is MultipleIdentity)
                {
                    MultipleIdentity identity = (MultipleIdentity)c.Identity;
                    IIdentity matched_id = identity.Identities.FirstOrDefault();
                    if (matched_id != null && matched_id.UniqueID == company_abtrac_id)
                    {
                        return c;
                    }
                }
                else
                {
                    if (c.Identity.UniqueID == company_abtrac_id)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the contact added to the model, or null when it was already added this run or is
        /// skipped as unchanged.
        /// </summary>
        private Contact CreateContact(AbtracContact abtrac_contact, ModelRoot import_model, Company client = null)
        {
            // Repeated calls for the same ClientContactID return null, which happens in the final
            // loop of MyExtractData for contacts that a company already added.
            if (_created_contact_ids.Contains(abtrac_contact.ClientContactID))
            {
                return null;
            }

            // When no company is passed, the client is looked up in the model; it is null when its
            // company was skipped.
            if (client == null)
            {
                client = GetCompany(abtrac_contact.ClientID.ToString(), import_model);
            }
            // A contact is skipped only when it is unchanged and has no company in the model.
            // Example: with a threshold of 5000, a contact at 4000 whose company was imported is
            // still sent again.
            if (abtrac_contact.RowVersion <= _contact_timestamp && client == null)
            {
                _logger.LogMessage(string.Format("Skipping contact {0} {1} - no changes since last synchronised version", abtrac_contact.FirstName, abtrac_contact.SecondName), LogLevel.Debug);
                return null;
            }

            if (abtrac_contact.RowVersion > _max_contact_timestamp)
            {
                _max_contact_timestamp = abtrac_contact.RowVersion;
            }

            // check if this contact already exists in the client, skip duplicate entries
            Contact contact = string.IsNullOrWhiteSpace(abtrac_contact.Email) ? null : import_model.Contacts.FirstOrDefault(c => c.Email == abtrac_contact.Email);
            if (contact == null)
            {

                contact = new Contact()
                {
                    FirstName = abtrac_contact.FirstName,
                    LastName = abtrac_contact.SecondName ?? "",
                    Email = abtrac_contact.Email,
                    Attributes = AttributeList.Create(new Attribute[]
                    {
                                // attributes
                                CreateAttrib("Contact Abtrac ID", abtrac_contact.ClientContactID.ToString()),
                                CreateAttrib("Contact Client", client),
                                CreateAttrib("Contact Title", abtrac_contact.Title),
                                CreateAttrib("Contact Greeting Name", abtrac_contact.GreetingName),
                                CreateAttrib("Contact Phone", abtrac_contact.Phone),
                                CreateAttrib("Contact Mobile", abtrac_contact.Mobile),
                                CreateAttrib("Contact Role", abtrac_contact.Role),
                                CreateAttrib("Contact Is Main Contact", abtrac_contact.ContactIsMainContact),
                                CreateAttrib("Contact Is Accounts Contact", abtrac_contact.IsContactForAccounts),
                                CreateAttrib("Contact Current", abtrac_contact.ContactIsCurrent)
                    })
                };
                // Identified first by the mapped Abtrac ID attribute, then by email.
                contact.IdentifyByAttribute(ResolveMappedAttrib(contact, "Contact Abtrac ID"));
                contact.IdentifyByProperty("Email");
            }

            if (client != null)
            {
                client.StaffContacts.Add(contact);
            }

            import_model.Contacts.Add(contact);

            // The id is recorded even when an existing contact was reused, so the same Abtrac
            // contact cannot be processed twice.
            _created_contact_ids.Add(abtrac_contact.ClientContactID);

            return contact;
        }

        /// <summary>
        /// This runs after the import. It stores the highest row version seen across all four
        /// entity types as the next run's single threshold. A manual run imports only the filtered
        /// entities, so it leaves the stored version as it is.
        /// </summary>
        public override void OnAfterImport()
        {
            if (_connector_run_type == ConnectorRunType.Manual)
            {
                return;
            }
            // update the last runtime on the connector
            ConnectorConfigInfo settings = _connector_instance.configuration.FirstOrDefault(x => x.name == "Last Sync Version");
            // Without the Last Sync Version entry nothing is stored, and the next run reads the
            // threshold as -1.
            if (settings == null)
            {
                _logger.LogMessage(string.Format("The database is missing the setting {0}, in the ConnectorConfig table.", "Last Sync Version"), LogLevel.Error);
                return;
            }
            // Example: job 5200, client 5000, address 5000 and contact 5100 store 5200. All four
            // types then share that one threshold on the next run.
            settings.value = Math.Max(Math.Max(_max_job_timestamp, _max_client_timestamp), Math.Max(_max_client_address_timestamp, _max_contact_timestamp)).ToString();
            using (IDatabase db = SynergyServerScripting.Entities.Databases.Create(true))
            {
                // The updated config entry is written and committed in its own database session.
                SynergyServerScripting.Entities.Connector.UpdateConnectorConfig(settings, db);
                db.CommitChanges();
            }
        }

        public override ConnectorLicenseDetail GetLicenseDetail()
        {
            return new ConnectorLicenseDetail()
            {
                ConnectorLicenseId = Guid.Parse("9112B78A-1581-4F2B-BE80-FBDDED5F6477"),
                RequiresLicense = true
            };
        }

        /// <summary>
        /// Reads a Setting row by name and, when it is blank, inserts it with "-1" and reads it
        /// again. A value that will not parse as a long is logged and returns -1, which makes every
        /// record count as changed.
        /// </summary>
        private long GetOrCreateTimeStampSetting(string setting)
        {
            long result = -1;
            string last_sync_version = null;
            last_sync_version = SynergyServerScripting.Entities.Server.GetSetting(setting);

            if (string.IsNullOrWhiteSpace(last_sync_version))
            {
                // create the setting
                using (IDatabase db = SynergyServerScripting.Entities.Databases.Create(true))
                {
                    string create_query = @"
INSERT INTO Setting (Name, Value)
values (?, ?);
";
                    IDBCommand create_command = db.CreateCommand(create_query);
                    create_command.AddParameter(setting);
                    create_command.AddParameter("-1");
                    create_command.ExecuteNonQuery();
                    db.CommitChanges();
                }
                last_sync_version = SynergyServerScripting.Entities.Server.GetSetting(setting);
            }

            try
            {
                result = long.Parse(last_sync_version);
            }
            catch
            {
                _logger.LogMessage(string.Format("Timestamp setting {0} is invalid, it must be convertable to a whole number (long type). All data including unmodified data will be imported for this entity type and all their associations.", setting), LogLevel.Error);
            }
            return result;
        }

        private long GetLastSyncVersion()
        {
            // A non-blank legacy job setting triggers the one-time move of the legacy values into
            // the connector config; otherwise the config value is read directly.
            if (!string.IsNullOrWhiteSpace(SynergyServerScripting.Entities.Server.GetSetting(TIMESTAMP_JOB)))
            {
                // Handle the migration from the 1.20 'stored in settings' method to the 1.30+ 'stored in connector config' method:
                using (IDatabase db = SynergyServerScripting.Entities.Databases.Create(true))
                {
                    // Remove the 1.20 data, extracting the latest value if it exists:
                    long job_sync = GetAndDeleteOldTimestampSetting(TIMESTAMP_JOB, db);
                    long client_sync = GetAndDeleteOldTimestampSetting(TIMESTAMP_CLIENT, db);
                    long contact_sync = GetAndDeleteOldTimestampSetting(TIMESTAMP_CONTACT, db);
                    long address_sync = GetAndDeleteOldTimestampSetting(TIMESTAMP_CLIENT_ADDRESS, db);

                    // Store the 1.20 data in the 1.30+ database location:
                    ConnectorConfigInfo settings = _connector_instance.configuration.FirstOrDefault(c => c.name == "Last Sync Version");
                    if (settings == null)
                    {
                        _logger.LogMessage(string.Format("The database is missing the setting {0}, in the ConnectorConfig table.", "Last Sync Version"), LogLevel.Error);
                        return -1;
                    }
                    // Example: job 5200, client 4800, contact -1 and address 5000 give 5200. That
                    // value is saved, committed and used as this run's threshold.
                    long max_version = Math.Max(Math.Max(job_sync, client_sync), Math.Max(contact_sync, address_sync));
                    settings.value = max_version.ToString();
                    SynergyServerScripting.Entities.Connector.UpdateConnectorConfig(settings, db);
                    db.CommitChanges();
                    return max_version;
                }
            }
            else
            {
                // Standard path - pull the sync version from the connector config instance's field:
                long last_sync_version = -1;
                // A missing entry, or a value that long.Parse rejects (a null value included,
                // since that exception is caught too), leaves -1 so every record counts as
                // changed.
                ConnectorConfigInfo settings = _connector_instance.configuration.FirstOrDefault(c => c.name == "Last Sync Version");
                if (settings != null)
                {
                    try
                    {
                        last_sync_version = long.Parse(settings.value);
                    }
                    catch
                    {
                        _logger.LogMessage("Timestamp setting is invalid, it must be convertable to a whole number (long type). All data including unmodified data will be imported.", LogLevel.Error);
                    }
                }
                else
                {
                    _logger.LogMessage(string.Format("The database is missing the setting {0}, in the ConnectorConfig table.", "Last Sync Version"), LogLevel.Error);
                }
                return last_sync_version;
            }
        }

        /// <summary>
        /// Returns the parsed legacy value or -1. The row is deleted whenever its value is
        /// non-blank, even when it fails to parse; the delete is not committed here, so the caller
        /// must commit on db.
        /// </summary>
        private long GetAndDeleteOldTimestampSetting(string setting, IDatabase db)
        {
            long output_value = -1;
            string last_sync_version = SynergyServerScripting.Entities.Server.GetSetting(setting);
            if (!string.IsNullOrWhiteSpace(last_sync_version))
            {
                try
                {
                    output_value = long.Parse(last_sync_version);
                }
                catch
                {
                    // Ignore
                }
                string delete_query = @"
                DELETE 
                FROM Setting
                WHERE Name = ?
                ";
                IDBCommand delete_command = db.CreateCommand(delete_query);
                delete_command.AddParameter(setting);
                delete_command.ExecuteNonQuery();
            }
            return output_value;
        }

        /// <summary>
        /// Writes max into an existing, non-blank Setting row and does nothing when the row is
        /// missing or blank. The update runs on the caller's db and is not committed here.
        /// </summary>
        private void SetTimestampSetting(string setting, long max, IDatabase db)
        {
            string last_sync_version = SynergyServerScripting.Entities.Server.GetSetting(setting);
            if (string.IsNullOrWhiteSpace(last_sync_version))
            {
                return;
            }

            string update_query = @"
UPDATE Setting
SET Value = ?
WHERE Name = ?
";
            IDBCommand update_command = db.CreateCommand(update_query);
            update_command.AddParameter(max);
            update_command.AddParameter(setting);
            update_command.ExecuteNonQuery();
        }
    }
}
