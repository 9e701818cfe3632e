/*
 * Base user control for a database-specific connection editor, plus a factory that picks the
 * subclass for a DBTypes value. Subclasses override ConnectionString to map its keys to and from
 * their input fields.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ThreeDML.Upload2DB
{
    public class DBConnectionStringEditorBase : UserControl
    {
        private IContainer components;

        public DBConnectionStringEditorBase()
        {
            InitializeComponent();
        }

        public virtual DBConnectionString ConnectionString { get; set; }

        public static DBConnectionStringEditorBase GetEditor(DBTypes db)
        {
            switch (db)
            {
                case DBTypes.PostgreSql:
                    return new DBConnectionStringEditorPostgreSQL();
                case DBTypes.MsSql:
                    return new DBConnectionStringEditorMsSql();
                case DBTypes.Oracle:
                    return new DBConnectionStringEditorOracle();
                // Unknown types get a bare control with no fields, whose ConnectionString returns
                // whatever was last assigned.
                default:
                    return new DBConnectionStringEditorBase();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DataSourceConnectionEditor";
            ResumeLayout(false);
        }
    }
}
