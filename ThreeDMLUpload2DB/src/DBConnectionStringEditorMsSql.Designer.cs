using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ThreeDML.Upload2DB
{
    internal class DBConnectionStringEditorMsSql : DBConnectionStringEditorBase
    {
        private IContainer components;
        private Label label1;
        private TextBox txtServerName;
        private Label label2;
        private TextBox txtDatabase;
        private Label label3;
        private TextBox txtUsername;
        private Label label4;
        private TextBox txtPassword;

        public DBConnectionStringEditorMsSql()
        {
            InitializeComponent();
        }

        public override DBConnectionString ConnectionString
        {
            get
            {
                string connectionString = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Server={0};User Id={1};Password={2}",
                    txtServerName.Text, txtUsername.Text, txtPassword.Text);

                if (!string.IsNullOrEmpty(txtDatabase.Text))
                {
                    connectionString += ";Database=" + txtDatabase.Text;
                }

                return new DBConnectionString(DBTypes.MsSql, connectionString);
            }
            set
            {
                txtUsername.Text = value["User Id"];
                txtPassword.Text = value["Password"];
                txtServerName.Text = value["Server"];
                txtDatabase.Text = value["Database"];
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DBConnectionStringEditorMsSql));
            label1 = new Label();
            txtServerName = new TextBox();
            label2 = new Label();
            txtDatabase = new TextBox();
            label3 = new Label();
            txtUsername = new TextBox();
            label4 = new Label();
            txtPassword = new TextBox();
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.BackColor = Color.Transparent;
            label1.Name = "label1";
            // 
            // txtServerName
            // 
            resources.ApplyResources(txtServerName, "txtServerName");
            txtServerName.BackColor = Color.White;
            txtServerName.BorderStyle = BorderStyle.FixedSingle;
            txtServerName.Name = "txtServerName";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.BackColor = Color.Transparent;
            label2.Name = "label2";
            // 
            // txtDatabase
            // 
            resources.ApplyResources(txtDatabase, "txtDatabase");
            txtDatabase.BackColor = Color.White;
            txtDatabase.BorderStyle = BorderStyle.FixedSingle;
            txtDatabase.Name = "txtDatabase";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.BackColor = Color.Transparent;
            label3.Name = "label3";
            // 
            // txtUsername
            // 
            resources.ApplyResources(txtUsername, "txtUsername");
            txtUsername.BackColor = Color.White;
            txtUsername.BorderStyle = BorderStyle.FixedSingle;
            txtUsername.Name = "txtUsername";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.BackColor = Color.Transparent;
            label4.Name = "label4";
            // 
            // txtPassword
            // 
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.BackColor = Color.White;
            txtPassword.BorderStyle = BorderStyle.FixedSingle;
            txtPassword.Name = "txtPassword";
            txtPassword.UseSystemPasswordChar = true;
            // 
            // DBConnectionStringEditorMsSql
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(txtServerName);
            Controls.Add(label2);
            Controls.Add(txtDatabase);
            Controls.Add(label3);
            Controls.Add(txtUsername);
            Controls.Add(label4);
            Controls.Add(txtPassword);
            Name = "DBConnectionStringEditorMsSql";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
