/*
 * Lets the user choose how a trained SOM is used (online monitoring from a database, or offline
 * analysis from a database or a file) and writes the choice back into the shared SOMParameters.
 * The constructor fills the controls from those parameters through UpdateForm(true), and every
 * radio-button change calls UpdateForm(false) to enable only the controls of the active mode. The
 * database buttons open one DbBrowserForm at a time on the shared DbHandler, and
 * UpdateDbSelectionTextBox shows the selection it reports. On Ok, btOk_Click checks the data
 * dimension against the SOM and reports success or failure to the owning MainForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Data_Mediator;
using SOM_Visualizer;

namespace SOM_Analyzer
{
    public class SOMUsageForm : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Button btOk;
        private Button btCancel;
        private RadioButton rbOfflineAnalysis;
        private RadioButton rbOnlineAnalysis;
        private Label lbOnlineDbDescr;
        private TextBox tbDbOnline;
        private Button btDbOnline;
        private Label lbOnlineSampIntDescr;
        private Label label3;
        private NumericUpDown nudOnlineSampInt;
        private Button btDbOffline;
        private TextBox tbDbOffline;
        private Label lbOfflineSampIntDescr;
        private Label label1;
        private NumericUpDown nudOfflineSampInt;
        private RadioButton rbOfflineFile;
        private RadioButton rbOfflineDb;
        private TextBox tbFileOffline;
        private Button btFileOffline;
        private Panel panel1;
        private GroupBox groupBox2;
        private CheckBox cbClearBMUHits;
        private CheckBox cbProcessAllOfflineData;

        /// <summary>
        /// SOM vector length; btOk_Click rejects database data whose dataDimension differs from it.
        /// </summary>
        private int somDimension;
        private SOMParameters _somParams;
        /// <summary>
        /// Single browser window shared by the online and offline Select buttons, so only one can
        /// be open at a time.
        /// </summary>
        private DbBrowserForm dbForm;
        /// <summary>
        /// Data handler shared with the caller; its DbSetting is switched to the online or offline
        /// setting before browsing or loading.
        /// </summary>
        private DbHandler _usageData;

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            { 
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SOMUsageForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbProcessAllOfflineData = new System.Windows.Forms.CheckBox();
            this.btFileOffline = new System.Windows.Forms.Button();
            this.tbFileOffline = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nudOfflineSampInt = new System.Windows.Forms.NumericUpDown();
            this.btDbOffline = new System.Windows.Forms.Button();
            this.tbDbOffline = new System.Windows.Forms.TextBox();
            this.lbOfflineSampIntDescr = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nudOnlineSampInt = new System.Windows.Forms.NumericUpDown();
            this.lbOnlineSampIntDescr = new System.Windows.Forms.Label();
            this.btDbOnline = new System.Windows.Forms.Button();
            this.tbDbOnline = new System.Windows.Forms.TextBox();
            this.lbOnlineDbDescr = new System.Windows.Forms.Label();
            this.rbOfflineAnalysis = new System.Windows.Forms.RadioButton();
            this.rbOnlineAnalysis = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbOfflineDb = new System.Windows.Forms.RadioButton();
            this.rbOfflineFile = new System.Windows.Forms.RadioButton();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbClearBMUHits = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOfflineSampInt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOnlineSampInt)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbProcessAllOfflineData);
            this.groupBox1.Controls.Add(this.btFileOffline);
            this.groupBox1.Controls.Add(this.tbFileOffline);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.nudOfflineSampInt);
            this.groupBox1.Controls.Add(this.btDbOffline);
            this.groupBox1.Controls.Add(this.tbDbOffline);
            this.groupBox1.Controls.Add(this.lbOfflineSampIntDescr);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.nudOnlineSampInt);
            this.groupBox1.Controls.Add(this.lbOnlineSampIntDescr);
            this.groupBox1.Controls.Add(this.btDbOnline);
            this.groupBox1.Controls.Add(this.tbDbOnline);
            this.groupBox1.Controls.Add(this.lbOnlineDbDescr);
            this.groupBox1.Controls.Add(this.rbOfflineAnalysis);
            this.groupBox1.Controls.Add(this.rbOnlineAnalysis);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(522, 223);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Use SOM for";
            // 
            // cbProcessAllOfflineData
            // 
            this.cbProcessAllOfflineData.AutoSize = true;
            this.cbProcessAllOfflineData.Location = new System.Drawing.Point(50, 199);
            this.cbProcessAllOfflineData.Name = "cbProcessAllOfflineData";
            this.cbProcessAllOfflineData.Size = new System.Drawing.Size(193, 17);
            this.cbProcessAllOfflineData.TabIndex = 12;
            this.cbProcessAllOfflineData.Text = "Process all offline data after loading";
            this.cbProcessAllOfflineData.UseVisualStyleBackColor = true;
            // 
            // btFileOffline
            // 
            this.btFileOffline.Location = new System.Drawing.Point(441, 150);
            this.btFileOffline.Name = "btFileOffline";
            this.btFileOffline.Size = new System.Drawing.Size(75, 20);
            this.btFileOffline.TabIndex = 10;
            this.btFileOffline.Text = "Browse";
            this.btFileOffline.UseVisualStyleBackColor = true;
            this.btFileOffline.Click += new System.EventHandler(this.btFileOffline_Click);
            // 
            // tbFileOffline
            // 
            this.tbFileOffline.Location = new System.Drawing.Point(143, 150);
            this.tbFileOffline.Name = "tbFileOffline";
            this.tbFileOffline.Size = new System.Drawing.Size(292, 20);
            this.tbFileOffline.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(228, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "seconds";
            // 
            // nudOfflineSampInt
            // 
            this.nudOfflineSampInt.DecimalPlaces = 1;
            this.nudOfflineSampInt.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudOfflineSampInt.Location = new System.Drawing.Point(143, 176);
            this.nudOfflineSampInt.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudOfflineSampInt.Name = "nudOfflineSampInt";
            this.nudOfflineSampInt.Size = new System.Drawing.Size(79, 20);
            this.nudOfflineSampInt.TabIndex = 11;
            this.nudOfflineSampInt.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // btDbOffline
            // 
            this.btDbOffline.Location = new System.Drawing.Point(441, 125);
            this.btDbOffline.Name = "btDbOffline";
            this.btDbOffline.Size = new System.Drawing.Size(75, 20);
            this.btDbOffline.TabIndex = 8;
            this.btDbOffline.Text = "Select";
            this.btDbOffline.UseVisualStyleBackColor = true;
            this.btDbOffline.Click += new System.EventHandler(this.btDbOffline_Click);
            // 
            // tbDbOffline
            // 
            this.tbDbOffline.BackColor = System.Drawing.SystemColors.Window;
            this.tbDbOffline.Location = new System.Drawing.Point(143, 125);
            this.tbDbOffline.Name = "tbDbOffline";
            this.tbDbOffline.ReadOnly = true;
            this.tbDbOffline.Size = new System.Drawing.Size(292, 20);
            this.tbDbOffline.TabIndex = 7;
            // 
            // lbOfflineSampIntDescr
            // 
            this.lbOfflineSampIntDescr.AutoSize = true;
            this.lbOfflineSampIntDescr.Location = new System.Drawing.Point(47, 178);
            this.lbOfflineSampIntDescr.Name = "lbOfflineSampIntDescr";
            this.lbOfflineSampIntDescr.Size = new System.Drawing.Size(90, 13);
            this.lbOfflineSampIntDescr.TabIndex = 18;
            this.lbOfflineSampIntDescr.Text = "Sampling interval:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(228, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "seconds";
            // 
            // nudOnlineSampInt
            // 
            this.nudOnlineSampInt.DecimalPlaces = 1;
            this.nudOnlineSampInt.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudOnlineSampInt.Location = new System.Drawing.Point(143, 67);
            this.nudOnlineSampInt.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudOnlineSampInt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudOnlineSampInt.Name = "nudOnlineSampInt";
            this.nudOnlineSampInt.Size = new System.Drawing.Size(79, 20);
            this.nudOnlineSampInt.TabIndex = 4;
            this.nudOnlineSampInt.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // lbOnlineSampIntDescr
            // 
            this.lbOnlineSampIntDescr.AutoSize = true;
            this.lbOnlineSampIntDescr.Location = new System.Drawing.Point(47, 69);
            this.lbOnlineSampIntDescr.Name = "lbOnlineSampIntDescr";
            this.lbOnlineSampIntDescr.Size = new System.Drawing.Size(90, 13);
            this.lbOnlineSampIntDescr.TabIndex = 14;
            this.lbOnlineSampIntDescr.Text = "Sampling interval:";
            // 
            // btDbOnline
            // 
            this.btDbOnline.Location = new System.Drawing.Point(441, 39);
            this.btDbOnline.Name = "btDbOnline";
            this.btDbOnline.Size = new System.Drawing.Size(75, 20);
            this.btDbOnline.TabIndex = 3;
            this.btDbOnline.Text = "Select";
            this.btDbOnline.UseVisualStyleBackColor = true;
            this.btDbOnline.Click += new System.EventHandler(this.btDbOnline_Click);
            // 
            // tbDbOnline
            // 
            this.tbDbOnline.BackColor = System.Drawing.SystemColors.Window;
            this.tbDbOnline.Location = new System.Drawing.Point(143, 39);
            this.tbDbOnline.Name = "tbDbOnline";
            this.tbDbOnline.ReadOnly = true;
            this.tbDbOnline.Size = new System.Drawing.Size(292, 20);
            this.tbDbOnline.TabIndex = 2;
            // 
            // lbOnlineDbDescr
            // 
            this.lbOnlineDbDescr.AutoSize = true;
            this.lbOnlineDbDescr.Location = new System.Drawing.Point(47, 43);
            this.lbOnlineDbDescr.Name = "lbOnlineDbDescr";
            this.lbOnlineDbDescr.Size = new System.Drawing.Size(56, 13);
            this.lbOnlineDbDescr.TabIndex = 2;
            this.lbOnlineDbDescr.Text = "Database:";
            // 
            // rbOfflineAnalysis
            // 
            this.rbOfflineAnalysis.AutoSize = true;
            this.rbOfflineAnalysis.Location = new System.Drawing.Point(6, 104);
            this.rbOfflineAnalysis.Name = "rbOfflineAnalysis";
            this.rbOfflineAnalysis.Size = new System.Drawing.Size(96, 17);
            this.rbOfflineAnalysis.TabIndex = 1;
            this.rbOfflineAnalysis.TabStop = true;
            this.rbOfflineAnalysis.Text = "Offline Analysis";
            this.rbOfflineAnalysis.UseVisualStyleBackColor = true;
            this.rbOfflineAnalysis.CheckedChanged += new System.EventHandler(this.rbOfflineAnalysis_CheckedChanged);
            // 
            // rbOnlineAnalysis
            // 
            this.rbOnlineAnalysis.AutoSize = true;
            this.rbOnlineAnalysis.Location = new System.Drawing.Point(6, 19);
            this.rbOnlineAnalysis.Name = "rbOnlineAnalysis";
            this.rbOnlineAnalysis.Size = new System.Drawing.Size(150, 17);
            this.rbOnlineAnalysis.TabIndex = 0;
            this.rbOnlineAnalysis.TabStop = true;
            this.rbOnlineAnalysis.Text = "Online Analysis/Monitoring";
            this.rbOnlineAnalysis.UseVisualStyleBackColor = true;
            this.rbOnlineAnalysis.CheckedChanged += new System.EventHandler(this.rbOnlineAnalysis_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbOfflineDb);
            this.panel1.Controls.Add(this.rbOfflineFile);
            this.panel1.Location = new System.Drawing.Point(50, 125);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(151, 49);
            this.panel1.TabIndex = 6;
            // 
            // rbOfflineDb
            // 
            this.rbOfflineDb.AutoSize = true;
            this.rbOfflineDb.Location = new System.Drawing.Point(0, 2);
            this.rbOfflineDb.Name = "rbOfflineDb";
            this.rbOfflineDb.Size = new System.Drawing.Size(74, 17);
            this.rbOfflineDb.TabIndex = 0;
            this.rbOfflineDb.TabStop = true;
            this.rbOfflineDb.Text = "Database:";
            this.rbOfflineDb.UseVisualStyleBackColor = true;
            this.rbOfflineDb.CheckedChanged += new System.EventHandler(this.rbOfflineDb_CheckedChanged);
            // 
            // rbOfflineFile
            // 
            this.rbOfflineFile.AutoSize = true;
            this.rbOfflineFile.Location = new System.Drawing.Point(0, 27);
            this.rbOfflineFile.Name = "rbOfflineFile";
            this.rbOfflineFile.Size = new System.Drawing.Size(44, 17);
            this.rbOfflineFile.TabIndex = 1;
            this.rbOfflineFile.TabStop = true;
            this.rbOfflineFile.Text = "File:";
            this.rbOfflineFile.UseVisualStyleBackColor = true;
            this.rbOfflineFile.CheckedChanged += new System.EventHandler(this.rbOfflineFile_CheckedChanged);
            // 
            // btOk
            // 
            this.btOk.Location = new System.Drawing.Point(378, 295);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 2;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(459, 295);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbClearBMUHits);
            this.groupBox2.Location = new System.Drawing.Point(12, 241);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(522, 48);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Actions Taken Before Usage Starts";
            // 
            // cbClearBMUHits
            // 
            this.cbClearBMUHits.AutoSize = true;
            this.cbClearBMUHits.Location = new System.Drawing.Point(6, 21);
            this.cbClearBMUHits.Name = "cbClearBMUHits";
            this.cbClearBMUHits.Size = new System.Drawing.Size(125, 17);
            this.cbClearBMUHits.TabIndex = 0;
            this.cbClearBMUHits.Text = "Clear BMU histogram";
            this.cbClearBMUHits.UseVisualStyleBackColor = true;
            // 
            // SOMUsageForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 330);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SOMUsageForm";
            this.Text = "SOM Usage And Data Selection";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOfflineSampInt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOnlineSampInt)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// InitializeComponent must run before UpdateForm, because UpdateForm reads and writes the
        /// controls it creates.
        /// </summary>
        public SOMUsageForm(ref SOMParameters somParams, int somDim, ref DbHandler usageData)
        {
            _somParams = somParams;
            somDimension = somDim;
            _usageData = usageData;
            InitializeComponent();
            UpdateForm(true);
        }

        /// <summary>
        /// With updAll true, copies every stored setting into the controls before the enable pass;
        /// with false, only re-enables controls for the current radio selection. Setting Checked
        /// below raises CheckedChanged, which re-enters this method with false before the full pass
        /// goes on.
        /// </summary>
        public void UpdateForm(bool updAll)
        {
            if(updAll)
            {
                if(_somParams.uiParams.somUsageOnline)
                { rbOnlineAnalysis.Checked = true; }
                else
                { rbOfflineAnalysis.Checked = true; }

                if(_somParams.uiParams.somUsageDataSourceDb)
                { rbOfflineDb.Checked = true; }
                else
                { rbOfflineFile.Checked = true; }

                // Intervals are stored in milliseconds and shown in seconds, e.g. 500 becomes 0.5.
                // NumericUpDown throws if the value lies outside its range: online 0.1 to 3600,
                // offline 0 to 3600.
                nudOnlineSampInt.Value = (decimal)_somParams.usageParams.onlineSampInt / 1000;
                nudOfflineSampInt.Value = (decimal)_somParams.usageParams.offlineSampInt / 1000;

                tbFileOffline.Text = _somParams.uiParams.fileUsageFile;

                // An empty dbName means no table has been selected, so the box keeps its current
                // text.
                if(_somParams.usageParams.dbSettingOnline.dbName != "")
                {
                    // Placeholders {5} and {6} come first in the text; an empty server shows as
                    // "local" and an empty sqlCmd as "No".
                    tbDbOnline.Text = String.Format("{5} data vectors (dim {6}); DbServer={0}; UserId={1}; Db={2}; Table={3}; SqlCmdUsed={4}",
                        _somParams.usageParams.dbSettingOnline.dbServer == "" ? "local" : _somParams.usageParams.dbSettingOnline.dbServer,
                        _somParams.usageParams.dbSettingOnline.userId,
                        _somParams.usageParams.dbSettingOnline.dbName,
                        _somParams.usageParams.dbSettingOnline.tableName,
                        _somParams.usageParams.dbSettingOnline.sqlCmd == "" ? "No" : "Yes",
                        _somParams.usageParams.dbSettingOnline.nofDataVectors,
                        _somParams.usageParams.dbSettingOnline.dataDimension);
                }
                if(_somParams.usageParams.dbSettingOffline.dbName != "")
                {
                    tbDbOffline.Text = String.Format("{5} data vectors (dim {6}); DbServer={0}; UserId={1}; Db={2}; Table={3}; SqlCmdUsed={4}",
                        _somParams.usageParams.dbSettingOffline.dbServer == "" ? "local" : _somParams.usageParams.dbSettingOffline.dbServer,
                        _somParams.usageParams.dbSettingOffline.userId,
                        _somParams.usageParams.dbSettingOffline.dbName,
                        _somParams.usageParams.dbSettingOffline.tableName,
                        _somParams.usageParams.dbSettingOffline.sqlCmd == "" ? "No" : "Yes",
                        _somParams.usageParams.dbSettingOffline.nofDataVectors,
                        _somParams.usageParams.dbSettingOffline.dataDimension);
                }

                cbClearBMUHits.Checked = _somParams.uiParams.clearBMUHistogramBeforeUsage;
                cbProcessAllOfflineData.Checked = _somParams.uiParams.processAllOfflineDataAfterLoading;
            }

            if(rbOnlineAnalysis.Checked)
            {
                rbOfflineDb.Enabled = rbOfflineFile.Enabled = btDbOffline.Enabled = false;
                tbDbOffline.Enabled = tbFileOffline.Enabled = btFileOffline.Enabled = false;
                lbOfflineSampIntDescr.Enabled = nudOfflineSampInt.Enabled = false;
                cbProcessAllOfflineData.Enabled = false;
                // The read-only boxes have an explicit Window background, so it is swapped to
                // Control here to make a disabled box look inactive.
                tbDbOffline.BackColor = SystemColors.Control;

                tbDbOnline.Enabled = lbOnlineDbDescr.Enabled = btDbOnline.Enabled = true;
                lbOnlineSampIntDescr.Enabled = nudOnlineSampInt.Enabled = true;
                tbDbOnline.BackColor = SystemColors.Window;
            }
            else   // offline analysis
            {
                rbOfflineDb.Enabled = rbOfflineFile.Enabled = true;
                lbOfflineSampIntDescr.Enabled = nudOfflineSampInt.Enabled = true;
                cbProcessAllOfflineData.Enabled = true;
                // In offline mode only the chosen source (database or file) keeps its box and
                // button enabled.
                if(rbOfflineDb.Checked)
                {
                    tbDbOffline.Enabled = btDbOffline.Enabled = true;
                    tbDbOffline.BackColor = SystemColors.Window;
                    tbFileOffline.Enabled = btFileOffline.Enabled = false;
                }
                else
                {
                    tbDbOffline.Enabled = btDbOffline.Enabled = false;
                    tbDbOffline.BackColor = SystemColors.Control;
                    tbFileOffline.Enabled = btFileOffline.Enabled = true;
                }

                tbDbOnline.Enabled = lbOnlineDbDescr.Enabled = btDbOnline.Enabled = false;
                lbOnlineSampIntDescr.Enabled = nudOnlineSampInt.Enabled = false;
                tbDbOnline.BackColor = SystemColors.Control;
            }
        }

        #region Small event handlers
        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void rbOfflineAnalysis_CheckedChanged(object sender, EventArgs e)
        {
            UpdateForm(false);
        }

        private void rbOnlineAnalysis_CheckedChanged(object sender, EventArgs e)
        {
            UpdateForm(false);
        }
        #endregion Small event handlers

        /// <summary>
        /// Opens the chosen file once to check that it can be read, closes it at once, and stores
        /// only its path.
        /// </summary>
        private void btFileOffline_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // The stored usage file name is passed as the starting folder; RestoreDirectory puts
            // the process's current directory back afterwards.
            openFileDialog.InitialDirectory = _somParams.usageParams.fileName;
            openFileDialog.Filter = "dat files (*.dat)|*.dat|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                System.IO.Stream fileStream = openFileDialog.OpenFile();
                if(fileStream != null)
                {
                    fileStream.Close();
                    tbFileOffline.Text = openFileDialog.FileName;
                }
            }
        }

        private void rbOfflineFile_CheckedChanged(object sender, EventArgs e)
        {
            UpdateForm(false);
        }

        private void rbOfflineDb_CheckedChanged(object sender, EventArgs e)
        {
            UpdateForm(false);
        }

        /// <summary>
        /// Saves all choices into the parameters first, so they are kept even when a check below
        /// fails. Owner must be a MainForm, since both the failure and success paths cast it.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            _somParams.uiParams.somRunning = false;
            _somParams.uiParams.somUsageOnline = rbOnlineAnalysis.Checked;
            _somParams.uiParams.somUsageDataSourceDb = rbOfflineDb.Checked;
            _somParams.uiParams.fileUsageFile = tbFileOffline.Text;
            // Online use and offline database use both take dbUsageFile; only the offline file
            // source uses the typed file path.
            if(_somParams.uiParams.somUsageOnline || _somParams.uiParams.somUsageDataSourceDb)
            { _somParams.usageParams.fileName = _somParams.uiParams.dbUsageFile; }
            else
            { _somParams.usageParams.fileName = _somParams.uiParams.fileUsageFile; }
            // Converts seconds back to milliseconds, e.g. 0.5 becomes 500.
            _somParams.usageParams.onlineSampInt = (int)((double)nudOnlineSampInt.Value * 1000);
            _somParams.usageParams.offlineSampInt = (int)((double)nudOfflineSampInt.Value * 1000);
            // Starting a new usage run clears the old trajectory and resets its position to "no
            // point yet".
            _somParams.usageParams.trajPoints.Clear();
            _somParams.usageParams.currentIndex = -1;
            _somParams.uiParams.trajStopped = true;

            _somParams.uiParams.clearBMUHistogramBeforeUsage = cbClearBMUHits.Checked;
            _somParams.uiParams.processAllOfflineDataAfterLoading = cbProcessAllOfflineData.Checked;

            // Checks only database sources: online uses the online setting, offline database uses
            // the offline one, and a file source is not checked here. For example, a 3-column
            // selection against a 4-dimensional SOM fails.
            if((rbOnlineAnalysis.Checked &&
                (_somParams.usageParams.dbSettingOnline.dataDimension != somDimension)) ||
                (rbOfflineDb.Checked && !rbOnlineAnalysis.Checked &&
                (_somParams.usageParams.dbSettingOffline.dataDimension != somDimension))
              )
            {
                MessageBox.Show("The dimension of the selected data " +
                    "must match the dimension of the SOM (" + somDimension + ")!\r\n" +
                    "Please, reselect data and try again.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ((MainForm)Owner).SOMUsageFinishedFailed();
                // Returns without closing, so the user can reselect data in the still open form.
                return;
            }

            if(!rbOnlineAnalysis.Checked && rbOfflineDb.Checked)
            {
                // Reloads the offline table if the handler asks for it, then stops if the row
                // count has changed since the table was selected.
                _usageData.SetDbSetting(ref _somParams.usageParams.dbSettingOffline);

                if(_usageData.IsRefreshNeeded)
                { _usageData.Load(); }
                if(_usageData.IsDataChanged)
                {
                    MessageBox.Show("The number of rows in offline analysis datatable has changed since last selected.\n\r" +
                        "Please, reselect the offline analysis data.",
                        "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ((MainForm)Owner).SOMUsageFinishedFailed();
                    return;
                }
            }
            else if(rbOnlineAnalysis.Checked)
            {
                // Online data is not loaded here; the handler only receives the online setting.
                _usageData.SetDbSetting(ref _somParams.usageParams.dbSettingOnline);
            }

            ((MainForm)Owner).SOMUsageFinished(cbClearBMUHits.Checked, cbProcessAllOfflineData.Checked);

            Close();
        }

        /// <summary>
        /// A new browser opens only if none is showing; a hidden or closed one is replaced.
        /// </summary>
        private void btDbOffline_Click(object sender, EventArgs e)
        {
            if(dbForm == null || !dbForm.Visible)
            {
                // With no user id yet, the server, user, password and port are copied from the
                // training database setting.
                if(_somParams.usageParams.dbSettingOffline.userId == "")
                {
                    _somParams.usageParams.dbSettingOffline.dbServer = _somParams.trainParams.dbSetting.dbServer;
                    _somParams.usageParams.dbSettingOffline.userId = _somParams.trainParams.dbSetting.userId;
                    _somParams.usageParams.dbSettingOffline.passWd = _somParams.trainParams.dbSetting.passWd;
                    _somParams.usageParams.dbSettingOffline.dbPort = _somParams.trainParams.dbSetting.dbPort;
                }
                _usageData.SetDbSetting(ref _somParams.usageParams.dbSettingOffline);
                // The phase string passed here has to match a case in UpdateDbSelectionTextBox for
                // the selection text to show.
                dbForm = new DbBrowserForm(ref _usageData, "Offline Analysis");
                dbForm.Owner = this;
                dbForm.Show();
            }
        }

        private void btDbOnline_Click(object sender, EventArgs e)
        {
            if(dbForm == null || !dbForm.Visible)
            {
                if(_somParams.usageParams.dbSettingOnline.userId == "")
                {
                    _somParams.usageParams.dbSettingOnline.dbServer = _somParams.trainParams.dbSetting.dbServer;
                    _somParams.usageParams.dbSettingOnline.userId = _somParams.trainParams.dbSetting.userId;
                    _somParams.usageParams.dbSettingOnline.passWd = _somParams.trainParams.dbSetting.passWd;
                    _somParams.usageParams.dbSettingOnline.dbPort = _somParams.trainParams.dbSetting.dbPort;
                }
                bool isSqlCmdEmpty = false;
                // An empty query gets a placeholder statement that the user has to edit, and a
                // hint is shown after the browser opens.
                if(_somParams.usageParams.dbSettingOnline.sqlCmd == "")
                {
                    _somParams.usageParams.dbSettingOnline.sqlCmd = "SELECT * " +
                        "FROM YourTable WHERE TimeStamp > 0000 ORDER BY TimeStamp DESC";
                    isSqlCmdEmpty = true;
                }
                _usageData.SetDbSetting(ref _somParams.usageParams.dbSettingOnline);
                dbForm = new DbBrowserForm(ref _usageData, "Online Analysis");
                dbForm.Owner = this;
                dbForm.Show();
                // The browser is modeless, so this message appears while the browser is already on
                // screen.
                if(isSqlCmdEmpty)
                {
                    MessageBox.Show("Edit the initial sql command to include the data you want to retrieve online!\r\n" +
                        "Do notice that the data in the sorted column must be convertable to unsigned 64-bit integer.",
                        "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Writes a selection description into the online or offline box; any other phase string is
        /// ignored.
        /// </summary>
        public void UpdateDbSelectionTextBox(String phase, String descr)
        {
            switch(phase)
            {
                case "Online Analysis":
                    tbDbOnline.Text = descr;
                    break;
                case "Offline Analysis":
                    tbDbOffline.Text = descr;
                    break;
            }
        }
    }
}
