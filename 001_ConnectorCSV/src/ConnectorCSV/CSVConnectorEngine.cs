/*
 * Turns up to three parsed CSV files (contacts, companies and jobs), each supplied by the parser
 * as an XDocument, into an import model of contacts, companies and projects. MyExtractData builds
 * the entities in that order and keeps each one paired with its source element. Only after all
 * three passes does it apply the mapped custom fields, so the Contact and Company lookups can see
 * every entity already created. MyExtractPreLoadAttributes reads the same files to offer each
 * non-default column as a mappable custom field, and AddCustomAttributes later turns those
 * mappings back into element names by stripping the type prefix. Column values are read through
 * GetElemValue, which XML-encodes the column name the same way the element names are decoded in
 * AddCustomFields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using Contracts.Data;
using Contracts.Data.ImportModel;
using SynergyServerScripting;
using SynergyServerScripting.Connectors;
using Attribute = Contracts.Data.ImportModel.Attribute;
using Contact = Contracts.Data.ImportModel.Contact;
using Company = Contracts.Data.ImportModel.Company;
using System.Linq;
using System.Xml;


namespace ConnectorCSV
{
    public class CSVConnectorEngine : BaseConnectorEngine
    {
        /// <summary>
        /// Built once per engine from the connector configuration and reused both for extraction
        /// and for listing custom fields.
        /// </summary>
        private readonly CSVFileParser _csv_file_parser;
        /// <summary>
        /// Set at the start of each MyExtractData call; CreateContact adds companies to it and
        /// AddCustomAttributes searches it, so both need it assigned first.
        /// </summary>
        private ModelRoot _import_model;

        public CSVConnectorEngine(ConnectorInfo connector_instance, ILogger logger, ConnectorRunType connector_run_type, List<ConnectorManualModeSetting> manual_mode_settings = null, List<ConnectorMappingExclusion> mapping_exclusions = null)
            : base(connector_instance, logger, connector_run_type, manual_mode_settings, mapping_exclusions)
        {
            // A null connector instance gives the parser an empty configuration instead of a null
            // one.
            ICollection<ConnectorConfigInfo> config = connector_instance == null ? new List<ConnectorConfigInfo>() : connector_instance.configuration;
            _csv_file_parser = new CSVFileParser(config, logger);
        }

        protected override int EngineRevision
        {
            get { return 9; }
        }

        public override ModelRoot MyExtractData()
        {
            // Any of the three documents may be null, and each null one is skipped below.
            XDocument contacts_document = _csv_file_parser.GetContacts();
            XDocument companies_document = _csv_file_parser.GetCompanies();
            XDocument jobs_document = _csv_file_parser.GetJobs();

            // Must be created before the contact loop, because CreateContact adds companies to
            // _import_model.Companies as it goes.
            _import_model = new ModelRoot();
            // Each entity is kept with its source element so custom attributes can be read from
            // the same row in a later pass.
            var contact_list = new List<Tuple<Contact, XElement>>();
            if (contacts_document != null)
            {
                // Descendants matches CONTACT elements at any depth, and each one becomes a single
                // contact.
                foreach (var contact_xml in contacts_document.Descendants("CONTACT"))
                {
                    var contact = CreateContact(contact_xml);
                    _import_model.Contacts.Add(contact);
                    contact_list.Add(new Tuple<Contact, XElement>(contact, contact_xml));
                }
            }

            // Companies created here come after any companies that CreateContact added from
            // contact rows.
            var company_list = new List<Tuple<Company, XElement>>();
            if (companies_document != null)
            {
                foreach (var company_xml in companies_document.Descendants("COMPANY"))
                {
                    var company = CreateCompany(company_xml);
                    _import_model.Companies.Add(company);
                    company_list.Add(new Tuple<Company, XElement>(company, company_xml));
                }
            }

            // Jobs become Project entities in the model.
            var job_list = new List<Tuple<Project, XElement>>();
            if (jobs_document != null)
            {
                foreach (var job_xml in jobs_document.Descendants("JOB"))
                {
                    var job = CreateJob(job_xml);
                    _import_model.Projects.Add(job);
                    job_list.Add(new Tuple<Project, XElement>(job, job_xml));
                }
            }

            // Custom fields
            foreach (var tuple in contact_list)
                AddCustomAttributes(tuple.Item1.Attributes, ConnectorMappingEntityType.Contact, tuple.Item2);
            // By this point the model holds every contact and company, including those created
            // from contact rows, so Company-typed custom fields can reference them.
            foreach (var tuple in company_list)
                AddCustomAttributes(tuple.Item1.Attributes, ConnectorMappingEntityType.Company, tuple.Item2);
            foreach (var tuple in job_list)
                AddCustomAttributes(tuple.Item1.Attributes, ConnectorMappingEntityType.Project, tuple.Item2);

            return _import_model;
        }

        /// <summary>
        /// Test-mode filtering applies only to manual runs; every other run type returns at once,
        /// leaving the model as it is.
        /// </summary>
        protected override void ApplyTestModeFiltering(ModelRoot import_model)
        {
            if (_connector_run_type != ConnectorRunType.Manual)
                return;

            // Test Mode
            var contact_email_filter = GetTestModeSetting(CSVDescriber.MANUAL_CONTACT_EMAIL);
            // Each predicate is an exact, case-sensitive match against the value the user entered
            // for that setting.
            MarkFilterEntityIncluded<Contact>(import_model.Contacts, c => c.Email == contact_email_filter);

            var job_name_filter = GetTestModeSetting(CSVDescriber.MANUAL_JOB_NAME);
            MarkFilterEntityIncluded<Project>(import_model.Projects, c => c.Name == job_name_filter);

            var company_name_filter = GetTestModeSetting(CSVDescriber.MANUAL_COMPANY_NAME);
            MarkFilterEntityIncluded<Company>(import_model.Companies, c => c.Name == company_name_filter);
        }

        /// <summary>
        /// Collects the columns that can be mapped as custom fields, one call per entity type,
        /// reading each file again through the parser.
        /// </summary>
        protected override List<ConnectorCustomField> MyExtractPreLoadAttributes()
        {
            List<ConnectorCustomField> custom_fields = new List<ConnectorCustomField>();

            // These contact columns are read directly by CreateContact, so they are treated as
            // defaults and are not offered as custom fields.
            string[] additional_contact_defaults = new[] {
                CSVDescriber.SourceFields.EMAIL1,
                CSVDescriber.SourceFields.EMAIL2,
                CSVDescriber.SourceFields.EMAIL3,
                CSVDescriber.SourceFields.FIRST_NAME1,
                CSVDescriber.SourceFields.LAST_NAME1,
                CSVDescriber.SourceFields.FIRST_NAME2,
                CSVDescriber.SourceFields.LAST_NAME2,
                CSVDescriber.SourceFields.COMPANY_NAME
            };
            AddCustomFields(custom_fields, ConnectorMappingEntityType.Contact, "Contact", _csv_file_parser.GetContacts(), additional_contact_defaults);
            AddCustomFields(custom_fields, ConnectorMappingEntityType.Company, "Company", _csv_file_parser.GetCompanies());
            AddCustomFields(custom_fields, ConnectorMappingEntityType.Project, "Job", _csv_file_parser.GetJobs());
            return custom_fields;
        }

        /// <summary>
        /// Offers every distinct element name under the type's root element as a custom field
        /// unless it is a default, and also offers dotted address groups; does nothing when the
        /// file is absent.
        /// </summary>
        private void AddCustomFields(List<ConnectorCustomField> custom_fields, ConnectorMappingEntityType type, string type_name, XDocument xml, string[] additional_default_fields = null)
        {
            if (xml == null)
                return;

            // Existing default fields, passed in or from the Describer
            var describer = new CSVDescriber();
            // Only describer mappings for this entity type that have a source field count as
            // defaults; the describer defines such mappings for contacts alone, so every company
            // or job column is offered.
            List<string> defaults = describer.GetDefaultMappings().Where(m => m.entity_type == type && !string.IsNullOrWhiteSpace(m.source_field)).Select(m => m.source_field).ToList();
            if (additional_default_fields != null)
                defaults.AddRange(additional_default_fields);

            // Add each field_name not in the defaults as a custom field
            var type_xml_elements = xml.XPathSelectElements(string.Format("//{0}/*", type_name.ToUpper())).ToList();
            // Element names are compared case-insensitively, so PHONE and Phone in different rows
            // yield one field.
            var type_xml_element_names = type_xml_elements.Select(e => e.Name.LocalName).Distinct(new CaseInsensitiveStringComparer()).ToList();
            
            foreach (var element_name_encoded in type_xml_element_names)
            {
                // Element names arrive XML-encoded, so decoding restores spaces and other
                // characters before comparing and displaying; for example E-mail_x0020_Address
                // becomes E-mail Address.
                string element_name = XmlConvert.DecodeName(element_name_encoded);
                // The source field is prefixed with the type name, as in "Contact Region", and
                // RemoveSourceTypePrefix strips that prefix again when values are read.
                if (defaults.All(s => !s.Equals(element_name, StringComparison.InvariantCultureIgnoreCase)))
                {
                    custom_fields.Add(new ConnectorCustomField(
                        type,
                        type_name + " " + element_name,
                        element_name,
                        new List<AttributeType> { AttributeType.String, AttributeType.Date, AttributeType.Integer, AttributeType.Real, AttributeType.YesNo, AttributeType.Enum, AttributeType.Company, AttributeType.Contact, AttributeType.Address}
                    ));
                }

                // Check if it's an address so that we can map each subfield too
                int dot_index = element_name.IndexOf('.');
                // A leading dot (index 0) is not treated as an address group. For a column such as
                // Home.City, address_name is Home and the candidate source field is "Contact
                // Home".
                if (dot_index >= 1)
                {
                    string address_name = element_name.Substring(0, dot_index);
                    string source_field_name = type_name + " " + address_name;
                    // The group is added at most once: it is skipped if its name is a default or
                    // an earlier subfield already added it.
                    if (!(defaults.Any(s => s.Equals(address_name, StringComparison.InvariantCultureIgnoreCase)) || custom_fields.Any(f => f.source_field.Equals(source_field_name, StringComparison.CurrentCultureIgnoreCase))))
                    {
                        string address_field_name = element_name.Substring(dot_index + 1);
                        // Only the five subfield names that CreateAddress reads make the group an
                        // Address field; for example, Home.Phone adds nothing here.
                        if (new List<string>{ "Address", "City", "Region", "Country", "PostCode" }.Any(f => f.Equals(address_field_name, StringComparison.CurrentCultureIgnoreCase)))
                        {
                            custom_fields.Add(new ConnectorCustomField(
                                type,
                                source_field_name,
                                address_name,
                                new List<AttributeType> { AttributeType.Address }
                            ));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists every value of AttributeType in enum order.
        /// </summary>
        private List<AttributeType> GetAllAttributeTypes()
        {
            List<AttributeType> attribute_types = new List<AttributeType>();
            foreach (AttributeType attribute_type in Enum.GetValues(typeof(AttributeType)))
                attribute_types.Add(attribute_type);
            return attribute_types;
        }

        /// <summary>
        /// Builds a contact identified by email, falling back through the alternative column names
        /// for email, first name and last name, and registers a staff-company entry when a Company
        /// column is filled.
        /// </summary>
        private Contact CreateContact(XElement contact_xml)
        {
            // The first non-blank of four email columns wins, checked in order EMAIL1 to EMAIL4.
            string email = GetElemValue(contact_xml, CSVDescriber.SourceFields.EMAIL1);
            if (string.IsNullOrWhiteSpace(email))
            {
                email = GetElemValue(contact_xml, CSVDescriber.SourceFields.EMAIL2);
                if (string.IsNullOrWhiteSpace(email))
                {
                    email = GetElemValue(contact_xml, CSVDescriber.SourceFields.EMAIL3);
                    if (string.IsNullOrWhiteSpace(email))
                        email = GetElemValue(contact_xml, CSVDescriber.SourceFields.EMAIL4);
                }
            }

            string firstname = GetElemValue(contact_xml, CSVDescriber.SourceFields.FIRST_NAME1);
            if (string.IsNullOrWhiteSpace(firstname))
                firstname = GetElemValue(contact_xml, CSVDescriber.SourceFields.FIRST_NAME2);

            string lastname = GetElemValue(contact_xml, CSVDescriber.SourceFields.LAST_NAME1);
            if (string.IsNullOrWhiteSpace(lastname))
                lastname = GetElemValue(contact_xml, CSVDescriber.SourceFields.LAST_NAME2);

            var contact = new Contact
            {
                FirstName = firstname,
                LastName = lastname,
                Email = email,
                Attributes = AttributeList.Create(
                    CreateAttrib("Phone", GetElemValue(contact_xml, CSVDescriber.SourceFields.CONTACT_PHONE)),
                    CreateAttrib("Mobile", GetElemValue(contact_xml, CSVDescriber.SourceFields.CONTACT_MOBILE)),
                    CreateAttrib("Address", CreateAddress(contact_xml, "")),
                    CreateAttrib("PostalAddress", CreateAddress(contact_xml, "Postal")),
                    CreateAttrib("Fax", GetElemValue(contact_xml, CSVDescriber.SourceFields.CONTRACT_FAX))
                    ,CreateAttrib("SecondaryEmail", GetElemValue(contact_xml, CSVDescriber.SourceFields.CONTACT_SECONDARY_EMAIL))
                    ,CreateAttrib("Position", GetElemValue(contact_xml, CSVDescriber.SourceFields.CONTACT_POSITION))
                )
            };
            // Email is the identifying property, so a contact with none of the email columns
            // filled carries a blank identity value.
            contact.IdentifyByProperty("Email");

            // Add a company to the import model for this contact if needed
            string company_name = GetElemValue(contact_xml, CSVDescriber.SourceFields.COMPANY_NAME);
            // Each contact row with a company name adds its own Company entry to the model,
            // holding just this contact as staff.
            if (!string.IsNullOrWhiteSpace(company_name))
            {
                var staff_contacts = new List<Contact> { contact };
                var company = new Company { Name = company_name, StaffContacts = staff_contacts };
                company.IdentifyByProperty("Name");
                _import_model.Companies.Add(company);
            }

            return contact;
        }

        /// <summary>
        /// Reads the name from COMPANY_NAME, then NAME; custom attributes are added later by
        /// AddCustomAttributes.
        /// </summary>
        private Company CreateCompany(XElement company_xml)
        {
            string name = GetElemValue(company_xml, "COMPANY_NAME");
            if (string.IsNullOrWhiteSpace(name))
                name = GetElemValue(company_xml, "NAME");

            var company = new Company
                {
                    Name = name,
                    Attributes = AttributeList.Create()
                };
            company.IdentifyByProperty("Name");
            return company;
        }

        /// <summary>
        /// Builds a project named from the first of several candidate columns that holds a
        /// non-blank value; the description comes from a Description column.
        /// </summary>
        private Project CreateJob(XElement job_xml)
        {
            List<string> job_name_field_options = new List<string>
            {
                "_Project Name",
                "_Project_Name",
                "Project_Name",
                "Project Name",
                "_Job_Name",
                "Job_Name",
                "Name",
                "Job Name"
            };

            string job_name = null;
            int i;
            // Each candidate is tried as written, then lowercased, then uppercased, and the loop
            // stops at the first non-blank value; for "Job Name" the tries are "Job Name", "job
            // name" and "JOB NAME". If none matches, job_name stays null or blank.
            for (i = 0; string.IsNullOrWhiteSpace(job_name) && i < job_name_field_options.Count; i++)
            {
                job_name = GetElemValue(job_xml, job_name_field_options[i]);
                if (string.IsNullOrWhiteSpace(job_name))
                    job_name = GetElemValue(job_xml, job_name_field_options[i].ToLower());
                if (string.IsNullOrWhiteSpace(job_name))
                    job_name = GetElemValue(job_xml, job_name_field_options[i].ToUpper());
            }

            var job = new Project
            {
                Name = job_name,
                Description = GetElemValue(job_xml, "Description"),
                Attributes = AttributeList.Create()
            };
            job.IdentifyByProperty("Name");
            return job;
        }

        /// Add custom attributes from mappings
        private void AddCustomAttributes(AttributeList attribute_list, ConnectorMappingEntityType type, XElement xml_element)
        {
            // Reads the stored custom-field mappings for this entity type from the connector
            // instance; these source fields carry the type prefix added in AddCustomFields.
            var custom_fields = _connector_instance.custom_field_default_mappings.Where(c => c.entity_type == type);

            foreach (var custom_field in custom_fields)
            {
                // For example, "Contact Region" becomes "Region", the element name read from this
                // row.
                var source_field_name = RemoveSourceTypePrefix(custom_field.source_field, type);
                var value = GetElemValue(xml_element, source_field_name);
                // A blank value is only rescued for Address mappings, by reading the dotted
                // subfield columns offered in AddCustomFields; for "Home" these are Home.Address,
                // Home.City, Home.Region, Home.Country and Home.PostCode.
                if (string.IsNullOrWhiteSpace(value))
                {
                    if (custom_field.attribute_type == AttributeType.Address)
                    {
                        var address = CreateAddress(xml_element, source_field_name + ".");
                        if (address != null)
                            attribute_list.Add(CreateAttrib(custom_field.source_field, address));
                    }
                    continue;
                }

                if (custom_field.attribute_type == AttributeType.Contact)
                {
                    // First matches a contact already in the model whose "FirstName LastName"
                    // equals the value exactly.
                    var contact = _import_model.Contacts.FirstOrDefault(c => string.Format("{0} {1}", c.FirstName, c.LastName) == value);
                    if (contact == null)
                    {
                        // Falls back to a database lookup by full name; if that also fails, the
                        // raw text is kept as a string attribute when it is non-blank.
                        contact = GetContactByName(value);
                        if (contact == null)
                        {
                            var value_attribute = CreateAttrib(custom_field.source_field, value);
                            if (value_attribute != null && !string.IsNullOrWhiteSpace(value_attribute.Value as string))
                                attribute_list.Add(value_attribute);
                            continue;
                        }
                    }

                    attribute_list.Add(CreateAttrib(custom_field.source_field, contact));
                }
                else if (custom_field.attribute_type == AttributeType.Company)
                {
                    // An unmatched company name becomes a new company reference, identified by
                    // name, set to insert or update, and not added to the model.
                    var company = _import_model.Companies.FirstOrDefault(c => c.Name == value);
                    if (company == null)
                    {
                        company = new Company { Name = value, ImportMode = ImportMode.InsertOrUpdate};
                        company.IdentifyByProperty("Name");
                    }
                    attribute_list.Add(CreateAttrib(custom_field.source_field, company));
                }
                else if (custom_field.attribute_type == AttributeType.Enum)
                {
                    var enum_value = new EnumValue { string_value = value };
                    attribute_list.Add(CreateAttrib(custom_field.source_field, enum_value));
                }
                else if (custom_field.attribute_type == AttributeType.Address)
                {
                    var address = new Address();
                    // At most six parts are made, so commas after the fifth stay in the Country
                    // part. For example, "1 Main St, Unit 2, Springfield" gives Address1 "1 Main
                    // St", Address2 "Unit 2" and Suburb "Springfield", with the rest left unset.
                    string[] parts = value.Split(new []{','}, 6);
                    if (parts.Length > 0)
                    {
                        address.Address1 = parts[0].Trim();
                        if (parts.Length > 1)
                        {
                            address.Address2 = parts[1].Trim();
                            if (parts.Length > 2)
                            {
                                address.Suburb = parts[2].Trim();
                                if (parts.Length > 3)
                                {
                                    address.State = parts[3].Trim();
                                    if (parts.Length > 4)
                                    {
                                        address.PostCode = parts[4].Trim();
                                        if (parts.Length > 5)
                                        {
                                            address.Country = parts[5].Trim();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    attribute_list.Add(CreateAttrib(custom_field.source_field, address));
                }
                else
                {
                    // Any other type is stored as the raw string, and only when it is non-blank.
                    var attribute = CreateAttrib(custom_field.source_field, value);
                    if (attribute != null && !string.IsNullOrWhiteSpace(attribute.Value as string))
                        attribute_list.Add(attribute);
                }
            }
        }

        /// <summary>
        /// Removes the first occurrence of the entity's prefix ("Contact ", "Company " or "Job ");
        /// a string without it comes back unchanged.
        /// </summary>
        private string RemoveSourceTypePrefix(string source, ConnectorMappingEntityType type)
        {
            if (type == ConnectorMappingEntityType.Contact)
                return ReplaceFirst(source, "Contact ", "");
            if (type == ConnectorMappingEntityType.Company)
                return ReplaceFirst(source, "Company ", "");
            if (type == ConnectorMappingEntityType.Project)
                return ReplaceFirst(source, "Job ", "");
            return source;
        }

        private string ReplaceFirst(string text, string search, string replace)
        {
            // The search is culture-sensitive and case-sensitive; with no match the text is
            // returned as is.
            int pos = text.IndexOf(search, StringComparison.CurrentCulture);
            if (pos < 0) return text;
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        /// <summary>
        /// Adds the same prefixes that RemoveSourceTypePrefix removes.
        /// </summary>
        private string AddSourceTypePrefix(string source, ConnectorMappingEntityType type)
        {
            if (type == ConnectorMappingEntityType.Contact)
                return "Contact " + source;
            if (type == ConnectorMappingEntityType.Company)
                return "Company " + source;
            if (type == ConnectorMappingEntityType.Project)
                return "Job " + source;
            return source;
        }

        /// <summary>
        /// Reads the five address columns under the given prefix, mapping City to Suburb and Region
        /// to State.
        /// </summary>
        private Address CreateAddress(XElement client_xml, string prefix = "")
        {
            var address = new Address
            {
                Address1 = GetElemValue(client_xml, prefix + "Address"),
                Suburb = GetElemValue(client_xml, prefix + "City"),
                State = GetElemValue(client_xml, prefix + "Region"),
                Country = GetElemValue(client_xml, prefix + "Country"),
                PostCode = GetElemValue(client_xml, prefix + "PostCode"),
            };

            // Returns the address if any part is non-blank, otherwise null, so callers can tell
            // that no address columns were filled.
            if (!string.IsNullOrWhiteSpace(address.Address1) ||
                !string.IsNullOrWhiteSpace(address.Suburb) ||
                !string.IsNullOrWhiteSpace(address.State) ||
                !string.IsNullOrWhiteSpace(address.Country) ||
                !string.IsNullOrWhiteSpace(address.PostCode))
                return address;

            return null;
        }

        private string GetElemValue(XElement elem, string element_name)
        {
            // Element names have to be encoded as XML names or else they cannot contain spaces nor brackets
            string encoded_name = XmlConvert.EncodeName(element_name);
            // The lookup uses the encoded name; for example, "First Name" is looked up as
            // First_x0020_Name.
            return elem.GetValue<string>(encoded_name);
        }

        /// <summary>
        /// Resolves a full name to an existing contact ID; the database handle is disposed before
        /// the result is used.
        /// </summary>
        private Contact GetContactByName(string full_name)
        {
            EntityID contact_id;
            using (var database = SynergyServerScripting.Entities.Databases.Create(true))
            {
                contact_id = SynergyServerScripting.Entities.Contact.GetContactID(full_name, database);
            }

            if (contact_id == null)
                return null;

            // The returned contact only serves as a reference to the existing record, identified
            // by its ID rather than by a property.
            var contact = new Contact { ImportMode = ImportMode.OnlySetReferences };
            contact.IdentifyByEntityID(contact_id);
            return contact;
        }

        public override ConnectorLicenseDetail GetLicenseDetail()
        {
            // A fixed licence identifier is returned, with no licence required.
            return new ConnectorLicenseDetail
            {
                ConnectorLicenseId = Guid.Parse("cfb60e68-6a0a-4f38-97d8-f6757f9ba2b9"),
                RequiresLicense = false
            };
        }

        public override bool SkipJobNamingRules()
        {
            return true;
        }

    }
}
