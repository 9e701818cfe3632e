using System;

namespace ThreeDML.Upload2DB
{
    class Program
    {
        /// <summary>
        /// Optional arguments: database type name and connection string. Prints the edited
        /// connection without its password, or nothing when the dialog is cancelled.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            DBTypes db = args.Length > 0 ? (DBTypes)Enum.Parse(typeof(DBTypes), args[0], true) : DBTypes.PostgreSql;
            DBConnectionString edited = new ConnectionDialog().Edit(new DBConnectionString(db, args.Length > 1 ? args[1] : string.Empty));
            if (edited != null)
            {
                Console.WriteLine(edited.ConnectionStringNoPassword);
            }
        }
    }
}
