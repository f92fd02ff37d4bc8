/*
 * Lets the user set how a database table is processed: columns are tagged as unique, constant or
 * effective, effective columns can get a data dependency and selection criteria, and columns and
 * row ranges can be filtered. Every edit goes to a clone of the caller's DbHandler. RefreshAllData
 * reprocesses that clone, rebuilds the column filter and row counts through BuildFilter, and
 * redraws both grids. The tree on the left mirrors the settings lists by position, and selecting a
 * tree node loads that item's values into the detailed settings tab. OK copies the clone's
 * advanced settings back to the caller's handler and reprocesses it, while Cancel or closing the
 * window only rebuilds the caller's advanced info when its advanced processing is on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Data_Mediator;

namespace SOM_Analyzer {
	public class DbOperationsForm : Form {
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Button btOk;
		private System.Windows.Forms.CheckedListBox clbDbColumnFilter;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox gbHowToProcess;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox gbDataPreviewAndInfo;
		private System.Windows.Forms.Label lbProcDim;
		private System.Windows.Forms.Label lbOrigDim;
		private System.Windows.Forms.DataGrid dataGridPri;
		private System.Windows.Forms.Button btAddUniqueCol;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btAddConstantCol;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btAddEffectiveCol;
		private System.Windows.Forms.Label lbAdvProcessingStatus;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox gbDetailedSettings;
		private System.Windows.Forms.TabControl tabDetailedSettings;
		private System.Windows.Forms.TabPage tabConstantCol;
		private System.Windows.Forms.Button btDeleteItem;
		private System.Windows.Forms.TreeView tvDataProp;
		private System.Windows.Forms.TextBox tbConstColValue;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TabPage tabEffectiveCol;
		private System.Windows.Forms.NumericUpDown nudMaxEffColDim;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.DataGrid dataGridPrev;
		private System.Windows.Forms.TextBox tbAdvSqlCmd;
		private System.Windows.Forms.Button btExecSql;
		private System.Windows.Forms.TabPage tabUniqueCol;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.RadioButton rbSortDesc;
		private System.Windows.Forms.RadioButton rbSortAsc;
		private System.Windows.Forms.CheckBox cbAdvProcEnabled;
		private System.Windows.Forms.Button btMoveItemUp;
		private System.Windows.Forms.Button btMoveItemDown;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox cbAllowManualOverride;
		private System.Windows.Forms.Button btAddDataDepedencyCol;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TabPage tabDataDependency;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button btRemoveDataDependency;
		private System.Windows.Forms.Button btSetDataDependency;
		private System.Windows.Forms.Label lbDdTargetCol;
		private System.Windows.Forms.Label lbDdPrmNameCol;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label lbDdStatus;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label lbProcRowCount;
		private System.Windows.Forms.Label lbDdAddPrmInfoCol;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lbOrigRowCount;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.TextBox tbOpStatus;
		private System.Windows.Forms.TabPage tabJoinArithmetics;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.CheckBox cbUseColumnNumbering;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox cbFilterEmptyRows;
		private System.Windows.Forms.CheckBox cbFilterIncompleteRows;
		private System.Windows.Forms.GroupBox gbRowFormation;
		private System.Windows.Forms.RadioButton rbRowFormationNormalWithoutJoin;
		private System.Windows.Forms.RadioButton rbRowFormationMaximize;
		private System.Windows.Forms.CheckBox cbRequireOnTarget;
		private System.Windows.Forms.RadioButton rbRowFormationEnforce;
		private System.Windows.Forms.RadioButton rbRowFormationNormalWithJoin;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.CheckBox cbReplaceMissingComponents;
		private System.Windows.Forms.TextBox tbReplaceMissingComponentsWith;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.RadioButton rbIndexTableBuildOptimal;
		private System.Windows.Forms.RadioButton rbIndexTableBuildIncremental;
		private System.Windows.Forms.RadioButton rbIndexTableBuildImported;
		private System.Windows.Forms.RadioButton rbIndexTableBuildCustom;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox tbEndRow;
		private System.Windows.Forms.TextBox tbStartRow;
		private System.Windows.Forms.CheckBox cbEnableUIUpdate;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button btRemoveDataSelectionCriteria;
		private System.Windows.Forms.Button btSetDataSelectionCriteria;
		private System.Windows.Forms.Label lbDsStatus;
		private System.Windows.Forms.Label lbNofDataContexts;
		private System.Windows.Forms.Label lbNofGeneralRules;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		#region Class specific variables

		/// <summary>
		/// The caller's handler. OK copies the settings into it; Cancel only rebuilds its advanced
		/// info.
		/// </summary>
		private DbHandler _dbHandlerMain;
		/// <summary>
		/// Working copy cloned from _dbHandlerMain in the constructor; every edit and every refresh
		/// in this form acts on it.
		/// </summary>
		private DbHandler _dbHandler;
		/// <summary>
		/// Rebuilt from scratch by each UpdateDataPreview call and bound to the preview grid
		/// through a DataView.
		/// </summary>
		private DataTable previewData;
		/// <summary>
		/// Caps both the rows copied into the preview and the row count shown in the preview group
		/// title.
		/// </summary>
		private const int MaxPreviewRows = 1000;
		/// <summary>
		/// While false, control change handlers still store their values in the settings but skip
		/// RefreshAllData; it is set false while values are loaded into controls by code.
		/// </summary>
		private bool allowDataRefresh = true;
		/// <summary>
		/// Deferred-refresh state used while UI updates are off: -1 lets the next refresh run in
		/// full, 0 means updates were just switched off with nothing pending, 1 means at least one
		/// refresh was skipped. E.g. uncheck the box (0), change a setting (refresh skipped, now
		/// 1), re-check the box: the pending refresh runs.
		/// </summary>
		private int pastUIUpdate = -1;
		/// <summary>
		/// True only while AfterSelect switches the tab page itself, so the Deselecting handler
		/// lets that change through.
		/// </summary>
		private bool allowTabPageChange;
		/// <summary>
		/// Remembers the delete button's state across disabling and re-enabling advanced
		/// processing.
		/// </summary>
		private bool wasDeleteEnabled;

		/// <summary>
		/// Kept so that at most one of each dialog is shown at a time; a new one is created only
		/// when none exists or the previous one is hidden.
		/// </summary>
		private DbEffectiveColumnForm dbEffColumn;
		private DataSelectionForm dataSelectionForm;
		#endregion

		#region Constructors and destructor
		/// <summary>
		/// The caller's handler is stored and cloned; the database and table names are applied to
		/// the clone only.
		/// </summary>
		public DbOperationsForm(ref DbHandler dbHandler, string dbName, string dbTable)
		{
			//Save the DbHandler object given to the constructor
			_dbHandlerMain = dbHandler;
			//Set the working DbHandler to a clone of the DbHandler given to the constructor
			_dbHandler = (DbHandler) _dbHandlerMain.Clone();
			//Set project name and table name
			_dbHandler._dbSetting.dbName = dbName;
			_dbHandler._dbSetting.tableName = dbTable;
			//Initialize form
			InitializeComponent();
			//Expand settings tree
			tvDataProp.Nodes[0].Text = dbName + ":" + dbTable;
			// Tree layout: root (level 0), three category nodes for unique, constant and effective
			// columns (level 1), one node per column item (level 2), an effective column's source
			// column (level 3) and its children (level 4). Child order must match the order of the
			// settings lists, because the handlers index those lists with TreeNode.Index.
			foreach(UniqueColumnItem item in _dbHandler._dbSetting.uniqueColumns)
				tvDataProp.Nodes[0].Nodes[0].Nodes.Add(item.name);
			tvDataProp.Nodes[0].Nodes[0].Expand();
			tvDataProp.Nodes[0].Nodes[0].EnsureVisible();
			foreach(ConstantColumnItem item in _dbHandler._dbSetting.constantColumns)
				tvDataProp.Nodes[0].Nodes[1].Nodes.Add(item.name);
			tvDataProp.Nodes[0].Nodes[1].Expand();
			tvDataProp.Nodes[0].Nodes[1].EnsureVisible();
			foreach(EffectiveColumnItem item in _dbHandler._dbSetting.effectiveColumns) {
				tvDataProp.Nodes[0].Nodes[2].Nodes.Add(item.name);
				// Only effective columns that have a data dependency source get a level-3 child.
				if(item.sourceCol != "")
					tvDataProp.Nodes[0].Nodes[2].LastNode.Nodes.Add(item.sourceCol);
			}
			tvDataProp.Nodes[0].Nodes[2].Expand();
			tvDataProp.Nodes[0].Nodes[2].EnsureVisible();
			//Set the status of the checkbox used to enable advanced data processing
			cbAdvProcEnabled.Checked = _dbHandler._dbSetting.isAdvProcessingEnabled;
			//If the setting is at least minimally adaquate, enable the detailed settings tab (see 'CheckIfDetailedSettingsEnabled()')
			CheckIfDetailedSettingsEnabled();
			//Check the status of the setting used for advanced data processing and disable it if the necessities.
			//are not met (this is just a reminder, as the user need to do nothing about it).
			CheckAdvProcessingStatus();
			//Process the data using the given dbhandler as a bases and populate filters
			RefreshAllData(false, true, true);
			//Set the status of the checkboxes and radiobuttons used to display the options
			cbAllowManualOverride.Checked = _dbHandler._dbSetting.allowManualOverride;
			// Suppresses refreshes while stored values are pushed into the checkboxes and radio
			// buttons below; their CheckedChanged handlers still copy the values back into the
			// settings.
			allowDataRefresh = false;
			cbFilterIncompleteRows.Checked = _dbHandler._dbSetting.filterIncompleteRows;
			cbFilterEmptyRows.Checked = _dbHandler._dbSetting.filterEmptyRows;
			// Only the two options without join can be checked here; for any other value this code
			// checks no row-formation button.
			switch(_dbHandler._dbSetting.rowFormation) {
				case AdvOpRowFormation.NormalWithoutJoin: rbRowFormationNormalWithoutJoin.Checked = true; break;
				case AdvOpRowFormation.MaximizeWithoutJoin: rbRowFormationMaximize.Checked = true; break;
				default: break;
			}
			// Shows the stored row range in the start and end boxes, coloured by validity.
			ValidateRowRangeSettings();
			allowDataRefresh = true;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the controls and the fixed three-category tree under a root that the constructor
		/// renames, and wires every event handler used below; several controls start disabled and
		/// are enabled later by the handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Unique Columns");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Constant Columns");
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Effective Columns");
			System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("datatable", new System.Windows.Forms.TreeNode[] {
				treeNode1,
				treeNode2,
				treeNode3});
			btCancel = new System.Windows.Forms.Button();
			btOk = new System.Windows.Forms.Button();
			clbDbColumnFilter = new System.Windows.Forms.CheckedListBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			tbEndRow = new System.Windows.Forms.TextBox();
			tbStartRow = new System.Windows.Forms.TextBox();
			label20 = new System.Windows.Forms.Label();
			label19 = new System.Windows.Forms.Label();
			cbFilterEmptyRows = new System.Windows.Forms.CheckBox();
			cbFilterIncompleteRows = new System.Windows.Forms.CheckBox();
			cbUseColumnNumbering = new System.Windows.Forms.CheckBox();
			gbHowToProcess = new System.Windows.Forms.GroupBox();
			btAddDataDepedencyCol = new System.Windows.Forms.Button();
			label9 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			btAddEffectiveCol = new System.Windows.Forms.Button();
			btAddConstantCol = new System.Windows.Forms.Button();
			label4 = new System.Windows.Forms.Label();
			btAddUniqueCol = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			dataGridPri = new System.Windows.Forms.DataGrid();
			groupBox3 = new System.Windows.Forms.GroupBox();
			cbEnableUIUpdate = new System.Windows.Forms.CheckBox();
			btMoveItemDown = new System.Windows.Forms.Button();
			btMoveItemUp = new System.Windows.Forms.Button();
			cbAdvProcEnabled = new System.Windows.Forms.CheckBox();
			btDeleteItem = new System.Windows.Forms.Button();
			tvDataProp = new System.Windows.Forms.TreeView();
			lbAdvProcessingStatus = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			gbDataPreviewAndInfo = new System.Windows.Forms.GroupBox();
			groupBox11 = new System.Windows.Forms.GroupBox();
			tbOpStatus = new System.Windows.Forms.TextBox();
			groupBox10 = new System.Windows.Forms.GroupBox();
			label2 = new System.Windows.Forms.Label();
			label18 = new System.Windows.Forms.Label();
			lbProcRowCount = new System.Windows.Forms.Label();
			lbProcDim = new System.Windows.Forms.Label();
			groupBox9 = new System.Windows.Forms.GroupBox();
			lbOrigRowCount = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			label16 = new System.Windows.Forms.Label();
			lbOrigDim = new System.Windows.Forms.Label();
			dataGridPrev = new System.Windows.Forms.DataGrid();
			gbDetailedSettings = new System.Windows.Forms.GroupBox();
			gbRowFormation = new System.Windows.Forms.GroupBox();
			rbRowFormationNormalWithJoin = new System.Windows.Forms.RadioButton();
			rbRowFormationEnforce = new System.Windows.Forms.RadioButton();
			rbRowFormationMaximize = new System.Windows.Forms.RadioButton();
			rbRowFormationNormalWithoutJoin = new System.Windows.Forms.RadioButton();
			groupBox2 = new System.Windows.Forms.GroupBox();
			cbAllowManualOverride = new System.Windows.Forms.CheckBox();
			tbAdvSqlCmd = new System.Windows.Forms.TextBox();
			btExecSql = new System.Windows.Forms.Button();
			tabDetailedSettings = new System.Windows.Forms.TabControl();
			tabUniqueCol = new System.Windows.Forms.TabPage();
			groupBox7 = new System.Windows.Forms.GroupBox();
			rbSortDesc = new System.Windows.Forms.RadioButton();
			rbSortAsc = new System.Windows.Forms.RadioButton();
			tabConstantCol = new System.Windows.Forms.TabPage();
			groupBox5 = new System.Windows.Forms.GroupBox();
			cbRequireOnTarget = new System.Windows.Forms.CheckBox();
			label11 = new System.Windows.Forms.Label();
			tbConstColValue = new System.Windows.Forms.TextBox();
			tabEffectiveCol = new System.Windows.Forms.TabPage();
			groupBox13 = new System.Windows.Forms.GroupBox();
			tbReplaceMissingComponentsWith = new System.Windows.Forms.TextBox();
			cbReplaceMissingComponents = new System.Windows.Forms.CheckBox();
			groupBox6 = new System.Windows.Forms.GroupBox();
			label12 = new System.Windows.Forms.Label();
			nudMaxEffColDim = new System.Windows.Forms.NumericUpDown();
			tabDataDependency = new System.Windows.Forms.TabPage();
			groupBox4 = new System.Windows.Forms.GroupBox();
			lbNofDataContexts = new System.Windows.Forms.Label();
			lbNofGeneralRules = new System.Windows.Forms.Label();
			label23 = new System.Windows.Forms.Label();
			label22 = new System.Windows.Forms.Label();
			lbDsStatus = new System.Windows.Forms.Label();
			btRemoveDataSelectionCriteria = new System.Windows.Forms.Button();
			btSetDataSelectionCriteria = new System.Windows.Forms.Button();
			label21 = new System.Windows.Forms.Label();
			groupBox14 = new System.Windows.Forms.GroupBox();
			rbIndexTableBuildImported = new System.Windows.Forms.RadioButton();
			rbIndexTableBuildCustom = new System.Windows.Forms.RadioButton();
			rbIndexTableBuildOptimal = new System.Windows.Forms.RadioButton();
			rbIndexTableBuildIncremental = new System.Windows.Forms.RadioButton();
			groupBox8 = new System.Windows.Forms.GroupBox();
			lbDdAddPrmInfoCol = new System.Windows.Forms.Label();
			label13 = new System.Windows.Forms.Label();
			btRemoveDataDependency = new System.Windows.Forms.Button();
			btSetDataDependency = new System.Windows.Forms.Button();
			lbDdTargetCol = new System.Windows.Forms.Label();
			lbDdPrmNameCol = new System.Windows.Forms.Label();
			label14 = new System.Windows.Forms.Label();
			label15 = new System.Windows.Forms.Label();
			lbDdStatus = new System.Windows.Forms.Label();
			label17 = new System.Windows.Forms.Label();
			tabJoinArithmetics = new System.Windows.Forms.TabPage();
			groupBox12 = new System.Windows.Forms.GroupBox();
			label3 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			groupBox1.SuspendLayout();
			gbHowToProcess.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) dataGridPri).BeginInit();
			groupBox3.SuspendLayout();
			gbDataPreviewAndInfo.SuspendLayout();
			groupBox11.SuspendLayout();
			groupBox10.SuspendLayout();
			groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) dataGridPrev).BeginInit();
			gbDetailedSettings.SuspendLayout();
			gbRowFormation.SuspendLayout();
			groupBox2.SuspendLayout();
			tabDetailedSettings.SuspendLayout();
			tabUniqueCol.SuspendLayout();
			groupBox7.SuspendLayout();
			tabConstantCol.SuspendLayout();
			groupBox5.SuspendLayout();
			tabEffectiveCol.SuspendLayout();
			groupBox13.SuspendLayout();
			groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) nudMaxEffColDim).BeginInit();
			tabDataDependency.SuspendLayout();
			groupBox4.SuspendLayout();
			groupBox14.SuspendLayout();
			groupBox8.SuspendLayout();
			tabJoinArithmetics.SuspendLayout();
			groupBox12.SuspendLayout();
			SuspendLayout();
			// 
			// btCancel
			// 
			btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btCancel.Location = new System.Drawing.Point(941, 748);
			btCancel.Name = "btCancel";
			btCancel.Size = new System.Drawing.Size(75, 23);
			btCancel.TabIndex = 2;
			btCancel.Text = "Cancel";
			btCancel.UseVisualStyleBackColor = true;
			btCancel.Click += new System.EventHandler(btCancel_Click);
			// 
			// btOk
			// 
			btOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btOk.Location = new System.Drawing.Point(860, 748);
			btOk.Name = "btOk";
			btOk.Size = new System.Drawing.Size(75, 23);
			btOk.TabIndex = 1;
			btOk.Text = "Ok";
			btOk.UseVisualStyleBackColor = true;
			btOk.Click += new System.EventHandler(btOk_Click);
			// 
			// clbDbColumnFilter
			// 
			clbDbColumnFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			clbDbColumnFilter.CheckOnClick = true;
			clbDbColumnFilter.FormattingEnabled = true;
			clbDbColumnFilter.HorizontalScrollbar = true;
			clbDbColumnFilter.Location = new System.Drawing.Point(9, 19);
			clbDbColumnFilter.Name = "clbDbColumnFilter";
			clbDbColumnFilter.Size = new System.Drawing.Size(432, 169);
			clbDbColumnFilter.TabIndex = 0;
			clbDbColumnFilter.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(clbDbColumnFilter_MouseDoubleClick);
			clbDbColumnFilter.SelectedIndexChanged += new System.EventHandler(clbDbColumnFilter_SelectedIndexChanged);
			clbDbColumnFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(clbDbColumnFilter_KeyPress);
			// 
			// groupBox1
			// 
			groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left;
			groupBox1.Controls.Add(tbEndRow);
			groupBox1.Controls.Add(tbStartRow);
			groupBox1.Controls.Add(label20);
			groupBox1.Controls.Add(label19);
			groupBox1.Controls.Add(cbFilterEmptyRows);
			groupBox1.Controls.Add(cbFilterIncompleteRows);
			groupBox1.Controls.Add(cbUseColumnNumbering);
			groupBox1.Controls.Add(clbDbColumnFilter);
			groupBox1.Location = new System.Drawing.Point(12, 498);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(450, 244);
			groupBox1.TabIndex = 8;
			groupBox1.TabStop = false;
			groupBox1.Text = "Data Filter";
			// 
			// tbEndRow
			// 
			tbEndRow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			tbEndRow.Location = new System.Drawing.Point(185, 219);
			tbEndRow.Name = "tbEndRow";
			tbEndRow.Size = new System.Drawing.Size(69, 20);
			tbEndRow.TabIndex = 8;
			tbEndRow.Text = "Last";
			tbEndRow.Enter += new System.EventHandler(tbEndRow_Enter);
			tbEndRow.Leave += new System.EventHandler(tbEndRow_Leave);
			// 
			// tbStartRow
			// 
			tbStartRow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			tbStartRow.Location = new System.Drawing.Point(59, 219);
			tbStartRow.Name = "tbStartRow";
			tbStartRow.Size = new System.Drawing.Size(69, 20);
			tbStartRow.TabIndex = 7;
			tbStartRow.Text = "First";
			tbStartRow.Enter += new System.EventHandler(tbStartRow_Enter);
			tbStartRow.Leave += new System.EventHandler(tbStartRow_Leave);
			// 
			// label20
			// 
			label20.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			label20.AutoSize = true;
			label20.Location = new System.Drawing.Point(135, 222);
			label20.Name = "label20";
			label20.Size = new System.Drawing.Size(49, 13);
			label20.TabIndex = 6;
			label20.Text = "End row:";
			// 
			// label19
			// 
			label19.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			label19.AutoSize = true;
			label19.Location = new System.Drawing.Point(6, 222);
			label19.Name = "label19";
			label19.Size = new System.Drawing.Size(52, 13);
			label19.TabIndex = 5;
			label19.Text = "Start row:";
			// 
			// cbFilterEmptyRows
			// 
			cbFilterEmptyRows.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			cbFilterEmptyRows.AutoSize = true;
			cbFilterEmptyRows.Location = new System.Drawing.Point(286, 225);
			cbFilterEmptyRows.Name = "cbFilterEmptyRows";
			cbFilterEmptyRows.Size = new System.Drawing.Size(132, 17);
			cbFilterEmptyRows.TabIndex = 3;
			cbFilterEmptyRows.Text = "Filter away empty rows";
			cbFilterEmptyRows.UseVisualStyleBackColor = true;
			cbFilterEmptyRows.CheckedChanged += new System.EventHandler(cbFilterEmptyRows_CheckedChanged);
			// 
			// cbFilterIncompleteRows
			// 
			cbFilterIncompleteRows.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			cbFilterIncompleteRows.AutoSize = true;
			cbFilterIncompleteRows.Location = new System.Drawing.Point(286, 207);
			cbFilterIncompleteRows.Name = "cbFilterIncompleteRows";
			cbFilterIncompleteRows.Size = new System.Drawing.Size(155, 17);
			cbFilterIncompleteRows.TabIndex = 2;
			cbFilterIncompleteRows.Text = "Filter away incomplete rows";
			cbFilterIncompleteRows.UseVisualStyleBackColor = true;
			cbFilterIncompleteRows.CheckedChanged += new System.EventHandler(cbFilterIncompleteRows_CheckedChanged);
			// 
			// cbUseColumnNumbering
			// 
			cbUseColumnNumbering.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			cbUseColumnNumbering.AutoSize = true;
			cbUseColumnNumbering.Location = new System.Drawing.Point(9, 194);
			cbUseColumnNumbering.Name = "cbUseColumnNumbering";
			cbUseColumnNumbering.Size = new System.Drawing.Size(216, 17);
			cbUseColumnNumbering.TabIndex = 1;
			cbUseColumnNumbering.Text = "Use column numbering (for viewing only)";
			cbUseColumnNumbering.UseVisualStyleBackColor = true;
			cbUseColumnNumbering.CheckedChanged += new System.EventHandler(cbUseColumnNumbering_CheckedChanged);
			// 
			// gbHowToProcess
			// 
			gbHowToProcess.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			gbHowToProcess.Controls.Add(btAddDataDepedencyCol);
			gbHowToProcess.Controls.Add(label9);
			gbHowToProcess.Controls.Add(label6);
			gbHowToProcess.Controls.Add(btAddEffectiveCol);
			gbHowToProcess.Controls.Add(btAddConstantCol);
			gbHowToProcess.Controls.Add(label4);
			gbHowToProcess.Controls.Add(btAddUniqueCol);
			gbHowToProcess.Controls.Add(label1);
			gbHowToProcess.Controls.Add(dataGridPri);
			gbHowToProcess.Location = new System.Drawing.Point(12, 12);
			gbHowToProcess.Name = "gbHowToProcess";
			gbHowToProcess.Size = new System.Drawing.Size(1004, 160);
			gbHowToProcess.TabIndex = 9;
			gbHowToProcess.TabStop = false;
			gbHowToProcess.Text = "Define How the Data Is To Be Processed";
			// 
			// btAddDataDepedencyCol
			// 
			btAddDataDepedencyCol.Location = new System.Drawing.Point(346, 129);
			btAddDataDepedencyCol.Name = "btAddDataDepedencyCol";
			btAddDataDepedencyCol.Size = new System.Drawing.Size(125, 23);
			btAddDataDepedencyCol.TabIndex = 22;
			btAddDataDepedencyCol.Text = "Add Data Dependency";
			btAddDataDepedencyCol.UseVisualStyleBackColor = true;
			btAddDataDepedencyCol.Click += new System.EventHandler(btAddDataDepedencyCol_Click);
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(6, 134);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(223, 13);
			label9.TabIndex = 21;
			label9.Text = "Add data dependency for an effective column";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(6, 96);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(213, 13);
			label6.TabIndex = 20;
			label6.Text = "Select columns that have the effective data";
			// 
			// btAddEffectiveCol
			// 
			btAddEffectiveCol.Location = new System.Drawing.Point(346, 91);
			btAddEffectiveCol.Name = "btAddEffectiveCol";
			btAddEffectiveCol.Size = new System.Drawing.Size(125, 23);
			btAddEffectiveCol.TabIndex = 19;
			btAddEffectiveCol.Text = "Add Effective Column";
			btAddEffectiveCol.UseVisualStyleBackColor = true;
			btAddEffectiveCol.Click += new System.EventHandler(btAddEffectiveCol_Click);
			// 
			// btAddConstantCol
			// 
			btAddConstantCol.Location = new System.Drawing.Point(346, 53);
			btAddConstantCol.Name = "btAddConstantCol";
			btAddConstantCol.Size = new System.Drawing.Size(125, 23);
			btAddConstantCol.TabIndex = 16;
			btAddConstantCol.Text = "Add Constant Column";
			btAddConstantCol.UseVisualStyleBackColor = true;
			btAddConstantCol.Click += new System.EventHandler(btAddConstantCol_Click);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(6, 58);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(290, 13);
			label4.TabIndex = 15;
			label4.Text = "Select columns that remain constant over the entire data set";
			// 
			// btAddUniqueCol
			// 
			btAddUniqueCol.Location = new System.Drawing.Point(346, 15);
			btAddUniqueCol.Name = "btAddUniqueCol";
			btAddUniqueCol.Size = new System.Drawing.Size(125, 23);
			btAddUniqueCol.TabIndex = 14;
			btAddUniqueCol.Text = "Add Unique Column";
			btAddUniqueCol.UseVisualStyleBackColor = true;
			btAddUniqueCol.Click += new System.EventHandler(btAddUniqueCol_Click);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(6, 20);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(324, 13);
			label1.TabIndex = 13;
			label1.Text = "Select unique columns that remain constant for a single data vector";
			// 
			// dataGridPri
			// 
			dataGridPri.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			dataGridPri.CaptionVisible = false;
			dataGridPri.DataMember = "";
			dataGridPri.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dataGridPri.Location = new System.Drawing.Point(477, 13);
			dataGridPri.Name = "dataGridPri";
			dataGridPri.ReadOnly = true;
			dataGridPri.RowHeaderWidth = 20;
			dataGridPri.Size = new System.Drawing.Size(521, 141);
			dataGridPri.TabIndex = 12;
			// 
			// groupBox3
			// 
			groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			groupBox3.Controls.Add(cbEnableUIUpdate);
			groupBox3.Controls.Add(btMoveItemDown);
			groupBox3.Controls.Add(btMoveItemUp);
			groupBox3.Controls.Add(cbAdvProcEnabled);
			groupBox3.Controls.Add(btDeleteItem);
			groupBox3.Controls.Add(tvDataProp);
			groupBox3.Controls.Add(lbAdvProcessingStatus);
			groupBox3.Controls.Add(label7);
			groupBox3.Location = new System.Drawing.Point(12, 178);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(1004, 314);
			groupBox3.TabIndex = 10;
			groupBox3.TabStop = false;
			groupBox3.Text = "Data Processing Properties";
			// 
			// cbEnableUIUpdate
			// 
			cbEnableUIUpdate.AutoSize = true;
			cbEnableUIUpdate.Checked = true;
			cbEnableUIUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
			cbEnableUIUpdate.Location = new System.Drawing.Point(362, 294);
			cbEnableUIUpdate.Name = "cbEnableUIUpdate";
			cbEnableUIUpdate.Size = new System.Drawing.Size(109, 17);
			cbEnableUIUpdate.TabIndex = 28;
			cbEnableUIUpdate.Text = "Enable UI update";
			cbEnableUIUpdate.UseVisualStyleBackColor = true;
			cbEnableUIUpdate.CheckedChanged += new System.EventHandler(cbEnableUIUpdate_CheckedChanged);
			// 
			// btMoveItemDown
			// 
			btMoveItemDown.Enabled = false;
			btMoveItemDown.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (2)));
			btMoveItemDown.Location = new System.Drawing.Point(447, 162);
			btMoveItemDown.Name = "btMoveItemDown";
			btMoveItemDown.Size = new System.Drawing.Size(24, 27);
			btMoveItemDown.TabIndex = 27;
			btMoveItemDown.Text = "ò";
			btMoveItemDown.UseVisualStyleBackColor = true;
			btMoveItemDown.Click += new System.EventHandler(btMoveItemDown_Click);
			// 
			// btMoveItemUp
			// 
			btMoveItemUp.Enabled = false;
			btMoveItemUp.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (2)));
			btMoveItemUp.Location = new System.Drawing.Point(447, 116);
			btMoveItemUp.Name = "btMoveItemUp";
			btMoveItemUp.Size = new System.Drawing.Size(24, 27);
			btMoveItemUp.TabIndex = 26;
			btMoveItemUp.Text = "ñ";
			btMoveItemUp.UseVisualStyleBackColor = true;
			btMoveItemUp.Click += new System.EventHandler(btMoveItemUp_Click);
			// 
			// cbAdvProcEnabled
			// 
			cbAdvProcEnabled.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			cbAdvProcEnabled.AutoSize = true;
			cbAdvProcEnabled.Checked = true;
			cbAdvProcEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
			cbAdvProcEnabled.Location = new System.Drawing.Point(9, 270);
			cbAdvProcEnabled.Name = "cbAdvProcEnabled";
			cbAdvProcEnabled.Size = new System.Drawing.Size(164, 17);
			cbAdvProcEnabled.TabIndex = 25;
			cbAdvProcEnabled.Text = "Enable advanced processing";
			cbAdvProcEnabled.UseVisualStyleBackColor = true;
			cbAdvProcEnabled.CheckedChanged += new System.EventHandler(cbAdvProcEnabled_CheckedChanged);
			// 
			// btDeleteItem
			// 
			btDeleteItem.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			btDeleteItem.Enabled = false;
			btDeleteItem.Location = new System.Drawing.Point(366, 266);
			btDeleteItem.Name = "btDeleteItem";
			btDeleteItem.Size = new System.Drawing.Size(75, 23);
			btDeleteItem.TabIndex = 24;
			btDeleteItem.Text = "Delete Item";
			btDeleteItem.UseVisualStyleBackColor = true;
			btDeleteItem.Click += new System.EventHandler(btDeleteItem_Click);
			// 
			// tvDataProp
			// 
			tvDataProp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left;
			tvDataProp.HideSelection = false;
			tvDataProp.Location = new System.Drawing.Point(9, 20);
			tvDataProp.Name = "tvDataProp";
			treeNode1.Name = "nodeUniqueCols";
			treeNode1.Text = "Unique Columns";
			treeNode2.Name = "nodeConstantCols";
			treeNode2.Text = "Constant Columns";
			treeNode3.Name = "nodeEffectiveCols";
			treeNode3.Text = "Effective Columns";
			treeNode4.Name = "nodeMain";
			treeNode4.Text = "datatable";
			tvDataProp.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
				treeNode4});
			tvDataProp.Size = new System.Drawing.Size(432, 243);
			tvDataProp.TabIndex = 23;
			tvDataProp.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tvDataProp_AfterSelect);
			// 
			// lbAdvProcessingStatus
			// 
			lbAdvProcessingStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			lbAdvProcessingStatus.AutoSize = true;
			lbAdvProcessingStatus.ForeColor = System.Drawing.Color.Maroon;
			lbAdvProcessingStatus.Location = new System.Drawing.Point(52, 295);
			lbAdvProcessingStatus.Name = "lbAdvProcessingStatus";
			lbAdvProcessingStatus.Size = new System.Drawing.Size(255, 13);
			lbAdvProcessingStatus.TabIndex = 22;
			lbAdvProcessingStatus.Text = "Settings inadequate. Advanced processing disabled.";
			// 
			// label7
			// 
			label7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(6, 295);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(40, 13);
			label7.TabIndex = 21;
			label7.Text = "Status:";
			// 
			// gbDataPreviewAndInfo
			// 
			gbDataPreviewAndInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			gbDataPreviewAndInfo.Controls.Add(groupBox11);
			gbDataPreviewAndInfo.Controls.Add(groupBox10);
			gbDataPreviewAndInfo.Controls.Add(groupBox9);
			gbDataPreviewAndInfo.Controls.Add(dataGridPrev);
			gbDataPreviewAndInfo.Location = new System.Drawing.Point(468, 498);
			gbDataPreviewAndInfo.Name = "gbDataPreviewAndInfo";
			gbDataPreviewAndInfo.Size = new System.Drawing.Size(548, 244);
			gbDataPreviewAndInfo.TabIndex = 11;
			gbDataPreviewAndInfo.TabStop = false;
			gbDataPreviewAndInfo.Text = "Data Preview && Info";
			// 
			// groupBox11
			// 
			groupBox11.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			groupBox11.Controls.Add(tbOpStatus);
			groupBox11.Location = new System.Drawing.Point(392, 193);
			groupBox11.Name = "groupBox11";
			groupBox11.Size = new System.Drawing.Size(150, 45);
			groupBox11.TabIndex = 27;
			groupBox11.TabStop = false;
			groupBox11.Text = "Operation Log";
			// 
			// tbOpStatus
			// 
			tbOpStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			tbOpStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			tbOpStatus.Location = new System.Drawing.Point(6, 13);
			tbOpStatus.Multiline = true;
			tbOpStatus.Name = "tbOpStatus";
			tbOpStatus.ReadOnly = true;
			tbOpStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			tbOpStatus.Size = new System.Drawing.Size(138, 30);
			tbOpStatus.TabIndex = 0;
			tbOpStatus.Text = "No errors";
			// 
			// groupBox10
			// 
			groupBox10.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			groupBox10.Controls.Add(label2);
			groupBox10.Controls.Add(label18);
			groupBox10.Controls.Add(lbProcRowCount);
			groupBox10.Controls.Add(lbProcDim);
			groupBox10.Location = new System.Drawing.Point(110, 193);
			groupBox10.Name = "groupBox10";
			groupBox10.Size = new System.Drawing.Size(276, 45);
			groupBox10.TabIndex = 26;
			groupBox10.TabStop = false;
			groupBox10.Text = "Processed Data";
			// 
			// label2
			// 
			label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(6, 29);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(28, 13);
			label2.TabIndex = 27;
			label2.Text = "Dim:";
			// 
			// label18
			// 
			label18.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			label18.AutoSize = true;
			label18.Location = new System.Drawing.Point(6, 16);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(37, 13);
			label18.TabIndex = 25;
			label18.Text = "Rows:";
			// 
			// lbProcRowCount
			// 
			lbProcRowCount.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			lbProcRowCount.AutoSize = true;
			lbProcRowCount.Location = new System.Drawing.Point(40, 16);
			lbProcRowCount.Name = "lbProcRowCount";
			lbProcRowCount.Size = new System.Drawing.Size(13, 13);
			lbProcRowCount.TabIndex = 23;
			lbProcRowCount.Text = "0";
			// 
			// lbProcDim
			// 
			lbProcDim.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			lbProcDim.AutoSize = true;
			lbProcDim.Location = new System.Drawing.Point(40, 29);
			lbProcDim.Name = "lbProcDim";
			lbProcDim.Size = new System.Drawing.Size(13, 13);
			lbProcDim.TabIndex = 11;
			lbProcDim.Text = "0";
			// 
			// groupBox9
			// 
			groupBox9.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			groupBox9.Controls.Add(lbOrigRowCount);
			groupBox9.Controls.Add(label10);
			groupBox9.Controls.Add(label16);
			groupBox9.Controls.Add(lbOrigDim);
			groupBox9.Location = new System.Drawing.Point(6, 193);
			groupBox9.Name = "groupBox9";
			groupBox9.Size = new System.Drawing.Size(98, 45);
			groupBox9.TabIndex = 24;
			groupBox9.TabStop = false;
			groupBox9.Text = "Source Data";
			// 
			// lbOrigRowCount
			// 
			lbOrigRowCount.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			lbOrigRowCount.AutoSize = true;
			lbOrigRowCount.Location = new System.Drawing.Point(40, 16);
			lbOrigRowCount.Name = "lbOrigRowCount";
			lbOrigRowCount.Size = new System.Drawing.Size(13, 13);
			lbOrigRowCount.TabIndex = 27;
			lbOrigRowCount.Text = "0";
			// 
			// label10
			// 
			label10.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(6, 29);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(28, 13);
			label10.TabIndex = 26;
			label10.Text = "Dim:";
			// 
			// label16
			// 
			label16.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			label16.AutoSize = true;
			label16.Location = new System.Drawing.Point(6, 16);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(37, 13);
			label16.TabIndex = 25;
			label16.Text = "Rows:";
			// 
			// lbOrigDim
			// 
			lbOrigDim.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			lbOrigDim.AutoSize = true;
			lbOrigDim.Location = new System.Drawing.Point(40, 29);
			lbOrigDim.Name = "lbOrigDim";
			lbOrigDim.Size = new System.Drawing.Size(13, 13);
			lbOrigDim.TabIndex = 9;
			lbOrigDim.Text = "0";
			// 
			// dataGridPrev
			// 
			dataGridPrev.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			dataGridPrev.CaptionVisible = false;
			dataGridPrev.DataMember = "";
			dataGridPrev.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dataGridPrev.Location = new System.Drawing.Point(6, 19);
			dataGridPrev.Name = "dataGridPrev";
			dataGridPrev.ReadOnly = true;
			dataGridPrev.RowHeaderWidth = 20;
			dataGridPrev.Size = new System.Drawing.Size(536, 170);
			dataGridPrev.TabIndex = 21;
			// 
			// gbDetailedSettings
			// 
			gbDetailedSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			gbDetailedSettings.Controls.Add(gbRowFormation);
			gbDetailedSettings.Controls.Add(groupBox2);
			gbDetailedSettings.Controls.Add(tabDetailedSettings);
			gbDetailedSettings.Enabled = false;
			gbDetailedSettings.Location = new System.Drawing.Point(489, 191);
			gbDetailedSettings.Name = "gbDetailedSettings";
			gbDetailedSettings.Size = new System.Drawing.Size(521, 295);
			gbDetailedSettings.TabIndex = 12;
			gbDetailedSettings.TabStop = false;
			gbDetailedSettings.Text = "Detailed Settings";
			// 
			// gbRowFormation
			// 
			gbRowFormation.Controls.Add(rbRowFormationNormalWithJoin);
			gbRowFormation.Controls.Add(rbRowFormationEnforce);
			gbRowFormation.Controls.Add(rbRowFormationMaximize);
			gbRowFormation.Controls.Add(rbRowFormationNormalWithoutJoin);
			gbRowFormation.Location = new System.Drawing.Point(6, 178);
			gbRowFormation.Name = "gbRowFormation";
			gbRowFormation.Size = new System.Drawing.Size(236, 111);
			gbRowFormation.TabIndex = 5;
			gbRowFormation.TabStop = false;
			gbRowFormation.Text = "Row Formation";
			// 
			// rbRowFormationNormalWithJoin
			// 
			rbRowFormationNormalWithJoin.AutoSize = true;
			rbRowFormationNormalWithJoin.Enabled = false;
			rbRowFormationNormalWithJoin.Location = new System.Drawing.Point(11, 42);
			rbRowFormationNormalWithJoin.Name = "rbRowFormationNormalWithJoin";
			rbRowFormationNormalWithJoin.Size = new System.Drawing.Size(99, 17);
			rbRowFormationNormalWithJoin.TabIndex = 3;
			rbRowFormationNormalWithJoin.Text = "Normal with join";
			rbRowFormationNormalWithJoin.UseVisualStyleBackColor = true;
			// 
			// rbRowFormationEnforce
			// 
			rbRowFormationEnforce.AutoSize = true;
			rbRowFormationEnforce.Enabled = false;
			rbRowFormationEnforce.Location = new System.Drawing.Point(11, 88);
			rbRowFormationEnforce.Name = "rbRowFormationEnforce";
			rbRowFormationEnforce.Size = new System.Drawing.Size(191, 17);
			rbRowFormationEnforce.TabIndex = 2;
			rbRowFormationEnforce.Text = "Enforce row completeness with join";
			rbRowFormationEnforce.UseVisualStyleBackColor = true;
			// 
			// rbRowFormationMaximize
			// 
			rbRowFormationMaximize.AutoSize = true;
			rbRowFormationMaximize.Location = new System.Drawing.Point(11, 65);
			rbRowFormationMaximize.Name = "rbRowFormationMaximize";
			rbRowFormationMaximize.Size = new System.Drawing.Size(212, 17);
			rbRowFormationMaximize.TabIndex = 1;
			rbRowFormationMaximize.Text = "Maximize row completeness without join";
			rbRowFormationMaximize.UseVisualStyleBackColor = true;
			rbRowFormationMaximize.CheckedChanged += new System.EventHandler(rbRowFormationMaximize_CheckedChanged);
			// 
			// rbRowFormationNormalWithoutJoin
			// 
			rbRowFormationNormalWithoutJoin.AutoSize = true;
			rbRowFormationNormalWithoutJoin.Location = new System.Drawing.Point(11, 19);
			rbRowFormationNormalWithoutJoin.Name = "rbRowFormationNormalWithoutJoin";
			rbRowFormationNormalWithoutJoin.Size = new System.Drawing.Size(114, 17);
			rbRowFormationNormalWithoutJoin.TabIndex = 0;
			rbRowFormationNormalWithoutJoin.Text = "Normal without join";
			rbRowFormationNormalWithoutJoin.UseVisualStyleBackColor = true;
			rbRowFormationNormalWithoutJoin.CheckedChanged += new System.EventHandler(rbRowFormationNormalWithoutJoin_CheckedChanged);
			// 
			// groupBox2
			// 
			groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			groupBox2.Controls.Add(cbAllowManualOverride);
			groupBox2.Controls.Add(tbAdvSqlCmd);
			groupBox2.Controls.Add(btExecSql);
			groupBox2.Location = new System.Drawing.Point(248, 178);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(267, 111);
			groupBox2.TabIndex = 4;
			groupBox2.TabStop = false;
			groupBox2.Text = "Generated SQL Command";
			// 
			// cbAllowManualOverride
			// 
			cbAllowManualOverride.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			cbAllowManualOverride.AutoSize = true;
			cbAllowManualOverride.Checked = true;
			cbAllowManualOverride.CheckState = System.Windows.Forms.CheckState.Checked;
			cbAllowManualOverride.Location = new System.Drawing.Point(6, 87);
			cbAllowManualOverride.Name = "cbAllowManualOverride";
			cbAllowManualOverride.Size = new System.Drawing.Size(129, 17);
			cbAllowManualOverride.TabIndex = 4;
			cbAllowManualOverride.Text = "Allow manual override";
			cbAllowManualOverride.UseVisualStyleBackColor = true;
			cbAllowManualOverride.CheckedChanged += new System.EventHandler(cbAllowManualOverride_CheckedChanged);
			// 
			// tbAdvSqlCmd
			// 
			tbAdvSqlCmd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			tbAdvSqlCmd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			tbAdvSqlCmd.Location = new System.Drawing.Point(6, 19);
			tbAdvSqlCmd.Multiline = true;
			tbAdvSqlCmd.Name = "tbAdvSqlCmd";
			tbAdvSqlCmd.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			tbAdvSqlCmd.Size = new System.Drawing.Size(255, 58);
			tbAdvSqlCmd.TabIndex = 2;
			tbAdvSqlCmd.TextChanged += new System.EventHandler(tbAdvSqlCmd_TextChanged);
			// 
			// btExecSql
			// 
			btExecSql.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btExecSql.Enabled = false;
			btExecSql.Location = new System.Drawing.Point(184, 83);
			btExecSql.Name = "btExecSql";
			btExecSql.Size = new System.Drawing.Size(77, 23);
			btExecSql.TabIndex = 3;
			btExecSql.Text = "Refresh All";
			btExecSql.UseVisualStyleBackColor = true;
			btExecSql.Click += new System.EventHandler(btExecSql_Click);
			// 
			// tabDetailedSettings
			// 
			tabDetailedSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			tabDetailedSettings.Controls.Add(tabUniqueCol);
			tabDetailedSettings.Controls.Add(tabConstantCol);
			tabDetailedSettings.Controls.Add(tabEffectiveCol);
			tabDetailedSettings.Controls.Add(tabDataDependency);
			tabDetailedSettings.Controls.Add(tabJoinArithmetics);
			tabDetailedSettings.Enabled = false;
			tabDetailedSettings.Location = new System.Drawing.Point(7, 20);
			tabDetailedSettings.Name = "tabDetailedSettings";
			tabDetailedSettings.SelectedIndex = 0;
			tabDetailedSettings.Size = new System.Drawing.Size(508, 156);
			tabDetailedSettings.TabIndex = 0;
			tabDetailedSettings.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(tabDetailedSettings_Deselecting);
			// 
			// tabUniqueCol
			// 
			tabUniqueCol.Controls.Add(groupBox7);
			tabUniqueCol.Location = new System.Drawing.Point(4, 22);
			tabUniqueCol.Name = "tabUniqueCol";
			tabUniqueCol.Size = new System.Drawing.Size(500, 130);
			tabUniqueCol.TabIndex = 3;
			tabUniqueCol.Text = "Unique Column";
			tabUniqueCol.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			groupBox7.Controls.Add(rbSortDesc);
			groupBox7.Controls.Add(rbSortAsc);
			groupBox7.Location = new System.Drawing.Point(6, 6);
			groupBox7.Name = "groupBox7";
			groupBox7.Size = new System.Drawing.Size(122, 70);
			groupBox7.TabIndex = 0;
			groupBox7.TabStop = false;
			groupBox7.Text = "Sorting Order";
			// 
			// rbSortDesc
			// 
			rbSortDesc.AutoSize = true;
			rbSortDesc.Location = new System.Drawing.Point(7, 44);
			rbSortDesc.Name = "rbSortDesc";
			rbSortDesc.Size = new System.Drawing.Size(82, 17);
			rbSortDesc.TabIndex = 1;
			rbSortDesc.TabStop = true;
			rbSortDesc.Text = "Descending";
			rbSortDesc.UseVisualStyleBackColor = true;
			rbSortDesc.CheckedChanged += new System.EventHandler(rbSortDesc_CheckedChanged);
			// 
			// rbSortAsc
			// 
			rbSortAsc.AutoSize = true;
			rbSortAsc.Location = new System.Drawing.Point(7, 20);
			rbSortAsc.Name = "rbSortAsc";
			rbSortAsc.Size = new System.Drawing.Size(75, 17);
			rbSortAsc.TabIndex = 0;
			rbSortAsc.TabStop = true;
			rbSortAsc.Text = "Ascending";
			rbSortAsc.UseVisualStyleBackColor = true;
			rbSortAsc.CheckedChanged += new System.EventHandler(rbSortAsc_CheckedChanged);
			// 
			// tabConstantCol
			// 
			tabConstantCol.Controls.Add(groupBox5);
			tabConstantCol.Location = new System.Drawing.Point(4, 22);
			tabConstantCol.Name = "tabConstantCol";
			tabConstantCol.Padding = new System.Windows.Forms.Padding(3);
			tabConstantCol.Size = new System.Drawing.Size(500, 130);
			tabConstantCol.TabIndex = 0;
			tabConstantCol.Text = "Constant Column";
			tabConstantCol.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			groupBox5.Controls.Add(cbRequireOnTarget);
			groupBox5.Controls.Add(label11);
			groupBox5.Controls.Add(tbConstColValue);
			groupBox5.Location = new System.Drawing.Point(6, 6);
			groupBox5.Name = "groupBox5";
			groupBox5.Size = new System.Drawing.Size(272, 82);
			groupBox5.TabIndex = 2;
			groupBox5.TabStop = false;
			groupBox5.Text = "Constant Value";
			// 
			// cbRequireOnTarget
			// 
			cbRequireOnTarget.AutoSize = true;
			cbRequireOnTarget.Location = new System.Drawing.Point(9, 55);
			cbRequireOnTarget.Name = "cbRequireOnTarget";
			cbRequireOnTarget.Size = new System.Drawing.Size(108, 17);
			cbRequireOnTarget.TabIndex = 2;
			cbRequireOnTarget.Text = "Require on target";
			cbRequireOnTarget.UseVisualStyleBackColor = true;
			cbRequireOnTarget.CheckedChanged += new System.EventHandler(cbRequireOnTarget_CheckedChanged);
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(6, 28);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(147, 13);
			label11.TabIndex = 0;
			label11.Text = "Value in the constant column:";
			// 
			// tbConstColValue
			// 
			tbConstColValue.Location = new System.Drawing.Point(159, 25);
			tbConstColValue.Name = "tbConstColValue";
			tbConstColValue.Size = new System.Drawing.Size(100, 20);
			tbConstColValue.TabIndex = 1;
			tbConstColValue.Leave += new System.EventHandler(tbConstColValue_Leave);
			// 
			// tabEffectiveCol
			// 
			tabEffectiveCol.Controls.Add(groupBox13);
			tabEffectiveCol.Controls.Add(groupBox6);
			tabEffectiveCol.Location = new System.Drawing.Point(4, 22);
			tabEffectiveCol.Name = "tabEffectiveCol";
			tabEffectiveCol.Padding = new System.Windows.Forms.Padding(3);
			tabEffectiveCol.Size = new System.Drawing.Size(500, 130);
			tabEffectiveCol.TabIndex = 2;
			tabEffectiveCol.Text = "Effective Column";
			tabEffectiveCol.UseVisualStyleBackColor = true;
			// 
			// groupBox13
			// 
			groupBox13.Controls.Add(tbReplaceMissingComponentsWith);
			groupBox13.Controls.Add(cbReplaceMissingComponents);
			groupBox13.Location = new System.Drawing.Point(6, 65);
			groupBox13.Name = "groupBox13";
			groupBox13.Size = new System.Drawing.Size(308, 53);
			groupBox13.TabIndex = 5;
			groupBox13.TabStop = false;
			groupBox13.Text = "Missing Components";
			// 
			// tbReplaceMissingComponentsWith
			// 
			tbReplaceMissingComponentsWith.Enabled = false;
			tbReplaceMissingComponentsWith.Location = new System.Drawing.Point(196, 23);
			tbReplaceMissingComponentsWith.Name = "tbReplaceMissingComponentsWith";
			tbReplaceMissingComponentsWith.Size = new System.Drawing.Size(96, 20);
			tbReplaceMissingComponentsWith.TabIndex = 1;
			tbReplaceMissingComponentsWith.Leave += new System.EventHandler(tbReplaceMissingComponentsWith_Leave);
			// 
			// cbReplaceMissingComponents
			// 
			cbReplaceMissingComponents.AutoSize = true;
			cbReplaceMissingComponents.Location = new System.Drawing.Point(9, 25);
			cbReplaceMissingComponents.Name = "cbReplaceMissingComponents";
			cbReplaceMissingComponents.Size = new System.Drawing.Size(189, 17);
			cbReplaceMissingComponents.TabIndex = 0;
			cbReplaceMissingComponents.Text = "Replace missing components with:";
			cbReplaceMissingComponents.UseVisualStyleBackColor = true;
			cbReplaceMissingComponents.CheckedChanged += new System.EventHandler(cbReplaceMissingComponents_CheckedChanged);
			// 
			// groupBox6
			// 
			groupBox6.Controls.Add(label12);
			groupBox6.Controls.Add(nudMaxEffColDim);
			groupBox6.Location = new System.Drawing.Point(6, 6);
			groupBox6.Name = "groupBox6";
			groupBox6.Size = new System.Drawing.Size(308, 53);
			groupBox6.TabIndex = 4;
			groupBox6.TabStop = false;
			groupBox6.Text = "Data Dimension";
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(6, 25);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(143, 13);
			label12.TabIndex = 2;
			label12.Text = "Maximum dimension allowed:";
			// 
			// nudMaxEffColDim
			// 
			nudMaxEffColDim.Location = new System.Drawing.Point(155, 23);
			nudMaxEffColDim.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			nudMaxEffColDim.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			nudMaxEffColDim.Name = "nudMaxEffColDim";
			nudMaxEffColDim.Size = new System.Drawing.Size(80, 20);
			nudMaxEffColDim.TabIndex = 3;
			nudMaxEffColDim.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
			nudMaxEffColDim.Leave += new System.EventHandler(nudMaxEffColDim_Leave);
			// 
			// tabDataDependency
			// 
			tabDataDependency.Controls.Add(groupBox4);
			tabDataDependency.Controls.Add(groupBox14);
			tabDataDependency.Controls.Add(groupBox8);
			tabDataDependency.Location = new System.Drawing.Point(4, 22);
			tabDataDependency.Name = "tabDataDependency";
			tabDataDependency.Size = new System.Drawing.Size(500, 130);
			tabDataDependency.TabIndex = 4;
			tabDataDependency.Text = "Data Depedency";
			tabDataDependency.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			groupBox4.Controls.Add(lbNofDataContexts);
			groupBox4.Controls.Add(lbNofGeneralRules);
			groupBox4.Controls.Add(label23);
			groupBox4.Controls.Add(label22);
			groupBox4.Controls.Add(lbDsStatus);
			groupBox4.Controls.Add(btRemoveDataSelectionCriteria);
			groupBox4.Controls.Add(btSetDataSelectionCriteria);
			groupBox4.Controls.Add(label21);
			groupBox4.Location = new System.Drawing.Point(338, 6);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size(159, 119);
			groupBox4.TabIndex = 8;
			groupBox4.TabStop = false;
			groupBox4.Text = "Data Selection Criteria";
			// 
			// lbNofDataContexts
			// 
			lbNofDataContexts.AutoSize = true;
			lbNofDataContexts.Location = new System.Drawing.Point(78, 54);
			lbNofDataContexts.Name = "lbNofDataContexts";
			lbNofDataContexts.Size = new System.Drawing.Size(27, 13);
			lbNofDataContexts.TabIndex = 42;
			lbNofDataContexts.Text = "N/A";
			// 
			// lbNofGeneralRules
			// 
			lbNofGeneralRules.AutoSize = true;
			lbNofGeneralRules.Location = new System.Drawing.Point(78, 36);
			lbNofGeneralRules.Name = "lbNofGeneralRules";
			lbNofGeneralRules.Size = new System.Drawing.Size(27, 13);
			lbNofGeneralRules.TabIndex = 41;
			lbNofGeneralRules.Text = "N/A";
			// 
			// label23
			// 
			label23.AutoSize = true;
			label23.Location = new System.Drawing.Point(6, 54);
			label23.Name = "label23";
			label23.Size = new System.Drawing.Size(51, 13);
			label23.TabIndex = 40;
			label23.Text = "Contexts:";
			// 
			// label22
			// 
			label22.AutoSize = true;
			label22.Location = new System.Drawing.Point(6, 36);
			label22.Name = "label22";
			label22.Size = new System.Drawing.Size(72, 13);
			label22.TabIndex = 39;
			label22.Text = "General rules:";
			// 
			// lbDsStatus
			// 
			lbDsStatus.AutoSize = true;
			lbDsStatus.ForeColor = System.Drawing.Color.Maroon;
			lbDsStatus.Location = new System.Drawing.Point(78, 18);
			lbDsStatus.Name = "lbDsStatus";
			lbDsStatus.Size = new System.Drawing.Size(74, 13);
			lbDsStatus.TabIndex = 37;
			lbDsStatus.Text = "Criteria not set";
			// 
			// btRemoveDataSelectionCriteria
			// 
			btRemoveDataSelectionCriteria.Location = new System.Drawing.Point(6, 91);
			btRemoveDataSelectionCriteria.Name = "btRemoveDataSelectionCriteria";
			btRemoveDataSelectionCriteria.Size = new System.Drawing.Size(70, 23);
			btRemoveDataSelectionCriteria.TabIndex = 38;
			btRemoveDataSelectionCriteria.Text = "Remove";
			btRemoveDataSelectionCriteria.UseVisualStyleBackColor = true;
			btRemoveDataSelectionCriteria.Click += new System.EventHandler(btRemoveDataSelectionCriteria_Click);
			// 
			// btSetDataSelectionCriteria
			// 
			btSetDataSelectionCriteria.Location = new System.Drawing.Point(82, 91);
			btSetDataSelectionCriteria.Name = "btSetDataSelectionCriteria";
			btSetDataSelectionCriteria.Size = new System.Drawing.Size(70, 23);
			btSetDataSelectionCriteria.TabIndex = 37;
			btSetDataSelectionCriteria.Text = "Set";
			btSetDataSelectionCriteria.UseVisualStyleBackColor = true;
			btSetDataSelectionCriteria.Click += new System.EventHandler(btSetDataSelectionCriteria_Click);
			// 
			// label21
			// 
			label21.AutoSize = true;
			label21.Location = new System.Drawing.Point(6, 18);
			label21.Name = "label21";
			label21.Size = new System.Drawing.Size(40, 13);
			label21.TabIndex = 0;
			label21.Text = "Status:";
			// 
			// groupBox14
			// 
			groupBox14.Controls.Add(rbIndexTableBuildImported);
			groupBox14.Controls.Add(rbIndexTableBuildCustom);
			groupBox14.Controls.Add(rbIndexTableBuildOptimal);
			groupBox14.Controls.Add(rbIndexTableBuildIncremental);
			groupBox14.Location = new System.Drawing.Point(6, 6);
			groupBox14.Name = "groupBox14";
			groupBox14.Size = new System.Drawing.Size(106, 119);
			groupBox14.TabIndex = 7;
			groupBox14.TabStop = false;
			groupBox14.Text = "Index Table Build";
			// 
			// rbIndexTableBuildImported
			// 
			rbIndexTableBuildImported.AutoSize = true;
			rbIndexTableBuildImported.Location = new System.Drawing.Point(6, 88);
			rbIndexTableBuildImported.Name = "rbIndexTableBuildImported";
			rbIndexTableBuildImported.Size = new System.Drawing.Size(66, 17);
			rbIndexTableBuildImported.TabIndex = 3;
			rbIndexTableBuildImported.TabStop = true;
			rbIndexTableBuildImported.Text = "Imported";
			rbIndexTableBuildImported.UseVisualStyleBackColor = true;
			rbIndexTableBuildImported.CheckedChanged += new System.EventHandler(rbIndexTableBuildImported_CheckedChanged);
			// 
			// rbIndexTableBuildCustom
			// 
			rbIndexTableBuildCustom.AutoSize = true;
			rbIndexTableBuildCustom.Location = new System.Drawing.Point(6, 65);
			rbIndexTableBuildCustom.Name = "rbIndexTableBuildCustom";
			rbIndexTableBuildCustom.Size = new System.Drawing.Size(60, 17);
			rbIndexTableBuildCustom.TabIndex = 2;
			rbIndexTableBuildCustom.TabStop = true;
			rbIndexTableBuildCustom.Text = "Custom";
			rbIndexTableBuildCustom.UseVisualStyleBackColor = true;
			rbIndexTableBuildCustom.CheckedChanged += new System.EventHandler(rbIndexTableBuildCustom_CheckedChanged);
			// 
			// rbIndexTableBuildOptimal
			// 
			rbIndexTableBuildOptimal.AutoSize = true;
			rbIndexTableBuildOptimal.Location = new System.Drawing.Point(6, 42);
			rbIndexTableBuildOptimal.Name = "rbIndexTableBuildOptimal";
			rbIndexTableBuildOptimal.Size = new System.Drawing.Size(60, 17);
			rbIndexTableBuildOptimal.TabIndex = 1;
			rbIndexTableBuildOptimal.TabStop = true;
			rbIndexTableBuildOptimal.Text = "Optimal";
			rbIndexTableBuildOptimal.UseVisualStyleBackColor = true;
			rbIndexTableBuildOptimal.CheckedChanged += new System.EventHandler(rbIndexTableBuildOptimal_CheckedChanged);
			// 
			// rbIndexTableBuildIncremental
			// 
			rbIndexTableBuildIncremental.AutoSize = true;
			rbIndexTableBuildIncremental.Location = new System.Drawing.Point(6, 19);
			rbIndexTableBuildIncremental.Name = "rbIndexTableBuildIncremental";
			rbIndexTableBuildIncremental.Size = new System.Drawing.Size(80, 17);
			rbIndexTableBuildIncremental.TabIndex = 0;
			rbIndexTableBuildIncremental.TabStop = true;
			rbIndexTableBuildIncremental.Text = "Incremental";
			rbIndexTableBuildIncremental.UseVisualStyleBackColor = true;
			rbIndexTableBuildIncremental.CheckedChanged += new System.EventHandler(rbIndexTableBuildIncremental_CheckedChanged);
			// 
			// groupBox8
			// 
			groupBox8.Controls.Add(lbDdAddPrmInfoCol);
			groupBox8.Controls.Add(label13);
			groupBox8.Controls.Add(btRemoveDataDependency);
			groupBox8.Controls.Add(btSetDataDependency);
			groupBox8.Controls.Add(lbDdTargetCol);
			groupBox8.Controls.Add(lbDdPrmNameCol);
			groupBox8.Controls.Add(label14);
			groupBox8.Controls.Add(label15);
			groupBox8.Controls.Add(lbDdStatus);
			groupBox8.Controls.Add(label17);
			groupBox8.Location = new System.Drawing.Point(118, 6);
			groupBox8.Name = "groupBox8";
			groupBox8.Size = new System.Drawing.Size(214, 119);
			groupBox8.TabIndex = 6;
			groupBox8.TabStop = false;
			groupBox8.Text = "Data Dependency Target";
			// 
			// lbDdAddPrmInfoCol
			// 
			lbDdAddPrmInfoCol.AutoSize = true;
			lbDdAddPrmInfoCol.ForeColor = System.Drawing.SystemColors.ControlText;
			lbDdAddPrmInfoCol.Location = new System.Drawing.Point(112, 72);
			lbDdAddPrmInfoCol.Name = "lbDdAddPrmInfoCol";
			lbDdAddPrmInfoCol.Size = new System.Drawing.Size(27, 13);
			lbDdAddPrmInfoCol.TabIndex = 36;
			lbDdAddPrmInfoCol.Text = "N/A";
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Location = new System.Drawing.Point(6, 72);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(106, 13);
			label13.TabIndex = 35;
			label13.Text = "Add prm info column:";
			// 
			// btRemoveDataDependency
			// 
			btRemoveDataDependency.Location = new System.Drawing.Point(6, 91);
			btRemoveDataDependency.Name = "btRemoveDataDependency";
			btRemoveDataDependency.Size = new System.Drawing.Size(70, 23);
			btRemoveDataDependency.TabIndex = 34;
			btRemoveDataDependency.Text = "Remove";
			btRemoveDataDependency.UseVisualStyleBackColor = true;
			btRemoveDataDependency.Click += new System.EventHandler(btRemoveDataDependency_Click);
			// 
			// btSetDataDependency
			// 
			btSetDataDependency.Location = new System.Drawing.Point(82, 91);
			btSetDataDependency.Name = "btSetDataDependency";
			btSetDataDependency.Size = new System.Drawing.Size(70, 23);
			btSetDataDependency.TabIndex = 33;
			btSetDataDependency.Text = "Set";
			btSetDataDependency.UseVisualStyleBackColor = true;
			btSetDataDependency.Click += new System.EventHandler(btSetDataDependency_Click);
			// 
			// lbDdTargetCol
			// 
			lbDdTargetCol.AutoSize = true;
			lbDdTargetCol.ForeColor = System.Drawing.SystemColors.ControlText;
			lbDdTargetCol.Location = new System.Drawing.Point(112, 36);
			lbDdTargetCol.Name = "lbDdTargetCol";
			lbDdTargetCol.Size = new System.Drawing.Size(27, 13);
			lbDdTargetCol.TabIndex = 32;
			lbDdTargetCol.Text = "N/A";
			// 
			// lbDdPrmNameCol
			// 
			lbDdPrmNameCol.AutoSize = true;
			lbDdPrmNameCol.ForeColor = System.Drawing.SystemColors.ControlText;
			lbDdPrmNameCol.Location = new System.Drawing.Point(112, 54);
			lbDdPrmNameCol.Name = "lbDdPrmNameCol";
			lbDdPrmNameCol.Size = new System.Drawing.Size(27, 13);
			lbDdPrmNameCol.TabIndex = 31;
			lbDdPrmNameCol.Text = "N/A";
			// 
			// label14
			// 
			label14.AutoSize = true;
			label14.Location = new System.Drawing.Point(6, 54);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(94, 13);
			label14.TabIndex = 30;
			label14.Text = "Prm name column:";
			// 
			// label15
			// 
			label15.AutoSize = true;
			label15.Location = new System.Drawing.Point(6, 36);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(78, 13);
			label15.TabIndex = 29;
			label15.Text = "Target column:";
			// 
			// lbDdStatus
			// 
			lbDdStatus.AutoSize = true;
			lbDdStatus.ForeColor = System.Drawing.Color.Maroon;
			lbDdStatus.Location = new System.Drawing.Point(112, 18);
			lbDdStatus.Name = "lbDdStatus";
			lbDdStatus.Size = new System.Drawing.Size(73, 13);
			lbDdStatus.TabIndex = 28;
			lbDdStatus.Text = "Target not set";
			// 
			// label17
			// 
			label17.AutoSize = true;
			label17.Location = new System.Drawing.Point(6, 18);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(40, 13);
			label17.TabIndex = 0;
			label17.Text = "Status:";
			// 
			// tabJoinArithmetics
			// 
			tabJoinArithmetics.Controls.Add(groupBox12);
			tabJoinArithmetics.Location = new System.Drawing.Point(4, 22);
			tabJoinArithmetics.Name = "tabJoinArithmetics";
			tabJoinArithmetics.Size = new System.Drawing.Size(500, 130);
			tabJoinArithmetics.TabIndex = 5;
			tabJoinArithmetics.Text = "Join Arithmetics";
			tabJoinArithmetics.UseVisualStyleBackColor = true;
			// 
			// groupBox12
			// 
			groupBox12.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			groupBox12.Controls.Add(label3);
			groupBox12.Location = new System.Drawing.Point(6, 6);
			groupBox12.Name = "groupBox12";
			groupBox12.Size = new System.Drawing.Size(491, 119);
			groupBox12.TabIndex = 0;
			groupBox12.TabStop = false;
			groupBox12.Text = "Arithmetics Performed on the Joined Components";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(165, 55);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(89, 13);
			label3.TabIndex = 0;
			label3.Text = "Not implemented!";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(114, 47);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(94, 13);
			label8.TabIndex = 30;
			label8.Text = "Prm name column:";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(114, 20);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(78, 13);
			label5.TabIndex = 29;
			label5.Text = "Target column:";
			// 
			// DbOperationsForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(1028, 777);
			Controls.Add(gbDetailedSettings);
			Controls.Add(gbDataPreviewAndInfo);
			Controls.Add(groupBox3);
			Controls.Add(gbHowToProcess);
			Controls.Add(groupBox1);
			Controls.Add(btOk);
			Controls.Add(btCancel);
			Name = "DbOperationsForm";
			Text = "Advanced Database Operations";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			gbHowToProcess.ResumeLayout(false);
			gbHowToProcess.PerformLayout();
			((System.ComponentModel.ISupportInitialize) dataGridPri).EndInit();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			gbDataPreviewAndInfo.ResumeLayout(false);
			groupBox11.ResumeLayout(false);
			groupBox11.PerformLayout();
			groupBox10.ResumeLayout(false);
			groupBox10.PerformLayout();
			groupBox9.ResumeLayout(false);
			groupBox9.PerformLayout();
			((System.ComponentModel.ISupportInitialize) dataGridPrev).EndInit();
			gbDetailedSettings.ResumeLayout(false);
			gbRowFormation.ResumeLayout(false);
			gbRowFormation.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			tabDetailedSettings.ResumeLayout(false);
			tabUniqueCol.ResumeLayout(false);
			groupBox7.ResumeLayout(false);
			groupBox7.PerformLayout();
			tabConstantCol.ResumeLayout(false);
			groupBox5.ResumeLayout(false);
			groupBox5.PerformLayout();
			tabEffectiveCol.ResumeLayout(false);
			groupBox13.ResumeLayout(false);
			groupBox13.PerformLayout();
			groupBox6.ResumeLayout(false);
			groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize) nudMaxEffColDim).EndInit();
			tabDataDependency.ResumeLayout(false);
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			groupBox14.ResumeLayout(false);
			groupBox14.PerformLayout();
			groupBox8.ResumeLayout(false);
			groupBox8.PerformLayout();
			tabJoinArithmetics.ResumeLayout(false);
			groupBox12.ResumeLayout(false);
			groupBox12.PerformLayout();
			ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Copies the working handler's included columns into a fresh DataTable, numbering the
		/// headers when column numbering is on, then copies at most MaxPreviewRows rows. E.g. with
		/// 2500 rows, only rows 0 to 999 are shown.
		/// </summary>
		public void UpdateDataPreview()
		{
			Cursor.Current = Cursors.WaitCursor;
			previewData = new DataTable();
			int r, c;
			for(c = 0; c < _dbHandler.TotalColumnCount; c++)
				if(_dbHandler.IsColumnIncluded(c))
					previewData.Columns.Add((cbUseColumnNumbering.Checked ? (c+1).ToString() + ". " : "")
						+ _dbHandler.GetColumnName(c, false));
			for(r = 0; r < _dbHandler.RowCount && r < MaxPreviewRows; r++) {
				DataRow rRow = previewData.NewRow();
				// Cells are filled by position up to ColumnCount, so this relies on ColumnCount
				// equalling the number of included columns added above.
				for(c = 0; c < _dbHandler.ColumnCount; c++)
					rRow[c] = _dbHandler.Get(r, c);
				previewData.Rows.Add(rRow);
			}
			dataGridPrev.DataSource = new DataView(previewData);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Detailed settings need advanced processing on and at least one unique, constant or
		/// effective column; with all three lists empty the group stays disabled.
		/// </summary>
		private void CheckIfDetailedSettingsEnabled()
		{
			gbDetailedSettings.Enabled = _dbHandler._dbSetting.isAdvProcessingEnabled &&
				(_dbHandler._dbSetting.uniqueColumns.Count > 0 || _dbHandler._dbSetting.constantColumns.Count > 0
				|| _dbHandler._dbSetting.effectiveColumns.Count > 0);
		}

		/// <summary>
		/// Reports three states: advanced processing off; on but with no effective column
		/// (inadequate); or on with at least one effective column (ok). It only changes the status
		/// label.
		/// </summary>
		private void CheckAdvProcessingStatus()
		{
			if(_dbHandler._dbSetting.isAdvProcessingEnabled) {
				if(_dbHandler._dbSetting.effectiveColumns.Count > 0) {
					lbAdvProcessingStatus.ForeColor = Color.Green;
					lbAdvProcessingStatus.Text = "Settings ok. Advanced processing enabled.";
				}
				else {
					lbAdvProcessingStatus.ForeColor = Color.Maroon;
					lbAdvProcessingStatus.Text = "Settings inadequate. Advanced processing disabled.";
				}
			}
			else {
				lbAdvProcessingStatus.ForeColor = Color.Maroon;
				lbAdvProcessingStatus.Text = "Advanced processing disabled.";
			}
		}

		/// <summary>
		/// Rebuilds the column checklist from the working handler, updates the dimension and
		/// row-count labels, then calls BuildColumnFilter so the stored filter matches the
		/// checklist. With reset true every column starts checked; otherwise each column keeps its
		/// included state.
		/// </summary>
		private void BuildFilter(bool reset) {
			// Same cap as in UpdateDataPreview, used here only for the group title.
			int nofTotalPreviewRows = _dbHandler.RowCount > MaxPreviewRows ? MaxPreviewRows : _dbHandler.RowCount;
			clbDbColumnFilter.Items.Clear();
			clbDbColumnFilter.BeginUpdate();
			for(int i = 0; i < _dbHandler.TotalColumnCount; i++)
				clbDbColumnFilter.Items.Add((cbUseColumnNumbering.Checked ? (i+1).ToString() + ". " : "")
					+ _dbHandler.GetColumnName(i, false), reset || _dbHandler.IsColumnIncluded(i));
			// The dimension label below reads checked / total columns, and adds the maximum
			// dimension when indexed processing is off or uses the optimal build, e.g. '5 / 8 /
			// max. 12'.
			clbDbColumnFilter.EndUpdate();
			//Update display
			lbOrigDim.Text = _dbHandler.DtPri.Columns.Count.ToString();
			//if the indexed advanced processing was turned on only when desired, print also the max dimension
			//else, don't print max dimension because it's just the same thing (=the number of components)
			if(_dbHandler.IsAdvProcEnabled && (!_dbHandler.IsIndexedAdvProcEnabled || _dbHandler.IsOptimalIndexBuildEnabled))
				lbProcDim.Text = clbDbColumnFilter.CheckedIndices.Count.ToString() + " / "
					+ _dbHandler.TotalColumnCount + " / max. " + _dbHandler.MaxDataDim;
			else
				lbProcDim.Text = clbDbColumnFilter.CheckedIndices.Count.ToString() + " / "
					+ _dbHandler.TotalColumnCount;

			// The processed row label reads 'rows / rows before range'. With indexed processing it
			// adds the full, incomplete and empty counts, where the full count is derived: e.g.
			// 100 total, 10 incomplete and 5 empty gives F:85.
			lbOrigRowCount.Text = _dbHandler.DtPri.Rows.Count.ToString();
			if(_dbHandler.IsIndexedAdvProcEnabled)
				lbProcRowCount.Text = _dbHandler.RowCount.ToString() + " / " + _dbHandler.RowCountNoRange.ToString() + " / F:"
					+ (_dbHandler.TotalRowCount - _dbHandler.IncompleteRowCount - _dbHandler.EmptyRowCount)
					+ " I:" + _dbHandler.IncompleteRowCount + " E:" + _dbHandler.EmptyRowCount;
			else
				lbProcRowCount.Text = _dbHandler.RowCount.ToString() + " / " + _dbHandler.RowCountNoRange.ToString();

			//print group's name and the number of data rows printed on the screen
			gbDataPreviewAndInfo.Text = "Data Preview (" + nofTotalPreviewRows + " rows)" + " && Info";

			//If the index-based processing exist (i.e. the data selection criterias are explicitly set),
			//the rowformation and row filtering settings can be modified.
			gbRowFormation.Enabled = cbFilterIncompleteRows.Enabled = cbFilterEmptyRows.Enabled
				= _dbHandler.IsIndexedAdvProcEnabled;
			// The range colours depend on RowCountNoRange, which the preceding refresh has just
			// updated.
			ValidateRowRangeSettings();
			// Must run after the checklist is rebuilt, because it reads the checked indices.
			BuildColumnFilter(reset);
		}

		#region Event listeners
		/// <summary>
		/// Rebuilds the caller's advanced info if its advanced processing is on, and drops the
		/// working clone. OnClosing calls this with a null sender; the form is then already
		/// closing, so Close is not called again.
		/// </summary>
		private void btCancel_Click(object sender, System.EventArgs e)
		{
			if(_dbHandlerMain.IsAdvProcEnabled) {
				Cursor.Current = Cursors.WaitCursor;
				_dbHandlerMain.BuildAdvancedDataInfo();
				Cursor.Current = Cursors.Default;
			}
			if(sender != null) {
				// Disabling the button marks the cancel path as done, so OnClosing does not run it
				// a second time.
				btCancel.Enabled = false;
				Close();
			}
		}

		private void btOk_Click(object sender, System.EventArgs e)
		{
			// A refresh was skipped while UI updates were off. Resetting to -1 lets this one run
			// even if updates are still off, so the checks below see current row counts.
			if(pastUIUpdate > 0) {
				pastUIUpdate = -1;
				RefreshAllData(false, false);
			}
			// Rejects an empty result; the form stays open so settings can be changed.
			if(_dbHandler.RowCount == 0) {
				MessageBox.Show("No data was selected. Please, try again.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if(clbDbColumnFilter.CheckedIndices.Count < 1) {
				MessageBox.Show("It is not allowed to filter away all data columns!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The form is hidden while the caller's handler is reprocessed.
			this.Hide();
			// The recorded dimension is the number of checked columns in the filter list.
			_dbHandler._dbSetting.dataDimension = clbDbColumnFilter.CheckedIndices.Count;
			// Settings move to the caller's handler, which is then reprocessed; the owner must be
			// a DbBrowserForm for the casts that follow.
			_dbHandlerMain.CopyAdvancedSettings(_dbHandler);
			_dbHandlerMain.ProcessAll(true);
			((DbBrowserForm) Owner).AdvancedOperationsActive(_dbHandlerMain.IsAdvOpActive);
			((DbBrowserForm) Owner).UpdateDataPreview();
			// Marks the cancel cleanup as not needed before closing.
			btCancel.Enabled = false;
			Close();
		}

		/// <summary>
		/// Writes the checklist state into the settings' column filter. It rebuilds the list when a
		/// reset is asked for or the stored filter is shorter than the column count; otherwise it
		/// only renames the existing entries and keeps their include flags.
		/// </summary>
		private void BuildColumnFilter(bool reset)
		{
			if(reset || _dbHandler._dbSetting.columnFilter.Count < _dbHandler.TotalColumnCount) {
				// Stores the unchecked count, which clbDbColumnFilter_SelectedIndexChanged
				// compares against to notice a change in the checks.
				_dbHandler.NofFilteredColumns = clbDbColumnFilter.Items.Count - clbDbColumnFilter.CheckedIndices.Count;
				_dbHandler._dbSetting.columnFilter.Clear();
				// j walks the checked indices in ascending order alongside i. E.g. four items with
				// items 1 and 3 checked: i=0 is excluded; i=1 matches and j becomes 1; i=2 is
				// excluded; i=3 matches and j becomes 2. Any later item falls to the else branch
				// and is excluded.
				for(int i = 0, j = 0; i < clbDbColumnFilter.Items.Count; i++) {
					if(clbDbColumnFilter.CheckedIndices.Count - j > 0) {
						_dbHandler._dbSetting.AddFilterColumn(_dbHandler.GetColumnName(i, false), i == clbDbColumnFilter.CheckedIndices[j]);
						if(clbDbColumnFilter.Items[i] == clbDbColumnFilter.CheckedItems[j])
							j++;
					}
					else
						_dbHandler._dbSetting.AddFilterColumn(_dbHandler.GetColumnName(i, false), false);
				}

			}
			else // Name changes cause no need to rebuild filter column info from scratch
				for(int i = 0; i < _dbHandler.TotalColumnCount; i++)
					((FilterColumnItem) _dbHandler._dbSetting.columnFilter[i]).name = _dbHandler.GetColumnName(i, false);
		}

		/// <summary>
		/// Adds the grid's current column as a unique column; if the settings reject it as a
		/// duplicate, the tree is left unchanged.
		/// </summary>
		private void btAddUniqueCol_Click(object sender, System.EventArgs e)
		{
			DataGridCell rCell = dataGridPri.CurrentCell;
			// A negative column number is treated as no column selected.
			if(rCell.ColumnNumber < 0) {
				MessageBox.Show("Please, select a column first.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			else if(!_dbHandler.AddUniqueColumn(_dbHandler.DtPri.Columns[dataGridPri.CurrentCell.ColumnNumber].ColumnName)) {
				MessageBox.Show("Unique & Constant columns cannot contain duplicates.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			tvDataProp.Nodes[0].Nodes[0].Nodes.Add(_dbHandler.DtPri.Columns[dataGridPri.CurrentCell.ColumnNumber].ColumnName);
			tvDataProp.Nodes[0].Nodes[0].Expand();
			tvDataProp.Nodes[0].Nodes[0].EnsureVisible();
			CheckIfDetailedSettingsEnabled();
			// Resets the filter and reruns the SQL, since the set of tagged columns changed.
			RefreshAllData(true, false);
			// Selecting the new node raises AfterSelect, which loads its values into the detailed
			// tab.
			tvDataProp.SelectedNode = tvDataProp.Nodes[0].Nodes[0].LastNode;
		}

		/// <summary>
		/// The constant value starts as the text of the current cell, read from DtPri at the grid's
		/// current row.
		/// </summary>
		private void btAddConstantCol_Click(object sender, System.EventArgs e)
		{
			DataGridCell rCell = dataGridPri.CurrentCell;
			if(rCell.ColumnNumber < 0) {
				MessageBox.Show("Please, select a column first.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			else if(!_dbHandler.AddConstantColumn(_dbHandler.DtPri.Columns[dataGridPri.CurrentCell.ColumnNumber].ColumnName,
				_dbHandler.DtPri.Rows[dataGridPri.CurrentRowIndex][dataGridPri.CurrentCell.ColumnNumber].ToString())) {
				MessageBox.Show("Unique & Constant columns cannot contain duplicates.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			tvDataProp.Nodes[0].Nodes[1].Nodes.Add(_dbHandler.DtPri.Columns[dataGridPri.CurrentCell.ColumnNumber].ColumnName);
			tvDataProp.Nodes[0].Nodes[1].Expand();
			tvDataProp.Nodes[0].Nodes[1].EnsureVisible();
			CheckIfDetailedSettingsEnabled();
			RefreshAllData(true, false);
			tvDataProp.SelectedNode = tvDataProp.Nodes[0].Nodes[1].LastNode;
		}

		private void btAddEffectiveCol_Click(object sender, System.EventArgs e)
		{
			DataGridCell rCell = dataGridPri.CurrentCell;
			if(rCell.ColumnNumber < 0) {
				MessageBox.Show("Please, select a column first.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Read before and after the add because adding an effective column can switch advanced
			// processing on. If it does, the refresh resets the filter and runs the SQL; otherwise
			// it keeps the filter and skips the SQL.
			bool wasAdvOpActive = _dbHandler.IsAdvProcEnabled;
			if(!_dbHandler.AddEffectiveColumn(_dbHandler.DtPri.Columns[dataGridPri.CurrentCell.ColumnNumber].ColumnName)) {
				MessageBox.Show("Effective columns cannot contain duplicates.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			tvDataProp.Nodes[0].Nodes[2].Nodes.Add(_dbHandler.DtPri.Columns[dataGridPri.CurrentCell.ColumnNumber].ColumnName);
			tvDataProp.Nodes[0].Nodes[2].Expand();
			tvDataProp.Nodes[0].Nodes[2].EnsureVisible();
			CheckIfDetailedSettingsEnabled();
			CheckAdvProcessingStatus();
			if(wasAdvOpActive != _dbHandler.IsAdvProcEnabled)
				RefreshAllData(true, false);
			else
				RefreshAllData(false, true);
			tvDataProp.SelectedNode = tvDataProp.Nodes[0].Nodes[2].LastNode;
		}

		/// <summary>
		/// Loads the selected item's settings into the matching tab. Only levels 2 to 4 enable the
		/// tab control, and only levels 2 and 3 can be deleted. Refreshes are suppressed so that
		/// the control handlers only store the loaded values.
		/// </summary>
		private void tvDataProp_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			allowDataRefresh = false;
			// The grandparent check rules out the root and the category nodes.
			if(tvDataProp.SelectedNode.Parent != null && tvDataProp.SelectedNode.Parent.Parent != null && tvDataProp.SelectedNode.Level < 5) {
				tabDetailedSettings.Enabled = true;
				btDeleteItem.Enabled = tvDataProp.SelectedNode.Level < 4;
				allowTabPageChange = true;
				if(tvDataProp.SelectedNode.Level == 2) {
					// Tab pages are ordered like the categories, so the category index doubles as
					// the tab index.
					tabDetailedSettings.SelectedTab = tabDetailedSettings.TabPages[tvDataProp.SelectedNode.Parent.Index];
					switch(tvDataProp.SelectedNode.Parent.Index) {
						case 0:
							if(((UniqueColumnItem) _dbHandler._dbSetting.uniqueColumns[tvDataProp.SelectedNode.Index]).sortAsc)
								rbSortAsc.Checked = true;
							else
								rbSortDesc.Checked = true;
							break;
						case 1:
							tbConstColValue.Text = ((ConstantColumnItem) _dbHandler._dbSetting.constantColumns[tvDataProp.SelectedNode.Index]).constValue;
							cbRequireOnTarget.Checked = ((ConstantColumnItem) _dbHandler._dbSetting.constantColumns[tvDataProp.SelectedNode.Index]).requireOnTarget;
							break;
						case 2:
							nudMaxEffColDim.Value = ((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Index]).maxDataDim;
							cbReplaceMissingComponents.Checked = ((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Index]).replaceMissingComponents;
							tbReplaceMissingComponentsWith.Text = ((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Index]).replaceComponentsWith;
							break;
						default: break;
					}
				}
				else if(tvDataProp.SelectedNode.Level == 3) {
					tabDetailedSettings.SelectedTab = tabDetailedSettings.TabPages[3];
					// A level-3 node belongs to the effective column at its parent's index.
					switch(((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Parent.Index]).indexTableBuildMethod) {
						case AdvOpIndexBuildMethod.Incremental: rbIndexTableBuildIncremental.Checked = true; break;
						case AdvOpIndexBuildMethod.Optimal: rbIndexTableBuildOptimal.Checked = true; break;
						case AdvOpIndexBuildMethod.Custom: rbIndexTableBuildCustom.Checked = true; break;
						case AdvOpIndexBuildMethod.Imported: rbIndexTableBuildImported.Checked = true; break;
					}
					// Updates labels and button states only; false keeps these calls from
					// refreshing data.
					SetDataDependencyFinished(tvDataProp.SelectedNode.Parent.Index, false);
					SetDataSelectionCriteriaFinished(tvDataProp.SelectedNode.Parent.Index, false);
				}
				else if(tvDataProp.SelectedNode.Level == 4) {
					tabDetailedSettings.SelectedTab = tabDetailedSettings.TabPages[4];
				}
				allowTabPageChange = false;
			}
			else	{
				tabDetailedSettings.Enabled = btDeleteItem.Enabled = false;
			}
			allowDataRefresh = true;
		}

		/// <summary>
		/// Cancels every tab change the user makes directly; AfterSelect sets the flag to allow its
		/// own changes.
		/// </summary>
		private void tabDetailedSettings_Deselecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
		{
			if(!allowTabPageChange) {
				MessageBox.Show("Tabs can be accessed only by selecting respective data properties from the treeview on the left.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Stores the new state, then refreshes with a filter reset and an SQL run only if the
		/// handler's effective advanced state actually flipped. The tree and the column-adding
		/// group follow the checkbox, and the delete button's state is saved on disable and
		/// restored on enable.
		/// </summary>
		private void cbAdvProcEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			bool wasAdvOpActive = _dbHandler.IsAdvProcEnabled;
			_dbHandler._dbSetting.isAdvProcessingEnabled = cbAdvProcEnabled.Checked;
			CheckAdvProcessingStatus();
			RefreshAllData(wasAdvOpActive != _dbHandler.IsAdvProcEnabled, wasAdvOpActive == _dbHandler.IsAdvProcEnabled);
			CheckIfDetailedSettingsEnabled();
			tvDataProp.Enabled = _dbHandler._dbSetting.isAdvProcessingEnabled;
			gbHowToProcess.Enabled = _dbHandler._dbSetting.isAdvProcessingEnabled;
			if(_dbHandler._dbSetting.isAdvProcessingEnabled)
				btDeleteItem.Enabled = wasDeleteEnabled;
			else {
				wasDeleteEnabled = btDeleteItem.Enabled;
				btDeleteItem.Enabled = false;
			}
		}

		/// <summary>
		/// A level-3 node removes its effective column's source and dependency target. A level-2
		/// node is removed from the list chosen by its category index, at its own index. The tree
		/// node is removed last, after the refresh.
		/// </summary>
		private void btDeleteItem_Click(object sender, System.EventArgs e)
		{
			if(tvDataProp.SelectedNode.Level == 3) {
				((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Parent.Index]).sourceCol = "";
				((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Parent.Index]).RemoveTargetDataDependency();
				RefreshAllData(true, true);
			}
			else {
				switch(tvDataProp.SelectedNode.Parent.Index) {
					case 0: _dbHandler._dbSetting.uniqueColumns.RemoveAt(tvDataProp.SelectedNode.Index);
						RefreshAllData(true, false);
						break;
					case 1: _dbHandler._dbSetting.constantColumns.RemoveAt(tvDataProp.SelectedNode.Index);
						RefreshAllData(true, false);
						break;
					case 2: _dbHandler._dbSetting.effectiveColumns.RemoveAt(tvDataProp.SelectedNode.Index);
						clbDbColumnFilter.Items.RemoveAt(tvDataProp.SelectedNode.Index);
						CheckAdvProcessingStatus();
						RefreshAllData(true, true);
						break;
				}
			}
			tvDataProp.SelectedNode.Remove();
		}

		/// <summary>
		/// Writes the setting on every CheckedChanged but refreshes only when this button became
		/// checked, so one click gives one refresh; while AfterSelect loads values, no refresh
		/// runs.
		/// </summary>
		private void rbSortAsc_CheckedChanged(object sender, System.EventArgs e)
		{
			((UniqueColumnItem) _dbHandler._dbSetting.uniqueColumns[tvDataProp.SelectedNode.Index]).sortAsc = true;
			if(allowDataRefresh && rbSortAsc.Checked)
				RefreshAllData(false, false);
		}

		/// <summary>
		/// Counterpart of rbSortAsc_CheckedChanged for descending order.
		/// </summary>
		private void rbSortDesc_CheckedChanged(object sender, System.EventArgs e)
		{
			((UniqueColumnItem) _dbHandler._dbSetting.uniqueColumns[tvDataProp.SelectedNode.Index]).sortAsc = false;
			if(allowDataRefresh && rbSortDesc.Checked)
				RefreshAllData(false, false);
		}

		/// <summary>
		/// The trimmed value is stored when focus leaves; the refresh resets the filter and runs
		/// the SQL.
		/// </summary>
		private void tbConstColValue_Leave(object sender, System.EventArgs e)
		{
			((ConstantColumnItem) _dbHandler._dbSetting.constantColumns[tvDataProp.SelectedNode.Index]).constValue = tbConstColValue.Text.Trim();
			RefreshAllData(true, false);
		}

		/// <summary>
		/// Opens the dependency dialog for the effective column at the parent index of the selected
		/// level-3 node, sharing the working handler's settings by ref; a visible dialog is not
		/// replaced.
		/// </summary>
		private void btSetDataDependency_Click(object sender, System.EventArgs e)
		{
			if(dbEffColumn == null || !dbEffColumn.Visible) {
				dbEffColumn = new DbEffectiveColumnForm(_dbHandler, ref _dbHandler._dbSetting, tvDataProp.SelectedNode.Parent.Index);
				dbEffColumn.Owner = this;
				dbEffColumn.Show();
			}
		}

		/// <summary>
		/// Turning override on asks for confirmation. On No, the box is unchecked again, which
		/// re-enters this handler through the else branch and makes the SQL box read-only.
		/// </summary>
		private void cbAllowManualOverride_CheckedChanged(object sender, System.EventArgs e)
		{
			if(cbAllowManualOverride.Checked) {
				DialogResult response = MessageBox.Show("Allowing manual override lets you manually edit the SQL command but also prevents any automatic generation from taking place.\r\nAre you sure you want to enable manual override?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if(response == DialogResult.Yes) {
					tbAdvSqlCmd.ReadOnly = false;
					_dbHandler._dbSetting.allowManualOverride = true;
				}
				else
					cbAllowManualOverride.Checked = false;
			}
			else {
				_dbHandler._dbSetting.allowManualOverride = false;
				tbAdvSqlCmd.ReadOnly = true;
			}	
		}

		/// <summary>
		/// Shows whether the effective column at index has a dependency target, and shows its
		/// target, name and optional info columns. With populateNames it also refreshes: without
		/// selection criteria it updates those labels and refreshes while skipping SQL; otherwise
		/// SetDataSelectionCriteriaFinished refreshes with SQL when a target is set.
		/// </summary>
		public void SetDataDependencyFinished(int index, bool populateNames)
		{
			EffectiveColumnItem effColumn = (EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[index];
			if(!effColumn.IsTargetSet()) {
				lbDdStatus.ForeColor = Color.Maroon;
				lbDdStatus.Text = "Target not set";
				lbDdTargetCol.Text = lbDdPrmNameCol.Text = lbDdAddPrmInfoCol.Text = "N/A";
				btRemoveDataDependency.Enabled = false;
			}
			else {
				lbDdStatus.ForeColor = Color.Green;
				lbDdStatus.Text = "Target set";
				lbDdTargetCol.Text = effColumn.targetCol;
				lbDdPrmNameCol.Text = effColumn.targetPrmNameCol;
				// An empty info column is shown as N/A.
				lbDdAddPrmInfoCol.Text = (effColumn.targetAddPrmInfoCol != "" ? effColumn.targetAddPrmInfoCol : "N/A");
				btRemoveDataDependency.Enabled = true;
			}
			if(populateNames) {
				_dbHandler.NotifyOnce = true;
				if(!effColumn.IsDataSelectionCriteriaSet()) {
					SetDataSelectionCriteriaFinished(index, false);
					RefreshAllData(false, true);
				}
				else
					SetDataSelectionCriteriaFinished(index, true);
			}
		}

		/// <summary>
		/// Shows three states: no criteria; criteria without a dependency target (shown as not
		/// valid); or criteria with a target. Setting criteria needs a target, so the Set button
		/// follows IsTargetSet. A refresh with SQL runs only when populateData is true and a target
		/// exists.
		/// </summary>
		public void SetDataSelectionCriteriaFinished(int index, bool populateData)
		{
			EffectiveColumnItem effColumn = (EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[index];
			if(!effColumn.IsDataSelectionCriteriaSet()) {
				lbDsStatus.ForeColor = Color.Maroon;
				lbDsStatus.Text = "Criteria not set";
				lbNofGeneralRules.Text = "N/A";
				lbNofDataContexts.Text = "N/A";
				btRemoveDataSelectionCriteria.Enabled = false;
			}
			else if(!effColumn.IsTargetSet()) {
				lbDsStatus.ForeColor = Color.Maroon;
				lbDsStatus.Text = "Criteria set but not valid";
				lbNofGeneralRules.Text = ((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[index]).generalDataSelectionRules.dataSelectionItems.Count.ToString();
				lbNofDataContexts.Text = ((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[index]).dataContexts.Count.ToString();
				btRemoveDataSelectionCriteria.Enabled = true;
			}
			else {
				lbDsStatus.ForeColor = Color.Green;
				lbDsStatus.Text = "Criteria set";
				lbNofGeneralRules.Text = ((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[index]).generalDataSelectionRules.dataSelectionItems.Count.ToString();
				lbNofDataContexts.Text = ((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[index]).dataContexts.Count.ToString();
				btRemoveDataSelectionCriteria.Enabled = true;
			}
			btSetDataSelectionCriteria.Enabled = effColumn.IsTargetSet();
			if(populateData && effColumn.IsTargetSet())
				RefreshAllData(false, false);
		}

		/// <summary>
		/// Removes the target only after confirmation, then updates labels and data through
		/// SetDataDependencyFinished.
		/// </summary>
		private void btRemoveDataDependency_Click(object sender, System.EventArgs e)
		{
			DialogResult response = MessageBox.Show("Are you sure you want to remove data dependency target from "
				+ ((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Parent.Index]).name + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if(response == DialogResult.Yes) {
				((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Parent.Index]).RemoveTargetDataDependency();
				SetDataDependencyFinished(tvDataProp.SelectedNode.Parent.Index, true);
			}
		}

		/// <summary>
		/// Attaches the grid's current column as the source of the selected effective column. The
		/// selected node must sit under the effective category, an effective column may have only
		/// one source, and unique columns must exist, since RefreshAllData clears every dependency
		/// when there are none.
		/// </summary>
		private void btAddDataDepedencyCol_Click(object sender, System.EventArgs e)
		{
			if(tvDataProp.SelectedNode != null && tvDataProp.SelectedNode.Parent != null && tvDataProp.SelectedNode.Parent.Index == 2
				&& tvDataProp.SelectedNode.Parent.Parent != null) {
				if(tvDataProp.SelectedNode.Nodes.Count > 0) {
					MessageBox.Show("Effective column can have only one data dependency item.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				
				if(_dbHandler._dbSetting.uniqueColumns.Count == 0) {
					MessageBox.Show("Data dependencies cannot be added unless unique columns exist.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Index]).sourceCol = _dbHandler.DtPri.Columns[dataGridPri.CurrentCell.ColumnNumber].ColumnName;
				tvDataProp.SelectedNode.Nodes.Add(_dbHandler.DtPri.Columns[dataGridPri.CurrentCell.ColumnNumber].ColumnName);
				tvDataProp.SelectedNode.Expand();
				tvDataProp.SelectedNode.EnsureVisible();
				// Resets the filter and reruns the SQL, since the source changes the processed
				// columns.
				RefreshAllData(true, true);
				// Moves the selection to the new source node, which raises AfterSelect and opens
				// the dependency tab.
				tvDataProp.SelectedNode = tvDataProp.SelectedNode.LastNode;

				// With UI updates off, the refresh above may have returned before BuildFilter ran,
				// so the row option states are set here directly.
				if(!cbEnableUIUpdate.Checked)
					gbRowFormation.Enabled = cbFilterIncompleteRows.Enabled = cbFilterEmptyRows.Enabled
						= _dbHandler.IsIndexedAdvProcEnabled;
			}
			else {
				MessageBox.Show("To add a data dependency, you must select a pointing column from the table on the right\r\nand an effective column to which the data dependency is added from the treeview below.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The typed SQL becomes the stored command; setting pastUIUpdate to -1 lets this refresh
		/// run even with UI updates off.
		/// </summary>
		private void btExecSql_Click(object sender, System.EventArgs e)
		{
			_dbHandler._dbSetting.advSqlCmd = tbAdvSqlCmd.Text;
			pastUIUpdate = -1;
			RefreshAllData(false, false);
		}

		/// <summary>
		/// Short form that always processes the data.
		/// </summary>
		private void RefreshAllData(bool resetFilter, bool bypassSqlExecution) {
			RefreshAllData(resetFilter, false, bypassSqlExecution);
		}
		/// <summary>
		/// Central refresh. It can reprocess the working handler (advanced ProcessAll, or a plain
		/// Load when advanced processing is off), then rebinds the source grid, tidies the tree's
		/// dependency nodes, and rebuilds the filters and preview. With UI updates off, only the
		/// first call after pastUIUpdate is -1 runs; later calls just copy the SQL text and mark a
		/// refresh as pending.
		/// </summary>
		private void RefreshAllData(bool resetFilter, bool bypassDataProcessing, bool bypassSqlExecution) {
			if(!cbEnableUIUpdate.Checked) {
				if(pastUIUpdate >= 0) {
					pastUIUpdate = 1;
					tbAdvSqlCmd.Text = _dbHandler._dbSetting.advSqlCmd;
					return;
				}
				pastUIUpdate++;
			}
			Cursor.Current = Cursors.WaitCursor;
			if(!bypassDataProcessing) {
				if(_dbHandler._dbSetting.isAdvProcessingEnabled) {
					// When processing fails, the grids and filters keep their previous contents;
					// only the SQL text is updated, so the user can see the command.
					if(!_dbHandler.ProcessAll(bypassSqlExecution)) {
						Cursor.Current = Cursors.Default;
						tbAdvSqlCmd.Text = _dbHandler._dbSetting.advSqlCmd;
						return;
					}
				}
				else
					_dbHandler.Load();
			}
			dataGridPri.DataSource = new DataView(_dbHandler.DtPri);
			if(_dbHandler.IsAdvProcEnabled) {
				bool removedUnallowedDd = false;
				// With no unique columns, every dependency source is cleared in both the settings
				// and the tree, with a warning only if some existed.
				if(_dbHandler._dbSetting.uniqueColumns.Count == 0) {//not a total solution but a remedy that can be used to hide some problematic cases
					for(int i = 0; i < tvDataProp.Nodes[0].Nodes[2].Nodes.Count; i++) {
						if(tvDataProp.Nodes[0].Nodes[2].Nodes[i].Nodes.Count > 0) {
							((EffectiveColumnItem)_dbHandler._dbSetting.effectiveColumns[i]).sourceCol = "";
							removedUnallowedDd = true;
						}
						tvDataProp.Nodes[0].Nodes[2].Nodes[i].Nodes.Clear();
					}
					if(removedUnallowedDd)
						MessageBox.Show("Data dependencies have no effect unless unique columns exist. Therefore, all data dependency related data columns were removed.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else if(_dbHandler._dbSetting.effectiveColumns.Count > 0 && ((EffectiveColumnItem)_dbHandler._dbSetting.effectiveColumns[0]).sourceCol != ""
					&& tvDataProp.Nodes[0].Nodes[2].Nodes[0].Nodes.Count > 0) {
					// Only the first effective column's source node gets the column names as
					// level-4 children, and they are rebuilt on each refresh.
					tvDataProp.Nodes[0].Nodes[2].Nodes[0].Nodes[0].Nodes.Clear();
					for(int i = 0; i < _dbHandler.TotalColumnCount; i++)
						tvDataProp.Nodes[0].Nodes[2].Nodes[0].Nodes[0].Nodes.Add(_dbHandler.GetColumnName(i, false));
					tvDataProp.Nodes[0].Nodes[2].Nodes[0].Expand();
				}
			}
			// Shows the SQL that processing produced or kept, along with the handler's status
			// text.
			tbAdvSqlCmd.Text = _dbHandler._dbSetting.advSqlCmd;
			tbOpStatus.Text = _dbHandler.OperationStatus;
			BuildFilter(resetFilter);
			UpdateDataPreview();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// The up-down limits the value to 1..1000. The value is stored as an int, and the refresh
		/// resets the filter without running the SQL.
		/// </summary>
		private void nudMaxEffColDim_Leave(object sender, System.EventArgs e)
		{
			((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Index]).maxDataDim = Convert.ToInt32(nudMaxEffColDim.Value);
			RefreshAllData(true, true);
		}
		#endregion

		/// <summary>
		/// Closing by any means other than OK or Cancel still runs the cancel cleanup; the null
		/// sender keeps that cleanup from calling Close again.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if(btCancel.Enabled)
				btCancel_Click(null, null);
			base.OnClosing(e);
		}

		private void btMoveItemUp_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Sorry, not implemented!");
		}

		private void btMoveItemDown_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Sorry, not implemented!");
		}

		/// <summary>
		/// Acts only when the number of unchecked columns differs from the count saved by the last
		/// BuildColumnFilter rebuild, so selecting an item without changing its check does nothing.
		/// It then updates the dimension label, rebuilds the filter and redraws the preview without
		/// reprocessing.
		/// </summary>
		private void clbDbColumnFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(clbDbColumnFilter.Items.Count - clbDbColumnFilter.CheckedIndices.Count != _dbHandler.NofFilteredColumns) {
				//if the indexed advanced processing was turned on only when desired, print also the max dimension
				//else, don't print max dimension because it's just the same thing (=the number of components)
				if(_dbHandler.IsAdvProcEnabled && (!_dbHandler.IsIndexedAdvProcEnabled || _dbHandler.IsOptimalIndexBuildEnabled))
					lbProcDim.Text = clbDbColumnFilter.CheckedIndices.Count.ToString() + " / "
						+ _dbHandler.TotalColumnCount + " / max. " + _dbHandler.MaxDataDim;
				else
					lbProcDim.Text = clbDbColumnFilter.CheckedIndices.Count.ToString() + " / "
						+ _dbHandler.TotalColumnCount;
				BuildColumnFilter(true);
				UpdateDataPreview();
			}
		}

		/// <summary>
		/// Key presses can toggle a check, so this runs the same comparison.
		/// </summary>
		private void clbDbColumnFilter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			clbDbColumnFilter_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Double clicks can toggle a check as well; the comparison decides whether anything
		/// changed.
		/// </summary>
		private void clbDbColumnFilter_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			clbDbColumnFilter_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Relabels the checklist and preview headers with or without a 1-based prefix, e.g. column
		/// index 2 named Temp becomes '3. Temp'; nothing is reprocessed.
		/// </summary>
		private void cbUseColumnNumbering_CheckedChanged(object sender, System.EventArgs e)
		{
			BuildFilter(false);
			UpdateDataPreview();
		}

		/// <summary>
		/// The value is always stored; the refresh runs only outside AfterSelect loading.
		/// </summary>
		private void cbRequireOnTarget_CheckedChanged(object sender, System.EventArgs e)
		{
			((ConstantColumnItem) _dbHandler._dbSetting.constantColumns[tvDataProp.SelectedNode.Index]).requireOnTarget = cbRequireOnTarget.Checked;
			if(allowDataRefresh)
				RefreshAllData(true, true);
		}

		/// <summary>
		/// Row filter and row formation changes refresh without running the SQL again.
		/// </summary>
		private void cbFilterIncompleteRows_CheckedChanged(object sender, System.EventArgs e)
		{
			_dbHandler._dbSetting.filterIncompleteRows = cbFilterIncompleteRows.Checked;
			if(allowDataRefresh)
				RefreshAllData(false, true);
		}

		private void cbFilterEmptyRows_CheckedChanged(object sender, System.EventArgs e)
		{
			_dbHandler._dbSetting.filterEmptyRows = cbFilterEmptyRows.Checked;
			if(allowDataRefresh)
				RefreshAllData(false, true);
		}

		private void rbRowFormationNormalWithoutJoin_CheckedChanged(object sender, System.EventArgs e)
		{
			_dbHandler._dbSetting.rowFormation = AdvOpRowFormation.NormalWithoutJoin;
			if(allowDataRefresh && rbRowFormationNormalWithoutJoin.Checked)
				RefreshAllData(false, true);
		}

		private void rbRowFormationMaximize_CheckedChanged(object sender, System.EventArgs e)
		{
			_dbHandler._dbSetting.rowFormation = AdvOpRowFormation.MaximizeWithoutJoin;
			if(allowDataRefresh && rbRowFormationMaximize.Checked)
				RefreshAllData(false, true);
		}

		/// <summary>
		/// The replacement text box is usable only while replacing is on.
		/// </summary>
		private void cbReplaceMissingComponents_CheckedChanged(object sender, System.EventArgs e)
		{
			tbReplaceMissingComponentsWith.Enabled = cbReplaceMissingComponents.Checked;
			((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Index]).replaceMissingComponents = cbReplaceMissingComponents.Checked;
			if(allowDataRefresh)
				RefreshAllData(false, true);
		}

		private void tbReplaceMissingComponentsWith_Leave(object sender, System.EventArgs e)
		{
			((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Index]).replaceComponentsWith = tbReplaceMissingComponentsWith.Text;
			RefreshAllData(false, true);
		}

		/// <summary>
		/// Stores the build method on any change, but refreshes with a filter reset only when this
		/// button became checked; Incremental and Optimal disable the move buttons.
		/// </summary>
		private void rbIndexTableBuildIncremental_CheckedChanged(object sender, System.EventArgs e)
		{
			((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Parent.Index]).indexTableBuildMethod = AdvOpIndexBuildMethod.Incremental;
			if(rbIndexTableBuildIncremental.Checked) {
				btMoveItemUp.Enabled = btMoveItemDown.Enabled = false;
				if(allowDataRefresh)
					RefreshAllData(true, true);
			}
		}

		private void rbIndexTableBuildOptimal_CheckedChanged(object sender, System.EventArgs e)
		{
			((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Parent.Index]).indexTableBuildMethod = AdvOpIndexBuildMethod.Optimal;
			if(rbIndexTableBuildOptimal.Checked) {
				btMoveItemUp.Enabled = btMoveItemDown.Enabled = false;
				if(allowDataRefresh)
					RefreshAllData(true, true);
			}
		}

		/// <summary>
		/// Custom and Imported store no build method here; they only toggle the move buttons and,
		/// when checked, show a message.
		/// </summary>
		private void rbIndexTableBuildCustom_CheckedChanged(object sender, System.EventArgs e)
		{
			btMoveItemUp.Enabled = btMoveItemDown.Enabled = true;
			if(rbIndexTableBuildCustom.Checked)
				MessageBox.Show("Sorry, not implemented!");
		}

		private void rbIndexTableBuildImported_CheckedChanged(object sender, System.EventArgs e)
		{
			btMoveItemUp.Enabled = btMoveItemDown.Enabled = false;
			if(rbIndexTableBuildImported.Checked)
				MessageBox.Show("Sorry, not implemented!");
		}

		/// <summary>
		/// Clears the prompt word on focus so typing starts from an empty box; an empty box means
		/// the first row on leave.
		/// </summary>
		private void tbStartRow_Enter(object sender, System.EventArgs e)
		{
			if(tbStartRow.Text == "First")
				tbStartRow.Text = "";
		}

		private void tbEndRow_Enter(object sender, System.EventArgs e)
		{
			if(tbEndRow.Text == "Last")
				tbEndRow.Text = "";
		}

		/// <summary>
		/// Shows rowStart as a 1-based row and rowEnd as stored, with -1 shown as First or Last.
		/// Green means the value is within RowCountNoRange and the end is after the start. E.g.
		/// rowStart 4, rowEnd 10, 50 rows: the boxes show 5 and 10, both green; with rowEnd 3 both
		/// turn maroon.
		/// </summary>
		private void ValidateRowRangeSettings()
		{
			if(_dbHandler._dbSetting.rowStart < 0) {
				tbStartRow.Text = "First";
				tbStartRow.ForeColor = SystemColors.WindowText;
			}
			else {
				tbStartRow.Text = "" + (_dbHandler._dbSetting.rowStart + 1);
				if(_dbHandler.RowCountNoRange >= _dbHandler._dbSetting.rowStart && (_dbHandler._dbSetting.rowEnd < 0
					|| _dbHandler._dbSetting.rowEnd > _dbHandler._dbSetting.rowStart))
					tbStartRow.ForeColor = Color.Green;
				else
					tbStartRow.ForeColor = Color.Maroon;
			}
			if(_dbHandler._dbSetting.rowEnd < 0) {
				tbEndRow.Text = "Last";
				tbEndRow.ForeColor = SystemColors.WindowText;
			}
			else {
				tbEndRow.Text = "" + _dbHandler._dbSetting.rowEnd;
				if(_dbHandler.RowCountNoRange >= _dbHandler._dbSetting.rowEnd && _dbHandler._dbSetting.rowEnd > 0
					&& _dbHandler._dbSetting.rowEnd > _dbHandler._dbSetting.rowStart)
					tbEndRow.ForeColor = Color.Green;
				else
					tbEndRow.ForeColor = Color.Maroon;
			}
		}

		/// <summary>
		/// The typed row is 1-based and stored 0-based: '5' becomes 4, and an empty box becomes -1
		/// (First). A parse error leaves the stored value as it was and shows the message; the box
		/// is then redrawn from the settings.
		/// </summary>
		private void tbStartRow_Leave(object sender, System.EventArgs e)
		{
			try {
				if(tbStartRow.Text.Trim() != "")
					_dbHandler._dbSetting.rowStart = Convert.ToInt32(tbStartRow.Text);
				else
					_dbHandler._dbSetting.rowStart = 0;
				_dbHandler._dbSetting.rowStart--;
			}
			catch(Exception ex) {
				MessageBox.Show("Start row: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			ValidateRowRangeSettings();
			RefreshAllData(false, true);
		}

		/// <summary>
		/// The end row is stored as typed, with no decrement; an empty box means -1 (Last).
		/// </summary>
		private void tbEndRow_Leave(object sender, System.EventArgs e)
		{
			try {
				if(tbEndRow.Text.Trim() != "")
					_dbHandler._dbSetting.rowEnd = Convert.ToInt32(tbEndRow.Text);
				else
					_dbHandler._dbSetting.rowEnd = -1;
			}
			catch(Exception ex) {
				MessageBox.Show("End row: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			ValidateRowRangeSettings();
			RefreshAllData(false, true);
		}

		/// <summary>
		/// Unchecking starts deferring with nothing pending; re-checking runs the pending refresh
		/// if one was skipped.
		/// </summary>
		private void cbEnableUIUpdate_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!cbEnableUIUpdate.Checked)
				pastUIUpdate = 0;
			else if(pastUIUpdate > 0)
				RefreshAllData(false, false);
		}

		/// <summary>
		/// Enables Refresh All once the text is non-empty; this handler never disables it again.
		/// </summary>
		private void tbAdvSqlCmd_TextChanged(object sender, System.EventArgs e)
		{
			if(tbAdvSqlCmd.Text != "")
				btExecSql.Enabled = true;
		}

		/// <summary>
		/// Same single-dialog pattern as the dependency dialog, here for the selection criteria of
		/// the parent effective column.
		/// </summary>
		private void btSetDataSelectionCriteria_Click(object sender, System.EventArgs e)
		{
			if(dataSelectionForm == null || !dataSelectionForm.Visible) {
				dataSelectionForm = new DataSelectionForm(_dbHandler, ref _dbHandler._dbSetting, tvDataProp.SelectedNode.Parent.Index);
				dataSelectionForm.Owner = this;
				dataSelectionForm.Show();
			}
		}

		

		/// <summary>
		/// Asks for confirmation before removing; SetDataSelectionCriteriaFinished with true then
		/// refreshes the data if a target exists.
		/// </summary>
		private void btRemoveDataSelectionCriteria_Click(object sender, System.EventArgs e)
		{
			DialogResult response = MessageBox.Show("Are you sure you want to remove data selection criteria from "
				+ ((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Parent.Index]).name + "?", "Confirm",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if(response == DialogResult.Yes) {
				((EffectiveColumnItem) _dbHandler._dbSetting.effectiveColumns[tvDataProp.SelectedNode.Parent.Index]).RemoveDataSelectionCriteria();
				SetDataSelectionCriteriaFinished(tvDataProp.SelectedNode.Parent.Index, true);
			}
		}
	}
}
