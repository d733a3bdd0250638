// Stand-in for SynergyServerScripting.Entities.Databases of the Synergy server's connector SDK.
// The Synergy database is a SQLite file named by the environment variable SYNERGY_DATABASE,
// opened through Mono.Data.Sqlite; the tables below are created when missing.
using System;
using System.Collections.Generic;
using System.Data;
using Contracts.Databases;
using Mono.Data.Sqlite;

namespace SynergyServerScripting.Entities
{
    public static partial class Databases
    {
        /// <summary>The setting (environment variable) that names the SQLite file.</summary>
        public const string DATABASE_SETTING = "SYNERGY_DATABASE";

        /// <summary>The tables of the stand-in. Other parts add theirs through AddTables.</summary>
        private static readonly string[] Tables =
        {
            "CREATE TABLE IF NOT EXISTS Contact (ID INTEGER PRIMARY KEY, FirstName TEXT, LastName TEXT, Email TEXT)",
            "CREATE TABLE IF NOT EXISTS Folder (ID INTEGER PRIMARY KEY, Path TEXT NOT NULL UNIQUE)",
            "CREATE TABLE IF NOT EXISTS File (ID INTEGER PRIMARY KEY, FolderID INTEGER NOT NULL REFERENCES Folder(ID), Name TEXT NOT NULL, Content BLOB NOT NULL)"
        };

        static partial void AddTables(List<string> tables);

        /// <summary>Opens the database; with <paramref name="transaction"/> changes stay pending until CommitChanges.</summary>
        public static IDatabase Create(bool transaction)
        {
            string path = Environment.GetEnvironmentVariable(DATABASE_SETTING);
            if (string.IsNullOrWhiteSpace(path))
                throw new InvalidOperationException("The setting " + DATABASE_SETTING + " names no Synergy database file");

            var connection = new SqliteConnection("Data Source=" + path);
            connection.Open();
            var tables = new List<string>(Tables);
            AddTables(tables);
            foreach (string ddl in tables)
            {
                using (var command = new SqliteCommand(ddl, connection))
                    command.ExecuteNonQuery();
            }
            return new SqliteDatabase(connection, transaction);
        }

        private sealed partial class SqliteDatabase : IDatabase
        {
            private readonly SqliteConnection _connection;
            private readonly bool _use_transaction;
            private SqliteTransaction _transaction;

            public SqliteDatabase(SqliteConnection connection, bool use_transaction)
            {
                _connection = connection;
                _use_transaction = use_transaction;
                if (use_transaction)
                    _transaction = connection.BeginTransaction();
            }

            public IDBCommand CreateCommand(string sql)
            {
                return new SqliteDBCommand(new SqliteCommand(sql, _connection, _transaction));
            }

            public void CommitChanges()
            {
                if (_transaction == null)
                    return;
                _transaction.Commit();
                _transaction = _connection.BeginTransaction();
            }

            public void Dispose()
            {
                // Changes not committed are rolled back.
                if (_transaction != null)
                    _transaction.Dispose();
                _connection.Dispose();
            }
        }

        private sealed partial class SqliteDBCommand : IDBCommand
        {
            private readonly SqliteCommand _command;

            public SqliteDBCommand(SqliteCommand command)
            {
                _command = command;
            }

            public void AddParameter(object value)
            {
                _command.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
            }

            public int ExecuteNonQuery()
            {
                return _command.ExecuteNonQuery();
            }

            public object ExecuteScalar()
            {
                return _command.ExecuteScalar();
            }

            public IDataReader ExecuteReader()
            {
                return _command.ExecuteReader();
            }

            public void Dispose()
            {
                _command.Dispose();
            }
        }
    }
}
