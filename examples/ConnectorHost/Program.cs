/*
 * Runs one connector assembly from the command line and prints what each step yields. The options
 * become configuration values, test values, mappings, exclusions, a run type and a user; the
 * describer found by reflection supplies defaults that these options override. An engine is then
 * built from the describer's EngineType and taken through the licence check, the custom field
 * preload, data extraction and OnAfterImport, in that order. The report and the connector's own
 * log lines go to the same TextWriter. ArgumentException, including Enum.Parse's on an unknown
 * name, becomes a usage message; other exceptions propagate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Contracts.Data;
using Contracts.Data.ImportModel;
using SynergyServerScripting.Connectors;
using SynergyServerScripting.Entities;

namespace ConnectorHost
{
    /// <summary>
    /// Does what the Synergy server does with a connector: describes it, checks its licence, runs
    /// the custom-field preload and the import run, prints the import model and calls OnAfterImport.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The database line is built from the setting's constant, so it always names the variable
        /// that Run reads.
        /// </summary>
        private const string Usage =
@"usage: ConnectorHost <connector assembly, e.g. ConnectorCSV> [options]
  --config ""Name=Value""                 a configuration value (others keep the describer's defaults)
  --run Scheduled|Manual                the run type (default Scheduled)
  --test ""Name=Value""                   a test-mode value of a manual run
  --map ""Entity|Source field|Type""      a custom field mapped to an attribute type (Entity: Contact, Company, Project)
  --exclude ""Entity|Source field""       a source field not to import
  --user ID                             the Synergy user id the run is made as
The Synergy database is the SQLite file named by " + Databases.DATABASE_SETTING + " (default ./synergy.db).";

        /// <summary>
        /// Exit codes are 0 on success, 2 when the licence is refused and 1 on an argument error.
        /// </summary>
        public static int Main(string[] args)
        {
            try
            {
                return Run(args, Console.Out);
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine(Usage);
                return 1;
            }
        }

        /// <summary>Runs the connector named in args; 0 on success, 2 when the licence is refused.</summary>
        public static int Run(string[] args, TextWriter output)
        {
            // args[0] names the connector assembly; everything after it comes in option-and-value
            // pairs.
            if (args.Length == 0)
                throw new ArgumentException("No connector named");
            var config = new List<KeyValuePair<string, string>>();
            var test_values = new List<KeyValuePair<string, string>>();
            var info = new ConnectorInfo();
            var exclusions = new List<ConnectorMappingExclusion>();
            var run_type = ConnectorRunType.Scheduled;
            // Each option consumes the next argument, so i steps by two; for "ConnectorCSV --run
            // Manual --user 5", i=1 reads Manual and i=3 reads 5. A trailing option with no value
            // throws.
            for (int i = 1; i < args.Length; i += 2)
            {
                if (i + 1 >= args.Length)
                    throw new ArgumentException("No value after " + args[i]);
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--config": config.Add(NameValue(value)); break;
                    case "--test": test_values.Add(NameValue(value)); break;
                    // The parse ignores case, so "manual" is accepted.
                    case "--run": run_type = (ConnectorRunType)Enum.Parse(typeof(ConnectorRunType), value, true); break;
                    case "--user": info.run_as_user_id = new EntityID(long.Parse(value)); break;
                    case "--map":
                        string[] map = Parts(value, 3);
                        // The source field, map[1], is passed as both the second and the third
                        // constructor argument.
                        info.custom_field_default_mappings.Add(new ConnectorDefaultMapping(EntityType(map[0]), map[1], map[1], (AttributeType)Enum.Parse(typeof(AttributeType), map[2], true)));
                        break;
                    case "--exclude":
                        string[] exclude = Parts(value, 2);
                        exclusions.Add(new ConnectorMappingExclusion { entity_type = EntityType(exclude[0]), source_field = exclude[1] });
                        break;
                    default: throw new ArgumentException("Unknown option " + args[i]);
                }
            }
            // The variable is set only when it is unset or blank, and before the connector is
            // loaded, so the connector sees a full path under the current directory.
            if (string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable(Databases.DATABASE_SETTING)))
                Environment.SetEnvironmentVariable(Databases.DATABASE_SETTING, Path.GetFullPath("synergy.db"));

            var logger = new WriterLogger(output);
            BaseConnectorDescriber describer = CreateDescriber(args[0]);
            Describe(describer, logger, output);

            // Each default entry takes the last --config with its name, so "--config A=1 --config
            // A=2" gives 2; entries not given keep the describer's value.
            foreach (var entry in describer.GetDefaultConfig())
            {
                var given = config.Where(c => c.Key == entry.name).ToList();
                if (given.Any())
                    entry.value = given.Last().Value;
                info.configuration.Add(entry);
            }
            // Where runs lazily while entries are added, so only the first value for a name
            // unknown to the describer is kept: "--config X=1 --config X=2" adds X=1, as a String
            // entry.
            foreach (var entry in config.Where(c => info.configuration.All(e => e.name != c.Key)))
                info.configuration.Add(new ConnectorConfigInfo { name = entry.Key, value = entry.Value, type = ConnectorConfigInfoType.String });

            var test_mode = describer.GetTestModeSetup();
            var manual_settings = new List<ConnectorManualModeSetting>();
            // Test-mode settings are filled only for Manual runs; a setting that was not given
            // gets "", and a setting given twice takes the last value.
            if (run_type == ConnectorRunType.Manual && test_mode != null && test_mode.Settings != null)
            {
                foreach (var setting in test_mode.Settings)
                {
                    var given = test_values.Where(t => t.Key == setting.Name).ToList();
                    setting.Value = given.Any() ? given.Last().Value : "";
                    manual_settings.Add(setting);
                }
            }

            // The engine type needs a public constructor taking info, logger, run type, manual
            // settings and exclusions, in that order, or creation throws.
            var engine = (BaseConnectorEngine)Activator.CreateInstance(describer.EngineType, info, logger, run_type, manual_settings, exclusions);

            ConnectorLicenseDetail licence = engine.GetLicenseDetail();
            output.WriteLine("Licence: {0}, required: {1}", licence.ConnectorLicenseId, licence.RequiresLicense);
            string reason;
            // A refused licence stops the run before any data is read or imported.
            if (!ConnectorLicenseService.CheckLicense(licence, out reason))
            {
                output.WriteLine("Licence refused, the connector does not run: " + reason);
                return 2;
            }

            output.WriteLine("Preloaded custom fields:");
            // The preloaded custom fields are printed before ExtractData runs.
            foreach (var field in engine.ExtractPreLoadAttributes())
                output.WriteLine("  {0} | {1} | {2} | {3}", field.entity_type, field.source_field, field.name, string.Join(", ", field.attribute_types));

            ModelRoot model = engine.ExtractData();
            output.WriteLine("Import model ({0} run, test mode {1}):", run_type, model.IsTestMode);
            PrintEntities(output, "Contacts", model.Contacts);
            PrintEntities(output, "Companies", model.Companies);
            PrintEntities(output, "Projects", model.Projects);

            // Reached only after the model has been extracted and printed.
            engine.OnAfterImport();
            output.WriteLine("OnAfterImport done");
            return 0;
        }

        private static BaseConnectorDescriber CreateDescriber(string assembly_name)
        {
            Assembly assembly = Assembly.Load(assembly_name);
            // Takes the first concrete BaseConnectorDescriber type in GetTypes order; it needs a
            // public parameterless constructor.
            Type type = assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && typeof(BaseConnectorDescriber).IsAssignableFrom(t));
            if (type == null)
                throw new ArgumentException(assembly_name + " holds no connector describer");
            return (BaseConnectorDescriber)Activator.CreateInstance(type);
        }

        private static void Describe(BaseConnectorDescriber describer, ILogger logger, TextWriter output)
        {
            output.WriteLine("Connector: {0} ({1}, engine {2})", describer.GetFriendlyName(), describer.GetType().FullName, describer.EngineType.FullName);
            output.WriteLine("Download: " + describer.GetDownloadLink());
            // Only the sizes of the logos are printed.
            output.WriteLine("Small logo: {0}; large logo: {1}", Bytes(describer.GetLogoSmall(logger)), Bytes(describer.GetLogoLarge(logger)));
            output.WriteLine("Configuration:");
            foreach (var entry in describer.GetDefaultConfig())
                output.WriteLine("  {0} ({1}) = \"{2}\": {3}", entry.name, entry.type, entry.value, entry.description);
            output.WriteLine("Default mappings:");
            foreach (var mapping in describer.GetDefaultMappings())
                output.WriteLine("  {0} | {1} -> {2} | {3}", mapping.entity_type, mapping.source_field, mapping.attribute_name, mapping.attribute_type);
            var test_mode = describer.GetTestModeSetup();
            output.WriteLine("Test mode supported: " + (test_mode != null && test_mode.IsSupported));
            if (test_mode != null && test_mode.Settings != null)
                foreach (var setting in test_mode.Settings)
                    output.WriteLine("  {0} ({1}.{2}): {3}", setting.Name, setting.Type, setting.SourceField, setting.Description);
            var custom = describer.GetCustomFieldSettings();
            output.WriteLine("Custom fields supported: " + (custom != null && custom.IsSupported));
        }

        /// <summary>
        /// Prints one line per entity; for an ImportEntity it then lists each attribute and each
        /// item of the entity's other list properties.
        /// </summary>
        private static void PrintEntities(TextWriter output, string title, IEnumerable entities)
        {
            var list = entities.Cast<object>().ToList();
            output.WriteLine("  {0} ({1}):", title, list.Count);
            foreach (var entity in list)
            {
                output.WriteLine("    " + Text(entity, 2));
                var import_entity = entity as ImportEntity;
                if (import_entity == null)
                    continue;
                foreach (var attribute in import_entity.Attributes)
                    output.WriteLine("      attribute {0} [{1}] = {2}", attribute.SourceField, attribute.Type, Value(attribute.Value, 2));
                // Lists other than attributes and identities: staff contacts, associations, notes...
                foreach (var property in entity.GetType().GetProperties())
                {
                    // Attributes and Identities are printed elsewhere, and strings are skipped
                    // even though they are enumerable.
                    if (property.Name == "Attributes" || property.Name == "Identities" || property.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
                        continue;
                    var items = property.GetValue(entity) as IEnumerable;
                    if (items == null)
                        continue;
                    foreach (var item in items)
                        output.WriteLine("      {0}: {1}", property.Name, Text(item, 2));
                }
            }
        }

        /// <summary>The type and simple properties of an object, nested objects to a depth.</summary>
        private static string Text(object value, int depth)
        {
            // Indexers and non-string collections are skipped. Each remaining value goes through
            // Value with one less depth, so Text(entity, 2) expands nested objects once and prints
            // their own nested values with ToString.
            var parts = new List<string>();
            foreach (var property in value.GetType().GetProperties())
            {
                if (property.GetIndexParameters().Length > 0 || (property.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(property.PropertyType)))
                    continue;
                object v = property.GetValue(value);
                // Null and false values are left out, so the line shows only set values and true
                // flags.
                if (v == null || false.Equals(v))
                    continue;
                parts.Add(property.Name + "=" + Value(v, depth - 1));
            }
            var entity = value as ImportEntity;
            if (entity != null)
                parts.AddRange(entity.Identities.Select(i => "identified by " + (i.Property ?? Text(i, depth - 1))));
            return value.GetType().Name + "(" + string.Join(", ", parts) + ")";
        }

        private static string Value(object value, int depth)
        {
            if (value == null)
                return "null";
            if (value is string)
                return "\"" + value + "\"";
            Type type = value.GetType();
            // Simple values print with ToString, and so does anything at depth 0, which stops the
            // recursion.
            if (type.IsPrimitive || type.IsEnum || value is DateTime || value is Guid || value is decimal || value is EntityID || depth <= 0)
                return value.ToString();
            return Text(value, depth);
        }

        private static string Bytes(byte[] bytes)
        {
            return bytes == null ? "none" : bytes.Length + " bytes";
        }

        private static KeyValuePair<string, string> NameValue(string text)
        {
            // The split is at the first '=', so "Query=a=b" gives "Query" and "a=b"; a missing '='
            // or an empty name (equals of -1 or 0) throws.
            int equals = text.IndexOf('=');
            if (equals <= 0)
                throw new ArgumentException("Expected Name=Value, got " + text);
            return new KeyValuePair<string, string>(text.Substring(0, equals), text.Substring(equals + 1));
        }

        private static string[] Parts(string text, int count)
        {
            // The count must match exactly, so a field name that contains '|' cannot be given.
            string[] parts = text.Split('|');
            if (parts.Length != count)
                throw new ArgumentException(string.Format("Expected {0} parts separated by '|', got {1}", count, text));
            return parts;
        }

        private static ConnectorMappingEntityType EntityType(string text)
        {
            return (ConnectorMappingEntityType)Enum.Parse(typeof(ConnectorMappingEntityType), text, true);
        }

        /// <summary>
        /// Writes log lines into the report's writer, so the connector's messages appear in order
        /// with the report lines.
        /// </summary>
        private sealed class WriterLogger : ILogger
        {
            private readonly TextWriter _output;

            public WriterLogger(TextWriter output)
            {
                _output = output;
            }

            public void LogMessage(string message, LogLevel level)
            {
                _output.WriteLine("[{0}] {1}", level, message);
            }

            public void LogException(string message, Exception exception)
            {
                _output.WriteLine("[Exception] {0}: {1}", message, exception);
            }
        }
    }
}
