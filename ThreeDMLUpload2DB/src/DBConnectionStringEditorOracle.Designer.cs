using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Data;

namespace ThreeDML.Upload2DB
{
    internal class DBConnectionStringEditorOracle : DBConnectionStringEditorBase
    {
        private bool _dataSourcesEnumerationStarted;
        private DataTable _dataSources;
        private IContainer components;
        private Label label4;
        private TextBox txtPassword;
        private Label label3;
        private TextBox txtUsername;
        private Label label2;
        private ComboBox ddServerName;

        public DBConnectionStringEditorOracle()
        {
            InitializeComponent();
        }

        public override DBConnectionString ConnectionString
        {
            get
            {
                string cnstr =
                    string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "Data Source={0};User Id={1};Password={2};", ddServerName.Text, txtUsername.Text,
                        txtPassword.Text);
                return new DBConnectionString(DBTypes.Oracle, cnstr);
            }
            set
            {
                txtUsername.Text = value["User Id"];
                txtPassword.Text = value["Password"];
                ddServerName.Text = value["Data Source"];
            }
        }

        private void ddServer_DropDown(object sender, EventArgs e)
        {
            if (!_dataSourcesEnumerationStarted)
            {
                ThreadPool.QueueUserWorkItem(RetriveServerList);
            }
            _dataSourcesEnumerationStarted = true;
        }

        private void FillServerNamesInDropDown()
        {
            ddServerName.Items.Clear();
            if (_dataSources == null) return;
            foreach (DataRow dr in _dataSources.Rows)
            {
                ddServerName.Items.Add(dr["InstanceName"]);
            }
            if (ddServerName.DroppedDown)
            {
                ddServerName.DroppedDown = false;
                ddServerName.DroppedDown = true;
            }
        }

        private void RetriveServerList(object state)
        {
            try
            {
                Assembly asm = Assembly.LoadWithPartialName("Oracle.DataAccess");
                if (asm == null) return;
                Type t = asm.GetType("Oracle.DataAccess.Client.OracleDataSourceEnumerator");
                if (t == null) return;
                DbDataSourceEnumerator enumerator = Activator.CreateInstance(t) as DbDataSourceEnumerator;
                if (enumerator == null) return;
                _dataSources = enumerator.GetDataSources();
            }
            catch 
            {
            }
            finally
            {
                //Binding to add the result to the combo box, unless the editor was closed meanwhile
                try
                {
                    ddServerName.Invoke(new MethodInvoker(FillServerNamesInDropDown));
                }
                catch (InvalidOperationException)
                {
                }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DBConnectionStringEditorOracle));
            ddServerName = new ComboBox();
            label4 = new Label();
            txtPassword = new TextBox();
            label3 = new Label();
            txtUsername = new TextBox();
            label2 = new Label();
            SuspendLayout();
            // 
            // ddServerName
            // 
            resources.ApplyResources(ddServerName, "ddServerName");
            ddServerName.Items.AddRange(new object[] { resources.GetString("ddServerName.Items") });
            ddServerName.Name = "ddServerName";
            ddServerName.DropDown += ddServer_DropDown;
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
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.BackColor = Color.Transparent;
            label2.Name = "label2";
            // 
            // DBConnectionStringEditorOracle
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ddServerName);
            Controls.Add(label2);
            Controls.Add(txtUsername);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(txtPassword);
            Name = "DBConnectionStringEditorOracle";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
