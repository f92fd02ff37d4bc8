/*
 * Lets the user connect to a MySQL server, pick a database and table or run their own SQL, preview
 * the rows, and hand the choice back to the owning form. All connection state, loaded rows and
 * saved settings live in the shared DbHandler: the form reads the preview from it and writes the
 * chosen settings to it on Ok. Connecting fills the database list, picking a database fills the
 * table list, and picking a table loads all its rows through FillDirect; each of these steps
 * clears any advanced operations. The flags populateData and indexJustUpdated stop the
 * SelectedIndexChanged handlers from prompting or reloading when code, not the user, changes a
 * combo box selection. When the settings hold a user id, the constructor reconnects and restores
 * the saved selection without prompting.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;

namespace SOM_Analyzer {
    public class DbBrowserForm : System.Windows.Forms.Form {

        /// <summary>
        /// Passed by ref to DbOperationsForm as well, so the handler's connection, rows and
        /// settings are shared with that window and with the owner that created it.
        /// </summary>
        private Data_Mediator.DbHandler _dbHandler;

        /// <summary>
        /// Holds one advanced-operations window; a new one is created only when none exists or the
        /// previous one is no longer visible.
        /// </summary>
        DbOperationsForm dbOperations;
        /// <summary>
        /// Rebuilt from scratch on every UpdateDataPreview call and holds at most 1000 rows copied
        /// from the handler.
        /// </summary>
        DataTable previewData;
        /// <summary>
        /// The title passed in: a leading 'T' shows the import-column-names checkbox, and a leading
        /// 'O' sends the result to SOMUsageForm and skips ReturnFromDbBrowser on closing.
        /// </summary>
        string phase;

        /// <summary>
        /// False only while the constructor restores the saved database and table, so the change
        /// handlers skip the confirmation prompt, the advanced-op reset and the table reload.
        /// </summary>
        bool populateData = true;
        /// <summary>
        /// Set just before code resets a combo box's SelectedIndex, so the SelectedIndexChanged
        /// that this raises returns at once instead of prompting a second time.
        /// </summary>
        bool indexJustUpdated = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGrid dataGrid;
        private System.Windows.Forms.Label lbDbServer;
        private System.Windows.Forms.TextBox tbDbServer;
        private System.Windows.Forms.Button btDbConnect;
        private System.Windows.Forms.Label lbDbUserId;
        private System.Windows.Forms.TextBox tbDbUserId;
        private System.Windows.Forms.Label lbDbPasswd;
        private System.Windows.Forms.TextBox tbDbPasswd;
        private System.Windows.Forms.ComboBox cbDbList;
        private System.Windows.Forms.Label lbDbNames;
        private System.Windows.Forms.Label lbTableNames;
        private System.Windows.Forms.ComboBox cbTableList;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label lbSql;
        private System.Windows.Forms.TextBox tbSqlCmd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbConnectionState;
        private System.Windows.Forms.Button btSqlExec;
        private System.Windows.Forms.Label lbTotalNofDataVectors;
        private System.Windows.Forms.Button btDataOp;
        private System.Windows.Forms.CheckBox cbImportColumnNames;
        private System.Windows.Forms.Label lbAdvActive;
        private System.Windows.Forms.Label lbDbPort;
        private System.Windows.Forms.TextBox tbDbPort;
        private System.Windows.Forms.GroupBox gbDbConnection;
        private System.Windows.Forms.GroupBox gbDataSelection;
        private System.Windows.Forms.GroupBox gbDataView;
        private System.Windows.Forms.Label lbSqlActive;

        /// <summary>
        /// Last accepted selections, restored when the user declines to lose advanced operations;
        /// -1 means nothing was selected and clears the selection.
        /// </summary>
        int prevDbIndex = -1;
        int prevTableIndex = -1;

        public DbBrowserForm(ref Data_Mediator.DbHandler dbHandler, string title) {
            _dbHandler = dbHandler;
            phase = title;
            InitializeComponent();
            lbTotalNofDataVectors.Text = "";
            this.Text = "Select " + title + " Data from Database";

            if (title[0] != 'T') // only for training data
                cbImportColumnNames.Visible = false;
            else
                cbImportColumnNames.Checked = _dbHandler._dbSetting.importColumnNames;

            // SQL text and port are restored even when no user id is saved.
            tbSqlCmd.Text = _dbHandler._dbSetting.sqlCmd;
            tbDbPort.Text = _dbHandler._dbSetting.dbPort;

            // An empty saved user id means no saved connection: the form opens with only the
            // connection fields, and the other groups stay disabled as InitializeComponent sets
            // them.
            if (_dbHandler._dbSetting.userId != "") {

                tbDbServer.Text = _dbHandler._dbSetting.dbServer;
                tbDbUserId.Text = _dbHandler._dbSetting.userId;
                tbDbPasswd.Text = _dbHandler._dbSetting.passWd;

                // Reloads the handler's data before connecting so the restored preview shows
                // current rows.
                if (_dbHandler.IsRefreshNeeded) {
                    _dbHandler.Load();
                }

                // Reuses an open connection; Connect switches to a full reconnect by itself when
                // the handle is null.
                Connect(false);

                // The database is set before the table because its change handler fills the table
                // list; with populateData false, neither handler discards the handler's loaded or
                // advanced-op data.
                populateData = false;
                cbDbList.SelectedItem = _dbHandler._dbSetting.dbName;
                cbTableList.SelectedItem = _dbHandler._dbSetting.tableName;
                populateData = true;

                UpdateDataPreview();
                SqlActive();
                AdvancedOperationsActive(_dbHandler.IsAdvOpActive);
            }
        }

        /// <summary>
        /// Copies the handler's columns, then up to 1000 rows, into a new table. With 25,000 rows
        /// of 8 columns the grid gets 1000 rows and the label reads "25000 data rows found (1000 in
        /// preview) with dimension 8".
        /// </summary>
        public void UpdateDataPreview() {

            Cursor.Current = Cursors.WaitCursor;

            previewData = new DataTable();
            // With no columns loaded or no database selected, the grid and the count label are
            // cleared instead.
            if (_dbHandler.ColumnCount > 0 && cbDbList.SelectedIndex >= 0) {

                // First create columns
                for (int c = 0; c < _dbHandler.ColumnCount; c++) {
                    // Columns are added in handler order, so index c in the preview matches column
                    // c in the handler.
                    previewData.Columns.Add(_dbHandler.GetColumnName(c));
                }

                // Now fill in the data (only for a preview)
                int maxPreviewRows = 1000;
                for (int r = 0; r < _dbHandler.RowCount && r < maxPreviewRows; r++) {
                    DataRow row2Add = previewData.NewRow();
                    for (int c = 0; c < _dbHandler.ColumnCount; c++) {
                        row2Add[c] = _dbHandler.Get(r, c);
                    }
                    previewData.Rows.Add(row2Add);
                }

                dataGrid.DataSource = new DataView(previewData);

                lbTotalNofDataVectors.Text = _dbHandler.RowCount + " data rows found (" +
                                                previewData.Rows.Count + " in preview) with dimension " + _dbHandler.ColumnCount;
            } else {
                dataGrid.DataSource = null;
                lbTotalNofDataVectors.Text = "";
            }

            Cursor.Current = Cursors.Default;
        }

        #region Click Events
        /// <summary>
        /// Ok
        /// </summary>
        void btOk_Click(object sender, EventArgs e) {

            // The settings are written before the check below, so an Ok that is refused still
            // stores the current selection, SQL text and counts.
            if (cbDbList.SelectedIndex >= 0)
                _dbHandler._dbSetting.dbName = cbDbList.SelectedItem.ToString();
            if (cbTableList.SelectedIndex >= 0)
                _dbHandler._dbSetting.tableName = cbTableList.SelectedItem.ToString();
            _dbHandler._dbSetting.sqlCmd = tbSqlCmd.Text;
            _dbHandler._dbSetting.nofDataVectors = _dbHandler.RowCount;
            _dbHandler._dbSetting.dataDimension = _dbHandler.ColumnCount;
            _dbHandler._dbSetting.importColumnNames = cbImportColumnNames.Checked;

            if (_dbHandler.RowCount > 0 && cbDbList.SelectedIndex >= 0) {

                // Builds the summary shown by the owner, e.g. "500 data vectors (dim 4);
                // DbServer=local; UserId=u; Db=d; Table=t; SqlCmdUsed=No" for an empty server
                // field and no SQL text.
                string dbConnectionString = String.Format("{5} data vectors (dim {6}); DbServer={0}; UserId={1}; Db={2}; Table={3}; SqlCmdUsed={4}",
                                            (_dbHandler._dbSetting.dbServer == "") ? "local" : _dbHandler._dbSetting.dbServer,
                                            _dbHandler._dbSetting.userId,
                                            _dbHandler._dbSetting.dbName,
                                            _dbHandler._dbSetting.tableName,
                                            _dbHandler._dbSetting.sqlCmd == "" ? "No" : "Yes",
                                            _dbHandler.RowCount, _dbHandler._dbSetting.dataDimension);


                // The owner must be a SOMUsageForm for a phase starting with 'O', and a
                // SOMCreationForm otherwise, or the cast throws InvalidCastException.
                if (phase[0] == 'O') {
                    ((SOMUsageForm)(this.Owner)).UpdateDbSelectionTextBox(phase, dbConnectionString);
                } else {
                    ((SOMCreationForm)(this.Owner)).UpdateDbSelectionTextBox(phase, dbConnectionString);
                }
            } else {
                // With no rows or no database, the dialog stays open so the user can choose again.
                MessageBox.Show("No data was selected. Please, try again.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Cancel
        /// </summary>
        void btCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        void btDbConnect_Click(object sender, EventArgs e) {

            DialogResult dr = DialogResult.Yes;
            // A non-null connection handle counts as open, so the user must confirm before it is
            // replaced.
            if (_dbHandler.ConnectionHandlePri != null) {
                dr = MessageBox.Show("Database connection is already open. Are you sure you want to reconnect?",
                    "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }

            if (dr == DialogResult.Yes)
                Connect(true);
        }

        #endregion

        /// <summary>
        /// With reset true, reconnects using the text box values; with false, reuses the open
        /// connection. In both cases the database list is reloaded. On failure the status and lists
        /// are cleared and the selection and preview groups are disabled.
        /// </summary>
        void Connect(bool reset) {

            Cursor.Current = Cursors.WaitCursor;

            if (_dbHandler.ConnectionHandlePri == null)  // force reset if connection is null
                reset = true;

            // Grouped as (reset && !Connect) || !GetDatabases: a failed reconnect skips
            // GetDatabases through short-circuiting, and a failed database listing fails even
            // without a reconnect.
            if ((reset && !_dbHandler.Connect(tbDbServer.Text, tbDbUserId.Text, tbDbPasswd.Text,
                                                tbDbPort.Text) || !GetDatabases())) {
                lbConnectionState.Text = "";
                cbDbList.Text = cbTableList.Text = "";
                gbDataSelection.Enabled = gbDataView.Enabled = false;
                dataGrid.DataSource = null;
                return;
            }

            lbConnectionState.Text = "Connection Ok - Database and table lists populated.";
            cbDbList.Text = "<Select>";
            cbTableList.Text = "<Select>";
            gbDataSelection.Enabled = gbDataView.Enabled = true;

            // Advanced operations are dropped only on a fresh connection; a reused connection
            // keeps them, which the constructor relies on.
            if (reset) {
                _dbHandler.ResetAdvancedOp();
                AdvancedOperationsActive(false);
                SqlActive();
            }

            UpdateDataPreview();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs SHOW DATABASES on the shared connection. The list is cleared only after the reader
        /// opens, so a failed query leaves the old entries in place. A MySqlException shows a
        /// message and returns false; other exceptions propagate.
        /// </summary>
        bool GetDatabases() {

            MySqlDataReader rdr = null;
            bool dbOk = true;
            MySqlCommand cmd = new MySqlCommand("SHOW DATABASES", _dbHandler.ConnectionHandlePri);
            try {
                rdr = cmd.ExecuteReader();
                cbDbList.Items.Clear();
                while (rdr.Read()) {
                    cbDbList.Items.Add(rdr.GetString(0));
                }
            } catch (MySqlException e) {
                dbOk = false;
                MessageBox.Show("Failed to populate database list: " + e.Message,
                    "Bummer!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            } finally {
                // The reader is closed in every case because a MySQL connection allows only one
                // open reader, and later commands on this connection would fail otherwise.
                if (rdr != null) { // close reader
                    rdr.Close();
                }
            }
            return dbOk;
        }

        void cbDbList_SelectedIndexChanged(object sender, EventArgs e) {

            // Just return if this is triggered by this same method with a call to SelectedIndex.
            if (indexJustUpdated) {
                indexJustUpdated = false;
                return;
            } else indexJustUpdated = false;

            MySqlDataReader rdr = null;

            // Check if user accidentaly selected a new database
            if (populateData) { // populateData is false during initialization
                // If the user declines, the previous index is restored with the flag set so the
                // event that this raises is ignored.
                if (!ConfirmAdvOpLoss()) {
                    indexJustUpdated = true;
                    cbDbList.SelectedIndex = prevDbIndex;
                    cbDbList.Text = "<Select>";
                    return;
                }
            }

            // Makes the chosen database the connection's default, so SHOW TABLES and the later
            // table queries run against it.
            _dbHandler.ConnectionHandlePri.ChangeDatabase(cbDbList.SelectedItem.ToString());

            MySqlCommand cmd = new MySqlCommand("SHOW TABLES", _dbHandler.ConnectionHandlePri);
            try {
                rdr = cmd.ExecuteReader();
                cbTableList.Items.Clear();
                cbTableList.Text = "<Select>";
                while (rdr.Read()) {
                    cbTableList.Items.Add(rdr.GetString(0));
                }
            } catch (MySqlException ex) {
                MessageBox.Show("Failed to populate table list: " + ex.Message,
                    "Bummer!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            } finally {
                if (rdr != null) { // close reader
                    rdr.Close();
                }
            }

            // Skipped during constructor restore, so the handler's saved data and advanced
            // operations survive.
            if (populateData) {

                // db has been reset so destroy any adv op information
                _dbHandler.ResetAdvancedOp();
                AdvancedOperationsActive(false);
                SqlActive();

                UpdateDataPreview();
            }

            prevDbIndex = cbDbList.SelectedIndex;
        }

        /// <summary>
        /// Asks only when advanced operations are active and returns true without a prompt
        /// otherwise.
        /// </summary>
        bool ConfirmAdvOpLoss() {
            if (_dbHandler.IsAdvOpActive) {
                DialogResult dr = MessageBox.Show("If you select a database or table, the current settings for the advanced database operations will be lost.\r\n" +
                        "Are you sure you want to proceed?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                return dr == System.Windows.Forms.DialogResult.Yes;
            }
            return true;
        }

        /// <summary>
        /// When populateData is false, only prevTableIndex is updated; no prompt, reset or load
        /// happens.
        /// </summary>
        void cbTableList_SelectedIndexChanged(object sender, EventArgs e) {

            // Just return if this is triggered by this same method with a call to SelectedIndex.
            if (populateData) {
                if (indexJustUpdated) {
                    indexJustUpdated = false;
                    return;
                } else indexJustUpdated = false;

                if (!ConfirmAdvOpLoss()) {
                    // The flag is set only if the index really changes, because assigning the same
                    // SelectedIndex raises no event and a flag left set would swallow the next
                    // real selection.
                    if (cbTableList.SelectedIndex != prevTableIndex) {
                        indexJustUpdated = true;
                    }

                    cbTableList.SelectedIndex = prevTableIndex;
                    cbTableList.Text = "<Select>";
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // All tables reset any adv op info
                _dbHandler.ResetAdvancedOp();
                // Loads the whole table; any backtick in the name is doubled so the name stays
                // inside the backtick-quoted identifier.
                _dbHandler.FillDirect("SELECT * FROM `" + cbTableList.SelectedItem.ToString().Replace("`", "``") + "`", true);

                UpdateDataPreview();
                AdvancedOperationsActive(false);
                SqlActive();

                Cursor.Current = Cursors.Default;
            }

            prevTableIndex = cbTableList.SelectedIndex;
        }

        /// <summary>
        /// For any phase not starting with 'O', the owner is told on every close, Cancel included.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            if (phase[0] != 'O') {
                ((SOMCreationForm)(this.Owner)).ReturnFromDbBrowser();
            }
            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        void btSqlExec_Click(object sender, EventArgs e) {
            // Warns only when the SQL ran successfully while advanced operations are active.
            if (ExecuteSqlCmd(false) && _dbHandler.IsAdvOpActive)
                MessageBox.Show("Running an SQL command while the advanced database operations are active may produce unexpected results.\r\n" +
                    "Make sure you verify the final data by clicking the Advanced Data Operations button and then Ok after you\r\nhave finished editing your SQL command.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// With uiUpdateOnly true, the SQL is not run and only the preview and indicators refresh.
        /// If ExecSql fails, the data is rebuilt: re-selecting the current table reloads it when no
        /// advanced operations are active, and Load is used otherwise. Returns false only in that
        /// failure path.
        /// </summary>
        bool ExecuteSqlCmd(bool uiUpdateOnly) {
            bool ret = true;
            if (uiUpdateOnly || _dbHandler.ExecSql(tbSqlCmd.Text, true)) {
                UpdateDataPreview();
            } else {
                // execsql does not reset the advanced op building function
                if (!_dbHandler.IsAdvOpActive) {
                    // Called with null arguments; since the index is unchanged and no advanced
                    // operations are active, the handler reloads the table without prompting.
                    if (cbTableList.SelectedIndex >= 0)
                        cbTableList_SelectedIndexChanged(null, null);
                } else {
                    _dbHandler.Load();
                    UpdateDataPreview();
                }
                ret = false;
            }
            AdvancedOperationsActive(_dbHandler.IsAdvOpActive);
            SqlActive();
            return ret;
        }

        public void AdvancedOperationsActive(bool isSet) {
            lbAdvActive.Visible = isSet;
        }

        public void SqlActive() {
            // Shows "Active" whenever the handler reports that user SQL has been executed.
            lbSqlActive.Visible = _dbHandler.IsUserSqlExecuted;
        }

        # region InitializeComponents

        /// <summary>
        /// Builds the layout; the selection and preview groups start disabled, and Connect enables
        /// them after a successful connection.
        /// </summary>
        void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbBrowserForm));
            this.dataGrid = new System.Windows.Forms.DataGrid();
            this.lbDbServer = new System.Windows.Forms.Label();
            this.tbDbServer = new System.Windows.Forms.TextBox();
            this.btDbConnect = new System.Windows.Forms.Button();
            this.lbDbUserId = new System.Windows.Forms.Label();
            this.tbDbUserId = new System.Windows.Forms.TextBox();
            this.lbDbPasswd = new System.Windows.Forms.Label();
            this.tbDbPasswd = new System.Windows.Forms.TextBox();
            this.cbDbList = new System.Windows.Forms.ComboBox();
            this.lbDbNames = new System.Windows.Forms.Label();
            this.lbTableNames = new System.Windows.Forms.Label();
            this.cbTableList = new System.Windows.Forms.ComboBox();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lbSql = new System.Windows.Forms.Label();
            this.tbSqlCmd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbConnectionState = new System.Windows.Forms.Label();
            this.btSqlExec = new System.Windows.Forms.Button();
            this.lbTotalNofDataVectors = new System.Windows.Forms.Label();
            this.btDataOp = new System.Windows.Forms.Button();
            this.cbImportColumnNames = new System.Windows.Forms.CheckBox();
            this.lbAdvActive = new System.Windows.Forms.Label();
            this.lbDbPort = new System.Windows.Forms.Label();
            this.tbDbPort = new System.Windows.Forms.TextBox();
            this.gbDbConnection = new System.Windows.Forms.GroupBox();
            this.gbDataSelection = new System.Windows.Forms.GroupBox();
            this.lbSqlActive = new System.Windows.Forms.Label();
            this.gbDataView = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.gbDbConnection.SuspendLayout();
            this.gbDataSelection.SuspendLayout();
            this.gbDataView.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid.CaptionVisible = false;
            this.dataGrid.DataMember = "";
            this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid.Location = new System.Drawing.Point(9, 19);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowHeaderWidth = 20;
            this.dataGrid.Size = new System.Drawing.Size(525, 302);
            this.dataGrid.TabIndex = 0;
            // 
            // lbDbServer
            // 
            this.lbDbServer.AutoSize = true;
            this.lbDbServer.Location = new System.Drawing.Point(6, 23);
            this.lbDbServer.Name = "lbDbServer";
            this.lbDbServer.Size = new System.Drawing.Size(58, 13);
            this.lbDbServer.TabIndex = 11;
            this.lbDbServer.Text = "Db Server:";
            // 
            // tbDbServer
            // 
            this.tbDbServer.Location = new System.Drawing.Point(70, 20);
            this.tbDbServer.Name = "tbDbServer";
            this.tbDbServer.Size = new System.Drawing.Size(166, 20);
            this.tbDbServer.TabIndex = 0;
            // 
            // btDbConnect
            // 
            this.btDbConnect.Location = new System.Drawing.Point(347, 18);
            this.btDbConnect.Name = "btDbConnect";
            this.btDbConnect.Size = new System.Drawing.Size(75, 23);
            this.btDbConnect.TabIndex = 4;
            this.btDbConnect.Text = "Connect";
            this.btDbConnect.UseVisualStyleBackColor = true;
            this.btDbConnect.Click += new System.EventHandler(this.btDbConnect_Click);
            // 
            // lbDbUserId
            // 
            this.lbDbUserId.AutoSize = true;
            this.lbDbUserId.Location = new System.Drawing.Point(6, 49);
            this.lbDbUserId.Name = "lbDbUserId";
            this.lbDbUserId.Size = new System.Drawing.Size(44, 13);
            this.lbDbUserId.TabIndex = 12;
            this.lbDbUserId.Text = "User Id:";
            // 
            // tbDbUserId
            // 
            this.tbDbUserId.Location = new System.Drawing.Point(70, 46);
            this.tbDbUserId.Name = "tbDbUserId";
            this.tbDbUserId.Size = new System.Drawing.Size(100, 20);
            this.tbDbUserId.TabIndex = 2;
            // 
            // lbDbPasswd
            // 
            this.lbDbPasswd.AutoSize = true;
            this.lbDbPasswd.Location = new System.Drawing.Point(180, 49);
            this.lbDbPasswd.Name = "lbDbPasswd";
            this.lbDbPasswd.Size = new System.Drawing.Size(56, 13);
            this.lbDbPasswd.TabIndex = 19;
            this.lbDbPasswd.Text = "Password:";
            // 
            // tbDbPasswd
            // 
            this.tbDbPasswd.Location = new System.Drawing.Point(241, 46);
            this.tbDbPasswd.Name = "tbDbPasswd";
            this.tbDbPasswd.PasswordChar = '*';
            this.tbDbPasswd.Size = new System.Drawing.Size(100, 20);
            this.tbDbPasswd.TabIndex = 3;
            // 
            // cbDbList
            // 
            this.cbDbList.FormattingEnabled = true;
            this.cbDbList.Location = new System.Drawing.Point(70, 22);
            this.cbDbList.MinimumSize = new System.Drawing.Size(352, 0);
            this.cbDbList.Name = "cbDbList";
            this.cbDbList.Size = new System.Drawing.Size(352, 21);
            this.cbDbList.TabIndex = 0;
            this.cbDbList.SelectedIndexChanged += new System.EventHandler(this.cbDbList_SelectedIndexChanged);
            // 
            // lbDbNames
            // 
            this.lbDbNames.AutoSize = true;
            this.lbDbNames.Location = new System.Drawing.Point(6, 25);
            this.lbDbNames.Name = "lbDbNames";
            this.lbDbNames.Size = new System.Drawing.Size(61, 13);
            this.lbDbNames.TabIndex = 13;
            this.lbDbNames.Text = "Databases:";
            // 
            // lbTableNames
            // 
            this.lbTableNames.AutoSize = true;
            this.lbTableNames.Location = new System.Drawing.Point(6, 52);
            this.lbTableNames.Name = "lbTableNames";
            this.lbTableNames.Size = new System.Drawing.Size(42, 13);
            this.lbTableNames.TabIndex = 14;
            this.lbTableNames.Text = "Tables:";
            // 
            // cbTableList
            // 
            this.cbTableList.FormattingEnabled = true;
            this.cbTableList.Location = new System.Drawing.Point(70, 49);
            this.cbTableList.MinimumSize = new System.Drawing.Size(352, 0);
            this.cbTableList.Name = "cbTableList";
            this.cbTableList.Size = new System.Drawing.Size(352, 21);
            this.cbTableList.TabIndex = 1;
            this.cbTableList.SelectedIndexChanged += new System.EventHandler(this.cbTableList_SelectedIndexChanged);
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.Location = new System.Drawing.Point(398, 669);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(479, 669);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // lbSql
            // 
            this.lbSql.AutoSize = true;
            this.lbSql.Location = new System.Drawing.Point(6, 87);
            this.lbSql.Name = "lbSql";
            this.lbSql.Size = new System.Drawing.Size(53, 13);
            this.lbSql.TabIndex = 15;
            this.lbSql.Text = "Additional";
            // 
            // tbSqlCmd
            // 
            this.tbSqlCmd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSqlCmd.Location = new System.Drawing.Point(70, 87);
            this.tbSqlCmd.Multiline = true;
            this.tbSqlCmd.Name = "tbSqlCmd";
            this.tbSqlCmd.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSqlCmd.Size = new System.Drawing.Size(463, 101);
            this.tbSqlCmd.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "SQL";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Commands:";
            // 
            // lbConnectionState
            // 
            this.lbConnectionState.AutoSize = true;
            this.lbConnectionState.ForeColor = System.Drawing.Color.Green;
            this.lbConnectionState.Location = new System.Drawing.Point(68, 70);
            this.lbConnectionState.Name = "lbConnectionState";
            this.lbConnectionState.Size = new System.Drawing.Size(0, 13);
            this.lbConnectionState.TabIndex = 20;
            // 
            // btSqlExec
            // 
            this.btSqlExec.Location = new System.Drawing.Point(6, 164);
            this.btSqlExec.Name = "btSqlExec";
            this.btSqlExec.Size = new System.Drawing.Size(58, 24);
            this.btSqlExec.TabIndex = 3;
            this.btSqlExec.Text = "Execute";
            this.btSqlExec.UseVisualStyleBackColor = true;
            this.btSqlExec.Click += new System.EventHandler(this.btSqlExec_Click);
            // 
            // lbTotalNofDataVectors
            // 
            this.lbTotalNofDataVectors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTotalNofDataVectors.AutoSize = true;
            this.lbTotalNofDataVectors.Location = new System.Drawing.Point(15, 669);
            this.lbTotalNofDataVectors.Name = "lbTotalNofDataVectors";
            this.lbTotalNofDataVectors.Size = new System.Drawing.Size(27, 13);
            this.lbTotalNofDataVectors.TabIndex = 18;
            this.lbTotalNofDataVectors.Text = "N/A";
            // 
            // btDataOp
            // 
            this.btDataOp.Location = new System.Drawing.Point(70, 193);
            this.btDataOp.Name = "btDataOp";
            this.btDataOp.Size = new System.Drawing.Size(172, 24);
            this.btDataOp.TabIndex = 4;
            this.btDataOp.Text = "Advanced Database Operations";
            this.btDataOp.UseVisualStyleBackColor = true;
            this.btDataOp.Click += new System.EventHandler(this.btAdvDataOp_Click);
            // 
            // cbImportColumnNames
            // 
            this.cbImportColumnNames.AutoSize = true;
            this.cbImportColumnNames.Location = new System.Drawing.Point(297, 198);
            this.cbImportColumnNames.Name = "cbImportColumnNames";
            this.cbImportColumnNames.Size = new System.Drawing.Size(218, 17);
            this.cbImportColumnNames.TabIndex = 5;
            this.cbImportColumnNames.Text = "Import column names to parameter levels";
            this.cbImportColumnNames.UseVisualStyleBackColor = true;
            // 
            // lbAdvActive
            // 
            this.lbAdvActive.AutoSize = true;
            this.lbAdvActive.ForeColor = System.Drawing.Color.ForestGreen;
            this.lbAdvActive.Location = new System.Drawing.Point(248, 199);
            this.lbAdvActive.Name = "lbAdvActive";
            this.lbAdvActive.Size = new System.Drawing.Size(37, 13);
            this.lbAdvActive.TabIndex = 23;
            this.lbAdvActive.Text = "Active";
            this.lbAdvActive.Visible = false;
            // 
            // lbDbPort
            // 
            this.lbDbPort.AutoSize = true;
            this.lbDbPort.Location = new System.Drawing.Point(242, 23);
            this.lbDbPort.Name = "lbDbPort";
            this.lbDbPort.Size = new System.Drawing.Size(29, 13);
            this.lbDbPort.TabIndex = 24;
            this.lbDbPort.Text = "Port:";
            // 
            // tbDbPort
            // 
            this.tbDbPort.Location = new System.Drawing.Point(277, 20);
            this.tbDbPort.Name = "tbDbPort";
            this.tbDbPort.Size = new System.Drawing.Size(64, 20);
            this.tbDbPort.TabIndex = 1;
            // 
            // gbDbConnection
            // 
            this.gbDbConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDbConnection.Controls.Add(this.tbDbServer);
            this.gbDbConnection.Controls.Add(this.tbDbPort);
            this.gbDbConnection.Controls.Add(this.lbDbServer);
            this.gbDbConnection.Controls.Add(this.lbDbPort);
            this.gbDbConnection.Controls.Add(this.lbConnectionState);
            this.gbDbConnection.Controls.Add(this.btDbConnect);
            this.gbDbConnection.Controls.Add(this.lbDbUserId);
            this.gbDbConnection.Controls.Add(this.tbDbUserId);
            this.gbDbConnection.Controls.Add(this.lbDbPasswd);
            this.gbDbConnection.Controls.Add(this.tbDbPasswd);
            this.gbDbConnection.Location = new System.Drawing.Point(12, 12);
            this.gbDbConnection.Name = "gbDbConnection";
            this.gbDbConnection.Size = new System.Drawing.Size(540, 88);
            this.gbDbConnection.TabIndex = 0;
            this.gbDbConnection.TabStop = false;
            this.gbDbConnection.Text = "Database Connection";
            // 
            // gbDataSelection
            // 
            this.gbDataSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDataSelection.Controls.Add(this.lbSqlActive);
            this.gbDataSelection.Controls.Add(this.tbSqlCmd);
            this.gbDataSelection.Controls.Add(this.label2);
            this.gbDataSelection.Controls.Add(this.lbAdvActive);
            this.gbDataSelection.Controls.Add(this.cbDbList);
            this.gbDataSelection.Controls.Add(this.cbImportColumnNames);
            this.gbDataSelection.Controls.Add(this.lbDbNames);
            this.gbDataSelection.Controls.Add(this.btDataOp);
            this.gbDataSelection.Controls.Add(this.lbTableNames);
            this.gbDataSelection.Controls.Add(this.cbTableList);
            this.gbDataSelection.Controls.Add(this.btSqlExec);
            this.gbDataSelection.Controls.Add(this.lbSql);
            this.gbDataSelection.Controls.Add(this.label1);
            this.gbDataSelection.Enabled = false;
            this.gbDataSelection.Location = new System.Drawing.Point(12, 106);
            this.gbDataSelection.Name = "gbDataSelection";
            this.gbDataSelection.Size = new System.Drawing.Size(540, 224);
            this.gbDataSelection.TabIndex = 1;
            this.gbDataSelection.TabStop = false;
            this.gbDataSelection.Text = "Data Selection && Processing";
            // 
            // lbSqlActive
            // 
            this.lbSqlActive.AutoSize = true;
            this.lbSqlActive.ForeColor = System.Drawing.Color.ForestGreen;
            this.lbSqlActive.Location = new System.Drawing.Point(6, 138);
            this.lbSqlActive.Name = "lbSqlActive";
            this.lbSqlActive.Size = new System.Drawing.Size(37, 13);
            this.lbSqlActive.TabIndex = 24;
            this.lbSqlActive.Text = "Active";
            this.lbSqlActive.Visible = false;
            // 
            // gbDataView
            // 
            this.gbDataView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDataView.Controls.Add(this.dataGrid);
            this.gbDataView.Enabled = false;
            this.gbDataView.Location = new System.Drawing.Point(12, 336);
            this.gbDataView.Name = "gbDataView";
            this.gbDataView.Size = new System.Drawing.Size(542, 327);
            this.gbDataView.TabIndex = 2;
            this.gbDataView.TabStop = false;
            this.gbDataView.Text = "Data Preview";
            // 
            // DbBrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 698);
            this.Controls.Add(this.gbDataView);
            this.Controls.Add(this.gbDataSelection);
            this.Controls.Add(this.gbDbConnection);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.lbTotalNofDataVectors);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DbBrowserForm";
            this.Text = "Select Data from Database";
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.gbDbConnection.ResumeLayout(false);
            this.gbDbConnection.PerformLayout();
            this.gbDataSelection.ResumeLayout(false);
            this.gbDataSelection.PerformLayout();
            this.gbDataView.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        # endregion

        /// <summary>
        /// Needs loaded rows and a selected database. The window is given "&lt;sql&gt;" as the
        /// table name when user SQL produced the data, and the selected table otherwise.
        /// </summary>
        void btAdvDataOp_Click(object sender, EventArgs e) {
            if (_dbHandler.DtPri.Rows.Count > 0 && cbDbList.SelectedIndex >= 0) {
                // A window that is still visible is left as is, and no second one is opened.
                if (dbOperations == null || !dbOperations.Visible) {
                    dbOperations = new DbOperationsForm(ref _dbHandler, cbDbList.SelectedItem.ToString(),
                                _dbHandler.IsUserSqlExecuted ? "<sql>" : cbTableList.SelectedItem.ToString());
                    dbOperations.Owner = this;
                    dbOperations.Show();
                }
            } else {
                MessageBox.Show("No data was selected. Please, try again.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

    }
}
