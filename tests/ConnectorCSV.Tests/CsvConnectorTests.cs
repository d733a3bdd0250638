/*
 * Tests the CSV connector end to end. Each test writes input files under one temporary folder per
 * run, then builds a CSVConnectorEngine from the describer's default configuration with those
 * paths filled in. It then checks the import model or preload fields the engine returns. The
 * static constructor creates that folder and points the database setting at a file inside it, so
 * the Sql helper and the engine work on the same store. Engine log lines collect per test through
 * ListLogger as "Level: text", so tests can assert on the messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConnectorCSV;
using Contracts.Data;
using Contracts.Data.ImportModel;
using Contracts.Databases;
using Databases = SynergyServerScripting.Entities.Databases;
using Xunit;
using Contact = Contracts.Data.ImportModel.Contact;
using Company = Contracts.Data.ImportModel.Company;

namespace ConnectorCSV.Tests
{
    /// <summary>The CSV connector driven as the Synergy host drives it: describer, then engine.</summary>
    public class CsvConnectorTests
    {
        /// <summary>
        /// Static, so every test shares one GUID-named folder; a fresh GUID keeps separate runs
        /// from reading each other's files.
        /// </summary>
        private static readonly string Dir = Path.Combine(Path.GetTempPath(), "csvconn-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Per instance: xUnit creates a new class instance for each test, so each test sees only
        /// its own log lines.
        /// </summary>
        private readonly List<string> _log = new List<string>();

        /// <summary>
        /// Runs once, before the first test; the environment variable is set before any
        /// Databases.Create call, so every later database use points at the file in Dir.
        /// </summary>
        static CsvConnectorTests()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable(Databases.DATABASE_SETTING, Path.Combine(Dir, "synergy.db"));
        }

        /// <summary>
        /// Stores each message as level plus text. Exceptions keep only their message behind an
        /// "Exception: " prefix, so tests can match log entries by how they start.
        /// </summary>
        private sealed class ListLogger : ILogger
        {
            private readonly List<string> _log;
            public ListLogger(List<string> log) { _log = log; }
            public void LogMessage(string message, LogLevel level) { _log.Add(level + ": " + message); }
            public void LogException(string message, Exception exception) { _log.Add("Exception: " + message); }
        }

        /// <summary>
        /// Each file gets its own GUID subfolder of Dir, so repeated names such as "c.csv" never
        /// overwrite each other, and the file name and extension stay exactly as given.
        /// </summary>
        private static string WriteFile(string name, string text)
        {
            string path = Path.Combine(Dir, Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Runs one statement and commits it; values bind in order to the ? placeholders. Tests use
        /// it to seed rows before building an engine.
        /// </summary>
        private static void Sql(string sql, params object[] values)
        {
            using (IDatabase db = Databases.Create(true))
            {
                IDBCommand command = db.CreateCommand(sql);
                foreach (var value in values)
                    command.AddParameter(value);
                command.ExecuteNonQuery();
                db.CommitChanges();
            }
        }

        /// <summary>
        /// Fills each default configuration entry by its name: the contact and company entries get
        /// their paths and every other entry gets jobs. A null path leaves that entry unset, which
        /// the engine logs as not configured. Mappings become the custom field defaults; run type
        /// and manual settings go straight to the constructor.
        /// </summary>
        private CSVConnectorEngine Engine(string contacts = null, string companies = null, string jobs = null, ConnectorRunType run = ConnectorRunType.Scheduled,
            List<ConnectorManualModeSetting> manual = null, params ConnectorDefaultMapping[] mappings)
        {
            var info = new ConnectorInfo();
            foreach (var entry in new CSVDescriber().GetDefaultConfig())
            {
                // Any name other than the two file paths falls through to jobs; the describer
                // offers three entries, so that is the job file.
                entry.value = entry.name == CSVDescriber.Settings.CONTACT_FILE_PATH ? contacts
                    : entry.name == CSVDescriber.Settings.COMPANY_FILE_PATH ? companies : jobs;
                info.configuration.Add(entry);
            }
            info.custom_field_default_mappings.AddRange(mappings);
            return new CSVConnectorEngine(info, new ListLogger(_log), run, manual);
        }

        /// <summary>
        /// The same string is passed as both names, so the resulting attribute's source field is
        /// the mapped name, e.g. "Contact Manager".
        /// </summary>
        private static ConnectorDefaultMapping Map(ConnectorMappingEntityType type, string source, AttributeType attribute_type)
        {
            return new ConnectorDefaultMapping(type, source, source, attribute_type);
        }

        /// <summary>
        /// Single throws when there is no attribute with that source field or more than one, so a
        /// missing or duplicated attribute fails the test.
        /// </summary>
        private static object Attr(ImportEntity entity, string source)
        {
            return entity.Attributes.Single(a => a.SourceField == source).Value;
        }

        [Fact]
        public void Describes_itself()
        {
            var describer = new CSVDescriber();
            Assert.Equal(typeof(CSVConnectorEngine), describer.EngineType);
            Assert.Equal("CSV Connector", describer.GetFriendlyName());
            // Only the first four bytes of the logo are compared; they are the start of the PNG
            // signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, describer.GetLogoSmall(new ListLogger(_log)).Take(4));
            Assert.Equal(new[] { "Contact File", "Company File", "Job File" }, describer.GetDefaultConfig().Select(c => c.name));
            Assert.True(describer.GetTestModeSetup().IsSupported);
            Assert.Equal(new[] { "Contact Email", "Job Name", "Company Name" }, describer.GetTestModeSetup().Settings.Select(s => s.Name));
            Assert.True(describer.GetCustomFieldSettings().IsSupported);
            // With no arguments, all three file paths stay null.
            Assert.False(Engine().GetLicenseDetail().RequiresLicense);
        }

        [Fact]
        public void Host_prints_the_describer_and_the_import_model()
        {
            string contacts = WriteFile("c.csv", "First Name,Last Name,Email,Company\nAnne,Archer,anne@example.com,Acme\n");
            var output = new StringWriter();
            // The host takes the connector name and --config "Name=value" pairs, writes its report
            // to the given writer and returns a code; the test expects 0.
            int code = ConnectorHost.Program.Run(new[] { "ConnectorCSV", "--config", "Contact File=" + contacts }, output);
            string text = output.ToString();
            Assert.Equal(0, code);
            Assert.Contains("Connector: CSV Connector", text);
            // The string has no closing parenthesis, so properties printed after Email don't
            // affect the match.
            Assert.Contains("Contact(FirstName=\"Anne\", LastName=\"Archer\", Email=\"anne@example.com\"", text);
            // No company file is configured; this company can only come from the contact file's
            // Company column.
            Assert.Contains("Company(Name=\"Acme\"", text);
            Assert.Contains("OnAfterImport done", text);
        }

        [Fact]
        public void Preload_offers_each_column_but_the_defaults_and_each_address_base_once()
        {
            // First Name, Email, Phone, Address and Company are left out of the expected list,
            // while E-mail_Address is still offered. Home.City and HOME.PostCode each give a
            // field, and their base "Contact Home" is inserted once, right after its first dotted
            // field, with that field's casing. The trailing "manager" repeats Manager apart from
            // case and is not offered again.
            string contacts = WriteFile("c.csv", "First Name,E-mail_Address,Email,Phone,Address,Company,Manager,Home.City,HOME.PostCode,manager\nA,a@x,b@x,1,2,C,D,E,F,G\n");
            // XML names encode a space as _x0020_, so this yields "Job Name" behind the "Job "
            // entity prefix; Site.City adds a Site base in the same way.
            string jobs = WriteFile("j.xml", "<ENTITIES><JOB><Job_x0020_Name>J</Job_x0020_Name><Site.City>S</Site.City></JOB></ENTITIES>");
            var fields = Engine(contacts, null, jobs).ExtractPreLoadAttributes();
            Assert.Equal(new[] { "Contact E-mail_Address", "Contact Manager", "Contact Home.City", "Contact Home", "Contact HOME.PostCode", "Job Job Name", "Job Site.City", "Job Site" },
                fields.Select(f => f.source_field));
            Assert.Equal(AttributeType.Address, fields.Single(f => f.source_field == "Contact Home").attribute_types.Single());
            // No company path was given, so the engine logs a skip at General level instead of
            // failing.
            Assert.Contains("General: Company file path not configured, skipping companies", _log);
        }

        [Fact]
        public void Imports_contacts_companies_and_jobs_from_csv()
        {
            // Several columns spell the same property differently, and the first non-empty one
            // wins. Row 1 gives a@x over b@x and Anne over Ann, with Archer coming from Last_Name.
            // Row 2 takes c@x from E-mail; row 3 has only d@x. Quoted fields keep a comma or a
            // line break inside one value.
            string contacts = WriteFile("c.csv",
                "E-mail Address,Email,E-mail,E-mail_Address,First Name,First_Name,Last Name,Last_Name,Phone,Address,City,PostalCountry,Company\n" +
                "a@x,b@x,,,Anne,Ann,,Archer,\"1, 2\",\"12 High St,\nLevel 3\",Springfield,AU,Acme\n" +
                ",,c@x,d@x,,Ben,Baker,,,,,,\n" +
                ",,,d@x,,,,,,,,,\n");
            // The first row has both columns and the expected names show COMPANY_NAME (Acme Pty)
            // taken over NAME; the second row falls back to NAME (Globex).
            string companies = WriteFile("co.csv", "COMPANY_NAME,NAME\nAcme Pty,Acme\n,Globex\n");
            // Doubled quotes inside a quoted field become one quote: Bridge, "north".
            string jobs = WriteFile("j.csv", "Job Name,Description\n\"Bridge, \"\"north\"\"\",Deck\n");
            var model = Engine(contacts, companies, jobs).ExtractData();

            Assert.Equal(new[] { "a@x", "c@x", "d@x" }, model.Contacts.Select(c => c.Email));
            // NullIfEmpty lets the third row's missing names be either null or empty.
            Assert.Equal(new[] { "Anne", "Ben", null }, model.Contacts.Select(c => c.FirstName.NullIfEmpty()));
            Assert.Equal(new[] { "Archer", "Baker", null }, model.Contacts.Select(c => c.LastName.NullIfEmpty()));
            var anne = model.Contacts[0];
            Assert.Equal("Email", anne.Identities.Single().Property);
            Assert.Equal("1, 2", Attr(anne, "Phone"));
            var address = (Address)Attr(anne, "Address");
            // Address and City fill Address1 and Suburb of one Address attribute, keeping the
            // embedded line break; no column gives State, so it stays null.
            Assert.Equal(new[] { "12 High St,\nLevel 3", "Springfield", null }, new[] { address.Address1, address.Suburb, address.State });
            // PostalCountry builds a separate PostalAddress attribute and sets its Country.
            Assert.Equal("AU", ((Address)Attr(anne, "PostalAddress")).Country);
            // Ben's row has no address values, so no Address attribute is added at all.
            Assert.Null(model.Contacts[1].Attributes.SingleOrDefault(a => a.SourceField == "Address"));

            // The company named on Anne's row comes first, with her as its staff.
            Assert.Equal(new[] { "Acme", "Acme Pty", "Globex" }, model.Companies.Select(c => c.Name));
            // Same, not Equal: the staff entry must be the very Contact object held in
            // model.Contacts.
            Assert.Same(anne, model.Companies[0].StaffContacts.Single());
            Assert.All(model.Companies, c => Assert.Equal("Name", c.Identities.Single().Property));
            Assert.Equal("Bridge, \"north\"", model.Projects.Single().Name);
            Assert.Equal("Deck", model.Projects.Single().Description);
        }

        [Fact]
        public void Imports_contacts_companies_and_jobs_from_xml()
        {
            // The upper-case .XML extension is accepted, and element names use the same spellings
            // as CSV headers, such as First_Name.
            string contacts = WriteFile("c.XML", "<?xml version=\"1.0\"?><ENTITIES><CONTACT><Email>e@x</Email><First_Name>Eve</First_Name><Company>Initech</Company></CONTACT></ENTITIES>");
            string companies = WriteFile("co.xml", "<ENTITIES><COMPANY><NAME>Globex</NAME></COMPANY></ENTITIES>");
            string jobs = WriteFile("j.xml", "<ENTITIES><JOB><PROJECT_NAME>Dam</PROJECT_NAME></JOB></ENTITIES>");
            var model = Engine(contacts, companies, jobs).ExtractData();
            Assert.Equal("Eve", model.Contacts.Single().FirstName);
            // As with CSV, the company named on a contact comes before those read from the company
            // file.
            Assert.Equal(new[] { "Initech", "Globex" }, model.Companies.Select(c => c.Name));
            Assert.Equal("Dam", model.Projects.Single().Name);
        }

        [Theory]
        [InlineData("_Project Name")]
        [InlineData("_Project_Name")]
        [InlineData("Project_Name")]
        [InlineData("Project Name")]
        [InlineData("_Job_Name")]
        [InlineData("Job_Name")]
        [InlineData("Name")]
        [InlineData("Job Name")]
        [InlineData("job name")]
        [InlineData("NAME")]
        public void Names_a_job_by_any_name_header(string header)
        {
            // The name column comes after an unrelated Other column, so each header variant has to
            // be recognised by its text, not its position.
            string jobs = WriteFile("j.csv", "Other," + header + "\nx,Dam\n");
            Assert.Equal("Dam", Engine(jobs: jobs).ExtractData().Projects.Single().Name);
        }

        [Fact]
        public void Adds_custom_attributes_by_mapping()
        {
            // Seeds Dan Dray as an existing contact so that the Manager value on Ben's row can
            // resolve to it.
            Sql("INSERT INTO Contact (FirstName, LastName, Email) VALUES (?, ?, ?)", "Dan", "Dray", "dan@x");
            // Manager names a contact in this file (Anne herself), one only in the database (Dan
            // Dray) and one nowhere (Nobody Known). Employer names Acme, which is in the company
            // file, and Globex, which is not. Home gives seven parts, two parts, and on Cara's row
            // only the dotted City and PostCode. Cara's Note is a single space.
            string contacts = WriteFile("c.csv",
                "First Name,Last Name,Email,Manager,Employer,Level,Home,Home.City,Home.PostCode,Note\n" +
                "Anne,Archer,a@x,Anne Archer,Acme,Senior,\"1 Main St, Unit 2, Springfield, NSW, 2000, AU, Earth\",,,hello\n" +
                "Ben,Baker,b@x,Dan Dray,Globex,,\"9 Side St, Shelbyville\",,,\n" +
                "Cara,Cole,c@x,Nobody Known,,,,Ogdenville,3000, \n");
            string companies = WriteFile("co.csv", "NAME\nAcme\n");
            var contact = ConnectorMappingEntityType.Contact;
            var model = Engine(contacts, companies, null, ConnectorRunType.Scheduled, null,
                Map(contact, "Contact Manager", AttributeType.Contact), Map(contact, "Contact Employer", AttributeType.Company),
                Map(contact, "Contact Level", AttributeType.Enum), Map(contact, "Contact Home", AttributeType.Address),
                Map(contact, "Contact Note", AttributeType.String)).ExtractData();
            Contact anne = model.Contacts[0], ben = model.Contacts[1], cara = model.Contacts[2];

            // A name that matches a contact in the same file resolves to that Contact object
            // itself.
            Assert.Same(anne, Attr(anne, "Contact Manager"));
            // A name found only in the database yields a Contact set to OnlySetReferences that
            // carries the stored entity ID.
            var dan = (Contact)Attr(ben, "Contact Manager");
            Assert.Equal(ImportMode.OnlySetReferences, dan.ImportMode);
            Assert.NotNull(dan.Identities.Single().EntityID);
            // An unresolved name stays as the raw string, while the attribute keeps its Contact
            // type.
            Assert.Equal("Nobody Known", Attr(cara, "Contact Manager"));
            Assert.Equal(AttributeType.Contact, cara.Attributes.Single(a => a.SourceField == "Contact Manager").Type);

            // Acme resolves to the company object read from the company file; Globex becomes a
            // Company kept outside model.Companies.
            Assert.Same(model.Companies.Single(), Attr(anne, "Contact Employer"));
            var globex = (Company)Attr(ben, "Contact Employer");
            Assert.Equal("Globex", globex.Name);
            Assert.DoesNotContain(globex, model.Companies);
            Assert.Equal("Senior", ((EnumValue)Attr(anne, "Contact Level")).string_value);
            // Ben's blank Level produces no enum attribute.
            Assert.Null(ben.Attributes.SingleOrDefault(a => a.SourceField == "Contact Level"));

            // Seven comma parts fill six fields: the first five go in order to Address1, Address2,
            // Suburb, State and PostCode, and the rest joins into Country as "AU, Earth".
            var full = (Address)Attr(anne, "Contact Home");
            Assert.Equal(new[] { "1 Main St", "Unit 2", "Springfield", "NSW", "2000", "AU, Earth" }, new[] { full.Address1, full.Address2, full.Suburb, full.State, full.PostCode, full.Country });
            var two = (Address)Attr(ben, "Contact Home");
            // Two parts fill only Address1 and Address2; Suburb stays null.
            Assert.Equal(new[] { "9 Side St", "Shelbyville", null }, new[] { two.Address1, two.Address2, two.Suburb });
            var split = (Address)Attr(cara, "Contact Home");
            // With Home empty, the dotted City and PostCode columns fill Suburb and PostCode, and
            // Address1 stays null.
            Assert.Equal(new[] { null, "Ogdenville", "3000" }, new[] { split.Address1, split.Suburb, split.PostCode });

            Assert.Equal("hello", Attr(anne, "Contact Note"));
            // A value that is only a space counts as empty, so Cara gets no Note attribute.
            Assert.Null(cara.Attributes.SingleOrDefault(a => a.SourceField == "Contact Note"));
        }

        [Fact]
        public void Takes_a_file_from_the_document_store_before_the_plain_path()
        {
            string local = WriteFile("jobs.csv", "Name\nFrom disk\n");
            string folder = Path.GetDirectoryName(local);
            // Registers the same folder and file name in the store with different content, so the
            // project name shows which source was read.
            Sql("INSERT INTO Folder (Path) VALUES (?)", folder);
            Sql("INSERT INTO File (FolderID, Name, Content) VALUES ((SELECT ID FROM Folder WHERE Path = ?), ?, ?)", folder, "jobs.csv", System.Text.Encoding.UTF8.GetBytes("Name\nFrom store\n"));
            // Counts matching temp files before the run; an equal count afterwards shows the store
            // read leaves no such file behind.
            int temp_files = Directory.GetFiles(Path.GetTempPath(), "*_jobs.csv").Length;

            Assert.Equal("From store", Engine(jobs: local).ExtractData().Projects.Single().Name);
            Assert.Equal(temp_files, Directory.GetFiles(Path.GetTempPath(), "*_jobs.csv").Length);
            // The added "/." still names the same file on disk, but no longer equals the stored
            // folder string, so the disk copy is read.
            Assert.Equal("From disk", Engine(jobs: local.Replace(Dir, Dir + "/.")).ExtractData().Projects.Single().Name);
        }

        [Theory]
        [InlineData("  ", "", "General: Job file path not configured, skipping jobs")]
        [InlineData("j.txt", "Name\nx\n", "Error: File extension not supported: '.txt'")]
        [InlineData("j.csv", "Name,Description\nx\n", "Error: Unable to retrieve file using system path or Synergy path")]
        [InlineData("j.xml", "<ENTITIES>", "Error: Unable to retrieve file using system path or Synergy path")]
        public void Skips_a_file_it_cannot_read(string name, string text, string logged)
        {
            // A whitespace-only name is passed as the path without writing a file. The CSV case
            // has a row shorter than its header and the XML is never closed; both are expected to
            // log the same retrieval error.
            string path = name.Trim().Length == 0 ? name : WriteFile(name, text);
            // Every case ends with no projects rather than an exception; the log says why.
            Assert.Empty(Engine(jobs: path).ExtractData().Projects);
            Assert.Contains(_log, l => l.StartsWith(logged));
        }

        [Fact]
        public void Manual_run_keeps_only_the_matching_contact_company_and_job()
        {
            string contacts = WriteFile("c.csv", "Email,Company\na@x,Acme\nb@x,Globex\n");
            string companies = WriteFile("co.csv", "NAME\nGlobex\nInitech\n");
            string jobs = WriteFile("j.csv", "Name\nDam\ndam\n");
            // Starts from the describer's test-mode settings and fills in the contact email,
            // company name and job name to keep.
            var manual = new CSVDescriber().GetTestModeSetup().Settings;
            manual.Single(s => s.Name == CSVDescriber.MANUAL_CONTACT_EMAIL).Value = "b@x";
            manual.Single(s => s.Name == CSVDescriber.MANUAL_COMPANY_NAME).Value = "Initech";
            // "dam" differs from "Dam" only in case, and only "dam" is expected back, so the job
            // match is case-sensitive.
            manual.Single(s => s.Name == CSVDescriber.MANUAL_JOB_NAME).Value = "dam";

            var model = Engine(contacts, companies, jobs, ConnectorRunType.Manual, manual).ExtractData();
            Assert.Equal("b@x", model.Contacts.Single().Email);
            // Only Initech is kept, so the companies named on contact rows (Acme, Globex) are
            // filtered out as well.
            Assert.Equal("Initech", model.Companies.Single().Name);
            Assert.Equal("dam", model.Projects.Single().Name);
            // On a scheduled run the same settings are ignored: Acme and Globex from the contacts
            // plus Globex and Initech from the file make four, duplicates included.
            Assert.Equal(4, Engine(contacts, companies, jobs, ConnectorRunType.Scheduled, manual).ExtractData().Companies.Count);
        }
    }

    internal static class StringExtensions
    {
        /// <summary>
        /// Treats null and empty text alike, so tests can compare values that may be either.
        /// </summary>
        public static string NullIfEmpty(this string text)
        {
            return string.IsNullOrEmpty(text) ? null : text;
        }
    }
}
