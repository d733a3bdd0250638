// Stand-in for Contracts.Databases of the Synergy server's connector SDK: a connection to the
// Synergy database, and commands whose '?' placeholders take the values added in order.
using System;
using System.Data;

namespace Contracts.Databases
{
    public partial interface IDatabase : IDisposable
    {
        IDBCommand CreateCommand(string sql);
        /// <summary>Commits what was done since the database was opened (or last committed).</summary>
        void CommitChanges();
    }

    public partial interface IDBCommand : IDisposable
    {
        void AddParameter(object value);
        int ExecuteNonQuery();
        object ExecuteScalar();
        IDataReader ExecuteReader();
    }
}
