using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ThreeDML.Upload2DB
{
    internal class DBConnectionStringEditorPostgreSQL : DBConnectionStringEditorBase
    {
        private IContainer components;
        private Label label4;
        private TextBox txtUsername;
        private Label label3;
        private TextBox txtPort;
        private Label label2;
        private TextBox txtServerName;
        private Label label1;
        private TextBox txtPassword;
        private Label label5;
        private TextBox txtDatabase;

        public DBConnectionStringEditorPostgreSQL()
        {
            InitializeComponent();
        }

        public override DBConnectionString ConnectionString
        {
            get
            {
                string connectionString = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Server={0};Port={1};User Id={2};Password={3}",
                    txtServerName.Text, txtPort.Text, txtUsername.Text, txtPassword.Text);

                if (!string.IsNullOrEmpty(txtDatabase.Text))
                {
                    connectionString += ";Database=" + txtDatabase.Text;
                }

                return new DBConnectionString(DBTypes.PostgreSql, connectionString);
            }
            set
            {
                txtUsername.Text = value["User Id"];
                txtPassword.Text = value["Password"];
                txtServerName.Text = value["Server"];
                txtDatabase.Text = value["Database"];
                txtPort.Text = value["Port"];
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DBConnectionStringEditorPostgreSQL));
            label4 = new Label();
            txtUsername = new TextBox();
            label3 = new Label();
            txtPort = new TextBox();
            label2 = new Label();
            txtServerName = new TextBox();
            label1 = new Label();
            txtPassword = new TextBox();
            label5 = new Label();
            txtDatabase = new TextBox();
            SuspendLayout();
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.BackColor = Color.Transparent;
            label4.Name = "label4";
            // 
            // txtUsername
            // 
            resources.ApplyResources(txtUsername, "txtUsername");
            txtUsername.BackColor = Color.White;
            txtUsername.BorderStyle = BorderStyle.FixedSingle;
            txtUsername.Name = "txtUsername";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.BackColor = Color.Transparent;
            label3.Name = "label3";
            // 
            // txtPort
            // 
            resources.ApplyResources(txtPort, "txtPort");
            txtPort.BackColor = Color.White;
            txtPort.BorderStyle = BorderStyle.FixedSingle;
            txtPort.Name = "txtPort";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.BackColor = Color.Transparent;
            label2.Name = "label2";
            // 
            // txtServerName
            // 
            resources.ApplyResources(txtServerName, "txtServerName");
            txtServerName.BackColor = Color.White;
            txtServerName.BorderStyle = BorderStyle.FixedSingle;
            txtServerName.Name = "txtServerName";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.BackColor = Color.Transparent;
            label1.Name = "label1";
            // 
            // txtPassword
            // 
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.BackColor = Color.White;
            txtPassword.BorderStyle = BorderStyle.FixedSingle;
            txtPassword.Name = "txtPassword";
            txtPassword.UseSystemPasswordChar = true;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.BackColor = Color.Transparent;
            label5.Name = "label5";
            // 
            // txtDatabase
            // 
            resources.ApplyResources(txtDatabase, "txtDatabase");
            txtDatabase.BackColor = Color.White;
            txtDatabase.BorderStyle = BorderStyle.FixedSingle;
            txtDatabase.Name = "txtDatabase";
            // 
            // DBConnectionStringEditorPostgreSQL
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label5);
            Controls.Add(txtDatabase);
            Controls.Add(label1);
            Controls.Add(txtPassword);
            Controls.Add(txtServerName);
            Controls.Add(label2);
            Controls.Add(txtPort);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(txtUsername);
            Name = "DBConnectionStringEditorPostgreSQL";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
