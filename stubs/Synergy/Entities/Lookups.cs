// Stand-in for the entity look-ups of SynergyServerScripting.Entities (Synergy server's
// connector SDK) that the connectors call: contacts by name, folders, files and the document
// store, read from the Synergy database (see Databases.cs).
using System;
using Contracts.Data;
using Contracts.Databases;

namespace SynergyServerScripting.Entities
{
    internal static partial class Query
    {
        /// <summary>The first column of the first row as an id; null when there is no row.</summary>
        internal static EntityID ScalarID(IDatabase db, string sql, params object[] values)
        {
            using (IDBCommand command = db.CreateCommand(sql))
            {
                foreach (object value in values)
                    command.AddParameter(value);
                object id = command.ExecuteScalar();
                return id == null || id is DBNull ? null : new EntityID(Convert.ToInt64(id));
            }
        }
    }

    public static partial class Contact
    {
        /// <summary>The contact whose first and last name, joined by a space, equal <paramref name="full_name"/>.</summary>
        public static EntityID GetContactID(string full_name, IDatabase db)
        {
            return Query.ScalarID(db, "SELECT ID FROM Contact WHERE FirstName || ' ' || LastName = ? ORDER BY ID LIMIT 1", full_name);
        }
    }

    public static partial class Folder
    {
        /// <summary>The folder stored under this path, e.g. "/Imports/Daily".</summary>
        public static EntityID GetFolderIDFromPath(string path, IDatabase db)
        {
            return Query.ScalarID(db, "SELECT ID FROM Folder WHERE Path = ?", path);
        }
    }

    public static partial class File
    {
        public static EntityID GetFileID(string file_name, EntityID folder_id, IDatabase db)
        {
            return Query.ScalarID(db, "SELECT ID FROM File WHERE FolderID = ? AND Name = ? ORDER BY ID LIMIT 1", folder_id.Id, file_name);
        }
    }

    public static partial class FileStore
    {
        /// <summary>Writes the stored file to a new temporary file and returns its path; null when no such file.</summary>
        public static string RetrieveTempFileFromStore(EntityID file_id, IDatabase db)
        {
            using (IDBCommand command = db.CreateCommand("SELECT Name, Content FROM File WHERE ID = ?"))
            {
                command.AddParameter(file_id.Id);
                using (var reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return null;
                    string temp_path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + "_" + reader.GetString(0));
                    System.IO.File.WriteAllBytes(temp_path, (byte[])reader.GetValue(1));
                    return temp_path;
                }
            }
        }
    }
}
