/*
 * Modal dialog for choosing a database type and editing its connection string. Picking a type in
 * the combo box replaces the group box content with the editor from
 * DBConnectionStringEditorBase.GetEditor, seeded with the string passed to Edit. Connect builds a
 * repository from the editor's string as a connection test and closes with OK only if that
 * succeeds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ThreeDML.Upload2DB.Properties;

namespace ThreeDML.Upload2DB
{
    public class ConnectionDialog : Form
    {
        private IContainer components;
        private Button btnConnect;
        private Button btnCancel;
        private ComboBox ddDatabaseType;
        private Label label1;
        private GroupBox groupBox1;

        private DBConnectionString ConnectionString { get; set; }
        
        public ConnectionDialog()
        {
            InitializeComponent();
            // Enum.GetValues yields values sorted by underlying value, and later code casts item
            // indexes straight to DBTypes, so the list order relies on the enum values running 0,
            // 1, 2 without gaps.
            foreach (Enum db in Enum.GetValues(typeof(DBTypes)))
            {
                ddDatabaseType.Items.Add(db.LocalizedDisplayName());    
            }
        }

        public DBConnectionString Edit(DBConnectionString connectionString)
        {
            // Must be set before SelectedIndex below, because that assignment raises
            // SelectedIndexChanged, which hands this value to the new editor.
            ConnectionString = connectionString;
            ddDatabaseType.SelectedIndex = (int)(connectionString.DBType);
            if (ShowDialog() == DialogResult.OK)
            {
                // Cancel returns null; OK returns the string the editor currently reports, read
                // again after the successful connection test.
                return ((DBConnectionStringEditorBase) (groupBox1.Controls[0])).ConnectionString;
            }
            return null;
        }

        private void ddDatabaseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            groupBox1.Controls.Clear();
            DBConnectionStringEditorBase editor = DBConnectionStringEditorBase.GetEditor((DBTypes)(ddDatabaseType.SelectedIndex));
            editor.ConnectionString = ConnectionString;
            editor.Dock = DockStyle.Fill;
            groupBox1.Controls.Add(editor);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            DBConnectionString cnstr = ((DBConnectionStringEditorBase)(groupBox1.Controls[0])).ConnectionString;
            try
            {
                // The repository instance is discarded; only its construction serves as the
                // connection test, and any exception keeps the dialog open and shows its message.
                new Db.Project3DMLRepository(cnstr.GetDriver());
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.Upload3DML, MessageBoxButtons.OK, MessageBoxIcon.Error);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectionDialog));
            btnConnect = new Button();
            btnCancel = new Button();
            ddDatabaseType = new ComboBox();
            label1 = new Label();
            groupBox1 = new GroupBox();
            SuspendLayout();
            // 
            // btnConnect
            // 
            resources.ApplyResources(btnConnect, "btnConnect");
            btnConnect.Name = "btnConnect";
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.Click += btnConnect_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // ddDatabaseType
            // 
            ddDatabaseType.DropDownStyle = ComboBoxStyle.DropDownList;
            ddDatabaseType.FormattingEnabled = true;
            resources.ApplyResources(ddDatabaseType, "ddDatabaseType");
            ddDatabaseType.Name = "ddDatabaseType";
            ddDatabaseType.SelectedIndexChanged += ddDatabaseType_SelectedIndexChanged;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // ConnectionDialog
            // 
            AcceptButton = btnConnect;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(groupBox1);
            Controls.Add(label1);
            Controls.Add(ddDatabaseType);
            Controls.Add(btnCancel);
            Controls.Add(btnConnect);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConnectionDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
