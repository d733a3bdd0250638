// Stand-in for the entity calls of SynergyServerScripting.Entities (Synergy server's connector
// SDK) that the Abtrac Cloud connector makes: attributes by name, projects by name with their
// attributes, server settings and connector configuration values, kept in the Synergy database
// (see Databases.cs) in the tables below.
using System.Collections.Generic;
using System.Data;
using Contracts.Data;
using Contracts.Databases;

namespace SynergyServerScripting.Entities
{
    public static partial class Databases
    {
        static partial void AddTables(List<string> tables)
        {
            tables.Add("CREATE TABLE IF NOT EXISTS Setting (Name TEXT PRIMARY KEY, Value TEXT)");
            tables.Add("CREATE TABLE IF NOT EXISTS ConnectorConfig (ID INTEGER PRIMARY KEY, Name TEXT NOT NULL, Value TEXT)");
            tables.Add("CREATE TABLE IF NOT EXISTS Attribute (ID INTEGER PRIMARY KEY, Name TEXT NOT NULL)");
            tables.Add("CREATE TABLE IF NOT EXISTS Project (ID INTEGER PRIMARY KEY, Name TEXT NOT NULL, CompanyID INTEGER)");
            tables.Add("CREATE TABLE IF NOT EXISTS ProjectAttribute (ProjectID INTEGER NOT NULL REFERENCES Project(ID), AttributeID INTEGER NOT NULL REFERENCES Attribute(ID), Value TEXT, Mandatory INTEGER NOT NULL, Hidden INTEGER NOT NULL, PRIMARY KEY (ProjectID, AttributeID))");
        }
    }

    public static partial class Attribute
    {
        public static List<AttributeInfo> FindAttributeByName(string name, IDatabase db)
        {
            var attributes = new List<AttributeInfo>();
            using (IDBCommand command = db.CreateCommand("SELECT ID, Name FROM Attribute WHERE Name = ? ORDER BY ID"))
            {
                command.AddParameter(name);
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        attributes.Add(new AttributeInfo { attribute_id = new EntityID(reader.GetInt64(0)), name = reader.GetString(1) });
                }
            }
            return attributes;
        }
    }

    public static partial class Project
    {
        /// <summary>The project of this name (of this company, unless <paramref name="company_id"/> is null); null when none.</summary>
        public static EntityID GetProjectID(string project_name, EntityID company_id, IDatabase db)
        {
            object company = company_id == null ? null : (object)company_id.Id;
            return Query.ScalarID(db, "SELECT ID FROM Project WHERE Name = ? AND (? IS NULL OR CompanyID = ?) ORDER BY ID LIMIT 1", project_name, company, company);
        }

        /// <summary>The project's name and, when <paramref name="include_attributes"/>, its attributes with their values; null when no such project.</summary>
        public static ProjectInfo GetProjectInfo(EntityID project_id, bool include_attributes, IDatabase db)
        {
            ProjectInfo info;
            using (IDBCommand command = db.CreateCommand("SELECT Name FROM Project WHERE ID = ?"))
            {
                command.AddParameter(project_id.Id);
                object name = command.ExecuteScalar();
                if (name == null)
                    return null;
                info = new ProjectInfo { project_id = project_id, name = (string)name };
            }
            if (!include_attributes)
                return info;
            using (IDBCommand command = db.CreateCommand("SELECT a.ID, a.Name, pa.Value FROM ProjectAttribute pa JOIN Attribute a ON a.ID = pa.AttributeID WHERE pa.ProjectID = ? ORDER BY a.ID"))
            {
                command.AddParameter(project_id.Id);
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        info.attributes.Add(new AttributeInfo
                        {
                            attribute_id = new EntityID(reader.GetInt64(0)),
                            name = reader.GetString(1),
                            value = reader.IsDBNull(2) ? null : new AttributeValue(reader.GetString(2))
                        });
                    }
                }
            }
            return info;
        }

        /// <summary>Gives the project the attribute, with no value yet.</summary>
        public static void AttachAttributeToProject(EntityID project_id, EntityID attribute_id, bool mandatory, bool hidden, IDatabase db)
        {
            using (IDBCommand command = db.CreateCommand("INSERT OR IGNORE INTO ProjectAttribute (ProjectID, AttributeID, Value, Mandatory, Hidden) VALUES (?, ?, NULL, ?, ?)"))
            {
                command.AddParameter(project_id.Id);
                command.AddParameter(attribute_id.Id);
                command.AddParameter(mandatory);
                command.AddParameter(hidden);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Stores the attribute's value on the project (the attribute must be attached).</summary>
        public static void SetProjectAttributeValue(EntityID project_id, AttributeInfo attribute, IDatabase db)
        {
            using (IDBCommand command = db.CreateCommand("UPDATE ProjectAttribute SET Value = ? WHERE ProjectID = ? AND AttributeID = ?"))
            {
                command.AddParameter(attribute.value == null ? null : attribute.value.string_value);
                command.AddParameter(project_id.Id);
                command.AddParameter(attribute.attribute_id.Id);
                command.ExecuteNonQuery();
            }
        }
    }

    public static partial class Server
    {
        /// <summary>The value of a server setting; null when there is no such setting.</summary>
        public static string GetSetting(string name)
        {
            using (IDatabase db = Databases.Create(false))
            using (IDBCommand command = db.CreateCommand("SELECT Value FROM Setting WHERE Name = ?"))
            {
                command.AddParameter(name);
                object value = command.ExecuteScalar();
                return value == null || value is System.DBNull ? null : System.Convert.ToString(value);
            }
        }
    }

    public static partial class Connector
    {
        /// <summary>Writes the configuration value back to its ConnectorConfig row.</summary>
        public static void UpdateConnectorConfig(ConnectorConfigInfo config, IDatabase db)
        {
            using (IDBCommand command = db.CreateCommand("UPDATE ConnectorConfig SET Value = ? WHERE ID = ?"))
            {
                command.AddParameter(config.value);
                command.AddParameter(config.connector_config_id == null ? null : (object)config.connector_config_id.Id);
                command.ExecuteNonQuery();
            }
        }
    }
}
