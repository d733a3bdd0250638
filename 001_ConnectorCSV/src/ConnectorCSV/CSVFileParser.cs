/*
 * Turns configured contact, company and job files into XML documents whose records sit under an
 * ENTITIES root. Each public getter looks up its path by config name and passes it to GetXML.
 * GetXML first treats the path as a location in the Synergy folder store and copies the stored
 * file to a temporary file. If that lookup yields nothing or throws, it reads the path directly
 * from the file system instead. The extension picks the reader: CSV rows become one element per
 * record with one child per column, while XML files are loaded unchanged. Read failures and
 * unsupported extensions are logged and give null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Contracts.Data;
using Contracts.Databases;
using Contracts.IO;
using System.Xml;

using System.Collections;
using SynergyServerScripting;
using LumenWorks.Framework.IO.Csv; 

namespace ConnectorCSV
{
    public class CSVFileParser
    {
        /// <summary>
        /// Name/value entries; only those named "Contact File", "Company File" and "Job File" are
        /// read here.
        /// </summary>
        private ICollection<ConnectorConfigInfo> _config;
        private ILogger _logger;

        public CSVFileParser(ICollection<ConnectorConfigInfo> config, ILogger logger)
        {
            _config = config;
            _logger = logger;
        }

        public virtual XDocument GetContacts()
        {
            // FirstOrDefault takes the first entry whose name matches exactly, case included, so
            // later duplicates are ignored.
            var configValue = _config.FirstOrDefault(c => c.name == "Contact File");
            // A missing or blank path is not an error: the getter logs and returns null, and
            // callers must handle that.
            if (configValue == null || string.IsNullOrWhiteSpace(configValue.value))
            {
                _logger.LogMessage("Contact file path not configured, skipping contacts", LogLevel.General);
                return null;
            }

            // Each CSV record becomes a CONTACT element; an XML file is returned as loaded,
            // whatever its element names.
            return GetXML(configValue.value, "CONTACT");
        }

        public virtual XDocument GetCompanies()
        {
            var configValue = _config.FirstOrDefault(c => c.name == "Company File");
            if (configValue == null || string.IsNullOrWhiteSpace(configValue.value))
            {
                _logger.LogMessage("Company file path not configured, skipping companies", LogLevel.General);
                return null;
            }

            // Each CSV record becomes a COMPANY element.
            return GetXML(configValue.value, "COMPANY");
        }

        public virtual XDocument GetJobs()
        {
            var configValue = _config.FirstOrDefault(c => c.name == "Job File");
            if (configValue == null || string.IsNullOrWhiteSpace(configValue.value))
            {
                _logger.LogMessage("Job file path not configured, skipping jobs", LogLevel.General);
                return null;
            }

            // Each CSV record becomes a JOB element.
            return GetXML(configValue.value, "JOB");
        }

        private XDocument GetXML(string import_file_path, string element_name)
        {
            // The extension comes from the configured path, so the name of the temporary copy
            // plays no part in choosing the reader.
            var extension = Contracts.IO.Path.GetExtension(import_file_path);

            try
            {
                // Gives null when the path has no folder part or the folder or file is not found
                // in the store; that sends control to the system-path fallback.
                var temp_file_path = RetrieveTempFile(import_file_path);

                if (!string.IsNullOrWhiteSpace(temp_file_path))
                {
                    var x = GetXMLFromFile(temp_file_path, extension, element_name);
                    // Once parsing has returned, the temporary copy is deleted. A null parse
                    // result is passed back as is, without trying the system path.
                    Contracts.IO.File.Delete(temp_file_path, false);
                    return x;
                }
            }
            catch (Exception ex)
            {
                _logger.LogMessage(string.Format("Unable to retrieve file using Synergy path: {0} Exception: {1}. skipping file...", import_file_path, ex.Message), LogLevel.Error);
            }

            // Reached when the store gave no temporary file or threw; after a throw this message
            // follows the error already logged.
            _logger.LogMessage("Unable to retrieve file using path as Synergy path, now attemping using path as system path...", LogLevel.General);

            return GetXMLFromFile(import_file_path, extension, element_name);
        }

        private XDocument GetXMLFromFile(string file, string extension, string element_name)
        {
            // A null extension skips the switch and is reported as unsupported below.
            if (extension != null)
            {
                try
                {
                    // Matching ignores case, so ".CSV" and ".Xml" work; any other extension falls
                    // out of the switch to the unsupported message.
                    switch (extension.ToLower())
                    {
                        case ".csv":
                            return GetApiCSVLumenWorks(file, element_name);
                        case ".xml":
                            // DTDs are parsed, but with no XmlResolver no external DTD or entity
                            // is fetched.
                            using (var reader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null }))
                            {
                                return XDocument.Load(reader);
                            }
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogMessage(string.Format("Unable to retrieve file using system path or Synergy path: {0} Exception: {1}. skipping file...", file, ex.Message), LogLevel.Error);
                    return null;
                }
            }

            _logger.LogMessage(string.Format("File extension not supported: '{0}'. Skipping file {1}", extension, file), LogLevel.Error);
            return null;
        }

        private string RetrieveTempFile(string import_file_path)
        {
            using(var db = SynergyServerScripting.Entities.Databases.Create(true))
            {
                // Splits at the last '/': "/Imports/data/contacts.csv" gives folder
                // "/Imports/data" and file "contacts.csv". An index of 0 or -1 (a root-level path
                // or no slash) returns null.
                var firstSlash = import_file_path.LastIndexOf('/');
                if (firstSlash <= 0)
                    return null;

                var Folderid = SynergyServerScripting.Entities.Folder.GetFolderIDFromPath(import_file_path.Substring(0, firstSlash), db);

                if (Folderid == null)
                    return null;

                var folderfileName = Contracts.IO.Path.GetFileName(import_file_path);

                var file_id = SynergyServerScripting.Entities.File.GetFileID(folderfileName, Folderid, db);

                if (file_id == null)
                    return null;

                _logger.LogMessage(string.Format("About to retrieve temp file from store: {0}", folderfileName), LogLevel.Debug);
                // The database handle is disposed when this using block ends, after the stored
                // file has been copied to a temporary file.
                return SynergyServerScripting.Entities.FileStore.RetrieveTempFileFromStore(file_id, db);
            }
        }

        private XDocument GetApiCSVLumenWorks(string path, string element_name)
        {
            var doc = new XDocument();
            var rootE = new XElement("ENTITIES");
            // The true argument makes the first row the header row, which supplies the element
            // names.
            using (CsvReader csv = new CsvReader(new System.IO.StreamReader(path), true))
            {
                int fieldCount = csv.FieldCount;

                string[] headers = csv.GetFieldHeaders();
                for (int i = 0; i < fieldCount; i++)
                    headers[i] = XmlConvert.EncodeName(headers[i]);

                while (csv.ReadNextRecord())
                {
                    var entityE = new XElement(element_name);

                    for (int i = 0; i < fieldCount; i++)
                    {
                        // csv[i] is column i of the current record, and its text becomes the
                        // element's content.
                        var fieldE = new XElement(headers[i], csv[i]);
                        entityE.Add(fieldE);
                    }
                    rootE.Add(entityE);
                }
            }
            doc.Add(rootE);
            return doc;
        }
    }
}
