using System.ComponentModel;

namespace ThreeDML.Upload2DB
{
    /// <summary>
    /// The values are the indexes of the connection dialog's type list.
    /// </summary>
    public enum DBTypes
    {
        [Description("SQL Server")]
        MsSql = 0,
        [Description("Oracle")]
        Oracle = 1,
        [Description("PostgreSQL")]
        PostgreSql = 2
    }
}
