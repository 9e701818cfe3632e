/*
 * Holds a database type and a connection string kept as a case-insensitive key/value dictionary.
 * The string setter parses into the dictionary and the getter rebuilds it, so the indexer can read
 * or change single keys in between; editors use it to fill and read their fields, and GetDriver
 * turns the pair into a DbDriver.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;
using System.Diagnostics;
using ThreeDML.Db;

namespace ThreeDML.Upload2DB
{
    [Serializable]
    [DebuggerDisplay("{DBType}-{ConnectionString}")]
    public class DBConnectionString : IEquatable<DBConnectionString>
    {
        public DBConnectionString(DBTypes db, string connectionString)
        {
            _connectionStringParts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            DBType = db;
            ConnectionString = connectionString;
        }

        public DBTypes DBType { get; set; }

        private Dictionary<string, string> _connectionStringParts;
        public string ConnectionString
        {
            get
            {
                // Pairs with a blank key or value are dropped, so a key set to empty through the
                // indexer disappears; parts are joined with ';' and no trailing separator.
                return string.Join(";",
                                   _connectionStringParts.Where(
                                       kvp =>
                                       !string.IsNullOrWhiteSpace(kvp.Key) && !string.IsNullOrWhiteSpace(kvp.Value)).
                                       Select(kvp => kvp.Key + "=" + kvp.Value));
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _connectionStringParts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    return;
                }
                // Each part splits at its first '=' only, so "Password=a=b" keeps value "a=b";
                // parts without '=' are skipped. Keys are not trimmed, and two keys equal apart
                // from case make ToDictionary throw ArgumentException.
                _connectionStringParts =
                    value.Split(';').Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Split(new[] { '=' }, 2)).Where(
                        s => s.Length == 2).ToDictionary(kvp => kvp[0], kvp => kvp[1], StringComparer.OrdinalIgnoreCase);
            }

        }

        public string ConnectionStringNoPassword
        {
            get
            {
                // Same as ConnectionString but drops a key spelled password in any case; a key
                // such as Pwd stays in.
                return string.Join(";",
                                   _connectionStringParts.Where(
                                       kvp =>
                                       !string.IsNullOrWhiteSpace(kvp.Key) && !string.IsNullOrWhiteSpace(kvp.Value) && kvp.Key.ToLower()!="password").
                                       Select(kvp => kvp.Key + "=" + kvp.Value));
            }
        }

        public string this[string key]
        {
            get
            {
                if (_connectionStringParts.ContainsKey(key))
                {
                    return _connectionStringParts[key];
                }
                else
                {
                    // Missing keys read as empty rather than throwing, so editors can copy absent
                    // keys straight into text boxes.
                    return string.Empty;
                }
            }
            set
            {
                _connectionStringParts[key] = value;
            }
        }

        public bool Equals(DBConnectionString other)
        {
            if (other == null)
                return false;
            // Compares rebuilt strings, so "A=1;B=" equals "A=1", while keys differing only in
            // case do not match.
            return DBType == other.DBType && ConnectionString == other.ConnectionString;
        }

        public DbDriver GetDriver()
        {
            switch (DBType)
            {
                case DBTypes.MsSql:
                    return DbDriver.MsSql(ConnectionString, false);
                case DBTypes.Oracle:
                    return DbDriver.Oracle(ConnectionString, false);
                case DBTypes.PostgreSql:
                    return DbDriver.PostgreSQL(ConnectionString, false);
            }
            // Any other DBTypes value yields null.
            return null;
        }
    }
}
