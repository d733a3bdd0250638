using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using AbtracCloud;
using ConnectorAbtracCloud;
using Contracts.Data;
using Contracts.Data.ImportModel;
using Contracts.Databases;
using Xunit;
using Databases = SynergyServerScripting.Entities.Databases;
using Settings = ConnectorAbtracCloud.AbtracCloudDescriber.Settings;

namespace ConnectorAbtracCloud.Tests
{
    /// <summary>
    /// The Abtrac Cloud engine driven as the Synergy host drives it once the licence check is
    /// passed, against the stand-in Abtrac Cloud API serving the files of Data/. The stored last
    /// sync version is 100; the earliest job date is 2023-01-01.
    /// </summary>
    public class AbtracCloudConnectorTests : IDisposable
    {
        /// <summary>
        /// The server is started with these values and Info puts the same ones into the
        /// configuration, so the API calls match; FailedApiCall_StopsTheRun swaps one for "bad" and
        /// expects the run to throw.
        /// </summary>
        private const string KEY = "key-1", USER = "abtrac-user", PASSWORD = "pw-1";
        /// <summary>
        /// A new folder per instance keeps the database and the copied data files of one test from
        /// being seen by another.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "abtrac-" + Guid.NewGuid().ToString("N"));
        private readonly AbtracCloudServer _server;
        /// <summary>
        /// Shared with ListLogger, so the log assertions read what the engine logged during this
        /// test.
        /// </summary>
        private readonly List<string> _log = new List<string>();

        public AbtracCloudConnectorTests()
        {
            Directory.CreateDirectory(_folder);
            // The files are copied, not served in place, because some tests delete or overwrite
            // them, and the originals must stay whole for the other tests.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data")))
                File.Copy(file, Path.Combine(_folder, Path.GetFileName(file)));
            // The variable is process-wide and is read on each Databases.Create, so it must be set
            // before the first Sql call below and before any engine opens the database.
            Environment.SetEnvironmentVariable(Databases.DATABASE_SETTING, Path.Combine(_folder, "synergy.db"));
            _server = new AbtracCloudServer(Port(), _folder, KEY, USER, PASSWORD);
            // Contact 7 is the Synergy contact that the first job owner is expected to match by
            // full name; the owner test asserts its identity is "7".
            Sql("INSERT INTO Contact (ID, FirstName, LastName, Email) VALUES (?, ?, ?, ?)", 7, "Olga", "Owner", "olga@firm.test");
        }

        public void Dispose()
        {
            // The server is stopped first because it serves files out of the folder that is
            // deleted next.
            _server.Dispose();
            Directory.Delete(_folder, true);
        }

        /// <summary>The port the setting ABTRAC_CLOUD_PORT names, else a free one.</summary>
        private static int Port()
        {
            // A fixed port can be forced through the environment; otherwise binding port 0 makes
            // the operating system pick a free port, which is read and released for the server to
            // bind.
            string port = Environment.GetEnvironmentVariable("ABTRAC_CLOUD_PORT");
            if (!string.IsNullOrEmpty(port))
                return int.Parse(port);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int free = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return free;
        }

        private sealed class ListLogger : ILogger
        {
            private readonly List<string> _log;
            public ListLogger(List<string> log) { _log = log; }
            /// <summary>
            /// Entries look like "Error: message", the level's name then the message, which is the
            /// form the log assertions search for.
            /// </summary>
            public void LogMessage(string message, LogLevel level) { _log.Add(level + ": " + message); }
            /// <summary>
            /// Only the message is kept; the exception itself is dropped.
            /// </summary>
            public void LogException(string message, Exception exception) { _log.Add("Exception: " + message); }
        }

        /// <summary>Runs the SQL on the Synergy database, commits, and gives its first value.</summary>
        private static object Sql(string sql, params object[] values)
        {
            // The database is opened with a transaction and committed before returning, so the
            // engine's own connection sees the inserted rows.
            using (IDatabase db = Databases.Create(true))
            {
                IDBCommand command = db.CreateCommand(sql);
                foreach (var value in values)
                    command.AddParameter(value);
                // ExecuteScalar serves for every statement: an INSERT gives null, a SELECT its
                // first column, and COUNT(*) comes back as a long, hence the 0L in the assertions.
                object result = command.ExecuteScalar();
                db.CommitChanges();
                return result;
            }
        }

        /// <summary>The describer's configuration with the stand-in's URL and credentials, then the given values; "Last Sync Version" is ConnectorConfig row 1.</summary>
        private ConnectorInfo Info(params string[] name_values)
        {
            // The run-as user 42 is what the note test later expects as the identity of the note's
            // author.
            var info = new ConnectorInfo { run_as_user_id = new EntityID(42) };
            // Starting from the describer's defaults means every setting exists, so the Single
            // lookups below fail only on a name that is missing or duplicated.
            info.configuration.AddRange(new AbtracCloudDescriber().GetDefaultConfig());
            // Name and value pairs; the caller's pairs are appended after these and applied in
            // order, so a later pair overrides an earlier one, e.g.
            // Info(Settings.LAST_SYNC_VERSION, "1000") replaces "100". An odd count throws on the
            // missing value.
            var values = new List<string> { Settings.BASE_URL, _server.BaseUrl, Settings.SECRET_KEY, KEY, Settings.USERNAME, USER, Settings.PASSWORD, PASSWORD,
                Settings.LAST_SYNC_VERSION, "100", Settings.EARLIEST_JOB_DATE, "2023-01-01", Settings.LINK_JOB_OWNERS_TO_CONTACTS, "1" };
            values.AddRange(name_values);
            for (int i = 0; i < values.Count; i += 2)
                info.configuration.Single(c => c.name == values[i]).value = values[i + 1];
            ConnectorConfigInfo last_sync = info.configuration.Single(c => c.name == Settings.LAST_SYNC_VERSION);
            // The engine writes the new sync value back through this id, so tests can read it from
            // row 1.
            last_sync.connector_config_id = new EntityID(1);
            // INSERT OR REPLACE lets a second Info call in the same database overwrite row 1
            // instead of failing on the primary key.
            Sql("INSERT OR REPLACE INTO ConnectorConfig (ID, Name, Value) VALUES (1, ?, ?)", last_sync.name, last_sync.value);
            return info;
        }

        /// <summary>
        /// A scheduled run with no manual settings unless a test asks otherwise.
        /// </summary>
        private AbtracCloudConnectorEngine Engine(ConnectorInfo info, ConnectorRunType run = ConnectorRunType.Scheduled, List<ConnectorManualModeSetting> manual = null)
        {
            return new AbtracCloudConnectorEngine(info, new ListLogger(_log), run, manual);
        }

        private static object Attr(ImportEntity entity, string source)
        {
            // Gives null both when the entity has no attribute of that source field and when its
            // value is null; two attributes with the same source field make SingleOrDefault throw.
            return entity.Attributes.SingleOrDefault(a => a.SourceField == source)?.Value;
        }

        private static List<string> Names(ModelRoot model)
        {
            // Companies, then contacts by email, then projects by name; the tests compare whole
            // sequences, so the order of each list in the model matters.
            return model.Companies.Select(c => c.Name).Concat(model.Contacts.Select(c => c.Email)).Concat(model.Projects.Select(p => p.Name)).ToList();
        }

        [Fact]
        public void Host_DescribesTheConnectorAndRefusesItForWantOfALicence()
        {
            var output = new StringWriter();

            // The host is run with one configuration override given as name=value; exit code 2
            // together with the refusal line shows it described the connector and then stopped at
            // the licence check.
            int code = ConnectorHost.Program.Run(new[] { "ConnectorAbtracCloud", "--config", Settings.BASE_URL + "=" + _server.BaseUrl }, output);

            string text = output.ToString();
            Assert.Equal(2, code);
            Assert.Contains("Connector: Abtrac Cloud Connector (ConnectorAbtracCloud.AbtracCloudDescriber, engine ConnectorAbtracCloud.AbtracCloudConnectorEngine)", text);
            Assert.Contains("Small logo: 98 bytes; large logo: 292 bytes", text);
            Assert.Contains("  Only Current Jobs (Bool) = \"1\": Only import jobs marked as current.", text);
            Assert.Contains("  Project | Job Owner 1 -> Job Owner 1 | Contact", text);
            Assert.Contains("  Client Contact Email (Contact.Email): Enter the email of a single client contact to import from Abtrac", text);
            Assert.Contains("Custom fields supported: True", text);
            Assert.Contains("Licence: 9112b78a-1581-4f2b-be80-fbdded5f6477, required: True", text);
            Assert.Contains("Licence refused, the connector does not run", text);
            // With the licence refused, the host is not expected to reach the custom field
            // preload.
            Assert.DoesNotContain("Preloaded custom fields", text);
        }

        [Fact]
        public void Preload_OffersOneProjectFieldPerCustomFieldName()
        {
            List<ConnectorCustomField> fields = Engine(Info()).ExtractPreLoadAttributes();

            // Two names, one field each, in the order asserted; each field is offered on projects
            // with six attribute types.
            Assert.Equal(new[] { "Colour", "Budget" }, fields.Select(f => f.source_field));
            Assert.All(fields, f => Assert.Equal(ConnectorMappingEntityType.Project, f.entity_type));
            Assert.Equal(6, fields[0].attribute_types.Count);
        }

        [Fact]
        public void IncrementalRun_ImportsWhatChangedSinceTheLastSyncVersion()
        {
            ModelRoot model = Engine(Info(Settings.ONLY_CURRENT_JOBS, "1")).ExtractData();

            // Acme changed itself; Beta has a changed job, Gamma a changed contact, Delta a changed
            // address; Epsilon and its contact Stan are unchanged. J-OLD is unchanged, J-NOTCUR not
            // current, J-EARLY older than the earliest date, J-NODATE undated.
            Assert.Equal(new[] { "Acme Pty", "Beta Ltd", "Gamma Co", "Delta Inc", "alice@acme.test", "carl@gamma.test", "nina@none.test", "J-100", "J-200" }, Names(model));
            // A scheduled run is not test mode.
            Assert.False(model.IsTestMode);
        }

        [Fact]
        public void IncrementalRun_WithoutOnlyCurrentJobs_TakesTheJobNotCurrent()
        {
            // "true" rather than "1": the test expects this value to leave the current-jobs filter
            // off, so the job that is not current is imported.
            ModelRoot model = Engine(Info(Settings.ONLY_CURRENT_JOBS, "true")).ExtractData();

            Assert.Equal(new[] { "J-100", "J-200", "J-NOTCUR" }, model.Projects.Select(p => p.Name));
        }

        [Fact]
        public void IncrementalRun_BuildsCompaniesWithAddressesAndTheirContacts()
        {
            ModelRoot model = Engine(Info()).ExtractData();
            Company acme = model.Companies[0];
            Contact alice = model.Contacts[0];

            // Two identities are added, so the company's identity is a MultipleIdentity, here the
            // Abtrac id then the name.
            var identity = Assert.IsType<MultipleIdentity>(acme.Identity);
            Assert.Equal(new[] { "1", "Acme Pty" }, identity.Identities.Select(i => i.UniqueID));
            Assert.Equal("10 Main Rd", ((Address)Attr(acme, "Company Address")).Address1);
            Assert.Equal("WA", ((Address)Attr(acme, "Company Address")).State);
            Assert.Equal("PO Box 7", ((Address)Attr(acme, "Company Postal Address")).Address1);
            Assert.Equal("Perth", ((Address)Attr(acme, "Company Default Invoice Address")).Suburb);
            Assert.Equal("acme.test", Attr(acme, "Company Website"));
            Assert.Equal(true, Attr(acme, "Company Billable"));
            Assert.Same(alice, acme.StaffContacts.Single());
            Assert.Same(acme, Attr(alice, "Contact Client"));
            Assert.Equal("Director", Attr(alice, "Contact Role"));
            Assert.Equal(new[] { "11", "alice@acme.test" }, ((MultipleIdentity)alice.Identity).Identities.Select(i => i.UniqueID));
            // A contact with no second name is expected to get an empty last name, not null.
            Assert.Equal("", model.Contacts.Single(c => c.FirstName == "Carl").LastName);
            // A contact whose client is not in the import gets no client attribute.
            Assert.Null(Attr(model.Contacts.Single(c => c.FirstName == "Nina"), "Contact Client"));
            // A website that is empty is kept as "", not left out.
            Assert.Equal("", Attr(model.Companies.Single(c => c.Name == "Beta Ltd"), "Company Website"));
        }

        [Fact]
        public void IncrementalRun_BuildsJobsWithAttributesOwnersNoteClientAndCustomFields()
        {
            ModelRoot model = Engine(Info()).ExtractData();
            Project job = model.Projects[0];
            Company acme = model.Companies[0];

            Assert.Equal(new[] { "100", "J-100" }, ((MultipleIdentity)job.Identity).Identities.Select(i => i.UniqueID));
            Assert.Equal("Tower", job.Description);
            Assert.Equal(new DateTime(2024, 3, 4), Attr(job, "Job Commencement Date"));
            // An empty completion date gives a null attribute value.
            Assert.Null(Attr(job, "Job Date Completed"));
            Assert.Equal("6001", ((Address)Attr(job, "Job Billing Address")).PostCode);
            Assert.Equal("Fremantle", ((Address)Attr(job, "Job Address")).Suburb);
            // The second job has no job address, so the attribute is missing or null.
            Assert.Null(Attr(model.Projects[1], "Job Address"));
            Assert.Same(acme, Attr(job, "Job Client"));
            Assert.Same(model.Contacts[0], Attr(job, "Job Client Contact"));
            // Owner 1 is a Synergy contact found by name, Owner 2 is no one's name.
            var owner = (Contact)Attr(job, "Job Owner 1");
            // The owner only references an existing Synergy contact (7, matched by name), so the
            // import does not create or change a contact for it.
            Assert.Equal(ImportMode.OnlySetReferences, owner.ImportMode);
            Assert.Equal("7", owner.Identity.UniqueID);
            Assert.Null(Attr(job, "Job Owner 1 Name"));
            // An owner whose name matches no contact gets only the name attribute and no contact
            // link.
            Assert.Equal("Nobody Known", Attr(job, "Job Owner 2 Name"));
            Assert.Null(Attr(job, "Job Owner 2"));
            ProjectNote note = job.Notes.Single();
            Assert.Equal("Call first", note.Body);
            Assert.Equal("NOTE-100", note.Identity.UniqueID);
            Assert.Equal("42", note.From.Identity.UniqueID);
            Association association = job.Associations.Single();
            Assert.Same(acme, association.AssociatedEntity);
            Assert.Equal("Tower Client", association.Description);
            Assert.Equal("Red", Attr(job, "Colour"));
            Assert.Equal("5000", Attr(job, "Budget"));
            Assert.Equal("Blue", Attr(model.Projects[1], "Colour"));
            // The second job has a value for only one of the two custom fields; the other gives no
            // attribute.
            Assert.Null(Attr(model.Projects[1], "Budget"));
            Assert.Empty(model.Projects[1].Notes);
        }

        [Fact]
        public void IncrementalRun_OwnersNotLinkedToContacts_AreLeftOut()
        {
            // With linking off, neither the owner links nor the owner name attributes are added.
            Project job = Engine(Info(Settings.LINK_JOB_OWNERS_TO_CONTACTS, "0")).ExtractData().Projects[0];

            Assert.DoesNotContain(job.Attributes, a => a.SourceField.StartsWith("Job Owner"));
        }

        [Theory]
        [InlineData(null, "100")]
        [InlineData("999", "999")]
        public void LinkByProposalNumber_GivesTheExistingProjectItsAbtracID(string existing_value, string expected)
        {
            // The AbtracID attribute (5) and the Synergy project 3 named like the proposal number;
            // the engine is expected to link the job to this project.
            Sql("INSERT INTO Attribute (ID, Name) VALUES (5, 'AbtracID')");
            Sql("INSERT INTO Project (ID, Name) VALUES (3, 'P-77')");
            if (existing_value != null)
                Sql("INSERT INTO ProjectAttribute (ProjectID, AttributeID, Value, Mandatory, Hidden) VALUES (3, 5, ?, 0, 0)", existing_value);

            ModelRoot model = Engine(Info(Settings.LINK_BY_PROPOSAL_NUM, "1")).ExtractData();

            // Sql gives the stored text of the value.
            Assert.Equal(expected, Sql("SELECT Value FROM ProjectAttribute WHERE ProjectID = 3 AND AttributeID = 5"));
            // Linking by proposal number keeps both jobs in the model.
            Assert.Equal(new[] { "J-100", "J-200" }, model.Projects.Select(p => p.Name));
        }

        [Fact]
        public void LinkByProposalNumber_WithoutTheAbtracIDAttribute_LeavesTheMatchedJobOut()
        {
            // No AbtracID attribute row exists here, so the matched job cannot be given its id.
            Sql("INSERT INTO Project (ID, Name) VALUES (3, 'P-77')");

            ModelRoot model = Engine(Info(Settings.LINK_BY_PROPOSAL_NUM, "1")).ExtractData();

            // The matched job is dropped, the other still imported.
            Assert.Equal(new[] { "J-200" }, model.Projects.Select(p => p.Name));
            Assert.Contains("Error: AbtracID attribute not found in system.", _log);
            // Nothing is attached to the project when the attribute is missing.
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM ProjectAttribute"));
        }

        [Fact]
        public void ManualRun_KeepsTheFilteredJobClientAndContact()
        {
            var manual = new AbtracCloudDescriber().GetTestModeSetup().Settings;
            // The spaces around the job name are expected to be trimmed before matching.
            manual.Single(s => s.Name == AbtracCloudDescriber.MANUAL_JOB_NAME).Value = " J-OLD ";
            manual.Single(s => s.Name == AbtracCloudDescriber.MANUAL_CLIENT_NAME).Value = "Gamma Co";
            manual.Single(s => s.Name == AbtracCloudDescriber.MANUAL_CLIENT_CONTACT_EMAIL).Value = "nina@none.test";

            ConnectorInfo info = Info();
            AbtracCloudConnectorEngine engine = Engine(info, ConnectorRunType.Manual, manual);
            ModelRoot model = engine.ExtractData();
            // OnAfterImport runs here to show that a manual run does not advance the stored sync
            // value.
            engine.OnAfterImport();

            // J-OLD's client Acme comes with it, and each company brings its contacts.
            Assert.True(model.IsTestMode);
            // The filtered company comes first, then the job's client and the contacts of both
            // companies, then the contact of the email filter and the job.
            Assert.Equal(new[] { "Gamma Co", "Acme Pty", "carl@gamma.test", "alice@acme.test", "nina@none.test", "J-OLD" }, Names(model));
            Assert.Same(model.Companies[1], model.Projects[0].Associations.Single().AssociatedEntity);
            // The stored version stays, so the next incremental run still imports J-200 (160) and the rest.
            Assert.Equal("100", Sql("SELECT Value FROM ConnectorConfig WHERE ID = 1"));
        }

        [Fact]
        public void ContactsWithoutEmail_StayApart()
        {
            // Two contacts of the same client, neither with an email, replace the contacts data
            // file for this test.
            File.WriteAllText(Path.Combine(_folder, "clientcontacts.json"), @"[
  { ""ClientContactID"": 12, ""ClientID"": 1, ""RowVersion"": 200, ""FirstName"": ""Ann"", ""SecondName"": ""One"" },
  { ""ClientContactID"": 13, ""ClientID"": 1, ""RowVersion"": 200, ""FirstName"": ""Bob"", ""SecondName"": ""Two"" } ]");

            ModelRoot model = Engine(Info()).ExtractData();

            // Without an email to merge on, they stay two contacts, told apart by their Abtrac
            // ids.
            Assert.Equal(new[] { "Ann", "Bob" }, model.Contacts.Select(c => c.FirstName));
            Assert.Equal(new[] { "12", "13" }, model.Contacts.Select(c => Attr(c, "Contact Abtrac ID")));
        }

        [Fact]
        public void ManualRun_WithoutFilters_ImportsNothing()
        {
            // A manual run with an empty settings list has no filter to match and so imports
            // nothing.
            ModelRoot model = Engine(Info(), ConnectorRunType.Manual, new List<ConnectorManualModeSetting>()).ExtractData();

            Assert.Empty(Names(model));
        }

        [Theory]
        [InlineData("100", "190")]
        [InlineData("1000", "1000")]
        public void OnAfterImport_StoresTheHighestRowVersionImported(string last_sync, string expected)
        {
            ConnectorInfo info = Info(Settings.LAST_SYNC_VERSION, last_sync);
            AbtracCloudConnectorEngine engine = Engine(info);
            engine.ExtractData();

            engine.OnAfterImport();

            // Delta's address (190) is the highest; the skipped jobs (220 to 240) do not count.
            Assert.Equal(expected, info.configuration.Single(c => c.name == Settings.LAST_SYNC_VERSION).value);
            // The value is written both to the configuration object and to its ConnectorConfig
            // row.
            Assert.Equal(expected, Sql("SELECT Value FROM ConnectorConfig WHERE ID = 1"));
        }

        [Fact]
        public void OldTimestampSettings_AreMovedIntoLastSyncVersion()
        {
            // The old per-entity timestamp settings, one holding text that does not parse.
            string[] old = { "Custom_Abtrac Cloud Timestamp", "Custom_Abtrac Cloud Client Timestamp", "Custom_Abtrac Cloud Client Contact Timestamp", "Custom_Abtrac Cloud Client Address Timestamp" };
            string[] values = { "150", "not a number", "175", "120" };
            for (int i = 0; i < old.Length; i++)
                Sql("INSERT INTO Setting (Name, Value) VALUES (?, ?)", old[i], values[i]);
            ConnectorInfo info = Info();

            ModelRoot model = Engine(info).ExtractData();

            // All four old settings are deleted, the unparseable one included.
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM Setting"));
            // The highest number among them, 175 (150, 175 and 120; the text is skipped), replaces
            // the stored 100, and ExtractData already writes it without OnAfterImport.
            Assert.Equal("175", Sql("SELECT Value FROM ConnectorConfig WHERE ID = 1"));
            Assert.Equal("175", info.configuration.Single(c => c.name == Settings.LAST_SYNC_VERSION).value);
            // 175 is the threshold of this run: Acme's skipped jobs (220 to 240), Gamma's contact (180)
            // and Delta's address (190) are newer.
            Assert.Equal(new[] { "Acme Pty", "Gamma Co", "Delta Inc", "alice@acme.test", "carl@gamma.test" }, Names(model));
            Assert.Empty(model.Projects);
        }

        [Theory]
        [InlineData("key", null, "Unable to retrieve Abtrac client data")]
        [InlineData("user", null, "Unable to retrieve Abtrac client data")]
        [InlineData("password", null, "Unable to retrieve Abtrac client data")]
        [InlineData(null, "jobs.json", "Unable to retrieve Abtrac job data")]
        [InlineData(null, "clientcontacts.json", "Unable to retrieve Abtrac contact data")]
        public void FailedApiCall_StopsTheRun(string wrong, string missing_file, string message)
        {
            // Info takes one pair either way: a wrong key when the case asks for it, otherwise the
            // current-jobs setting with the value Info would accept anyway.
            ConnectorInfo info = Info(wrong == "key" ? Settings.SECRET_KEY : Settings.ONLY_CURRENT_JOBS, wrong == "key" ? "bad" : "1");
            string user = wrong == "user" ? "bad" : USER, password = wrong == "password" ? "bad" : PASSWORD;
            // Username and password are set after Info, so only the configuration object carries
            // the wrong value, not ConnectorConfig row 1.
            info.configuration.Single(c => c.name == Settings.USERNAME).value = user;
            info.configuration.Single(c => c.name == Settings.PASSWORD).value = password;
            if (missing_file != null)
                File.Delete(Path.Combine(_folder, missing_file));

            var engine = Engine(info);

            Assert.Equal(message, Assert.Throws<Exception>(() => engine.ExtractData()).Message);
            // The preload is expected to come back empty only when the credentials are wrong; a
            // missing jobs or contacts file still leaves the custom fields offered.
            Assert.Equal(wrong != null, engine.ExtractPreLoadAttributes().Count == 0);
        }

        [Fact]
        public void FailedAddressAndCustomFieldCalls_LeaveThemOut()
        {
            // Unlike the failures above, losing addresses or custom fields is logged and the run
            // goes on without them.
            File.Delete(Path.Combine(_folder, "clientaddresses.json"));
            File.Delete(Path.Combine(_folder, "jobcustomfields.json"));

            ModelRoot model = Engine(Info()).ExtractData();

            // Delta changed only its address, so it is no longer imported.
            Assert.Equal(new[] { "Acme Pty", "Beta Ltd", "Gamma Co" }, model.Companies.Select(c => c.Name));
            Assert.Null(Attr(model.Companies[0], "Company Address"));
            Assert.Null(Attr(model.Projects[0], "Colour"));
            Assert.Contains("Error: Unable to retrieve Abtrac client addresses. Continuing without addresses.", _log);
            Assert.Contains("Error: Unable to retrieve Abtrac job custom fields. Continuing without custom fields.", _log);
        }

        [Theory]
        [InlineData(Settings.USERNAME)]
        [InlineData(Settings.LINK_JOB_OWNERS_TO_CONTACTS)]
        [InlineData(Settings.BASE_URL)]
        public void MissingSetting_StopsConstruction(string setting)
        {
            ConnectorInfo info = Info();
            // The engine reads its settings when it is constructed, so a missing one throws there,
            // before any extraction.
            info.configuration.RemoveAll(c => c.name == setting);

            Assert.Throws<InvalidOperationException>(() => Engine(info));
        }

        [Fact]
        public void EarliestJobDateThatDoesNotParse_StopsConstruction()
        {
            // The unparseable value is quoted in the message.
            var e = Assert.Throws<Exception>(() => Engine(Info(Settings.EARLIEST_JOB_DATE, "soon")));

            Assert.Contains("'soon' was unable to be converted to a date value", e.Message);
        }
    }
}
