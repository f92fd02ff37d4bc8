/*
 * Lets the user pick, from a MySQL database and table, the columns that one effective column of a
 * DbSetting points to: a target column, a parameter name column and an optional additional info
 * column. The constructor clones the setting, fills the database list and preselects any saved
 * database and table, whose selection handlers load table names and then the table rows into the
 * grid. The Set buttons read the grid's current column and the Remove buttons clear choices in a
 * cascade. Ok validates the choices before writing the edited item back and notifying the owning
 * form.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using Data_Mediator;

namespace SOM_Analyzer
{
	public class DbEffectiveColumnForm : Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Releases the designer container when disposing, then lets the base Form release its own
		/// resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// LAYOUT CONTROLS
        private Button btSetPrmNameCol;
		private Button btSetTargetCol;
		private DataGrid dataGridDependency;
		private Label label10;
		private Label label9;
		private ComboBox cbDbList;
		private Label lbDbNames;
		private Label lbTableNames;
		private ComboBox cbTableList;
		private GroupBox groupBox1;
		private Button btOk;
		private Button btCancel;
		private Label lbTotalNofDataVectors;
		private Label lbPrmNameCol;
		private Label lbTargetCol;
		private Button btSetAddPrmInfoCol;
		private Label lbAddPrmInfoCol;
		private Button btRemoveAddPrmInfoCol;
		private Button btRemovePrmNameCol;
		private Button btRemoveTargetCol;
		private Label lbTargetColPass;
		private TextBox tbTargetCols;
		private Label lbTargetColsRequiredTitle;

		// MySQL HANDLE
		private DbHandler _dbHandler;

		/// <summary>
		/// The caller's setting, written only in btOk_Click and only at _index.
		/// </summary>
		private DbSetting _dbSettingMain;
		/// <summary>
		/// Clone that every Set and Remove handler edits; its item reaches _dbSettingMain only
		/// through Ok.
		/// </summary>
		private DbSetting _dbSetting;
		/// <summary>
		/// Position of the edited item in effectiveColumns; each handler casts the entry there to
		/// EffectiveColumnItem.
		/// </summary>
		private int _index;

        /// <summary>
        /// Set in the constructor when any constant column has requireOnTarget; it turns on the
        /// required-column check at table selection and at Ok.
        /// </summary>
        private bool targetColsRequired;

		/// <summary>
		/// Set and Remove buttons start disabled and the status labels start at "N/A"; the
		/// constructor and table selection enable or fill them. btOk_Click compares the labels
		/// against "N/A", so that text matters.
		/// </summary>
		private void InitializeComponent()
		{
            this.btSetPrmNameCol = new System.Windows.Forms.Button();
            this.btSetTargetCol = new System.Windows.Forms.Button();
            this.dataGridDependency = new System.Windows.Forms.DataGrid();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cbDbList = new System.Windows.Forms.ComboBox();
            this.lbDbNames = new System.Windows.Forms.Label();
            this.lbTableNames = new System.Windows.Forms.Label();
            this.cbTableList = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbTargetColPass = new System.Windows.Forms.Label();
            this.tbTargetCols = new System.Windows.Forms.TextBox();
            this.lbTargetColsRequiredTitle = new System.Windows.Forms.Label();
            this.btRemoveAddPrmInfoCol = new System.Windows.Forms.Button();
            this.btRemovePrmNameCol = new System.Windows.Forms.Button();
            this.btRemoveTargetCol = new System.Windows.Forms.Button();
            this.lbAddPrmInfoCol = new System.Windows.Forms.Label();
            this.btSetAddPrmInfoCol = new System.Windows.Forms.Button();
            this.lbPrmNameCol = new System.Windows.Forms.Label();
            this.lbTargetCol = new System.Windows.Forms.Label();
            this.lbTotalNofDataVectors = new System.Windows.Forms.Label();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDependency)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSetPrmNameCol
            // 
            this.btSetPrmNameCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSetPrmNameCol.Enabled = false;
            this.btSetPrmNameCol.Location = new System.Drawing.Point(73, 487);
            this.btSetPrmNameCol.Name = "btSetPrmNameCol";
            this.btSetPrmNameCol.Size = new System.Drawing.Size(169, 23);
            this.btSetPrmNameCol.TabIndex = 36;
            this.btSetPrmNameCol.Text = "Set Parameter Name Column";
            this.btSetPrmNameCol.UseVisualStyleBackColor = true;
            this.btSetPrmNameCol.Click += new System.EventHandler(this.btSetPrmNameCol_Click);
            // 
            // btSetTargetCol
            // 
            this.btSetTargetCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSetTargetCol.Enabled = false;
            this.btSetTargetCol.Location = new System.Drawing.Point(73, 458);
            this.btSetTargetCol.Name = "btSetTargetCol";
            this.btSetTargetCol.Size = new System.Drawing.Size(169, 23);
            this.btSetTargetCol.TabIndex = 35;
            this.btSetTargetCol.Text = "Set Target Column";
            this.btSetTargetCol.UseVisualStyleBackColor = true;
            this.btSetTargetCol.Click += new System.EventHandler(this.btSetTargetCol_Click);
            // 
            // dataGridDependency
            // 
            this.dataGridDependency.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridDependency.CaptionVisible = false;
            this.dataGridDependency.DataMember = "";
            this.dataGridDependency.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridDependency.Location = new System.Drawing.Point(9, 126);
            this.dataGridDependency.Name = "dataGridDependency";
            this.dataGridDependency.ReadOnly = true;
            this.dataGridDependency.RowHeaderWidth = 20;
            this.dataGridDependency.Size = new System.Drawing.Size(528, 268);
            this.dataGridDependency.TabIndex = 30;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 103);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(288, 13);
            this.label10.TabIndex = 34;
            this.label10.Text = "Set the target column and column describing the parameter:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(249, 13);
            this.label9.TabIndex = 33;
            this.label9.Text = "Select datatable that the selected column points to:";
            // 
            // cbDbList
            // 
            this.cbDbList.FormattingEnabled = true;
            this.cbDbList.Location = new System.Drawing.Point(72, 39);
            this.cbDbList.MinimumSize = new System.Drawing.Size(352, 0);
            this.cbDbList.Name = "cbDbList";
            this.cbDbList.Size = new System.Drawing.Size(352, 21);
            this.cbDbList.TabIndex = 28;
            this.cbDbList.SelectedIndexChanged += new System.EventHandler(this.cbDbList_SelectedIndexChanged);
            // 
            // lbDbNames
            // 
            this.lbDbNames.AutoSize = true;
            this.lbDbNames.Location = new System.Drawing.Point(6, 42);
            this.lbDbNames.Name = "lbDbNames";
            this.lbDbNames.Size = new System.Drawing.Size(61, 13);
            this.lbDbNames.TabIndex = 31;
            this.lbDbNames.Text = "Databases:";
            // 
            // lbTableNames
            // 
            this.lbTableNames.AutoSize = true;
            this.lbTableNames.Location = new System.Drawing.Point(6, 68);
            this.lbTableNames.Name = "lbTableNames";
            this.lbTableNames.Size = new System.Drawing.Size(42, 13);
            this.lbTableNames.TabIndex = 32;
            this.lbTableNames.Text = "Tables:";
            // 
            // cbTableList
            // 
            this.cbTableList.FormattingEnabled = true;
            this.cbTableList.Location = new System.Drawing.Point(72, 65);
            this.cbTableList.MinimumSize = new System.Drawing.Size(352, 0);
            this.cbTableList.Name = "cbTableList";
            this.cbTableList.Size = new System.Drawing.Size(352, 21);
            this.cbTableList.TabIndex = 29;
            this.cbTableList.SelectedIndexChanged += new System.EventHandler(this.cbTableList_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lbTargetColPass);
            this.groupBox1.Controls.Add(this.tbTargetCols);
            this.groupBox1.Controls.Add(this.lbTargetColsRequiredTitle);
            this.groupBox1.Controls.Add(this.btRemoveAddPrmInfoCol);
            this.groupBox1.Controls.Add(this.btRemovePrmNameCol);
            this.groupBox1.Controls.Add(this.btRemoveTargetCol);
            this.groupBox1.Controls.Add(this.lbAddPrmInfoCol);
            this.groupBox1.Controls.Add(this.btSetAddPrmInfoCol);
            this.groupBox1.Controls.Add(this.lbPrmNameCol);
            this.groupBox1.Controls.Add(this.lbTargetCol);
            this.groupBox1.Controls.Add(this.lbTotalNofDataVectors);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.btSetPrmNameCol);
            this.groupBox1.Controls.Add(this.cbTableList);
            this.groupBox1.Controls.Add(this.btSetTargetCol);
            this.groupBox1.Controls.Add(this.lbTableNames);
            this.groupBox1.Controls.Add(this.dataGridDependency);
            this.groupBox1.Controls.Add(this.lbDbNames);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.cbDbList);
            this.groupBox1.Location = new System.Drawing.Point(7, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(543, 552);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Dependency Settings";
            // 
            // lbTargetColPass
            // 
            this.lbTargetColPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTargetColPass.AutoSize = true;
            this.lbTargetColPass.ForeColor = System.Drawing.Color.Maroon;
            this.lbTargetColPass.Location = new System.Drawing.Point(386, 426);
            this.lbTargetColPass.Name = "lbTargetColPass";
            this.lbTargetColPass.Size = new System.Drawing.Size(54, 13);
            this.lbTargetColPass.TabIndex = 49;
            this.lbTargetColPass.Text = "Not found";
            // 
            // tbTargetCols
            // 
            this.tbTargetCols.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbTargetCols.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTargetCols.Location = new System.Drawing.Point(136, 417);
            this.tbTargetCols.Multiline = true;
            this.tbTargetCols.Name = "tbTargetCols";
            this.tbTargetCols.ReadOnly = true;
            this.tbTargetCols.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTargetCols.Size = new System.Drawing.Size(244, 33);
            this.tbTargetCols.TabIndex = 48;
            this.tbTargetCols.WordWrap = false;
            // 
            // lbTargetColsRequiredTitle
            // 
            this.lbTargetColsRequiredTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTargetColsRequiredTitle.AutoSize = true;
            this.lbTargetColsRequiredTitle.Location = new System.Drawing.Point(6, 426);
            this.lbTargetColsRequiredTitle.Name = "lbTargetColsRequiredTitle";
            this.lbTargetColsRequiredTitle.Size = new System.Drawing.Size(124, 13);
            this.lbTargetColsRequiredTitle.TabIndex = 47;
            this.lbTargetColsRequiredTitle.Text = "Target columns required:";
            // 
            // btRemoveAddPrmInfoCol
            // 
            this.btRemoveAddPrmInfoCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRemoveAddPrmInfoCol.Enabled = false;
            this.btRemoveAddPrmInfoCol.Location = new System.Drawing.Point(9, 516);
            this.btRemoveAddPrmInfoCol.Name = "btRemoveAddPrmInfoCol";
            this.btRemoveAddPrmInfoCol.Size = new System.Drawing.Size(58, 23);
            this.btRemoveAddPrmInfoCol.TabIndex = 46;
            this.btRemoveAddPrmInfoCol.Text = "Remove";
            this.btRemoveAddPrmInfoCol.UseVisualStyleBackColor = true;
            this.btRemoveAddPrmInfoCol.Click += new System.EventHandler(this.btRemoveAddPrmInfoCol_Click);
            // 
            // btRemovePrmNameCol
            // 
            this.btRemovePrmNameCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRemovePrmNameCol.Enabled = false;
            this.btRemovePrmNameCol.Location = new System.Drawing.Point(9, 487);
            this.btRemovePrmNameCol.Name = "btRemovePrmNameCol";
            this.btRemovePrmNameCol.Size = new System.Drawing.Size(58, 23);
            this.btRemovePrmNameCol.TabIndex = 45;
            this.btRemovePrmNameCol.Text = "Remove";
            this.btRemovePrmNameCol.UseVisualStyleBackColor = true;
            this.btRemovePrmNameCol.Click += new System.EventHandler(this.btRemovePrmNameCol_Click);
            // 
            // btRemoveTargetCol
            // 
            this.btRemoveTargetCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRemoveTargetCol.Enabled = false;
            this.btRemoveTargetCol.Location = new System.Drawing.Point(9, 458);
            this.btRemoveTargetCol.Name = "btRemoveTargetCol";
            this.btRemoveTargetCol.Size = new System.Drawing.Size(58, 23);
            this.btRemoveTargetCol.TabIndex = 44;
            this.btRemoveTargetCol.Text = "Remove";
            this.btRemoveTargetCol.UseVisualStyleBackColor = true;
            this.btRemoveTargetCol.Click += new System.EventHandler(this.btRemoveTargetCol_Click);
            // 
            // lbAddPrmInfoCol
            // 
            this.lbAddPrmInfoCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbAddPrmInfoCol.AutoSize = true;
            this.lbAddPrmInfoCol.ForeColor = System.Drawing.Color.Maroon;
            this.lbAddPrmInfoCol.Location = new System.Drawing.Point(248, 521);
            this.lbAddPrmInfoCol.Name = "lbAddPrmInfoCol";
            this.lbAddPrmInfoCol.Size = new System.Drawing.Size(27, 13);
            this.lbAddPrmInfoCol.TabIndex = 43;
            this.lbAddPrmInfoCol.Text = "N/A";
            // 
            // btSetAddPrmInfoCol
            // 
            this.btSetAddPrmInfoCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSetAddPrmInfoCol.Enabled = false;
            this.btSetAddPrmInfoCol.Location = new System.Drawing.Point(73, 516);
            this.btSetAddPrmInfoCol.Name = "btSetAddPrmInfoCol";
            this.btSetAddPrmInfoCol.Size = new System.Drawing.Size(169, 23);
            this.btSetAddPrmInfoCol.TabIndex = 42;
            this.btSetAddPrmInfoCol.Text = "Set Additional Prm Info Column";
            this.btSetAddPrmInfoCol.UseVisualStyleBackColor = true;
            this.btSetAddPrmInfoCol.Click += new System.EventHandler(this.btSetAddPrmInfoCol_Click);
            // 
            // lbPrmNameCol
            // 
            this.lbPrmNameCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbPrmNameCol.AutoSize = true;
            this.lbPrmNameCol.ForeColor = System.Drawing.Color.Maroon;
            this.lbPrmNameCol.Location = new System.Drawing.Point(248, 492);
            this.lbPrmNameCol.Name = "lbPrmNameCol";
            this.lbPrmNameCol.Size = new System.Drawing.Size(27, 13);
            this.lbPrmNameCol.TabIndex = 41;
            this.lbPrmNameCol.Text = "N/A";
            // 
            // lbTargetCol
            // 
            this.lbTargetCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTargetCol.AutoSize = true;
            this.lbTargetCol.ForeColor = System.Drawing.Color.Maroon;
            this.lbTargetCol.Location = new System.Drawing.Point(248, 463);
            this.lbTargetCol.Name = "lbTargetCol";
            this.lbTargetCol.Size = new System.Drawing.Size(27, 13);
            this.lbTargetCol.TabIndex = 40;
            this.lbTargetCol.Text = "N/A";
            // 
            // lbTotalNofDataVectors
            // 
            this.lbTotalNofDataVectors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTotalNofDataVectors.AutoSize = true;
            this.lbTotalNofDataVectors.Location = new System.Drawing.Point(6, 397);
            this.lbTotalNofDataVectors.Name = "lbTotalNofDataVectors";
            this.lbTotalNofDataVectors.Size = new System.Drawing.Size(27, 13);
            this.lbTotalNofDataVectors.TabIndex = 39;
            this.lbTotalNofDataVectors.Text = "N/A";
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.Location = new System.Drawing.Point(389, 570);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 38;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(470, 570);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 39;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // DbEffectiveColumnForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 605);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.groupBox1);
            this.Name = "DbEffectiveColumnForm";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDependency)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}

		public DbEffectiveColumnForm(DbHandler dbHandler, ref DbSetting dbSetting, int index) : base()
		{
			_dbHandler = dbHandler;
			_dbSettingMain = dbSetting;
			_dbSetting = (DbSetting)dbSetting.Clone();
			_index = index;

			InitializeComponent();
			lbTotalNofDataVectors.Text = "";
			Text = "Data Dependency Target for " + ((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).name;
        	GetDatabases();

            // determine target column requirements
            tbTargetCols.Text = "";
            // Lists each constant column that must exist in the target table, one per line; two
            // required columns a and b give "a\r\nb\r\n".
            for (int i = 0; i < _dbSetting.constantColumns.Count; i++)
            {
                if (((ConstantColumnItem)_dbSetting.constantColumns[i]).requireOnTarget == true)
                {
                    tbTargetCols.Text += ((ConstantColumnItem)_dbSetting.constantColumns[i]).name + "\r\n";
                    targetColsRequired = true;
                }
            }
            // With no requirements the pass labels are greyed out and the required-column checks
            // at table selection and Ok are skipped.
            if (!targetColsRequired)
            {
                lbTargetColsRequiredTitle.Enabled = lbTargetColPass.Enabled = false;
                lbTargetColPass.Text = "Not valid";
            }

            // set already assigned columns
            if (((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).dbName != "")
                cbDbList.SelectedItem = ((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).dbName;
            else cbDbList.SelectedItem = _dbSetting.dbName;

            // Runs after the database selection so cbTableList has already been filled by that
            // handler; setting SelectedItem raises SelectedIndexChanged, which loads the table
            // into the grid.
            if (((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).tableName != "")
                cbTableList.SelectedItem = ((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).tableName;
            else cbTableList.Text = "<Select>";

			EffectiveColumnItem eci = (EffectiveColumnItem)_dbSetting.effectiveColumns[_index];

			// The parameter name column is shown only when a target column is saved.
			if (eci.targetCol != "")
			{
				lbTargetCol.Text = eci.targetCol;
				lbTargetCol.ForeColor = Color.Green;
				lbPrmNameCol.Text = eci.targetPrmNameCol;
				lbPrmNameCol.ForeColor = Color.Green;
				btRemoveTargetCol.Enabled = btRemovePrmNameCol.Enabled = true;
			}

			if (eci.targetAddPrmInfoCol != "")
			{
				lbAddPrmInfoCol.Text = eci.targetAddPrmInfoCol;
				lbAddPrmInfoCol.ForeColor = Color.Green;
				btRemoveAddPrmInfoCol.Enabled = true;
			}
		}

		/// <summary>
		/// Closes without writing anything into _dbSettingMain.
		/// </summary>
		private void btCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btOk_Click(object sender, EventArgs e)
		{
			// make all neccessary checks
			if (((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).targetCol == "" ||
				((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).targetPrmNameCol == "")
			{
				MessageBox.Show("To set a data dependency target, you must specify both target column and parameter name column.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// Checks the label names against the currently loaded DtSec. If column x was set and a
			// table without x was loaded afterwards, Ok stops here.
			if ( (lbTargetCol.Text != "N/A" && !_dbHandler.DtSec.Columns.Contains(lbTargetCol.Text)) ||
				 (lbPrmNameCol.Text != "N/A" && !_dbHandler.DtSec.Columns.Contains(lbPrmNameCol.Text)) ||
				 (lbAddPrmInfoCol.Text != "N/A" && !_dbHandler.DtSec.Columns.Contains(lbAddPrmInfoCol.Text)) )
			{
				MessageBox.Show("The columns you are trying to set cannot be found in the selected datatable.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

            // Green is set only by cbTableList_SelectedIndexChanged, and only when every required
            // column exists in the loaded table.
            if (targetColsRequired && lbTargetColPass.ForeColor != Color.Green)
            {
                MessageBox.Show("The required target columns were not found. Modify the requirements or try selecting another datatable.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // A name is taken only when an item is selected; otherwise the value already in the
            // item is kept.
            if (cbDbList.SelectedIndex >= 0)
                ((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).dbName = cbDbList.SelectedItem.ToString();
            if (cbTableList.SelectedIndex >= 0)
				((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).tableName = cbTableList.SelectedItem.ToString();

			// Copies the edited item into the caller's setting at the same index.
			_dbSettingMain.effectiveColumns[_index] = _dbSetting.effectiveColumns[_index];
			// Hides first, then tells the owner, cast to DbOperationsForm, that the dependency at
			// _index is finished, then closes.
			Hide();
			((DbOperationsForm)Owner).SetDataDependencyFinished(_index, true);
			Close();
		}

        /// <summary>
        /// Fills cbDbList from SHOW DATABASES on the secondary connection, one name per row from
        /// column 0. It returns false and shows the MySQL error on failure. The reader is closed in
        /// every case so the connection can run its next command.
        /// </summary>
        private bool GetDatabases()
        {
            MySqlDataReader myReader = null;
            bool success = true;

            MySqlCommand myCommand = new MySqlCommand("SHOW DATABASES", _dbHandler.ConnectionHandleSec);

            try
            {
                myReader = myCommand.ExecuteReader();
                cbDbList.Items.Clear();
                while (myReader.Read())
                    cbDbList.Items.Add(myReader.GetString(0));
            }
            catch (MySqlException e)
            {
                success = false;

                MessageBox.Show("Failed to populate database list: " + e.Message, "Bummer!",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                if (myReader != null)
                    myReader.Close();
            }

            return success;
        }

        private void cbDbList_SelectedIndexChanged(object sender, EventArgs e)
        {
            MySqlDataReader myReader = null;

            // Switches the secondary connection's current database so SHOW TABLES and the later
            // SELECT run against it.
            _dbHandler.ConnectionHandleSec.ChangeDatabase(cbDbList.SelectedItem.ToString());
            MySqlCommand myCommand = new MySqlCommand("SHOW TABLES", _dbHandler.ConnectionHandleSec);

            try
            {
                myReader = myCommand.ExecuteReader();
                // Resets the table list, grid and row count so nothing from the previous database
                // stays visible.
                cbTableList.Items.Clear();
                cbTableList.Text = "<Select>";
                dataGridDependency.DataSource = null;
                lbTotalNofDataVectors.Text = "";
                while (myReader.Read())
                    cbTableList.Items.Add(myReader.GetString(0));
            }
            catch (MySqlException ex)
            {
                MessageBox.Show("Failed to populate table list: " + ex.Message, "Bummer!",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                if (myReader != null)
                    myReader.Close();
            }
        }

        private void cbTableList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Backticks in the table name are doubled so the name stays one quoted identifier. The
            // grid, row count and column checks below all read _dbHandler.DtSec after this call.
            _dbHandler.FillDirect("SELECT * FROM `" + cbTableList.SelectedItem.ToString().Replace("`", "``") + "`", false);
            dataGridDependency.DataSource = new DataView(_dbHandler.DtSec);
            // For example, "120 data rows found with dimension 5".
            lbTotalNofDataVectors.Text = _dbHandler.DtSec.Rows.Count + " data rows found with dimension " + _dbHandler.DtSec.Columns.Count;
            Cursor.Current = Cursors.Default;

            // determine target column requirements
            bool targetColsFulfilled = true;

            if (targetColsRequired)
            {
                int i;
                // Stops at the first required column the loaded table lacks. With three constant
                // columns where the second is required and absent, i ends at 1, not 3, so the
                // result is Not found. If nothing is missing, the loop ends with i equal to Count.
                for (i = 0; i < _dbSetting.constantColumns.Count; i++)
                    if (((ConstantColumnItem)_dbSetting.constantColumns[i]).requireOnTarget == true &&
                        !_dbHandler.DtSec.Columns.Contains(((ConstantColumnItem)_dbSetting.constantColumns[i]).name))
                            break;

                // if anything is missing
                if (i != _dbSetting.constantColumns.Count)
                {
                    lbTargetColPass.ForeColor = Color.Maroon;
                    lbTargetColPass.Text = "Not found";
                    targetColsFulfilled = false;
                }
                else
                {
                    lbTargetColPass.ForeColor = Color.Green;
                    lbTargetColPass.Text = "Found!";
                }
            }

            // enable buttons
            btSetTargetCol.Enabled = btSetPrmNameCol.Enabled = btSetAddPrmInfoCol.Enabled =
                _dbHandler.DtSec.Rows.Count > 0 && targetColsFulfilled;
        }

		
		private void btSetTargetCol_Click(object sender, EventArgs e)
		{
			// Takes the column of the grid's current cell and stores its name in both the item and
			// the label. The column number indexes DtSec.Columns because the grid shows a DataView
			// over that table.
			lbTargetCol.Text = ((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).targetCol = _dbHandler.DtSec.Columns[dataGridDependency.CurrentCell.ColumnNumber].ColumnName;
			lbTargetCol.ForeColor = Color.Green;
			btRemoveTargetCol.Enabled = true;
		}

		private void btSetPrmNameCol_Click(object sender, EventArgs e)
		{
			lbPrmNameCol.Text = ((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).targetPrmNameCol = _dbHandler.DtSec.Columns[dataGridDependency.CurrentCell.ColumnNumber].ColumnName;
			lbPrmNameCol.ForeColor = Color.Green;
			btRemovePrmNameCol.Enabled = true;
		}

		private void btSetAddPrmInfoCol_Click(object sender, EventArgs e)
		{
			lbAddPrmInfoCol.Text = ((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).targetAddPrmInfoCol = _dbHandler.DtSec.Columns[dataGridDependency.CurrentCell.ColumnNumber].ColumnName;
			lbAddPrmInfoCol.ForeColor = Color.Green;
			btRemoveAddPrmInfoCol.Enabled = true;
		}

		/// <summary>
		/// Clearing the target also clears the parameter name column and, through that, the
		/// additional info column, so all three end at "" and "N/A".
		/// </summary>
		private void btRemoveTargetCol_Click(object sender, EventArgs e)
		{
			((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).targetCol = "";
			lbTargetCol.Text = "N/A";
			lbTargetCol.ForeColor = Color.Maroon;
			btRemoveTargetCol.Enabled = false;
			btRemovePrmNameCol_Click(null, null);
		}

		/// <summary>
		/// Clearing the parameter name column also clears the additional info column.
		/// </summary>
		private void btRemovePrmNameCol_Click(object sender, EventArgs e)
		{
			((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).targetPrmNameCol = "";
			lbPrmNameCol.Text = "N/A";
			lbPrmNameCol.ForeColor = Color.Maroon;
			btRemovePrmNameCol.Enabled = false;
			btRemoveAddPrmInfoCol_Click(null, null);
		}

		/// <summary>
		/// Last link of the remove chain; it touches only the additional info column.
		/// </summary>
		private void btRemoveAddPrmInfoCol_Click(object sender, EventArgs e)
		{
			((EffectiveColumnItem)_dbSetting.effectiveColumns[_index]).targetAddPrmInfoCol = "";
			lbAddPrmInfoCol.Text = "N/A";
			lbAddPrmInfoCol.ForeColor = Color.Maroon;
			btRemoveAddPrmInfoCol.Enabled = false;
		}
	}
}
