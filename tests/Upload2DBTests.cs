/*
 * Drives the connection dialog, the per-type editors, DBConnectionString parsing and the
 * repository. Tests that open a connection use the PostgreSQL login from THREEDML_TEST_POSTGRESQL,
 * or the default string when that variable is unset.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using ThreeDML.Db;
using ThreeDML.Upload2DB;
using Xunit;

namespace ThreeDML.Tests
{
    public class Upload2DBTests
    {
        // The login that .ci/run creates on this machine's PostgreSQL.
        private static readonly string TestDb = Environment.GetEnvironmentVariable("THREEDML_TEST_POSTGRESQL")
            ?? "Server=localhost;Port=5432;User Id=threedml;Password=threedml;Database=postgres";

        [Fact]
        public void ConnectInTheDialogReturnsTheConnection()
        {
            DBConnectionString given = new DBConnectionString(DBTypes.PostgreSql, TestDb);
            ConnectionDialog dialog = new ConnectionDialog();
            // Clicking accept in Shown ends the modal Edit without a user.
            dialog.Shown += (s, e) => dialog.AcceptButton.PerformClick();

            DBConnectionString edited = dialog.Edit(given);

            Assert.Equal(DBTypes.PostgreSql, edited.DBType);
            foreach (string key in new[] { "Server", "Port", "User Id", "Password", "Database" })
            {
                // A key missing from both strings reads as empty on both sides, so it still
                // compares equal.
                Assert.Equal(given[key], edited[key]);
            }
        }

        [Fact]
        public void CancelInTheDialogReturnsNull()
        {
            ConnectionDialog dialog = new ConnectionDialog();
            dialog.Shown += (s, e) => ((Button)dialog.CancelButton).PerformClick();

            // Cancel yields null whatever the type and string given.
            Assert.Null(dialog.Edit(new DBConnectionString(DBTypes.Oracle, TestDb)));
        }

        [Fact]
        public void ServerListOfAClosedOracleEditorEndsWithoutAnError()
        {
            // Disposed first, so the method runs against a closed editor.
            DBConnectionStringEditorBase editor = DBConnectionStringEditorBase.GetEditor(DBTypes.Oracle);
            editor.Dispose();

            // Opening the list runs this on a pool thread, where an exception ends the program;
            // here it runs on the test's thread, as if the lookup ended after the editor closed.
            editor.GetType().GetMethod("RetriveServerList", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { null });
        }

        [Fact]
        public void RepositoryFailsOnAWrongPassword()
        {
            DBConnectionString wrong = new DBConnectionString(DBTypes.PostgreSql, TestDb);
            // Setting through the indexer replaces the password value inside the string.
            wrong["Password"] = "wrong";

            // ThrowsAny also accepts exception types derived from NpgsqlException.
            Assert.ThrowsAny<NpgsqlException>(() => new Project3DMLRepository(wrong.GetDriver()));
        }

        [Theory]
        [InlineData(DBTypes.PostgreSql, "Server=db1;Port=5433;User Id=u;Password=p;Database=city")]
        [InlineData(DBTypes.Oracle, "Data Source=orcl;User Id=u;Password=p")]
        [InlineData(DBTypes.MsSql, "Server=db1;User Id=u;Password=p;Database=city")]
        public void EditorReadsBackTheStringSetIntoIt(DBTypes db, string connectionString)
        {
            DBConnectionString given = new DBConnectionString(db, connectionString);
            DBConnectionStringEditorBase editor = DBConnectionStringEditorBase.GetEditor(db);

            editor.ConnectionString = given;

            // This passes only if the getter rebuilds an equal value. For SQL Server the getter
            // writes Server, User Id, Password and then Database, which is the order used in the
            // data.
            Assert.Equal(given, editor.ConnectionString);
        }

        [Fact]
        public void ConnectionStringDropsBlankPairsAndSplitsAtTheFirstEquals()
        {
            DBConnectionString cs = new DBConnectionString(DBTypes.PostgreSql, "Server=a;;Port=;PASSWORD=x=y;junk");

            // "Server=a;;Port=;PASSWORD=x=y;junk" keeps only "Server=a" and "PASSWORD=x=y": the
            // empty pair, the blank-valued Port and the pair without an equals sign are dropped.
            Assert.Equal("Server=a;PASSWORD=x=y", cs.ConnectionString);
            // Lookup ignores case, and the value is everything after the first equals sign.
            Assert.Equal("x=y", cs["password"]);
            Assert.Equal("Server=a", cs.ConnectionStringNoPassword);
            // An absent key reads as an empty string, not null.
            Assert.Equal(string.Empty, cs["Database"]);
        }
    }
}
