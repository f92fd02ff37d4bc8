/*
 * Drives SOM creation through four tab pages in order: the data source, initialization and
 * training parameters, acceptance criteria with iterator control, and the iterator run with its
 * results. Every setting is written straight into the shared _somParams object. Its
 * uiParams.accLevel marks how far the user has got: btProceed_Click checks one stage per pass,
 * raises the level, and opens the next tab. The actual run is handed to a ProgressForm, and the
 * public UpdateIteratorResults, UpdateEpochInfo and ReturnFromCreateSOM methods take the results
 * back. Outside Manual mode, the owning wizard drives the form by calling StartCreatingSOM and
 * WizardFinished, which invoke the button handlers with null arguments.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOM_Analyzer
{
	/// <summary>
	/// Every cast of Owner treats it as a SOMCreationWizardForm, and that form's own Owner as a
	/// MainForm, so the form must be opened with that ownership chain in place.
	/// </summary>
	public class SOMCreationForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabSOMProcess;
		private System.Windows.Forms.TabPage tabPageDS;
		private System.Windows.Forms.TabPage tabPageSOMC;
		private System.Windows.Forms.TabPage tabPageSOMA;
		private System.Windows.Forms.Button btProceed;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.GroupBox gbDataSource;
		private System.Windows.Forms.RadioButton rbFile;
		private System.Windows.Forms.RadioButton rbDb;
		private System.Windows.Forms.Button btFileTra;
		private System.Windows.Forms.Label lbDbTraData;
		private System.Windows.Forms.TextBox tbForTra;
		private System.Windows.Forms.TextBox tbDbTra;
		private System.Windows.Forms.Label lbFileTraData;
		private System.Windows.Forms.Button btFileAcc;
		private System.Windows.Forms.TextBox tbForAcc;
		private System.Windows.Forms.Label lbFileAccData;
		/// <summary>
		/// The shared parameter object: handlers write user choices into it as they happen, and the
		/// constructor and refresh methods read it back into the controls.
		/// </summary>
		private Data_Mediator.SOMParameters _somParams;
		private SOM_Interface_Managed.SOMInterface _somIf;
		private System.Windows.Forms.GroupBox gbSOMParamsSelection;
		private System.Windows.Forms.Button btDetectSOMParams;
		private System.Windows.Forms.RadioButton rbSetSOMParamsManually;
		private System.Windows.Forms.RadioButton rbSetSOMParamsAutomatically;
		private System.Windows.Forms.GroupBox gbSOMInitParams;
		private System.Windows.Forms.GroupBox gbSOMTrainParams;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbTopology;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cbNeighFunc;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox tbRandSeed;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cbInitMethod;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cbPrepMethod;
		private System.Windows.Forms.Label label14;
		private ProgressForm progForm;
		private System.Windows.Forms.ListBox lbTrainSet;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox cbLearnFunc;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox tbLearnRate;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button btAddNewTrainSet;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox tbTrainLength;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button btDeleteTrainSet;
		private System.Windows.Forms.Label lbTotalNofTrainSets;
		private System.Windows.Forms.Label lbNofTrainSets;
		private System.Windows.Forms.Button btModifyTrainSet;
		private System.Windows.Forms.GroupBox gbSOMAcceptCritSelection;
		private System.Windows.Forms.GroupBox gbAcceptCrit;
		private System.Windows.Forms.CheckBox cbUseQEonTra;
		private System.Windows.Forms.Button btDetectAccCrit;
		private System.Windows.Forms.RadioButton rbSetAccCritManually;
		private System.Windows.Forms.RadioButton rbSetAccCritAutomatically;
		/// <summary>
		/// Wraps _somParams.trainParams.dbSetting. The same handler is passed by ref to the
		/// DbBrowserForm for the training phase and to ProgressForm.CreateSOM.
		/// </summary>
		private Data_Mediator.DbHandler trainData;
		/// <summary>
		/// Wraps _somParams.acceptParams.dbSetting. It is loaded and checked only when acceptance
		/// data comes from its own table rather than from a split of the training data.
		/// </summary>
		private Data_Mediator.DbHandler acceptData;
		private System.Windows.Forms.CheckBox cbUseTEonTra;
		private System.Windows.Forms.TextBox tbQEonTra;
		private System.Windows.Forms.Label lbQEonTraDescr;
		private System.Windows.Forms.Label lbTEonTraDescr;
		private System.Windows.Forms.TextBox tbTEonTra;
		private System.Windows.Forms.Label lbDbAccData;
		private System.Windows.Forms.TextBox tbDbAcc;
		private System.Windows.Forms.Button btDbTra;
		private System.Windows.Forms.Button btDbAcc;
		private System.Windows.Forms.CheckBox cbUseSomeDbTraDataForAcc;
		private System.Windows.Forms.NumericUpDown nudDbTraDataVectors;
		private System.Windows.Forms.Label lbDbFirstData;
		/// <summary>
		/// Holds only one database browser at a time; the Select buttons create a new one only when
		/// this is null or no longer visible.
		/// </summary>
		private DbBrowserForm dbForm;
		private System.Windows.Forms.TabPage tabPageSOMI;
		private System.Windows.Forms.GroupBox gbIterControl;
		private System.Windows.Forms.NumericUpDown nudNofIterations;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox cbPrepMethIt;
		private System.Windows.Forms.CheckBox cbNeighFuncIt;
		private System.Windows.Forms.CheckBox cbRandSeedIt;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbTEonAcc;
		private System.Windows.Forms.TextBox tbQEonAcc;
		private System.Windows.Forms.Label lbTEonAccDescr;
		private System.Windows.Forms.CheckBox cbUseTEonAcc;
		private System.Windows.Forms.Label lbQEonAccDescr;
		private System.Windows.Forms.CheckBox cbUseQEonAcc;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown nudSOMY;
		private System.Windows.Forms.NumericUpDown nudSOMX;
		private System.Windows.Forms.NumericUpDown nudNeighStart;
		private System.Windows.Forms.NumericUpDown nudNeighStop;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lbItStatus;
		private System.Windows.Forms.Label lbStatusTitle2;
		private System.Windows.Forms.Label lbStatusTitle1;
		private System.Windows.Forms.Label lbSOMStatus;
		private System.Windows.Forms.Label lbSelTrainSet;
		private System.Windows.Forms.Label lbSelectedTrainSet;
		private System.Windows.Forms.Button btCreateSOMFromSelected;
		private System.Windows.Forms.DataGrid dataGrid;
		private System.Data.DataSet itResultData;
		private System.Data.DataTable itResultsDt;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private System.Data.DataColumn dataColumn7;
		private System.Data.DataColumn dataColumn8;
		private System.Data.DataColumn dataColumn9;
		private System.Windows.Forms.Label lbTotalIterResults;
		private System.Windows.Forms.Label lbTotItersDescr;
		private System.Windows.Forms.Button btFinished;
		private System.Windows.Forms.Label lbDataVectorsInEpochInfo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lbDataVectorsInSetInfo;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox cbMapSizeIt;
		private System.Windows.Forms.NumericUpDown nudMutateMapSizeY;
		private System.Windows.Forms.NumericUpDown nudMutateMapSizeX;
		private System.Windows.Forms.Label lbMutMapSizeTitle2;
		private System.Windows.Forms.Label lbMutMapSizeTitle1;
		private System.Data.DataColumn dataColumn10;
		private System.Windows.Forms.Label lbSomCreationTimeVal;
		private System.Windows.Forms.Label lbIterStopTimeVal;
		private System.Windows.Forms.Label lbIterStartTimeVal;
		private System.Windows.Forms.Label lbSomCreationTime;
		private System.Windows.Forms.Label lbIterStopTime;
		private System.Windows.Forms.Label lbIterStartTime;
		
		/// <summary>
		/// Smallest TQE*TTE+AQE*ATE measure found so far in select-best mode. InsertIntoIterRes
		/// resets it at iteration 1, and UpdateAcceptanceResults resets it before every full
		/// re-scan.
		/// </summary>
		private double minMeasure;
		private System.Windows.Forms.Button btReevalIterRes;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.CheckBox cbSelectBest;
		private System.Windows.Forms.CheckBox cbPrepMethOnlyIt;
		/// <summary>
		/// Its signature matches UpdateIteratorResults parameter for parameter, as the two
		/// delegates below match UpdateEpochInfo and ReturnFromCreateSOM.
		/// </summary>
		public delegate void UpdItResDelegate(int itNo, double traQE, double traTE, double accQE, double accTE, uint randSeed, Data_Mediator.NeighborhoodFunc neighFunc, Data_Mediator.PrepMethod prepMeth, int mapX, int mapY);
		public delegate void UpdEpochInfo(string dataVectorsInEpoch);
		public delegate void RetFromCreateSOMDelegate(bool single, string status, Color col);

		/// <summary>
		/// mapPhase is the index of the tab to open in Manual mode; a negative value opens the
		/// first tab.
		/// </summary>
		public SOMCreationForm(ref Data_Mediator.SOMParameters somParams, ref SOM_Interface_Managed.SOMInterface somIf, int mapPhase)
		{
			_somParams = somParams;
			_somIf = somIf;
			// The database handlers are built before InitializeComponent over the dbSetting fields
			// of the train and accept parameters, so the browser buttons and btProceed_Click share
			// them from the start.
			trainData = new Data_Mediator.DbHandler(ref _somParams.trainParams.dbSetting);
			acceptData = new Data_Mediator.DbHandler(ref _somParams.acceptParams.dbSetting);

			InitializeComponent();

			// Gives the form a window handle even when it stays hidden, which happens outside
			// Manual mode because Show is then never called here.
			this.CreateHandle();

			// When the form is reopened after the acceptance stage, the iterator tab is rebuilt
			// from the stored iterResAl. Rows are inserted in batch mode, which leaves the
			// Accepted column empty, and UpdateAcceptanceResults then fills it in one pass.
			if (_somParams.uiParams.accLevel >= Data_Mediator.AcceptanceLevel.Acceptance)
			{
				btProceed.Text = "Execute";
				lbItStatus.ForeColor = Color.Green;
				lbItStatus.Text = "Ready to execute";
				if (_somParams.iterResAl.Count > 0)
					btCreateSOMFromSelected.Enabled = true;

				for (int k=0;k<_somParams.iterResAl.Count;k++)
				{
					Data_Mediator.IteratorResults ir = (Data_Mediator.IteratorResults)_somParams.iterResAl[k];
					// Iteration numbers are 1-based: btCreateSOMFromSelected_Click subtracts 1
					// from the "Iter #" cell to get back the iterResAl index.
					InsertIntoIterRes(true,k+1,ir.traQE,ir.traTE,ir.accQE,ir.accTE,ir.randSeed,ir.neighFunc,ir.prepMeth,
						ir.mapX,ir.mapY);
				}
				if (UpdateAcceptanceResults())
				{
					lbSOMStatus.ForeColor = Color.Green;
					lbSOMStatus.Text = "Acceptance criteria were met!";
				}
				// A somSourceIndex of 0 or more means a SOM was already built from that stored
				// iteration. It is shown 1-based, so index 4 reads "iteration 5".
				if(_somParams.iterParams.somSourceIndex >= 0)
				{
					lbSOMStatus.ForeColor = Color.Green;
					lbSOMStatus.Text = "SOM created from parameters at iteration " +
						(_somParams.iterParams.somSourceIndex+1).ToString() + "!";
					// DateTime.MinValue is the "not set" marker for the creation, start and stop
					// times, and it leaves the "-" placeholder on display.
					if (_somParams.iterParams.somCreationTime!=DateTime.MinValue)
						lbSomCreationTimeVal.Text = _somParams.iterParams.somCreationTime.ToString();
				}
				if (_somParams.iterParams.iterStartTime!=DateTime.MinValue)
					lbIterStartTimeVal.Text = _somParams.iterParams.iterStartTime.ToString();
				if (_somParams.iterParams.iterStopTime!=DateTime.MinValue)
					lbIterStopTimeVal.Text = _somParams.iterParams.iterStopTime.ToString();
			}
			// Controls[1..3] are the pages in the order they were added: parameters, acceptance,
			// iterator. Every page beyond the stage reached is disabled, so a fresh form at the
			// lowest level can open only the data page.
			if (_somParams.uiParams.accLevel < Data_Mediator.AcceptanceLevel.Acceptance)
				tabSOMProcess.Controls[3].Enabled = false; 
			if (_somParams.uiParams.accLevel < Data_Mediator.AcceptanceLevel.InitAndTrain)
				tabSOMProcess.Controls[2].Enabled = false; 
			if (_somParams.uiParams.accLevel < Data_Mediator.AcceptanceLevel.DataSelection)
				tabSOMProcess.Controls[1].Enabled = false; 

			// Passing true pushes the stored flags into the radio buttons and check boxes. Setting
			// Checked fires their CheckedChanged handlers, which write the same values back and
			// re-run these methods with false.
			UpdateDataSelectionTabPage(true);
			UpdateInitAndTrainParamsTabPage(true);
			UpdateAcceptanceTabPage(true);
			tbForTra.Text = somParams.uiParams.fileTrainFile;
			tbForAcc.Text = somParams.uiParams.fileAcceptFile;
			// A negative dataVectorsInEpoch means the count is still unknown, and the label keeps
			// "N/A".
			if (somParams.initParams.dataVectorsInEpoch>=0)
				lbDataVectorsInEpochInfo.Text = somParams.initParams.dataVectorsInEpoch.ToString();
			UpdateInitTrainAndAcceptanceParamsInUI();
			// The form shows itself only in Manual mode; in other modes the wizard decides when it
			// appears.
			if (_somParams.appParams.somCreationAbstractionLevel == Data_Mediator.AbstractionLevel.Manual)
			{
				if (mapPhase<0) mapPhase = 0;
				tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[mapPhase];
				Show();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The grid is bound to the "itResTable" table of itResultData. InsertIntoIterRes fills
		/// that table's ten columns by position, so their order here (Iter #, Accepted, four
		/// errors, seed, neighborhood, prep method, map size) must not change. The training-TE
		/// check box is wired to cbUseTE_CheckedChanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SOMCreationForm));
			this.tabSOMProcess = new System.Windows.Forms.TabControl();
			this.tabPageDS = new System.Windows.Forms.TabPage();
			this.gbDataSource = new System.Windows.Forms.GroupBox();
			this.nudDbTraDataVectors = new System.Windows.Forms.NumericUpDown();
			this.lbDbFirstData = new System.Windows.Forms.Label();
			this.cbUseSomeDbTraDataForAcc = new System.Windows.Forms.CheckBox();
			this.btDbAcc = new System.Windows.Forms.Button();
			this.btDbTra = new System.Windows.Forms.Button();
			this.tbDbAcc = new System.Windows.Forms.TextBox();
			this.lbDbAccData = new System.Windows.Forms.Label();
			this.btFileAcc = new System.Windows.Forms.Button();
			this.tbForAcc = new System.Windows.Forms.TextBox();
			this.lbFileAccData = new System.Windows.Forms.Label();
			this.tbForTra = new System.Windows.Forms.TextBox();
			this.tbDbTra = new System.Windows.Forms.TextBox();
			this.lbFileTraData = new System.Windows.Forms.Label();
			this.btFileTra = new System.Windows.Forms.Button();
			this.lbDbTraData = new System.Windows.Forms.Label();
			this.rbFile = new System.Windows.Forms.RadioButton();
			this.rbDb = new System.Windows.Forms.RadioButton();
			this.tabPageSOMC = new System.Windows.Forms.TabPage();
			this.gbSOMTrainParams = new System.Windows.Forms.GroupBox();
			this.lbDataVectorsInSetInfo = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lbDataVectorsInEpochInfo = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lbSelectedTrainSet = new System.Windows.Forms.Label();
			this.lbSelTrainSet = new System.Windows.Forms.Label();
			this.nudNeighStop = new System.Windows.Forms.NumericUpDown();
			this.nudNeighStart = new System.Windows.Forms.NumericUpDown();
			this.btModifyTrainSet = new System.Windows.Forms.Button();
			this.lbNofTrainSets = new System.Windows.Forms.Label();
			this.lbTotalNofTrainSets = new System.Windows.Forms.Label();
			this.btDeleteTrainSet = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.tbTrainLength = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.cbLearnFunc = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.tbLearnRate = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.btAddNewTrainSet = new System.Windows.Forms.Button();
			this.lbTrainSet = new System.Windows.Forms.ListBox();
			this.gbSOMInitParams = new System.Windows.Forms.GroupBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.nudSOMY = new System.Windows.Forms.NumericUpDown();
			this.nudSOMX = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.cbPrepMethod = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.tbRandSeed = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cbInitMethod = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cbNeighFunc = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.cbTopology = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.gbSOMParamsSelection = new System.Windows.Forms.GroupBox();
			this.btDetectSOMParams = new System.Windows.Forms.Button();
			this.rbSetSOMParamsManually = new System.Windows.Forms.RadioButton();
			this.rbSetSOMParamsAutomatically = new System.Windows.Forms.RadioButton();
			this.tabPageSOMA = new System.Windows.Forms.TabPage();
			this.gbIterControl = new System.Windows.Forms.GroupBox();
			this.cbPrepMethOnlyIt = new System.Windows.Forms.CheckBox();
			this.nudMutateMapSizeY = new System.Windows.Forms.NumericUpDown();
			this.nudMutateMapSizeX = new System.Windows.Forms.NumericUpDown();
			this.lbMutMapSizeTitle2 = new System.Windows.Forms.Label();
			this.lbMutMapSizeTitle1 = new System.Windows.Forms.Label();
			this.cbMapSizeIt = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbPrepMethIt = new System.Windows.Forms.CheckBox();
			this.cbNeighFuncIt = new System.Windows.Forms.CheckBox();
			this.cbRandSeedIt = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.nudNofIterations = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.gbAcceptCrit = new System.Windows.Forms.GroupBox();
			this.cbSelectBest = new System.Windows.Forms.CheckBox();
			this.btReevalIterRes = new System.Windows.Forms.Button();
			this.tbTEonAcc = new System.Windows.Forms.TextBox();
			this.tbQEonAcc = new System.Windows.Forms.TextBox();
			this.lbTEonAccDescr = new System.Windows.Forms.Label();
			this.cbUseTEonAcc = new System.Windows.Forms.CheckBox();
			this.lbQEonAccDescr = new System.Windows.Forms.Label();
			this.cbUseQEonAcc = new System.Windows.Forms.CheckBox();
			this.tbTEonTra = new System.Windows.Forms.TextBox();
			this.lbTEonTraDescr = new System.Windows.Forms.Label();
			this.cbUseTEonTra = new System.Windows.Forms.CheckBox();
			this.tbQEonTra = new System.Windows.Forms.TextBox();
			this.lbQEonTraDescr = new System.Windows.Forms.Label();
			this.cbUseQEonTra = new System.Windows.Forms.CheckBox();
			this.gbSOMAcceptCritSelection = new System.Windows.Forms.GroupBox();
			this.btDetectAccCrit = new System.Windows.Forms.Button();
			this.rbSetAccCritManually = new System.Windows.Forms.RadioButton();
			this.rbSetAccCritAutomatically = new System.Windows.Forms.RadioButton();
			this.tabPageSOMI = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lbTotalIterResults = new System.Windows.Forms.Label();
			this.lbTotItersDescr = new System.Windows.Forms.Label();
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.itResultData = new System.Data.DataSet();
			this.itResultsDt = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataColumn8 = new System.Data.DataColumn();
			this.dataColumn9 = new System.Data.DataColumn();
			this.dataColumn10 = new System.Data.DataColumn();
			this.btCreateSOMFromSelected = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lbSomCreationTimeVal = new System.Windows.Forms.Label();
			this.lbIterStopTimeVal = new System.Windows.Forms.Label();
			this.lbIterStartTimeVal = new System.Windows.Forms.Label();
			this.lbSomCreationTime = new System.Windows.Forms.Label();
			this.lbIterStopTime = new System.Windows.Forms.Label();
			this.lbIterStartTime = new System.Windows.Forms.Label();
			this.lbSOMStatus = new System.Windows.Forms.Label();
			this.lbStatusTitle2 = new System.Windows.Forms.Label();
			this.lbStatusTitle1 = new System.Windows.Forms.Label();
			this.lbItStatus = new System.Windows.Forms.Label();
			this.btProceed = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.btFinished = new System.Windows.Forms.Button();
			this.tabSOMProcess.SuspendLayout();
			this.tabPageDS.SuspendLayout();
			this.gbDataSource.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudDbTraDataVectors)).BeginInit();
			this.tabPageSOMC.SuspendLayout();
			this.gbSOMTrainParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudNeighStop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNeighStart)).BeginInit();
			this.gbSOMInitParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSOMY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSOMX)).BeginInit();
			this.gbSOMParamsSelection.SuspendLayout();
			this.tabPageSOMA.SuspendLayout();
			this.gbIterControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMutateMapSizeY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMutateMapSizeX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNofIterations)).BeginInit();
			this.gbAcceptCrit.SuspendLayout();
			this.gbSOMAcceptCritSelection.SuspendLayout();
			this.tabPageSOMI.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itResultData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itResultsDt)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabSOMProcess
			// 
			this.tabSOMProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabSOMProcess.Controls.Add(this.tabPageDS);
			this.tabSOMProcess.Controls.Add(this.tabPageSOMC);
			this.tabSOMProcess.Controls.Add(this.tabPageSOMA);
			this.tabSOMProcess.Controls.Add(this.tabPageSOMI);
			this.tabSOMProcess.Location = new System.Drawing.Point(14, 12);
			this.tabSOMProcess.Name = "tabSOMProcess";
			this.tabSOMProcess.SelectedIndex = 0;
			this.tabSOMProcess.Size = new System.Drawing.Size(678, 382);
			this.tabSOMProcess.TabIndex = 0;
			this.tabSOMProcess.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabSOMProcess_Deselecting);
			this.tabSOMProcess.SelectedIndexChanged += new System.EventHandler(this.tabSOMProcess_SelectedIndexChanged);
			// 
			// tabPageDS
			// 
			this.tabPageDS.Controls.Add(this.gbDataSource);
			this.tabPageDS.Location = new System.Drawing.Point(4, 22);
			this.tabPageDS.Name = "tabPageDS";
			this.tabPageDS.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDS.Size = new System.Drawing.Size(670, 356);
			this.tabPageDS.TabIndex = 0;
			this.tabPageDS.Text = "Data Selection";
			this.tabPageDS.UseVisualStyleBackColor = true;
			// 
			// gbDataSource
			// 
			this.gbDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbDataSource.Controls.Add(this.nudDbTraDataVectors);
			this.gbDataSource.Controls.Add(this.lbDbFirstData);
			this.gbDataSource.Controls.Add(this.cbUseSomeDbTraDataForAcc);
			this.gbDataSource.Controls.Add(this.btDbAcc);
			this.gbDataSource.Controls.Add(this.btDbTra);
			this.gbDataSource.Controls.Add(this.tbDbAcc);
			this.gbDataSource.Controls.Add(this.lbDbAccData);
			this.gbDataSource.Controls.Add(this.btFileAcc);
			this.gbDataSource.Controls.Add(this.tbForAcc);
			this.gbDataSource.Controls.Add(this.lbFileAccData);
			this.gbDataSource.Controls.Add(this.tbForTra);
			this.gbDataSource.Controls.Add(this.tbDbTra);
			this.gbDataSource.Controls.Add(this.lbFileTraData);
			this.gbDataSource.Controls.Add(this.btFileTra);
			this.gbDataSource.Controls.Add(this.lbDbTraData);
			this.gbDataSource.Controls.Add(this.rbFile);
			this.gbDataSource.Controls.Add(this.rbDb);
			this.gbDataSource.Location = new System.Drawing.Point(6, 6);
			this.gbDataSource.Name = "gbDataSource";
			this.gbDataSource.Size = new System.Drawing.Size(658, 195);
			this.gbDataSource.TabIndex = 0;
			this.gbDataSource.TabStop = false;
			this.gbDataSource.Text = "Data Source";
			// 
			// nudDbTraDataVectors
			// 
			this.nudDbTraDataVectors.Location = new System.Drawing.Point(176, 62);
			this.nudDbTraDataVectors.Minimum = new decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.nudDbTraDataVectors.Name = "nudDbTraDataVectors";
			this.nudDbTraDataVectors.Size = new System.Drawing.Size(73, 20);
			this.nudDbTraDataVectors.TabIndex = 5;
			this.nudDbTraDataVectors.Value = new decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
			// 
			// lbDbFirstData
			// 
			this.lbDbFirstData.AutoSize = true;
			this.lbDbFirstData.Location = new System.Drawing.Point(255, 64);
			this.lbDbFirstData.Name = "lbDbFirstData";
			this.lbDbFirstData.Size = new System.Drawing.Size(315, 13);
			this.lbDbFirstData.TabIndex = 16;
			this.lbDbFirstData.Text = "first data vectors are used for training and the rest for acceptance";
			// 
			// cbUseSomeDbTraDataForAcc
			// 
			this.cbUseSomeDbTraDataForAcc.AutoSize = true;
			this.cbUseSomeDbTraDataForAcc.Location = new System.Drawing.Point(87, 44);
			this.cbUseSomeDbTraDataForAcc.Name = "cbUseSomeDbTraDataForAcc";
			this.cbUseSomeDbTraDataForAcc.Size = new System.Drawing.Size(263, 17);
			this.cbUseSomeDbTraDataForAcc.TabIndex = 4;
			this.cbUseSomeDbTraDataForAcc.Text = "Use training data for both training and acceptance";
			this.cbUseSomeDbTraDataForAcc.UseVisualStyleBackColor = true;
			this.cbUseSomeDbTraDataForAcc.CheckedChanged += new System.EventHandler(this.cbUseSomeDbTraDataForAcc_CheckedChanged);
			// 
			// btDbAcc
			// 
			this.btDbAcc.Location = new System.Drawing.Point(577, 90);
			this.btDbAcc.Name = "btDbAcc";
			this.btDbAcc.Size = new System.Drawing.Size(75, 20);
			this.btDbAcc.TabIndex = 7;
			this.btDbAcc.Text = "Select";
			this.btDbAcc.UseVisualStyleBackColor = true;
			this.btDbAcc.Click += new System.EventHandler(this.btDbAcc_Click);
			// 
			// btDbTra
			// 
			this.btDbTra.Location = new System.Drawing.Point(577, 19);
			this.btDbTra.Name = "btDbTra";
			this.btDbTra.Size = new System.Drawing.Size(75, 20);
			this.btDbTra.TabIndex = 3;
			this.btDbTra.Text = "Select";
			this.btDbTra.UseVisualStyleBackColor = true;
			this.btDbTra.Click += new System.EventHandler(this.btDbTra_Click);
			// 
			// tbDbAcc
			// 
			this.tbDbAcc.BackColor = System.Drawing.SystemColors.Window;
			this.tbDbAcc.Location = new System.Drawing.Point(176, 90);
			this.tbDbAcc.Name = "tbDbAcc";
			this.tbDbAcc.ReadOnly = true;
			this.tbDbAcc.Size = new System.Drawing.Size(395, 20);
			this.tbDbAcc.TabIndex = 6;
			// 
			// lbDbAccData
			// 
			this.lbDbAccData.AutoSize = true;
			this.lbDbAccData.Location = new System.Drawing.Point(84, 93);
			this.lbDbAccData.Name = "lbDbAccData";
			this.lbDbAccData.Size = new System.Drawing.Size(92, 13);
			this.lbDbAccData.TabIndex = 10;
			this.lbDbAccData.Text = "Acceptance data:";
			// 
			// btFileAcc
			// 
			this.btFileAcc.Location = new System.Drawing.Point(577, 162);
			this.btFileAcc.Name = "btFileAcc";
			this.btFileAcc.Size = new System.Drawing.Size(75, 20);
			this.btFileAcc.TabIndex = 11;
			this.btFileAcc.Text = "Browse";
			this.btFileAcc.UseVisualStyleBackColor = true;
			this.btFileAcc.Click += new System.EventHandler(this.btForAcc_Click);
			// 
			// tbForAcc
			// 
			this.tbForAcc.Location = new System.Drawing.Point(176, 162);
			this.tbForAcc.Name = "tbForAcc";
			this.tbForAcc.Size = new System.Drawing.Size(395, 20);
			this.tbForAcc.TabIndex = 10;
			// 
			// lbFileAccData
			// 
			this.lbFileAccData.AutoSize = true;
			this.lbFileAccData.Location = new System.Drawing.Point(84, 165);
			this.lbFileAccData.Name = "lbFileAccData";
			this.lbFileAccData.Size = new System.Drawing.Size(92, 13);
			this.lbFileAccData.TabIndex = 7;
			this.lbFileAccData.Text = "Acceptance data:";
			// 
			// tbForTra
			// 
			this.tbForTra.Location = new System.Drawing.Point(176, 135);
			this.tbForTra.Name = "tbForTra";
			this.tbForTra.Size = new System.Drawing.Size(395, 20);
			this.tbForTra.TabIndex = 8;
			// 
			// tbDbTra
			// 
			this.tbDbTra.BackColor = System.Drawing.SystemColors.Window;
			this.tbDbTra.Location = new System.Drawing.Point(176, 19);
			this.tbDbTra.Name = "tbDbTra";
			this.tbDbTra.ReadOnly = true;
			this.tbDbTra.Size = new System.Drawing.Size(395, 20);
			this.tbDbTra.TabIndex = 2;
			// 
			// lbFileTraData
			// 
			this.lbFileTraData.AutoSize = true;
			this.lbFileTraData.Location = new System.Drawing.Point(84, 139);
			this.lbFileTraData.Name = "lbFileTraData";
			this.lbFileTraData.Size = new System.Drawing.Size(72, 13);
			this.lbFileTraData.TabIndex = 4;
			this.lbFileTraData.Text = "Training data:";
			// 
			// btFileTra
			// 
			this.btFileTra.Location = new System.Drawing.Point(577, 135);
			this.btFileTra.Name = "btFileTra";
			this.btFileTra.Size = new System.Drawing.Size(75, 20);
			this.btFileTra.TabIndex = 9;
			this.btFileTra.Text = "Browse";
			this.btFileTra.UseVisualStyleBackColor = true;
			this.btFileTra.Click += new System.EventHandler(this.btForTra_Click);
			// 
			// lbDbTraData
			// 
			this.lbDbTraData.AutoSize = true;
			this.lbDbTraData.Location = new System.Drawing.Point(84, 21);
			this.lbDbTraData.Name = "lbDbTraData";
			this.lbDbTraData.Size = new System.Drawing.Size(72, 13);
			this.lbDbTraData.TabIndex = 2;
			this.lbDbTraData.Text = "Training data:";
			// 
			// rbFile
			// 
			this.rbFile.AutoSize = true;
			this.rbFile.Location = new System.Drawing.Point(11, 137);
			this.rbFile.Name = "rbFile";
			this.rbFile.Size = new System.Drawing.Size(41, 17);
			this.rbFile.TabIndex = 1;
			this.rbFile.Text = "File";
			this.rbFile.UseVisualStyleBackColor = true;
			this.rbFile.CheckedChanged += new System.EventHandler(this.rbFile_CheckedChanged);
			// 
			// rbDb
			// 
			this.rbDb.AutoSize = true;
			this.rbDb.Location = new System.Drawing.Point(11, 19);
			this.rbDb.Name = "rbDb";
			this.rbDb.Size = new System.Drawing.Size(71, 17);
			this.rbDb.TabIndex = 0;
			this.rbDb.Text = "Database";
			this.rbDb.UseVisualStyleBackColor = true;
			this.rbDb.CheckedChanged += new System.EventHandler(this.rbDb_CheckedChanged);
			// 
			// tabPageSOMC
			// 
			this.tabPageSOMC.Controls.Add(this.gbSOMTrainParams);
			this.tabPageSOMC.Controls.Add(this.gbSOMInitParams);
			this.tabPageSOMC.Controls.Add(this.gbSOMParamsSelection);
			this.tabPageSOMC.Location = new System.Drawing.Point(4, 22);
			this.tabPageSOMC.Name = "tabPageSOMC";
			this.tabPageSOMC.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSOMC.Size = new System.Drawing.Size(670, 356);
			this.tabPageSOMC.TabIndex = 1;
			this.tabPageSOMC.Text = "SOM Parameters";
			this.tabPageSOMC.UseVisualStyleBackColor = true;
			// 
			// gbSOMTrainParams
			// 
			this.gbSOMTrainParams.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbSOMTrainParams.Controls.Add(this.lbDataVectorsInSetInfo);
			this.gbSOMTrainParams.Controls.Add(this.label9);
			this.gbSOMTrainParams.Controls.Add(this.lbDataVectorsInEpochInfo);
			this.gbSOMTrainParams.Controls.Add(this.label5);
			this.gbSOMTrainParams.Controls.Add(this.lbSelectedTrainSet);
			this.gbSOMTrainParams.Controls.Add(this.lbSelTrainSet);
			this.gbSOMTrainParams.Controls.Add(this.nudNeighStop);
			this.gbSOMTrainParams.Controls.Add(this.nudNeighStart);
			this.gbSOMTrainParams.Controls.Add(this.btModifyTrainSet);
			this.gbSOMTrainParams.Controls.Add(this.lbNofTrainSets);
			this.gbSOMTrainParams.Controls.Add(this.lbTotalNofTrainSets);
			this.gbSOMTrainParams.Controls.Add(this.btDeleteTrainSet);
			this.gbSOMTrainParams.Controls.Add(this.label21);
			this.gbSOMTrainParams.Controls.Add(this.tbTrainLength);
			this.gbSOMTrainParams.Controls.Add(this.label20);
			this.gbSOMTrainParams.Controls.Add(this.label19);
			this.gbSOMTrainParams.Controls.Add(this.label18);
			this.gbSOMTrainParams.Controls.Add(this.label17);
			this.gbSOMTrainParams.Controls.Add(this.cbLearnFunc);
			this.gbSOMTrainParams.Controls.Add(this.label16);
			this.gbSOMTrainParams.Controls.Add(this.tbLearnRate);
			this.gbSOMTrainParams.Controls.Add(this.label15);
			this.gbSOMTrainParams.Controls.Add(this.btAddNewTrainSet);
			this.gbSOMTrainParams.Controls.Add(this.lbTrainSet);
			this.gbSOMTrainParams.Location = new System.Drawing.Point(6, 194);
			this.gbSOMTrainParams.Name = "gbSOMTrainParams";
			this.gbSOMTrainParams.Size = new System.Drawing.Size(658, 156);
			this.gbSOMTrainParams.TabIndex = 2;
			this.gbSOMTrainParams.TabStop = false;
			this.gbSOMTrainParams.Text = "Training Parameters";
			// 
			// lbDataVectorsInSetInfo
			// 
			this.lbDataVectorsInSetInfo.AutoSize = true;
			this.lbDataVectorsInSetInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbDataVectorsInSetInfo.Location = new System.Drawing.Point(206, 141);
			this.lbDataVectorsInSetInfo.Name = "lbDataVectorsInSetInfo";
			this.lbDataVectorsInSetInfo.Size = new System.Drawing.Size(22, 12);
			this.lbDataVectorsInSetInfo.TabIndex = 25;
			this.lbDataVectorsInSetInfo.Text = "N/A";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(9, 141);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(198, 12);
			this.label9.TabIndex = 24;
			this.label9.Text = "Number of training data vectors in selected set:";
			// 
			// lbDataVectorsInEpochInfo
			// 
			this.lbDataVectorsInEpochInfo.AutoSize = true;
			this.lbDataVectorsInEpochInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbDataVectorsInEpochInfo.Location = new System.Drawing.Point(206, 126);
			this.lbDataVectorsInEpochInfo.Name = "lbDataVectorsInEpochInfo";
			this.lbDataVectorsInEpochInfo.Size = new System.Drawing.Size(22, 12);
			this.lbDataVectorsInEpochInfo.TabIndex = 23;
			this.lbDataVectorsInEpochInfo.Text = "N/A";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(9, 126);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(190, 12);
			this.label5.TabIndex = 22;
			this.label5.Text = "Number of training data vectors in one epoch:";
			// 
			// lbSelectedTrainSet
			// 
			this.lbSelectedTrainSet.AutoSize = true;
			this.lbSelectedTrainSet.Location = new System.Drawing.Point(499, 130);
			this.lbSelectedTrainSet.Name = "lbSelectedTrainSet";
			this.lbSelectedTrainSet.Size = new System.Drawing.Size(10, 13);
			this.lbSelectedTrainSet.TabIndex = 21;
			this.lbSelectedTrainSet.Text = "-";
			// 
			// lbSelTrainSet
			// 
			this.lbSelTrainSet.AutoSize = true;
			this.lbSelTrainSet.Location = new System.Drawing.Point(396, 130);
			this.lbSelTrainSet.Name = "lbSelTrainSet";
			this.lbSelTrainSet.Size = new System.Drawing.Size(106, 13);
			this.lbSelTrainSet.TabIndex = 20;
			this.lbSelTrainSet.Text = "Selected training set:";
			// 
			// nudNeighStop
			// 
			this.nudNeighStop.Location = new System.Drawing.Point(214, 73);
			this.nudNeighStop.Minimum = new decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
			this.nudNeighStop.Name = "nudNeighStop";
			this.nudNeighStop.Size = new System.Drawing.Size(42, 20);
			this.nudNeighStop.TabIndex = 3;
			this.nudNeighStop.Value = new decimal(new int[] {
																  1,
																  0,
																  0,
																  0});
			// 
			// nudNeighStart
			// 
			this.nudNeighStart.Location = new System.Drawing.Point(129, 73);
			this.nudNeighStart.Minimum = new decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.nudNeighStart.Name = "nudNeighStart";
			this.nudNeighStart.Size = new System.Drawing.Size(42, 20);
			this.nudNeighStart.TabIndex = 2;
			this.nudNeighStart.Value = new decimal(new int[] {
																   1,
																   0,
																   0,
																   0});
			// 
			// btModifyTrainSet
			// 
			this.btModifyTrainSet.Enabled = false;
			this.btModifyTrainSet.Location = new System.Drawing.Point(338, 66);
			this.btModifyTrainSet.Name = "btModifyTrainSet";
			this.btModifyTrainSet.Size = new System.Drawing.Size(52, 23);
			this.btModifyTrainSet.TabIndex = 6;
			this.btModifyTrainSet.Text = "Modify";
			this.btModifyTrainSet.UseVisualStyleBackColor = true;
			this.btModifyTrainSet.Click += new System.EventHandler(this.btModifyTrainSet_Click);
			// 
			// lbNofTrainSets
			// 
			this.lbNofTrainSets.AutoSize = true;
			this.lbNofTrainSets.Location = new System.Drawing.Point(608, 130);
			this.lbNofTrainSets.Name = "lbNofTrainSets";
			this.lbNofTrainSets.Size = new System.Drawing.Size(13, 13);
			this.lbNofTrainSets.TabIndex = 16;
			this.lbNofTrainSets.Text = "0";
			// 
			// lbTotalNofTrainSets
			// 
			this.lbTotalNofTrainSets.AutoSize = true;
			this.lbTotalNofTrainSets.Location = new System.Drawing.Point(577, 130);
			this.lbTotalNofTrainSets.Name = "lbTotalNofTrainSets";
			this.lbTotalNofTrainSets.Size = new System.Drawing.Size(34, 13);
			this.lbTotalNofTrainSets.TabIndex = 15;
			this.lbTotalNofTrainSets.Text = "Total:";
			// 
			// btDeleteTrainSet
			// 
			this.btDeleteTrainSet.Enabled = false;
			this.btDeleteTrainSet.Location = new System.Drawing.Point(338, 94);
			this.btDeleteTrainSet.Name = "btDeleteTrainSet";
			this.btDeleteTrainSet.Size = new System.Drawing.Size(52, 23);
			this.btDeleteTrainSet.TabIndex = 7;
			this.btDeleteTrainSet.Text = "Delete";
			this.btDeleteTrainSet.UseVisualStyleBackColor = true;
			this.btDeleteTrainSet.Click += new System.EventHandler(this.btDeleteTrainSet_Click);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(195, 104);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(43, 13);
			this.label21.TabIndex = 13;
			this.label21.Text = "Epochs";
			// 
			// tbTrainLength
			// 
			this.tbTrainLength.Location = new System.Drawing.Point(129, 101);
			this.tbTrainLength.Name = "tbTrainLength";
			this.tbTrainLength.Size = new System.Drawing.Size(60, 20);
			this.tbTrainLength.TabIndex = 4;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(8, 104);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(80, 13);
			this.label20.TabIndex = 11;
			this.label20.Text = "Training length:";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(91, 76);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(32, 13);
			this.label19.TabIndex = 2;
			this.label19.Text = "Start:";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(176, 76);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(32, 13);
			this.label18.TabIndex = 3;
			this.label18.Text = "Stop:";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(8, 76);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(74, 13);
			this.label17.TabIndex = 6;
			this.label17.Text = "Neighborhood";
			// 
			// cbLearnFunc
			// 
			this.cbLearnFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLearnFunc.FormattingEnabled = true;
			this.cbLearnFunc.Items.AddRange(new object[] {
															 "Linear",
															 "1/t"});
			this.cbLearnFunc.Location = new System.Drawing.Point(129, 45);
			this.cbLearnFunc.Name = "cbLearnFunc";
			this.cbLearnFunc.Size = new System.Drawing.Size(60, 21);
			this.cbLearnFunc.TabIndex = 1;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(8, 48);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(75, 13);
			this.label16.TabIndex = 4;
			this.label16.Text = "Learning func:";
			// 
			// tbLearnRate
			// 
			this.tbLearnRate.Location = new System.Drawing.Point(129, 17);
			this.tbLearnRate.Name = "tbLearnRate";
			this.tbLearnRate.Size = new System.Drawing.Size(60, 20);
			this.tbLearnRate.TabIndex = 0;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(8, 20);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(72, 13);
			this.label15.TabIndex = 2;
			this.label15.Text = "Learning rate:";
			// 
			// btAddNewTrainSet
			// 
			this.btAddNewTrainSet.Location = new System.Drawing.Point(338, 38);
			this.btAddNewTrainSet.Name = "btAddNewTrainSet";
			this.btAddNewTrainSet.Size = new System.Drawing.Size(52, 23);
			this.btAddNewTrainSet.TabIndex = 5;
			this.btAddNewTrainSet.Text = "Add -->";
			this.btAddNewTrainSet.UseVisualStyleBackColor = true;
			this.btAddNewTrainSet.Click += new System.EventHandler(this.btAddNewTrainSet_Click);
			// 
			// lbTrainSet
			// 
			this.lbTrainSet.FormattingEnabled = true;
			this.lbTrainSet.Items.AddRange(new object[] {
															"<empty>"});
			this.lbTrainSet.Location = new System.Drawing.Point(396, 19);
			this.lbTrainSet.Name = "lbTrainSet";
			this.lbTrainSet.ScrollAlwaysVisible = true;
			this.lbTrainSet.Size = new System.Drawing.Size(246, 108);
			this.lbTrainSet.TabIndex = 8;
			this.lbTrainSet.SelectedIndexChanged += new System.EventHandler(this.lbTrainSet_SelectedIndexChanged);
			// 
			// gbSOMInitParams
			// 
			this.gbSOMInitParams.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbSOMInitParams.Controls.Add(this.label25);
			this.gbSOMInitParams.Controls.Add(this.label24);
			this.gbSOMInitParams.Controls.Add(this.label23);
			this.gbSOMInitParams.Controls.Add(this.label22);
			this.gbSOMInitParams.Controls.Add(this.label6);
			this.gbSOMInitParams.Controls.Add(this.nudSOMY);
			this.gbSOMInitParams.Controls.Add(this.nudSOMX);
			this.gbSOMInitParams.Controls.Add(this.label4);
			this.gbSOMInitParams.Controls.Add(this.cbPrepMethod);
			this.gbSOMInitParams.Controls.Add(this.label14);
			this.gbSOMInitParams.Controls.Add(this.tbRandSeed);
			this.gbSOMInitParams.Controls.Add(this.label13);
			this.gbSOMInitParams.Controls.Add(this.cbInitMethod);
			this.gbSOMInitParams.Controls.Add(this.label12);
			this.gbSOMInitParams.Controls.Add(this.cbNeighFunc);
			this.gbSOMInitParams.Controls.Add(this.label11);
			this.gbSOMInitParams.Controls.Add(this.cbTopology);
			this.gbSOMInitParams.Controls.Add(this.label10);
			this.gbSOMInitParams.Controls.Add(this.label8);
			this.gbSOMInitParams.Controls.Add(this.label7);
			this.gbSOMInitParams.Location = new System.Drawing.Point(6, 79);
			this.gbSOMInitParams.Name = "gbSOMInitParams";
			this.gbSOMInitParams.Size = new System.Drawing.Size(658, 109);
			this.gbSOMInitParams.TabIndex = 1;
			this.gbSOMInitParams.TabStop = false;
			this.gbSOMInitParams.Text = "Initialization Parameters";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label25.Location = new System.Drawing.Point(551, 82);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(101, 12);
			this.label25.TabIndex = 20;
			this.label25.Text = "(* = mutable parameter)";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(519, 81);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(11, 13);
			this.label24.TabIndex = 19;
			this.label24.Text = "*";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(519, 52);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(11, 13);
			this.label23.TabIndex = 18;
			this.label23.Text = "*";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(242, 81);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(11, 13);
			this.label22.TabIndex = 17;
			this.label22.Text = "*";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(242, 23);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(11, 13);
			this.label6.TabIndex = 16;
			this.label6.Text = "*";
			// 
			// nudSOMY
			// 
			this.nudSOMY.Location = new System.Drawing.Point(194, 20);
			this.nudSOMY.Minimum = new decimal(new int[] {
															   1,
															   0,
															   0,
															   0});
			this.nudSOMY.Name = "nudSOMY";
			this.nudSOMY.Size = new System.Drawing.Size(42, 20);
			this.nudSOMY.TabIndex = 1;
			this.nudSOMY.Value = new decimal(new int[] {
															 1,
															 0,
															 0,
															 0});
			// 
			// nudSOMX
			// 
			this.nudSOMX.Location = new System.Drawing.Point(129, 20);
			this.nudSOMX.Minimum = new decimal(new int[] {
															   1,
															   0,
															   0,
															   0});
			this.nudSOMX.Name = "nudSOMX";
			this.nudSOMX.Size = new System.Drawing.Size(42, 20);
			this.nudSOMX.TabIndex = 0;
			this.nudSOMX.Value = new decimal(new int[] {
															 1,
															 0,
															 0,
															 0});
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(551, 53);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(101, 12);
			this.label4.TabIndex = 15;
			this.label4.Text = "(0 = from system clock)";
			// 
			// cbPrepMethod
			// 
			this.cbPrepMethod.DisplayMember = "0";
			this.cbPrepMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPrepMethod.FormattingEnabled = true;
			this.cbPrepMethod.Items.AddRange(new object[] {
															  "None",
															  "Variance",
															  "Range"});
			this.cbPrepMethod.Location = new System.Drawing.Point(406, 78);
			this.cbPrepMethod.Name = "cbPrepMethod";
			this.cbPrepMethod.Size = new System.Drawing.Size(107, 21);
			this.cbPrepMethod.TabIndex = 6;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(288, 81);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(115, 13);
			this.label14.TabIndex = 13;
			this.label14.Text = "Preprocessing method:";
			// 
			// tbRandSeed
			// 
			this.tbRandSeed.Location = new System.Drawing.Point(406, 49);
			this.tbRandSeed.Name = "tbRandSeed";
			this.tbRandSeed.Size = new System.Drawing.Size(107, 20);
			this.tbRandSeed.TabIndex = 5;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(288, 52);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(76, 13);
			this.label13.TabIndex = 11;
			this.label13.Text = "Random seed:";
			// 
			// cbInitMethod
			// 
			this.cbInitMethod.DisplayMember = "0";
			this.cbInitMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbInitMethod.FormattingEnabled = true;
			this.cbInitMethod.Items.AddRange(new object[] {
															  "Linear",
															  "Random"});
			this.cbInitMethod.Location = new System.Drawing.Point(406, 19);
			this.cbInitMethod.Name = "cbInitMethod";
			this.cbInitMethod.Size = new System.Drawing.Size(107, 21);
			this.cbInitMethod.TabIndex = 4;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(288, 23);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(102, 13);
			this.label12.TabIndex = 9;
			this.label12.Text = "Initialization method:";
			// 
			// cbNeighFunc
			// 
			this.cbNeighFunc.DisplayMember = "0";
			this.cbNeighFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbNeighFunc.FormattingEnabled = true;
			this.cbNeighFunc.Items.AddRange(new object[] {
															 "Bubble",
															 "Gaussian"});
			this.cbNeighFunc.Location = new System.Drawing.Point(129, 78);
			this.cbNeighFunc.Name = "cbNeighFunc";
			this.cbNeighFunc.Size = new System.Drawing.Size(107, 21);
			this.cbNeighFunc.TabIndex = 3;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(8, 81);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(101, 13);
			this.label11.TabIndex = 7;
			this.label11.Text = "Neighborhood func:";
			// 
			// cbTopology
			// 
			this.cbTopology.DisplayMember = "0";
			this.cbTopology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTopology.Enabled = false;
			this.cbTopology.FormattingEnabled = true;
			this.cbTopology.Items.AddRange(new object[] {
															"Hexagonal",
															"Rectangular"});
			this.cbTopology.Location = new System.Drawing.Point(129, 49);
			this.cbTopology.Name = "cbTopology";
			this.cbTopology.Size = new System.Drawing.Size(107, 21);
			this.cbTopology.TabIndex = 2;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(8, 52);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(74, 13);
			this.label10.TabIndex = 5;
			this.label10.Text = "Map topology:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(177, 23);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(12, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "x";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 23);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(117, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Map dimensions (x && y):";
			// 
			// gbSOMParamsSelection
			// 
			this.gbSOMParamsSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbSOMParamsSelection.Controls.Add(this.btDetectSOMParams);
			this.gbSOMParamsSelection.Controls.Add(this.rbSetSOMParamsManually);
			this.gbSOMParamsSelection.Controls.Add(this.rbSetSOMParamsAutomatically);
			this.gbSOMParamsSelection.Location = new System.Drawing.Point(6, 6);
			this.gbSOMParamsSelection.Name = "gbSOMParamsSelection";
			this.gbSOMParamsSelection.Size = new System.Drawing.Size(658, 67);
			this.gbSOMParamsSelection.TabIndex = 0;
			this.gbSOMParamsSelection.TabStop = false;
			this.gbSOMParamsSelection.Text = "SOM Initialization && Training Parameters Selection";
			// 
			// btDetectSOMParams
			// 
			this.btDetectSOMParams.Location = new System.Drawing.Point(577, 17);
			this.btDetectSOMParams.Name = "btDetectSOMParams";
			this.btDetectSOMParams.Size = new System.Drawing.Size(75, 20);
			this.btDetectSOMParams.TabIndex = 2;
			this.btDetectSOMParams.Text = "Detect";
			this.btDetectSOMParams.UseVisualStyleBackColor = true;
			this.btDetectSOMParams.Click += new System.EventHandler(this.btDetectSOMParams_Click);
			// 
			// rbSetSOMParamsManually
			// 
			this.rbSetSOMParamsManually.AutoSize = true;
			this.rbSetSOMParamsManually.Location = new System.Drawing.Point(11, 42);
			this.rbSetSOMParamsManually.Name = "rbSetSOMParamsManually";
			this.rbSetSOMParamsManually.Size = new System.Drawing.Size(169, 17);
			this.rbSetSOMParamsManually.TabIndex = 1;
			this.rbSetSOMParamsManually.Text = "Set SOM Parameters Manually";
			this.rbSetSOMParamsManually.UseVisualStyleBackColor = true;
			this.rbSetSOMParamsManually.CheckedChanged += new System.EventHandler(this.rbSetSOMParamsManually_CheckedChanged);
			// 
			// rbSetSOMParamsAutomatically
			// 
			this.rbSetSOMParamsAutomatically.AutoSize = true;
			this.rbSetSOMParamsAutomatically.Location = new System.Drawing.Point(11, 19);
			this.rbSetSOMParamsAutomatically.Name = "rbSetSOMParamsAutomatically";
			this.rbSetSOMParamsAutomatically.Size = new System.Drawing.Size(205, 17);
			this.rbSetSOMParamsAutomatically.TabIndex = 0;
			this.rbSetSOMParamsAutomatically.Text = "Detect SOM Parameters Automatically";
			this.rbSetSOMParamsAutomatically.UseVisualStyleBackColor = true;
			this.rbSetSOMParamsAutomatically.CheckedChanged += new System.EventHandler(this.rbSetSOMParamsAutomatically_CheckedChanged);
			// 
			// tabPageSOMA
			// 
			this.tabPageSOMA.Controls.Add(this.gbIterControl);
			this.tabPageSOMA.Controls.Add(this.gbAcceptCrit);
			this.tabPageSOMA.Controls.Add(this.gbSOMAcceptCritSelection);
			this.tabPageSOMA.Location = new System.Drawing.Point(4, 22);
			this.tabPageSOMA.Name = "tabPageSOMA";
			this.tabPageSOMA.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSOMA.Size = new System.Drawing.Size(670, 356);
			this.tabPageSOMA.TabIndex = 2;
			this.tabPageSOMA.Text = "SOM Acceptance";
			this.tabPageSOMA.UseVisualStyleBackColor = true;
			// 
			// gbIterControl
			// 
			this.gbIterControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbIterControl.Controls.Add(this.cbPrepMethOnlyIt);
			this.gbIterControl.Controls.Add(this.nudMutateMapSizeY);
			this.gbIterControl.Controls.Add(this.nudMutateMapSizeX);
			this.gbIterControl.Controls.Add(this.lbMutMapSizeTitle2);
			this.gbIterControl.Controls.Add(this.lbMutMapSizeTitle1);
			this.gbIterControl.Controls.Add(this.cbMapSizeIt);
			this.gbIterControl.Controls.Add(this.label3);
			this.gbIterControl.Controls.Add(this.cbPrepMethIt);
			this.gbIterControl.Controls.Add(this.cbNeighFuncIt);
			this.gbIterControl.Controls.Add(this.cbRandSeedIt);
			this.gbIterControl.Controls.Add(this.label2);
			this.gbIterControl.Controls.Add(this.nudNofIterations);
			this.gbIterControl.Controls.Add(this.label1);
			this.gbIterControl.Location = new System.Drawing.Point(6, 215);
			this.gbIterControl.Name = "gbIterControl";
			this.gbIterControl.Size = new System.Drawing.Size(658, 135);
			this.gbIterControl.TabIndex = 2;
			this.gbIterControl.TabStop = false;
			this.gbIterControl.Text = "SOM Iterator Control";
			// 
			// cbPrepMethOnlyIt
			// 
			this.cbPrepMethOnlyIt.AutoSize = true;
			this.cbPrepMethOnlyIt.Location = new System.Drawing.Point(362, 72);
			this.cbPrepMethOnlyIt.Name = "cbPrepMethOnlyIt";
			this.cbPrepMethOnlyIt.Size = new System.Drawing.Size(86, 17);
			this.cbPrepMethOnlyIt.TabIndex = 4;
			this.cbPrepMethOnlyIt.Text = "Skip \"None\"";
			this.cbPrepMethOnlyIt.UseVisualStyleBackColor = true;
			this.cbPrepMethOnlyIt.CheckedChanged += new System.EventHandler(this.cbPrepMethOnlyIt_CheckedChanged);
			// 
			// nudMutateMapSizeY
			// 
			this.nudMutateMapSizeY.Location = new System.Drawing.Point(488, 92);
			this.nudMutateMapSizeY.Minimum = new decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
			this.nudMutateMapSizeY.Name = "nudMutateMapSizeY";
			this.nudMutateMapSizeY.Size = new System.Drawing.Size(42, 20);
			this.nudMutateMapSizeY.TabIndex = 7;
			this.nudMutateMapSizeY.Value = new decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.nudMutateMapSizeY.ValueChanged += new System.EventHandler(this.nudMutateMapSizeY_ValueChanged);
			// 
			// nudMutateMapSizeX
			// 
			this.nudMutateMapSizeX.Location = new System.Drawing.Point(422, 92);
			this.nudMutateMapSizeX.Minimum = new decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
			this.nudMutateMapSizeX.Name = "nudMutateMapSizeX";
			this.nudMutateMapSizeX.Size = new System.Drawing.Size(42, 20);
			this.nudMutateMapSizeX.TabIndex = 6;
			this.nudMutateMapSizeX.Value = new decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.nudMutateMapSizeX.ValueChanged += new System.EventHandler(this.nudMutateMapSizeX_ValueChanged);
			// 
			// lbMutMapSizeTitle2
			// 
			this.lbMutMapSizeTitle2.AutoSize = true;
			this.lbMutMapSizeTitle2.Location = new System.Drawing.Point(470, 95);
			this.lbMutMapSizeTitle2.Name = "lbMutMapSizeTitle2";
			this.lbMutMapSizeTitle2.Size = new System.Drawing.Size(12, 13);
			this.lbMutMapSizeTitle2.TabIndex = 19;
			this.lbMutMapSizeTitle2.Text = "x";
			// 
			// lbMutMapSizeTitle1
			// 
			this.lbMutMapSizeTitle1.AutoSize = true;
			this.lbMutMapSizeTitle1.Location = new System.Drawing.Point(301, 95);
			this.lbMutMapSizeTitle1.Name = "lbMutMapSizeTitle1";
			this.lbMutMapSizeTitle1.Size = new System.Drawing.Size(115, 13);
			this.lbMutMapSizeTitle1.TabIndex = 18;
			this.lbMutMapSizeTitle1.Text = "End dimensions (x && y):";
			// 
			// cbMapSizeIt
			// 
			this.cbMapSizeIt.AutoSize = true;
			this.cbMapSizeIt.Checked = true;
			this.cbMapSizeIt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbMapSizeIt.Location = new System.Drawing.Point(225, 94);
			this.cbMapSizeIt.Name = "cbMapSizeIt";
			this.cbMapSizeIt.Size = new System.Drawing.Size(68, 17);
			this.cbMapSizeIt.TabIndex = 5;
			this.cbMapSizeIt.Text = "Map size";
			this.cbMapSizeIt.UseVisualStyleBackColor = true;
			this.cbMapSizeIt.CheckedChanged += new System.EventHandler(this.cbMapSizeIt_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(209, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(432, 12);
			this.label3.TabIndex = 6;
			this.label3.Text = "(Do notice, that activating a parameter for mutation overrides its fixed setting in initialization parameters!)";
			// 
			// cbPrepMethIt
			// 
			this.cbPrepMethIt.AutoSize = true;
			this.cbPrepMethIt.Checked = true;
			this.cbPrepMethIt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbPrepMethIt.Location = new System.Drawing.Point(225, 72);
			this.cbPrepMethIt.Name = "cbPrepMethIt";
			this.cbPrepMethIt.Size = new System.Drawing.Size(131, 17);
			this.cbPrepMethIt.TabIndex = 3;
			this.cbPrepMethIt.Text = "Preprocessing method";
			this.cbPrepMethIt.UseVisualStyleBackColor = true;
			this.cbPrepMethIt.CheckedChanged += new System.EventHandler(this.cbPrepMethIt_CheckedChanged);
			// 
			// cbNeighFuncIt
			// 
			this.cbNeighFuncIt.AutoSize = true;
			this.cbNeighFuncIt.Location = new System.Drawing.Point(10, 94);
			this.cbNeighFuncIt.Name = "cbNeighFuncIt";
			this.cbNeighFuncIt.Size = new System.Drawing.Size(134, 17);
			this.cbNeighFuncIt.TabIndex = 2;
			this.cbNeighFuncIt.Text = "Neighborhood function";
			this.cbNeighFuncIt.UseVisualStyleBackColor = true;
			this.cbNeighFuncIt.CheckedChanged += new System.EventHandler(this.cbNeighFuncIt_CheckedChanged);
			// 
			// cbRandSeedIt
			// 
			this.cbRandSeedIt.AutoSize = true;
			this.cbRandSeedIt.Location = new System.Drawing.Point(10, 72);
			this.cbRandSeedIt.Name = "cbRandSeedIt";
			this.cbRandSeedIt.Size = new System.Drawing.Size(92, 17);
			this.cbRandSeedIt.TabIndex = 1;
			this.cbRandSeedIt.Text = "Random seed";
			this.cbRandSeedIt.UseVisualStyleBackColor = true;
			this.cbRandSeedIt.CheckedChanged += new System.EventHandler(this.cbRandSeedIt_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(199, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Parameters to mutate between iterations:";
			// 
			// nudNofIterations
			// 
			this.nudNofIterations.Location = new System.Drawing.Point(169, 19);
			this.nudNofIterations.Maximum = new decimal(new int[] {
																		1000000,
																		0,
																		0,
																		0});
			this.nudNofIterations.Minimum = new decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.nudNofIterations.Name = "nudNofIterations";
			this.nudNofIterations.Size = new System.Drawing.Size(84, 20);
			this.nudNofIterations.TabIndex = 0;
			this.nudNofIterations.Value = new decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(157, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Number of iterations to execute:";
			// 
			// gbAcceptCrit
			// 
			this.gbAcceptCrit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbAcceptCrit.Controls.Add(this.cbSelectBest);
			this.gbAcceptCrit.Controls.Add(this.btReevalIterRes);
			this.gbAcceptCrit.Controls.Add(this.tbTEonAcc);
			this.gbAcceptCrit.Controls.Add(this.tbQEonAcc);
			this.gbAcceptCrit.Controls.Add(this.lbTEonAccDescr);
			this.gbAcceptCrit.Controls.Add(this.cbUseTEonAcc);
			this.gbAcceptCrit.Controls.Add(this.lbQEonAccDescr);
			this.gbAcceptCrit.Controls.Add(this.cbUseQEonAcc);
			this.gbAcceptCrit.Controls.Add(this.tbTEonTra);
			this.gbAcceptCrit.Controls.Add(this.lbTEonTraDescr);
			this.gbAcceptCrit.Controls.Add(this.cbUseTEonTra);
			this.gbAcceptCrit.Controls.Add(this.tbQEonTra);
			this.gbAcceptCrit.Controls.Add(this.lbQEonTraDescr);
			this.gbAcceptCrit.Controls.Add(this.cbUseQEonTra);
			this.gbAcceptCrit.Location = new System.Drawing.Point(6, 79);
			this.gbAcceptCrit.Name = "gbAcceptCrit";
			this.gbAcceptCrit.Size = new System.Drawing.Size(658, 130);
			this.gbAcceptCrit.TabIndex = 1;
			this.gbAcceptCrit.TabStop = false;
			this.gbAcceptCrit.Text = "Acceptance Criteria";
			// 
			// cbSelectBest
			// 
			this.cbSelectBest.AutoSize = true;
			this.cbSelectBest.Location = new System.Drawing.Point(10, 108);
			this.cbSelectBest.Name = "cbSelectBest";
			this.cbSelectBest.Size = new System.Drawing.Size(322, 17);
			this.cbSelectBest.TabIndex = 8;
			this.cbSelectBest.Text = "Select SOM having the smallest TQE*TTE+AQE*ATE measure";
			this.cbSelectBest.UseVisualStyleBackColor = true;
			this.cbSelectBest.CheckedChanged += new System.EventHandler(this.cbSelectBest_CheckedChanged);
			// 
			// btReevalIterRes
			// 
			this.btReevalIterRes.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btReevalIterRes.Location = new System.Drawing.Point(494, 107);
			this.btReevalIterRes.Name = "btReevalIterRes";
			this.btReevalIterRes.Size = new System.Drawing.Size(158, 20);
			this.btReevalIterRes.TabIndex = 9;
			this.btReevalIterRes.Text = "Re-evaluate Iterator Results";
			this.btReevalIterRes.UseVisualStyleBackColor = true;
			this.btReevalIterRes.Click += new System.EventHandler(this.btReevalIterRes_Click);
			// 
			// tbTEonAcc
			// 
			this.tbTEonAcc.Location = new System.Drawing.Point(494, 85);
			this.tbTEonAcc.Name = "tbTEonAcc";
			this.tbTEonAcc.Size = new System.Drawing.Size(100, 20);
			this.tbTEonAcc.TabIndex = 7;
			// 
			// tbQEonAcc
			// 
			this.tbQEonAcc.Location = new System.Drawing.Point(494, 63);
			this.tbQEonAcc.Name = "tbQEonAcc";
			this.tbQEonAcc.Size = new System.Drawing.Size(100, 20);
			this.tbQEonAcc.TabIndex = 5;
			// 
			// lbTEonAccDescr
			// 
			this.lbTEonAccDescr.AutoSize = true;
			this.lbTEonAccDescr.Location = new System.Drawing.Point(284, 88);
			this.lbTEonAccDescr.Name = "lbTEonAccDescr";
			this.lbTEonAccDescr.Size = new System.Drawing.Size(204, 13);
			this.lbTEonAccDescr.TabIndex = 9;
			this.lbTEonAccDescr.Text = "Accept SOM if TE is less than or equal to:";
			// 
			// cbUseTEonAcc
			// 
			this.cbUseTEonAcc.AutoSize = true;
			this.cbUseTEonAcc.Location = new System.Drawing.Point(10, 87);
			this.cbUseTEonAcc.Name = "cbUseTEonAcc";
			this.cbUseTEonAcc.Size = new System.Drawing.Size(254, 17);
			this.cbUseTEonAcc.TabIndex = 6;
			this.cbUseTEonAcc.Text = "Use topographic error limit with acceptance data";
			this.cbUseTEonAcc.UseVisualStyleBackColor = true;
			this.cbUseTEonAcc.CheckedChanged += new System.EventHandler(this.cbUseTEonAcc_CheckedChanged);
			// 
			// lbQEonAccDescr
			// 
			this.lbQEonAccDescr.AutoSize = true;
			this.lbQEonAccDescr.Location = new System.Drawing.Point(284, 66);
			this.lbQEonAccDescr.Name = "lbQEonAccDescr";
			this.lbQEonAccDescr.Size = new System.Drawing.Size(205, 13);
			this.lbQEonAccDescr.TabIndex = 7;
			this.lbQEonAccDescr.Text = "Accept SOM if QE is less than or equal to:";
			// 
			// cbUseQEonAcc
			// 
			this.cbUseQEonAcc.AutoSize = true;
			this.cbUseQEonAcc.Location = new System.Drawing.Point(10, 65);
			this.cbUseQEonAcc.Name = "cbUseQEonAcc";
			this.cbUseQEonAcc.Size = new System.Drawing.Size(255, 17);
			this.cbUseQEonAcc.TabIndex = 4;
			this.cbUseQEonAcc.Text = "Use quantization error limit with acceptance data";
			this.cbUseQEonAcc.UseVisualStyleBackColor = true;
			this.cbUseQEonAcc.CheckedChanged += new System.EventHandler(this.cbUseQEonAcc_CheckedChanged);
			// 
			// tbTEonTra
			// 
			this.tbTEonTra.Location = new System.Drawing.Point(494, 39);
			this.tbTEonTra.Name = "tbTEonTra";
			this.tbTEonTra.Size = new System.Drawing.Size(100, 20);
			this.tbTEonTra.TabIndex = 3;
			// 
			// lbTEonTraDescr
			// 
			this.lbTEonTraDescr.AutoSize = true;
			this.lbTEonTraDescr.Location = new System.Drawing.Point(284, 42);
			this.lbTEonTraDescr.Name = "lbTEonTraDescr";
			this.lbTEonTraDescr.Size = new System.Drawing.Size(204, 13);
			this.lbTEonTraDescr.TabIndex = 4;
			this.lbTEonTraDescr.Text = "Accept SOM if TE is less than or equal to:";
			// 
			// cbUseTEonTra
			// 
			this.cbUseTEonTra.AutoSize = true;
			this.cbUseTEonTra.Location = new System.Drawing.Point(10, 41);
			this.cbUseTEonTra.Name = "cbUseTEonTra";
			this.cbUseTEonTra.Size = new System.Drawing.Size(231, 17);
			this.cbUseTEonTra.TabIndex = 2;
			this.cbUseTEonTra.Text = "Use topographic error limit with training data";
			this.cbUseTEonTra.UseVisualStyleBackColor = true;
			this.cbUseTEonTra.CheckedChanged += new System.EventHandler(this.cbUseTE_CheckedChanged);
			// 
			// tbQEonTra
			// 
			this.tbQEonTra.Location = new System.Drawing.Point(494, 17);
			this.tbQEonTra.Name = "tbQEonTra";
			this.tbQEonTra.Size = new System.Drawing.Size(100, 20);
			this.tbQEonTra.TabIndex = 1;
			// 
			// lbQEonTraDescr
			// 
			this.lbQEonTraDescr.AutoSize = true;
			this.lbQEonTraDescr.Location = new System.Drawing.Point(284, 20);
			this.lbQEonTraDescr.Name = "lbQEonTraDescr";
			this.lbQEonTraDescr.Size = new System.Drawing.Size(205, 13);
			this.lbQEonTraDescr.TabIndex = 1;
			this.lbQEonTraDescr.Text = "Accept SOM if QE is less than or equal to:";
			// 
			// cbUseQEonTra
			// 
			this.cbUseQEonTra.AutoSize = true;
			this.cbUseQEonTra.Location = new System.Drawing.Point(10, 19);
			this.cbUseQEonTra.Name = "cbUseQEonTra";
			this.cbUseQEonTra.Size = new System.Drawing.Size(232, 17);
			this.cbUseQEonTra.TabIndex = 0;
			this.cbUseQEonTra.Text = "Use quantization error limit with training data";
			this.cbUseQEonTra.UseVisualStyleBackColor = true;
			this.cbUseQEonTra.CheckedChanged += new System.EventHandler(this.cbUseQEonTra_CheckedChanged);
			// 
			// gbSOMAcceptCritSelection
			// 
			this.gbSOMAcceptCritSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbSOMAcceptCritSelection.Controls.Add(this.btDetectAccCrit);
			this.gbSOMAcceptCritSelection.Controls.Add(this.rbSetAccCritManually);
			this.gbSOMAcceptCritSelection.Controls.Add(this.rbSetAccCritAutomatically);
			this.gbSOMAcceptCritSelection.Location = new System.Drawing.Point(6, 6);
			this.gbSOMAcceptCritSelection.Name = "gbSOMAcceptCritSelection";
			this.gbSOMAcceptCritSelection.Size = new System.Drawing.Size(658, 67);
			this.gbSOMAcceptCritSelection.TabIndex = 0;
			this.gbSOMAcceptCritSelection.TabStop = false;
			this.gbSOMAcceptCritSelection.Text = "SOM Acceptance Criteria && Iterator Control Parameters Selection";
			// 
			// btDetectAccCrit
			// 
			this.btDetectAccCrit.Location = new System.Drawing.Point(577, 17);
			this.btDetectAccCrit.Name = "btDetectAccCrit";
			this.btDetectAccCrit.Size = new System.Drawing.Size(75, 20);
			this.btDetectAccCrit.TabIndex = 2;
			this.btDetectAccCrit.Text = "Detect";
			this.btDetectAccCrit.UseVisualStyleBackColor = true;
			this.btDetectAccCrit.Click += new System.EventHandler(this.btDetectAccCrit_Click);
			// 
			// rbSetAccCritManually
			// 
			this.rbSetAccCritManually.AutoSize = true;
			this.rbSetAccCritManually.Location = new System.Drawing.Point(11, 42);
			this.rbSetAccCritManually.Name = "rbSetAccCritManually";
			this.rbSetAccCritManually.Size = new System.Drawing.Size(186, 17);
			this.rbSetAccCritManually.TabIndex = 1;
			this.rbSetAccCritManually.TabStop = true;
			this.rbSetAccCritManually.Text = "Set Criteria && Parameters Manually";
			this.rbSetAccCritManually.UseVisualStyleBackColor = true;
			this.rbSetAccCritManually.CheckedChanged += new System.EventHandler(this.rbSetAccCritManually_CheckedChanged);
			// 
			// rbSetAccCritAutomatically
			// 
			this.rbSetAccCritAutomatically.AutoSize = true;
			this.rbSetAccCritAutomatically.Location = new System.Drawing.Point(11, 19);
			this.rbSetAccCritAutomatically.Name = "rbSetAccCritAutomatically";
			this.rbSetAccCritAutomatically.Size = new System.Drawing.Size(222, 17);
			this.rbSetAccCritAutomatically.TabIndex = 0;
			this.rbSetAccCritAutomatically.TabStop = true;
			this.rbSetAccCritAutomatically.Text = "Detect Criteria && Parameters Automatically";
			this.rbSetAccCritAutomatically.UseVisualStyleBackColor = true;
			this.rbSetAccCritAutomatically.CheckedChanged += new System.EventHandler(this.rbSetAccCritAutomatically_CheckedChanged);
			// 
			// tabPageSOMI
			// 
			this.tabPageSOMI.Controls.Add(this.groupBox3);
			this.tabPageSOMI.Controls.Add(this.groupBox2);
			this.tabPageSOMI.Location = new System.Drawing.Point(4, 22);
			this.tabPageSOMI.Name = "tabPageSOMI";
			this.tabPageSOMI.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSOMI.Size = new System.Drawing.Size(670, 356);
			this.tabPageSOMI.TabIndex = 3;
			this.tabPageSOMI.Text = "SOM Iterator";
			this.tabPageSOMI.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.lbTotalIterResults);
			this.groupBox3.Controls.Add(this.lbTotItersDescr);
			this.groupBox3.Controls.Add(this.dataGrid);
			this.groupBox3.Controls.Add(this.btCreateSOMFromSelected);
			this.groupBox3.Location = new System.Drawing.Point(6, 70);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(658, 280);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Results";
			// 
			// lbTotalIterResults
			// 
			this.lbTotalIterResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbTotalIterResults.AutoSize = true;
			this.lbTotalIterResults.Location = new System.Drawing.Point(136, 251);
			this.lbTotalIterResults.Name = "lbTotalIterResults";
			this.lbTotalIterResults.Size = new System.Drawing.Size(13, 13);
			this.lbTotalIterResults.TabIndex = 6;
			this.lbTotalIterResults.Text = "0";
			// 
			// lbTotItersDescr
			// 
			this.lbTotItersDescr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbTotItersDescr.AutoSize = true;
			this.lbTotItersDescr.Location = new System.Drawing.Point(7, 251);
			this.lbTotItersDescr.Name = "lbTotItersDescr";
			this.lbTotItersDescr.Size = new System.Drawing.Size(132, 13);
			this.lbTotItersDescr.TabIndex = 5;
			this.lbTotItersDescr.Text = "Number of iteration results:";
			// 
			// dataGrid
			// 
			this.dataGrid.AllowNavigation = false;
			this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid.CaptionVisible = false;
			this.dataGrid.CausesValidation = false;
			this.dataGrid.DataMember = "itResTable";
			this.dataGrid.DataSource = this.itResultData;
			this.dataGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.Location = new System.Drawing.Point(10, 19);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.ParentRowsVisible = false;
			this.dataGrid.PreferredColumnWidth = 60;
			this.dataGrid.ReadOnly = true;
			this.dataGrid.RowHeaderWidth = 20;
			this.dataGrid.Size = new System.Drawing.Size(641, 226);
			this.dataGrid.TabIndex = 0;
			// 
			// itResultData
			// 
			this.itResultData.DataSetName = "NewDataSet";
			this.itResultData.Tables.AddRange(new System.Data.DataTable[] {
																			  this.itResultsDt});
			// 
			// itResultsDt
			// 
			this.itResultsDt.Columns.AddRange(new System.Data.DataColumn[] {
																			   this.dataColumn1,
																			   this.dataColumn2,
																			   this.dataColumn3,
																			   this.dataColumn4,
																			   this.dataColumn5,
																			   this.dataColumn6,
																			   this.dataColumn7,
																			   this.dataColumn8,
																			   this.dataColumn9,
																			   this.dataColumn10});
			this.itResultsDt.MinimumCapacity = 40;
			this.itResultsDt.TableName = "itResTable";
			// 
			// dataColumn1
			// 
			this.dataColumn1.Caption = "Iter #";
			this.dataColumn1.ColumnName = "Iter #";
			this.dataColumn1.DataType = typeof(int);
			// 
			// dataColumn2
			// 
			this.dataColumn2.Caption = "Accepted";
			this.dataColumn2.ColumnName = "Accepted";
			// 
			// dataColumn3
			// 
			this.dataColumn3.Caption = "Train QE";
			this.dataColumn3.ColumnName = "Train QE";
			// 
			// dataColumn4
			// 
			this.dataColumn4.Caption = "Train TE";
			this.dataColumn4.ColumnName = "Train TE";
			// 
			// dataColumn5
			// 
			this.dataColumn5.Caption = "Accept QE";
			this.dataColumn5.ColumnName = "Accept QE";
			// 
			// dataColumn6
			// 
			this.dataColumn6.ColumnName = "Accept TE";
			// 
			// dataColumn7
			// 
			this.dataColumn7.Caption = "Rand Seed";
			this.dataColumn7.ColumnName = "Rand Seed";
			this.dataColumn7.DataType = typeof(uint);
			// 
			// dataColumn8
			// 
			this.dataColumn8.ColumnName = "Neigh Func";
			// 
			// dataColumn9
			// 
			this.dataColumn9.ColumnName = "Prep Meth";
			// 
			// dataColumn10
			// 
			this.dataColumn10.Caption = "Map Size";
			this.dataColumn10.ColumnName = "Map Size";
			// 
			// btCreateSOMFromSelected
			// 
			this.btCreateSOMFromSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCreateSOMFromSelected.Enabled = false;
			this.btCreateSOMFromSelected.Location = new System.Drawing.Point(576, 251);
			this.btCreateSOMFromSelected.Name = "btCreateSOMFromSelected";
			this.btCreateSOMFromSelected.Size = new System.Drawing.Size(75, 23);
			this.btCreateSOMFromSelected.TabIndex = 1;
			this.btCreateSOMFromSelected.Text = "Create SOM";
			this.btCreateSOMFromSelected.UseVisualStyleBackColor = true;
			this.btCreateSOMFromSelected.Click += new System.EventHandler(this.btCreateSOMFromSelected_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.lbSomCreationTimeVal);
			this.groupBox2.Controls.Add(this.lbIterStopTimeVal);
			this.groupBox2.Controls.Add(this.lbIterStartTimeVal);
			this.groupBox2.Controls.Add(this.lbSomCreationTime);
			this.groupBox2.Controls.Add(this.lbIterStopTime);
			this.groupBox2.Controls.Add(this.lbIterStartTime);
			this.groupBox2.Controls.Add(this.lbSOMStatus);
			this.groupBox2.Controls.Add(this.lbStatusTitle2);
			this.groupBox2.Controls.Add(this.lbStatusTitle1);
			this.groupBox2.Controls.Add(this.lbItStatus);
			this.groupBox2.Location = new System.Drawing.Point(6, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(658, 58);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Status";
			// 
			// lbSomCreationTimeVal
			// 
			this.lbSomCreationTimeVal.AutoSize = true;
			this.lbSomCreationTimeVal.Location = new System.Drawing.Point(523, 38);
			this.lbSomCreationTimeVal.Name = "lbSomCreationTimeVal";
			this.lbSomCreationTimeVal.Size = new System.Drawing.Size(10, 13);
			this.lbSomCreationTimeVal.TabIndex = 9;
			this.lbSomCreationTimeVal.Text = "-";
			// 
			// lbIterStopTimeVal
			// 
			this.lbIterStopTimeVal.AutoSize = true;
			this.lbIterStopTimeVal.Location = new System.Drawing.Point(523, 24);
			this.lbIterStopTimeVal.Name = "lbIterStopTimeVal";
			this.lbIterStopTimeVal.Size = new System.Drawing.Size(10, 13);
			this.lbIterStopTimeVal.TabIndex = 8;
			this.lbIterStopTimeVal.Text = "-";
			// 
			// lbIterStartTimeVal
			// 
			this.lbIterStartTimeVal.AutoSize = true;
			this.lbIterStartTimeVal.Location = new System.Drawing.Point(523, 10);
			this.lbIterStartTimeVal.Name = "lbIterStartTimeVal";
			this.lbIterStartTimeVal.Size = new System.Drawing.Size(10, 13);
			this.lbIterStartTimeVal.TabIndex = 7;
			this.lbIterStartTimeVal.Text = "-";
			// 
			// lbSomCreationTime
			// 
			this.lbSomCreationTime.AutoSize = true;
			this.lbSomCreationTime.Location = new System.Drawing.Point(475, 38);
			this.lbSomCreationTime.Name = "lbSomCreationTime";
			this.lbSomCreationTime.Size = new System.Drawing.Size(47, 13);
			this.lbSomCreationTime.TabIndex = 6;
			this.lbSomCreationTime.Text = "Created:";
			// 
			// lbIterStopTime
			// 
			this.lbIterStopTime.AutoSize = true;
			this.lbIterStopTime.Location = new System.Drawing.Point(475, 24);
			this.lbIterStopTime.Name = "lbIterStopTime";
			this.lbIterStopTime.Size = new System.Drawing.Size(50, 13);
			this.lbIterStopTime.TabIndex = 5;
			this.lbIterStopTime.Text = "Stopped:";
			// 
			// lbIterStartTime
			// 
			this.lbIterStartTime.AutoSize = true;
			this.lbIterStartTime.Location = new System.Drawing.Point(475, 10);
			this.lbIterStartTime.Name = "lbIterStartTime";
			this.lbIterStartTime.Size = new System.Drawing.Size(44, 13);
			this.lbIterStartTime.TabIndex = 4;
			this.lbIterStartTime.Text = "Started:";
			// 
			// lbSOMStatus
			// 
			this.lbSOMStatus.AutoSize = true;
			this.lbSOMStatus.ForeColor = System.Drawing.Color.Maroon;
			this.lbSOMStatus.Location = new System.Drawing.Point(56, 38);
			this.lbSOMStatus.Name = "lbSOMStatus";
			this.lbSOMStatus.Size = new System.Drawing.Size(27, 13);
			this.lbSOMStatus.TabIndex = 3;
			this.lbSOMStatus.Text = "N/A";
			// 
			// lbStatusTitle2
			// 
			this.lbStatusTitle2.AutoSize = true;
			this.lbStatusTitle2.Location = new System.Drawing.Point(7, 38);
			this.lbStatusTitle2.Name = "lbStatusTitle2";
			this.lbStatusTitle2.Size = new System.Drawing.Size(34, 13);
			this.lbStatusTitle2.TabIndex = 2;
			this.lbStatusTitle2.Text = "SOM:";
			// 
			// lbStatusTitle1
			// 
			this.lbStatusTitle1.AutoSize = true;
			this.lbStatusTitle1.Location = new System.Drawing.Point(7, 16);
			this.lbStatusTitle1.Name = "lbStatusTitle1";
			this.lbStatusTitle1.Size = new System.Drawing.Size(43, 13);
			this.lbStatusTitle1.TabIndex = 1;
			this.lbStatusTitle1.Text = "Iterator:";
			// 
			// lbItStatus
			// 
			this.lbItStatus.AutoSize = true;
			this.lbItStatus.ForeColor = System.Drawing.Color.Maroon;
			this.lbItStatus.Location = new System.Drawing.Point(56, 16);
			this.lbItStatus.Name = "lbItStatus";
			this.lbItStatus.Size = new System.Drawing.Size(214, 13);
			this.lbItStatus.TabIndex = 0;
			this.lbItStatus.Text = "Waiting for parameter settings to complete...";
			// 
			// btProceed
			// 
			this.btProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btProceed.Location = new System.Drawing.Point(534, 400);
			this.btProceed.Name = "btProceed";
			this.btProceed.Size = new System.Drawing.Size(75, 23);
			this.btProceed.TabIndex = 2;
			this.btProceed.Text = "Proceed -->";
			this.btProceed.UseVisualStyleBackColor = true;
			this.btProceed.Click += new System.EventHandler(this.btProceed_Click);
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancel.Location = new System.Drawing.Point(615, 400);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 3;
			this.btCancel.Text = "Cancel";
			this.btCancel.UseVisualStyleBackColor = true;
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// btFinished
			// 
			this.btFinished.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btFinished.BackColor = System.Drawing.Color.GreenYellow;
			this.btFinished.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btFinished.Location = new System.Drawing.Point(442, 400);
			this.btFinished.Name = "btFinished";
			this.btFinished.Size = new System.Drawing.Size(86, 23);
			this.btFinished.TabIndex = 1;
			this.btFinished.Text = "SOM Finished";
			this.btFinished.UseVisualStyleBackColor = false;
			this.btFinished.Visible = false;
			this.btFinished.Click += new System.EventHandler(this.btFinished_Click);
			// 
			// SOMCreationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(704, 437);
			this.Controls.Add(this.btFinished);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btProceed);
			this.Controls.Add(this.tabSOMProcess);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SOMCreationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SOM Creation Process";
			this.tabSOMProcess.ResumeLayout(false);
			this.tabPageDS.ResumeLayout(false);
			this.gbDataSource.ResumeLayout(false);
			this.gbDataSource.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudDbTraDataVectors)).EndInit();
			this.tabPageSOMC.ResumeLayout(false);
			this.gbSOMTrainParams.ResumeLayout(false);
			this.gbSOMTrainParams.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudNeighStop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNeighStart)).EndInit();
			this.gbSOMInitParams.ResumeLayout(false);
			this.gbSOMInitParams.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSOMY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSOMX)).EndInit();
			this.gbSOMParamsSelection.ResumeLayout(false);
			this.gbSOMParamsSelection.PerformLayout();
			this.tabPageSOMA.ResumeLayout(false);
			this.gbIterControl.ResumeLayout(false);
			this.gbIterControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMutateMapSizeY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMutateMapSizeX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNofIterations)).EndInit();
			this.gbAcceptCrit.ResumeLayout(false);
			this.gbAcceptCrit.PerformLayout();
			this.gbSOMAcceptCritSelection.ResumeLayout(false);
			this.gbSOMAcceptCritSelection.PerformLayout();
			this.tabPageSOMI.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itResultData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itResultsDt)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies the stored initialization, training and acceptance values into the controls. Each
		/// combo box index is an enum cast to int, so the item lists built in InitializeComponent
		/// must keep the same order as those enums.
		/// </summary>
		public void UpdateInitTrainAndAcceptanceParamsInUI()
		{
			nudSOMX.Value = _somParams.initParams.xDimStart;
			nudSOMY.Value = _somParams.initParams.yDimStart;
			cbTopology.SelectedIndex = (int)_somParams.initParams.topology;
			cbNeighFunc.SelectedIndex = (int)_somParams.initParams.neighFunc;
			cbInitMethod.SelectedIndex = (int)_somParams.initParams.initMethod;
			tbRandSeed.Text = _somParams.initParams.randomSeed.ToString();
			cbPrepMethod.SelectedIndex = (int)_somParams.initParams.prepMethod;
			
			PopulateTrainParamsToUI();
			PopulateAcceptParamsToUI();

			// With no stored sets the list is not cleared, so the designer's "<empty>" placeholder
			// stays; otherwise it is rebuilt in trainSetAl order, keeping list index and set index
			// equal.
			if (_somParams.trainSetAl.Count>0)
			{
				btModifyTrainSet.Enabled = btDeleteTrainSet.Enabled = true;
				lbTrainSet.Items.Clear();
			}
			for (int k=0;k<_somParams.trainSetAl.Count;k++)
			{
				Data_Mediator.TrainParams tp = (Data_Mediator.TrainParams)_somParams.trainSetAl[k];
				// Each entry reads, for example, "LR:0.05, LF:Linear, NRad:3-1, TrLe:#5000". A
				// leading # marks a length that is not counted in epochs; without it, "TrLe:10"
				// means 10 epochs.
				lbTrainSet.Items.Add("LR:" + tp.learnRate + ", LF:" + tp.learnFunc +
					", NRad:" + tp.neighStart + "-" + tp.neighStop + ", TrLe:" +
					(tp.trainLengthIsInEpochs?"":"#") + tp.trainLength);
			}			
			lbNofTrainSets.Text = lbTrainSet.Items.Count.ToString();
		}

		/// <summary>
		/// Rebuilds the data source page from _somParams. updRb says whether the radio buttons and
		/// the split check box should also be set from the stored flags, which fires their
		/// handlers.
		/// </summary>
		public void UpdateDataSelectionTabPage (bool updRb)
		{
			// An empty dbName means no training table has been chosen yet, so the description box
			// is left as it is.
			if (_somParams.trainParams.dbSetting.dbName != "")
			{
				// The format puts the vector count {5} and the dimension {6} first. An empty
				// server name shows as "local", and the password is not included.
				tbDbTra.Text = String.Format("{5} data vectors (dim {6}); DbServer={0}; UserId={1}; Db={2}; Table={3}; SqlCmdUsed={4}",
					_somParams.trainParams.dbSetting.dbServer == ""?"local":_somParams.trainParams.dbSetting.dbServer,
					_somParams.trainParams.dbSetting.userId,
					_somParams.trainParams.dbSetting.dbName,
					_somParams.trainParams.dbSetting.tableName,
					_somParams.trainParams.dbSetting.sqlCmd == ""?"No":"Yes",
					_somParams.trainParams.dbSetting.nofDataVectors,
					_somParams.trainParams.dbSetting.dataDimension);
				// The split control's maximum is the training row count. With no stored split,
				// half the rows go to training: 101 rows give 50, and 1 row gives 0, which is
				// raised to 1. A stored split larger than the row count also falls back to half.
				if (_somParams.trainParams.dbSetting.nofDataVectors > 0)
				{
					nudDbTraDataVectors.Maximum = _somParams.trainParams.dbSetting.nofDataVectors; 
					if (_somParams.uiParams.nofSomeDbTraData < 0)
					{
						if (_somParams.trainParams.dbSetting.nofDataVectors/2 <= 0)
							nudDbTraDataVectors.Value = 1;
						else
							nudDbTraDataVectors.Value = _somParams.trainParams.dbSetting.nofDataVectors/2;
					}
					else
						nudDbTraDataVectors.Value = 
							(_somParams.trainParams.dbSetting.nofDataVectors < _somParams.uiParams.nofSomeDbTraData)?
							_somParams.trainParams.dbSetting.nofDataVectors/2:_somParams.uiParams.nofSomeDbTraData;
				}
			}
			if (_somParams.acceptParams.dbSetting.dbName != "")
				tbDbAcc.Text = String.Format("{5} data vectors (dim {6}); DbServer={0}; UserId={1}; Db={2}; Table={3}; SqlCmdUsed={4}",
					_somParams.acceptParams.dbSetting.dbServer == ""?"local":_somParams.acceptParams.dbSetting.dbServer,
					_somParams.acceptParams.dbSetting.userId,
					_somParams.acceptParams.dbSetting.dbName,
					_somParams.acceptParams.dbSetting.tableName,
					_somParams.acceptParams.dbSetting.sqlCmd == ""?"No":"Yes",
					_somParams.acceptParams.dbSetting.nofDataVectors,
					_somParams.acceptParams.dbSetting.dataDimension);
			// Guarded because setting Checked fires cbUseSomeDbTraDataForAcc_CheckedChanged, which
			// calls back into this method with false.
			if (updRb)
				cbUseSomeDbTraDataForAcc.Checked = _somParams.uiParams.useSomeDbTraDataForAcc;
			// In database mode the acceptance table picker and the split controls exclude each
			// other. With "use training data for acceptance" on, only the split count is editable
			// and the acceptance box is greyed.
			if (_somParams.uiParams.dataSourceDb)
			{
				if (updRb) rbDb.Checked = true;
				tbDbTra.BackColor = SystemColors.Window;
				tbDbAcc.BackColor = SystemColors.Window;
				lbDbTraData.Enabled = tbDbTra.Enabled = btDbTra.Enabled = true;
				cbUseSomeDbTraDataForAcc.Enabled = true;
				if (_somParams.uiParams.useSomeDbTraDataForAcc)
				{
					tbDbAcc.BackColor = SystemColors.Control;
					nudDbTraDataVectors.Enabled = lbDbFirstData.Enabled = true;
					lbDbAccData.Enabled = tbDbAcc.Enabled = btDbAcc.Enabled = false;
				}
				else
				{
					tbDbAcc.BackColor = SystemColors.Window;
					nudDbTraDataVectors.Enabled = lbDbFirstData.Enabled = false;
					lbDbAccData.Enabled = tbDbAcc.Enabled = btDbAcc.Enabled = true;
				}
				lbFileTraData.Enabled = tbForTra.Enabled = btFileTra.Enabled = false;
				lbFileAccData.Enabled = tbForAcc.Enabled = btFileAcc.Enabled = false;
			}
			else
			{
				if (updRb) rbFile.Checked = true;
				tbDbTra.BackColor = SystemColors.Control;
				tbDbAcc.BackColor = SystemColors.Control;
				lbDbTraData.Enabled = tbDbTra.Enabled = btDbTra.Enabled = false;
				cbUseSomeDbTraDataForAcc.Enabled = nudDbTraDataVectors.Enabled = lbDbFirstData.Enabled = false;
				lbDbAccData.Enabled = tbDbAcc.Enabled = btDbAcc.Enabled = false;
				lbFileTraData.Enabled = tbForTra.Enabled = btFileTra.Enabled = true;
				lbFileAccData.Enabled = tbForAcc.Enabled = btFileAcc.Enabled = true;
			}
		}
	
		/// <summary>
		/// When automatic detection is selected, the manual parameter groups are locked and only
		/// the Detect button, which hands control to the wizard, is enabled.
		/// </summary>
		public void UpdateInitAndTrainParamsTabPage(bool updRb)
		{
			if (_somParams.uiParams.detectSOMParamsAuto)
			{
				if (updRb)
					rbSetSOMParamsAutomatically.Checked = true;
				btDetectSOMParams.Enabled = true;
				gbSOMInitParams.Enabled = gbSOMTrainParams.Enabled = false;
			}
			else
			{
				if (updRb)
					rbSetSOMParamsManually.Checked = true;
				btDetectSOMParams.Enabled = false;
				gbSOMInitParams.Enabled = gbSOMTrainParams.Enabled = true;
			}
		}

		/// <summary>
		/// With updRb true, the stored acceptance and mutation flags go into the check boxes. Each
		/// assignment fires its handler, which writes the same flag back and calls this method
		/// again with false.
		/// </summary>
		public void UpdateAcceptanceTabPage(bool updRb)
		{
			if (updRb)
			{
				cbUseQEonTra.Checked = _somParams.acceptParams.useQEonTraining;
				cbUseTEonTra.Checked = _somParams.acceptParams.useTEonTraining;
				cbUseQEonAcc.Checked = _somParams.acceptParams.useQEonAccept;
				cbUseTEonAcc.Checked = _somParams.acceptParams.useTEonAccept;
				cbSelectBest.Checked = _somParams.acceptParams.selectBest;
				cbRandSeedIt.Checked = _somParams.iterParams.mutateRandSeed;	
				cbNeighFuncIt.Checked = _somParams.iterParams.mutateNeighFunc;	
				cbPrepMethIt.Checked = _somParams.iterParams.mutatePrepMethod;	
				cbPrepMethOnlyIt.Checked = _somParams.iterParams.mutatePrepMethodOnly;
				cbMapSizeIt.Checked = _somParams.iterParams.mutateMapSize;
			}
			// In automatic mode the whole criteria and iterator control groups are locked, and
			// only Detect stays enabled.
			if (_somParams.uiParams.detectSOMAcceptAuto)
			{
				if (updRb)
					rbSetAccCritAutomatically.Checked = true;
				btDetectAccCrit.Enabled = true;
				gbAcceptCrit.Enabled = false;
				gbIterControl.Enabled = false;
			}
			else
			{
				if (updRb)
					rbSetAccCritManually.Checked = true;
				btDetectAccCrit.Enabled = false;
				// A limit text box is editable only when its criterion is ticked and select-best
				// is off. Select-best replaces all four thresholds with the single combined
				// measure.
				lbQEonTraDescr.Enabled = tbQEonTra.Enabled = 
					cbUseQEonTra.Checked && !cbSelectBest.Checked;
				cbUseQEonTra.Enabled = cbUseTEonTra.Enabled = 
					cbUseQEonAcc.Enabled = cbUseTEonAcc.Enabled = 
					!cbSelectBest.Checked;
				lbTEonTraDescr.Enabled = tbTEonTra.Enabled = 
					cbUseTEonTra.Checked && !cbSelectBest.Checked;
				lbQEonAccDescr.Enabled = tbQEonAcc.Enabled = 
					cbUseQEonAcc.Checked && !cbSelectBest.Checked;
				lbTEonAccDescr.Enabled = tbTEonAcc.Enabled = 
					cbUseTEonAcc.Checked && !cbSelectBest.Checked;
				gbAcceptCrit.Enabled = true;
				gbIterControl.Enabled = true;
				// Re-evaluation is offered only when at least one acceptance rule is active.
				btReevalIterRes.Enabled = _somParams.acceptParams.useQEonTraining ||
					_somParams.acceptParams.useTEonTraining ||
					_somParams.acceptParams.useQEonAccept ||
					_somParams.acceptParams.useTEonAccept ||
					_somParams.acceptParams.selectBest;
			}
		}

		/// <summary>
		/// Writes trainParams into the editing controls. A length not counted in epochs gets a "#"
		/// prefix, so 5000 vectors show as "#5000" and 10 epochs as "10".
		/// </summary>
		public void PopulateTrainParamsToUI()
		{
			tbLearnRate.Text = _somParams.trainParams.learnRate.ToString();
			cbLearnFunc.SelectedIndex = (int)_somParams.trainParams.learnFunc;
			// The numeric up-downs are set through Text rather than Value, so the string is parsed
			// by the control instead of being checked against its range here.
			nudNeighStart.Text = _somParams.trainParams.neighStart.ToString();
			nudNeighStop.Text = _somParams.trainParams.neighStop.ToString();
			tbTrainLength.Text = "";
			if (!_somParams.trainParams.trainLengthIsInEpochs)
				tbTrainLength.Text = "#";
			tbTrainLength.Text += _somParams.trainParams.trainLength.ToString();
		}

		/// <summary>
		/// Parses the editing controls into trainParams and returns false after showing the error.
		/// Fields assigned before the failing one keep their new values, because nothing is rolled
		/// back.
		/// </summary>
		public bool PopulateTrainParamsFromUI()
		{
			try
			{
				_somParams.trainParams.learnRate = Convert.ToDouble(tbLearnRate.Text);
				_somParams.trainParams.learnFunc = (Data_Mediator.LearningFunc)cbLearnFunc.SelectedIndex;
				_somParams.trainParams.neighStart = Convert.ToInt32(nudNeighStart.Text);
				_somParams.trainParams.neighStop = Convert.ToInt32(nudNeighStop.Text);
				int index = 0;
				// "#250" sets trainLengthIsInEpochs to false and Substring(1) parses 250. "12.5"
				// is read as 12.5 epochs.
				if (tbTrainLength.Text.StartsWith("#"))
				{
					_somParams.trainParams.trainLengthIsInEpochs = false;
					index = 1;
				}
				else
					_somParams.trainParams.trainLengthIsInEpochs = true;
				_somParams.trainParams.trainLength = Convert.ToDouble(tbTrainLength.Text.Substring(index));
			}
			catch(Exception ex)
			{
				MessageBox.Show("Training Parameters: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Setting a NumericUpDown Value outside its range throws. The iteration count must be 1 to
		/// 1000000, and the end map size must be at least 1 and within the control's default
		/// maximum.
		/// </summary>
		public void PopulateAcceptParamsToUI()
		{
			tbQEonTra.Text = _somParams.acceptParams.qELimitTrain.ToString();
			tbTEonTra.Text = _somParams.acceptParams.tELimitTrain.ToString();
			tbQEonAcc.Text = _somParams.acceptParams.qELimitAccept.ToString();
			tbTEonAcc.Text = _somParams.acceptParams.tELimitAccept.ToString();			
			nudNofIterations.Value = _somParams.iterParams.nofIterations;
			nudMutateMapSizeX.Value = _somParams.iterParams.mutateMapX;
			nudMutateMapSizeY.Value = _somParams.iterParams.mutateMapY;
		}
	
		/// <summary>
		/// Only the four limit texts are parsed. A bad value shows an error and returns false,
		/// leaving any limits already parsed updated.
		/// </summary>
		public bool PopulateAcceptCriteriaParamsFromUI()
		{
			try
			{
				_somParams.acceptParams.qELimitTrain = Convert.ToDouble(tbQEonTra.Text);
				_somParams.acceptParams.tELimitTrain = Convert.ToDouble(tbTEonTra.Text);
				_somParams.acceptParams.qELimitAccept = Convert.ToDouble(tbQEonAcc.Text);
				_somParams.acceptParams.tELimitAccept = Convert.ToDouble(tbTEonAcc.Text);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Acceptance Criteria: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The handler runs on any change of rbFile's checked state and writes the flag without
		/// reading Checked. The page is then refreshed without touching the radio buttons, to avoid
		/// re-firing this event.
		/// </summary>
		private void rbFile_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.uiParams.dataSourceDb = false;
			UpdateDataSelectionTabPage(false);
		}

		private void rbDb_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.uiParams.dataSourceDb = true;
			UpdateDataSelectionTabPage(false);
		}

		/// <summary>
		/// Outside Manual mode, every tab change the user starts is cancelled; only code that sets
		/// SelectedTab moves between pages.
		/// </summary>
		private void tabSOMProcess_Deselecting(object sender, TabControlCancelEventArgs e)
		{
			if (_somParams.appParams.somCreationAbstractionLevel != Data_Mediator.AbstractionLevel.Manual)
			{
				MessageBox.Show("Tabs are bound to context and accessible only via SOM Creation Wizard if needed.",
					"Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
		}
		
		/// <summary>
		/// In Manual mode cancelling closes the whole wizard. Otherwise the form hides and reports
		/// back to the wizard with false.
		/// </summary>
		private void btCancel_Click(object sender, System.EventArgs e)
		{
			if (_somParams.appParams.somCreationAbstractionLevel == Data_Mediator.AbstractionLevel.Manual)
			{
				Hide();
				((SOMCreationWizardForm)Owner).Close();
			}
			else
			{
				Hide();
				((SOMCreationWizardForm)Owner).BackFromCreationForm(false);
			}
		}
		
		/// <summary>
		/// The chosen file is opened and closed at once to confirm it can be read; only then does
		/// its path go into the text box. The stored path is used as the dialog's starting
		/// location.
		/// </summary>
		private void btForTra_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
	 
			openFileDialog.InitialDirectory = _somParams.uiParams.fileTrainFile;
			openFileDialog.Filter = "dat files (*.dat)|*.dat|All files (*.*)|*.*" ;
			openFileDialog.FilterIndex = 1 ;
			openFileDialog.RestoreDirectory = true;
			
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				System.IO.Stream fileStream = openFileDialog.OpenFile();
				if (fileStream != null)
				{
					fileStream.Close();
					tbForTra.Text = openFileDialog.FileName;
				}
			}
		}

		private void btForAcc_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
	 
			openFileDialog.InitialDirectory = _somParams.uiParams.fileAcceptFile;
			openFileDialog.Filter = "dat files (*.dat)|*.dat|All files (*.*)|*.*" ;
			openFileDialog.FilterIndex = 1 ;
			openFileDialog.RestoreDirectory = true;
			
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				System.IO.Stream fileStream = openFileDialog.OpenFile();
				if (fileStream != null)
				{
					fileStream.Close();
					tbForAcc.Text = openFileDialog.FileName;
				}
			}
		}

		private void rbSetSOMParamsAutomatically_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.uiParams.detectSOMParamsAuto = true;
			UpdateInitAndTrainParamsTabPage(false);
		}

		private void rbSetSOMParamsManually_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.uiParams.detectSOMParamsAuto = false;
			UpdateInitAndTrainParamsTabPage(false);
		}

		/// <summary>
		/// Hands parameter detection to the wizard at the PARAMS action level and hides this form
		/// until the wizard calls back.
		/// </summary>
		private void btDetectSOMParams_Click(object sender, System.EventArgs e)
		{
			Hide();
			((SOMCreationWizardForm)Owner).ShowWizard((int)Data_Mediator.Wizard_ActionLevel.PARAMS);
		}

		/// <summary>
		/// Parses the editing controls first, then appends a new set. The list entry is added
		/// before InsertIntoTrainSet, so Count-1 is the shared index of the new item in both the
		/// list and trainSetAl.
		/// </summary>
		private void btAddNewTrainSet_Click(object sender, System.EventArgs e)
		{
			if (!PopulateTrainParamsFromUI())
				return;

			if (lbTrainSet.Items[0].ToString() == "<empty>")
				lbTrainSet.Items.RemoveAt(0);
			lbTrainSet.Items.Add("LR:" + _somParams.trainParams.learnRate +
				", LF:" + _somParams.trainParams.learnFunc +
				", NRad:" + _somParams.trainParams.neighStart + "-" + _somParams.trainParams.neighStop +
				", TrLe:" + (_somParams.trainParams.trainLengthIsInEpochs?"":"#") + _somParams.trainParams.trainLength);
			_somParams.InsertIntoTrainSet(lbTrainSet.Items.Count-1);
			// Selecting the new entry fires lbTrainSet_SelectedIndexChanged, which reloads the
			// controls from the stored set and updates the "selected" label.
			lbTrainSet.SelectedIndex = lbTrainSet.Items.Count-1;
			
			lbNofTrainSets.Text = lbTrainSet.Items.Count.ToString();
			btModifyTrainSet.Enabled = btDeleteTrainSet.Enabled = true;
		}

		/// <summary>
		/// Removes the selected set from both trainSetAl and the list at the same index. The
		/// placeholder row never counts as a set.
		/// </summary>
		private void btDeleteTrainSet_Click(object sender, System.EventArgs e)
		{
			if (lbTrainSet.SelectedIndex<0 || lbTrainSet.Items[0].ToString() == "<empty>")
				return;
			int sel = lbTrainSet.SelectedIndex;
			_somParams.RemoveFromTrainSet(sel);
			lbTrainSet.Items.RemoveAt(sel);
			// The selection stays near the removed item. In a list of 3, deleting index 2 selects
			// index 1, and deleting index 0 selects the new index 0.
			if (sel>=lbTrainSet.Items.Count)
			{
				lbTrainSet.SelectedIndex = lbTrainSet.Items.Count-1;
			}
			else
			{
				lbTrainSet.SelectedIndex = sel;
			}
			// The count is written before the placeholder is re-added, so an emptied list reads 0
			// rather than 1.
			lbNofTrainSets.Text = lbTrainSet.Items.Count.ToString();
			if (lbTrainSet.Items.Count<1)
			{
				lbTrainSet.Items.Add("<empty>");
				btModifyTrainSet.Enabled = btDeleteTrainSet.Enabled = false;
			}
		}

		/// <summary>
		/// Parses the controls and overwrites the selected set in place. The list text is removed
		/// and re-inserted at the same index so the display matches.
		/// </summary>
		private void btModifyTrainSet_Click(object sender, System.EventArgs e)
		{
			if (lbTrainSet.SelectedIndex<0 || lbTrainSet.Items[0].ToString() == "<empty>")			
				return;
			if (!PopulateTrainParamsFromUI())
				return;
			_somParams.ModifyTrainSet(lbTrainSet.SelectedIndex);
			int sel = lbTrainSet.SelectedIndex;
			lbTrainSet.Items.RemoveAt(sel);
			lbTrainSet.Items.Insert(sel, 
				"LR:" + _somParams.trainParams.learnRate +
					", LF:" + _somParams.trainParams.learnFunc +
					", NRad:" + _somParams.trainParams.neighStart + "-" + _somParams.trainParams.neighStop +
					", TrLe:" +
					(_somParams.trainParams.trainLengthIsInEpochs?"":"#") + _somParams.trainParams.trainLength);
			lbTrainSet.SelectedIndex = sel;
		}

		/// <summary>
		/// Runs the stage state machine. Each stage validates its page and, when accLevel is still
		/// below that stage, raises it, opens the next tab and returns, so a manual click advances
		/// at most one stage. A null e marks a call from StartCreatingSOM. On those calls, most
		/// failures report back through BackFromIterations(false) rather than waiting for the user.
		/// </summary>
		private void btProceed_Click(object sender, System.EventArgs e)
		{
			_somParams.uiParams.fileTrainFile = tbForTra.Text;
			_somParams.uiParams.fileAcceptFile = tbForAcc.Text;
			if (_somParams.uiParams.accLevel >= Data_Mediator.AcceptanceLevel.None)
			{
				if (_somParams.uiParams.dataSourceDb)
				{
					// A training table with rows is required. A separate acceptance table is also
					// required unless acceptance data is split off from the training rows.
					if (_somParams.trainParams.dbSetting.nofDataVectors <= 0 || 
						(!_somParams.uiParams.useSomeDbTraDataForAcc && 
						_somParams.acceptParams.dbSetting.nofDataVectors <= 0))
					{
						tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[0];
						MessageBox.Show("Data from database must be selected prior to proceeding. Please, try again.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						if (e == null)
							((SOMCreationWizardForm)Owner).BackFromIterations(false);
						return;
					}
					// Separate training and acceptance tables must have the same vector dimension,
					// because the same map is measured on both.
					if (!_somParams.uiParams.useSomeDbTraDataForAcc && 
						_somParams.trainParams.dbSetting.dataDimension != _somParams.acceptParams.dbSetting.dataDimension)
					{
						tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[0];
						MessageBox.Show("The data dimension of the training and acceptance data must be the same! Please, try again.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						if (e == null)
							((SOMCreationWizardForm)Owner).BackFromIterations(false);
						return;
					}
					_somParams.uiParams.nofSomeDbTraData = (int)nudDbTraDataVectors.Value;
					// In wizard mode with a real click the form hides while the training data
					// loads. Whether a load is needed is left to the handler's IsRefreshNeeded.
					if (trainData.IsRefreshNeeded)
					{
						if (_somParams.appParams.somCreationAbstractionLevel != Data_Mediator.AbstractionLevel.Manual && e != null)
							Hide();
						trainData.Load();						
					}
					// After loading, IsDataChanged signals that the table no longer matches the
					// earlier selection; the message reports this as a change in row count. The
					// user is sent back to the data page, and in wizard mode the form is shown
					// again.
					if (trainData.IsDataChanged)
					{
						tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[0];
						MessageBox.Show("The number of rows in training data datatable has changed since last selected.\n\rPlease, reselect the training data.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						if (_somParams.appParams.somCreationAbstractionLevel != Data_Mediator.AbstractionLevel.Manual && e != null)
							Show();
						else if (e == null)
							((SOMCreationWizardForm)Owner).BackFromIterations(false);
						return;
					}
					if (!_somParams.uiParams.useSomeDbTraDataForAcc)
					{
						if (acceptData.IsRefreshNeeded)
							acceptData.Load();						
						if (acceptData.IsDataChanged)
						{
							tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[0];
							MessageBox.Show("The number of rows in acceptance data datatable has changed since last selected.\n\rPlease, reselect the acceptance data.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							if (_somParams.appParams.somCreationAbstractionLevel != Data_Mediator.AbstractionLevel.Manual && e != null)
								Show();
							else if (e == null)
								((SOMCreationWizardForm)Owner).BackFromIterations(false);
							return;
						}
					}
					// In database mode, the file names handed to the parameter blocks come from
					// uiParams.dbTrainFile and dbAcceptFile, not from the file text boxes.
					_somParams.initParams.fileName = _somParams.uiParams.dbTrainFile;
					_somParams.trainParams.fileName = _somParams.uiParams.dbTrainFile;
					_somParams.acceptParams.fileName = _somParams.uiParams.dbAcceptFile;
				}
				else
				{
					if (_somParams.uiParams.fileTrainFile == "" || _somParams.uiParams.fileAcceptFile == "")
					{
						tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[0];
						MessageBox.Show("Both training and acceptance data files must be specified prior to proceeding. Please, try again.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					// A file is accepted only if a StreamReader can open it. Any exception is
					// swallowed, and a null reader afterwards means failure.
					StreamReader sr = null;
					try
					{
						sr = new StreamReader(_somParams.uiParams.fileTrainFile);
					}
					catch(Exception) {}
					if (sr == null)
					{
						tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[0];
						MessageBox.Show("Cannot open the specified training data file. Please, select a different file.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						if (e == null)
							((SOMCreationWizardForm)Owner).BackFromIterations(false);
						return;
					}
					sr.Close();
					sr = null;
					try
					{
						sr = new StreamReader(_somParams.uiParams.fileAcceptFile);
					}
					catch(Exception) {}
					if (sr == null)
					{
						tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[0];
						MessageBox.Show("Cannot open the specified acceptance data file. Please, select a different file.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						if (e == null)
							((SOMCreationWizardForm)Owner).BackFromIterations(false);
						return;
					}
					sr.Close();
					_somParams.initParams.fileName = _somParams.uiParams.fileTrainFile;
					_somParams.trainParams.fileName = _somParams.uiParams.fileTrainFile;
					_somParams.acceptParams.fileName = _somParams.uiParams.fileAcceptFile;
				}
				// The first successful pass through the data stage raises accLevel and opens the
				// parameter tab. In Manual mode the method stops there; in other modes it
				// continues below.
				if (_somParams.uiParams.accLevel < Data_Mediator.AcceptanceLevel.DataSelection)
				{
					_somParams.uiParams.accLevel = Data_Mediator.AcceptanceLevel.DataSelection;
					tabSOMProcess.Controls[1].Enabled = true; 
					if (_somParams.appParams.somCreationAbstractionLevel == Data_Mediator.AbstractionLevel.Manual)
					{
						tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[(int)_somParams.uiParams.accLevel];
						((MainForm)((SOMCreationWizardForm)Owner).Owner).UpdateMenuAndToolBar();
						return;
					}
				}
			}
			// In wizard mode a real click returns to the wizard with success once the data stage
			// passes. The later stages run only for Manual mode or for null-argument calls.
			if (_somParams.appParams.somCreationAbstractionLevel != Data_Mediator.AbstractionLevel.Manual && e != null)
			{
				Hide();
				((SOMCreationWizardForm)Owner).BackFromCreationForm(true);
				return;
			}
			if (_somParams.uiParams.accLevel >= Data_Mediator.AcceptanceLevel.DataSelection)
			{
				if (rbSetSOMParamsAutomatically.Checked)
				{
					// Automatic detection counts as done only when the wizard has set both
					// classification accuracy and generalization power to something other than
					// None.
					if (_somParams.wizardParams.classificationAccuracy == Data_Mediator.Wizard_ClassificationAccuracy.None ||
						_somParams.wizardParams.generalizationPower == Data_Mediator.Wizard_GeneralizationPower.None)
					{
						tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[1];
						MessageBox.Show("SOM parameters must be detected automatically or set manually prior to proceeding. Please, try again.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
				if (_somParams.trainSetAl.Count < 1)
				{
					tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[1];
					MessageBox.Show("At least one training set must be configured prior to proceeding. Please, try again.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// Initialization parameters are read from the controls only here, so edits on the
				// parameter tab take effect when Proceed is pressed.
				_somParams.initParams.xDimStart = Convert.ToInt32(nudSOMX.Value);
				_somParams.initParams.yDimStart = Convert.ToInt32(nudSOMY.Value);
				_somParams.initParams.topology = (Data_Mediator.Topology)cbTopology.SelectedIndex;
				_somParams.initParams.neighFunc = (Data_Mediator.NeighborhoodFunc)cbNeighFunc.SelectedIndex;
				_somParams.initParams.initMethod = (Data_Mediator.InitMethod)cbInitMethod.SelectedIndex;
				try
				{
					// The seed must parse as an unsigned 32-bit value. Negative or non-numeric
					// text stops the pass with an error.
					_somParams.initParams.randomSeed = Convert.ToUInt32(tbRandSeed.Text);
				}
				catch(Exception ex)
				{
					MessageBox.Show("Random seed: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				_somParams.initParams.prepMethod = (Data_Mediator.PrepMethod)cbPrepMethod.SelectedIndex;				
				if (_somParams.uiParams.accLevel < Data_Mediator.AcceptanceLevel.InitAndTrain)
				{
					_somParams.uiParams.accLevel = Data_Mediator.AcceptanceLevel.InitAndTrain;
					tabSOMProcess.Controls[2].Enabled = true; 
					tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[(int)_somParams.uiParams.accLevel];
					((MainForm)((SOMCreationWizardForm)Owner).Owner).UpdateMenuAndToolBar();
					return;
				}
			}
			// The acceptance stage needs the wizard's creation speed when automatic detection is
			// chosen. Otherwise it takes the limits and iteration count from the controls.
			if (_somParams.uiParams.accLevel >= Data_Mediator.AcceptanceLevel.InitAndTrain)
			{
				if (rbSetAccCritAutomatically.Checked)
				{
					if (_somParams.wizardParams.creationSpeed == Data_Mediator.Wizard_CreationSpeed.None)
					{
						tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[2];
						MessageBox.Show("Acceptance criteria and iterator control parameters must be detected automatically or set manually prior to proceeding. Please, try again.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
				if (!PopulateAcceptCriteriaParamsFromUI())
					return;				
				_somParams.iterParams.nofIterations = Convert.ToInt32(nudNofIterations.Value);
				// Reaching the Acceptance level renames the button to "Execute". From then on
				// tabSOMProcess_SelectedIndexChanged no longer re-enables it on tab switches.
				if (_somParams.uiParams.accLevel < Data_Mediator.AcceptanceLevel.Acceptance)
				{
					_somParams.uiParams.accLevel = Data_Mediator.AcceptanceLevel.Acceptance;
					tabSOMProcess.Controls[3].Enabled = true; 
					lbItStatus.ForeColor = Color.Green;
					lbItStatus.Text = "Ready to execute";
					btProceed.Text = "Execute";
					tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[(int)_somParams.uiParams.accLevel];
					((MainForm)((SOMCreationWizardForm)Owner).Owner).UpdateMenuAndToolBar();
					return;
				}
			}
			if (_somParams.uiParams.accLevel >= Data_Mediator.AcceptanceLevel.Acceptance)
			{
				// Starting a new run discards earlier results after confirmation. The warning is
				// stronger when a SOM has already been built from one of them.
				if (itResultsDt.Rows.Count > 0)
				{
					DialogResult dr;

					if(_somParams.iterParams.somSourceIndex >= 0)
						dr = MessageBox.Show("Restarting the iterator will destroy the existing SOM!\r\nAre you sure you want to restart iterator, destroy the existing SOM and clear existing iterator results?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					else
						dr = MessageBox.Show("Are you sure you want to restart iterator and clear existing results?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dr == DialogResult.No)
					{
						if (_somParams.appParams.somCreationAbstractionLevel != Data_Mediator.AbstractionLevel.Manual)
							((SOMCreationWizardForm)Owner).BackFromIterations(false);
						return;
					}
					// The grid table and iterResAl are cleared together. UpdateAcceptanceResults
					// and btCreateSOMFromSelected_Click both rely on row k of the table matching
					// entry k of the list.
					itResultData.Clear();
					_somParams.iterResAl.Clear();
					lbSOMStatus.ForeColor = Color.Maroon;
					lbSOMStatus.Text = "N/A";
					lbTotalIterResults.Text = "0";
					lbSomCreationTimeVal.Text = "-";
					_somParams.iterParams.somCreationTime = DateTime.MinValue;
				}

				int nofIterations = _somParams.iterParams.nofIterations;
				// With none of the four mutate flags set, the local count drops to 1. A request
				// for 50 then shows "Executing 1 iterations...".
				if (!_somParams.iterParams.mutateRandSeed &&
					!_somParams.iterParams.mutateNeighFunc &&
					!_somParams.iterParams.mutatePrepMethod &&
					!_somParams.iterParams.mutateMapSize)
				{
					MessageBox.Show("As no mutable SOM parameters were selected, the iterator will only execute one iteration.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Information);
					nofIterations = 1;
				}

				((MainForm)((SOMCreationWizardForm)Owner).Owner).ClearSOM();
				// Proceed, Cancel and Create stay disabled until ReturnFromCreateSOM. Because
				// Cancel is disabled, OnClosing also refuses to close the form during the run.
				btProceed.Enabled = false;
				btCancel.Enabled = false;
				btFinished.Visible = false;
				btCreateSOMFromSelected.Enabled = false;
				lbItStatus.ForeColor = Color.Green;
				lbItStatus.Text = "Executing " + nofIterations + " iterations... Please wait...";
				_somParams.iterParams.iterStartTime = DateTime.Now;
				lbIterStartTimeVal.Text = _somParams.iterParams.iterStartTime.ToString();
				lbIterStopTimeVal.Text = "-";
				_somParams.iterParams.iterStopTime = DateTime.MinValue;
				((MainForm)((SOMCreationWizardForm)Owner).Owner).UpdateMenuAndToolBar();
				progForm = new ProgressForm(true, true);
				progForm.Owner = this;
				// -1 is passed where the whole iterator runs, while btCreateSOMFromSelected_Click
				// passes a row index to build one SOM.
				progForm.CreateSOM(-1, _somParams, _somIf, trainData, acceptData);
				progForm.Show();
			}
		}

		/// <summary>
		/// Adds one finished iteration live. The grid row is evaluated against the criteria as it
		/// is inserted, then the raw values are appended to iterResAl, so both grow in step.
		/// </summary>
		public void UpdateIteratorResults(int itNo, double traQE, double traTE, double accQE, double accTE, uint randSeed, 
			Data_Mediator.NeighborhoodFunc neighFunc, Data_Mediator.PrepMethod prepMeth, int mapX, int mapY)
		{
			if (InsertIntoIterRes(false,itNo,traQE,traTE,accQE,accTE,randSeed,neighFunc,prepMeth,mapX,mapY))
			{
				lbSOMStatus.ForeColor = Color.Green;
				lbSOMStatus.Text = "Acceptance criteria were met!";
			}
			_somParams.AddToIterResults(
				traQE, traTE, accQE, accTE, randSeed, neighFunc, prepMeth, mapX, mapY);
		}

		/// <summary>
		/// The argument goes into the epoch label. The set total comes from the stored
		/// dataVectorsInEpoch, not from the string: 2.5 epochs × 400 vectors = 1000, truncated to
		/// int.
		/// </summary>
		public void UpdateEpochInfo(string dataVectorsInEpoch)
		{
			lbDataVectorsInEpochInfo.Text = dataVectorsInEpoch;
			if (_somParams.initParams.dataVectorsInEpoch>=0 && 
				_somParams.trainParams.trainLengthIsInEpochs)
			{
				lbDataVectorsInSetInfo.Text = ""+(int)(_somParams.trainParams.trainLength*_somParams.initParams.dataVectorsInEpoch);
			}
		}

		/// <summary>
		/// batchSrc true is used when rows are replayed from iterResAl. It leaves the Accepted cell
		/// empty for UpdateAcceptanceResults to fill. Live rows are judged here and return true
		/// when they are accepted.
		/// </summary>
		private bool InsertIntoIterRes(bool batchSrc, int itNo, double traQE, double traTE, double accQE, double accTE, uint randSeed, 
			Data_Mediator.NeighborhoodFunc neighFunc, Data_Mediator.PrepMethod prepMeth, int mapX, int mapY)
		{
			bool ret = false;
			DataRow row = itResultsDt.NewRow();
			row[0] = itNo;
			if (!batchSrc)
			{
				if (_somParams.acceptParams.selectBest)
				{
					// Iteration 1 starts a new search. A measure of traQE 0.5, traTE 0.1, accQE
					// 0.6 and accTE 0.2 gives 0.05 + 0.12 = 0.17.
					if (itNo <= 1)
						minMeasure = Double.MaxValue;
					double measure = traQE * traTE + accQE * accTE;
					bool acceptable = true;
					// A zero in any of the four errors disqualifies the iteration from being
					// chosen as best, even though its measure might be the smallest.
					if (traQE == 0d ||
						traTE == 0d ||
						accQE == 0d ||
						accTE == 0d)
						acceptable = false;
					if (Double.IsNaN(measure))
						MessageBox.Show("The calculated map quality measure did not evaluate to a number (NaN) and cannot be used.\r\nIf you keep getting these warnings, you should terminate the SOM creation procedure, check your data and try again.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					else if (acceptable && measure < minMeasure)
					{
						minMeasure = measure;
						ret = true;
						// Existing rows are reset to "-", except a row at index itNo-1. The new
						// row, not yet in the table, gets YES further down.
						for (int k=0;k<itResultsDt.Rows.Count;k++)
						{
							if (k == itNo-1) 
								itResultsDt.Rows[k][1] = "YES";
							else
								itResultsDt.Rows[k][1] = "-";
						}
					}
				}
				else
					ret = CheckIfAccepted(traQE,traTE,accQE,accTE);
				if (ret)
					row[1] = "YES";
				else
					row[1] = "-";
			}
			// The errors are stored as text with seven decimals, so 0.1 appears as "0.1000000".
			// The grid shows them this way, but the numbers are never read back from these cells.
			row[2] = String.Format("{0:0.0000000}", traQE);
			row[3] = String.Format("{0:0.0000000}", traTE);
			row[4] = String.Format("{0:0.0000000}", accQE);
			row[5] = String.Format("{0:0.0000000}", accTE);
			row[6] = randSeed;
			row[7] = neighFunc;
			row[8] = prepMeth;
			// For example, mapX 12 and mapY 8 give "12 x 8".
			row[9] = ""+mapX+" x "+mapY;
			itResultsDt.Rows.Add(row);
			lbTotalIterResults.Text = itResultsDt.Rows.Count.ToString();
			return ret;
		}

		/// <summary>
		/// Accepts only when every enabled rule holds; with no rule enabled, every iteration is
		/// accepted. A value equal to its limit passes and NaN fails, so traQE 0.31 against a limit
		/// of 0.3 is rejected.
		/// </summary>
		private bool CheckIfAccepted(double traQE, double traTE, double accQE, double accTE)
		{
			bool accept = true;
			if (_somParams.acceptParams.useQEonTraining)
			{
				if (Double.IsNaN(traQE) || traQE > _somParams.acceptParams.qELimitTrain)
					accept = false;
			}
			if (_somParams.acceptParams.useTEonTraining)
			{
				if (Double.IsNaN(traTE) || traTE > _somParams.acceptParams.tELimitTrain)
					accept = false;
			}
			if (_somParams.acceptParams.useQEonAccept)
			{
				if (Double.IsNaN(accQE) || accQE > _somParams.acceptParams.qELimitAccept)
					accept = false;
			}
			if (_somParams.acceptParams.useTEonAccept)
			{
				if (Double.IsNaN(accTE) || accTE > _somParams.acceptParams.tELimitAccept)
					accept = false;
			}
			return accept;
		}

		/// <summary>
		/// single is true after a one-SOM build and false after an iterator run. The colour Maroon
		/// is how the callee signals failure, and the method compares against it.
		/// </summary>
		public void ReturnFromCreateSOM(bool single, string status, Color col)
		{
			btProceed.Enabled = true;
			btCancel.Enabled = true;
			if (itResultsDt.Rows.Count > 0)
			{
				btCreateSOMFromSelected.Enabled = true;
			}
			if (single)
			{
				// A built SOM in Manual mode makes "SOM Finished" available and locks Cancel, so
				// the user leaves through Finished.
				if(_somParams.iterParams.somSourceIndex >= 0)
				{
					if (_somParams.appParams.somCreationAbstractionLevel == Data_Mediator.AbstractionLevel.Manual)
					{					
						btCancel.Enabled = false;
						btFinished.Visible = true;
					}
					_somParams.iterParams.somCreationTime = DateTime.Now;
					lbSomCreationTimeVal.Text = _somParams.iterParams.somCreationTime.ToString();
					((MainForm)((SOMCreationWizardForm)Owner).Owner).StoreImportedPrmLevLabels();
				}
				lbSOMStatus.ForeColor = col;
				lbSOMStatus.Text = status;
				// Outside Manual mode a single build always returns to the wizard with true, after
				// an error box when it failed.
				if (_somParams.appParams.somCreationAbstractionLevel != Data_Mediator.AbstractionLevel.Manual)				
				{
					progForm.Hide();
					if  (col == Color.Maroon)
						MessageBox.Show("Operation was terminated and SOM creation failed to complete.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					((SOMCreationWizardForm)Owner).BackFromIterations(true);
				}
			}
			else
			{
				lbItStatus.ForeColor = col;
				lbItStatus.Text = status;
				_somParams.iterParams.iterStopTime = DateTime.Now;
				lbIterStopTimeVal.Text = _somParams.iterParams.iterStopTime.ToString();
				if (_somParams.appParams.somCreationAbstractionLevel != Data_Mediator.AbstractionLevel.Manual)
				{
					// Yes is the default, so a normal end of the iterator goes straight on to
					// building the best SOM. A failed run asks first, or gives up when no
					// iteration completed.
					DialogResult dr = DialogResult.Yes;
					if (col == Color.Maroon)
					{
						if (itResultsDt.Rows.Count>0)
							dr = MessageBox.Show("Operation was terminated and some SOM iterations failed to complete.\r\nDo you want to create SOM from the best iteration found so far?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						else
						{
							MessageBox.Show("Operation was terminated and no SOM iterations completed. Cannot continue.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							dr = DialogResult.No;
						}
					}
					if (dr == DialogResult.Yes)
					{
						// The null-argument call picks the first row marked YES. Returning here
						// avoids reporting back twice, because that build ends in this method
						// again with single set to true.
						btCreateSOMFromSelected_Click(null,null);
						return;
					}

					((SOMCreationWizardForm)Owner).BackFromIterations(false);
				}
			}
		}

		private void cbUseSomeDbTraDataForAcc_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.uiParams.useSomeDbTraDataForAcc = cbUseSomeDbTraDataForAcc.Checked;
			UpdateDataSelectionTabPage(false);
		}

		private void btDetectAccCrit_Click(object sender, System.EventArgs e)
		{
			Hide();
			((SOMCreationWizardForm)Owner).ShowWizard((int)Data_Mediator.Wizard_ActionLevel.CRITERIA);
		}

		private void rbSetAccCritAutomatically_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.uiParams.detectSOMAcceptAuto = true;
			UpdateAcceptanceTabPage(false);
		}

		private void rbSetAccCritManually_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.uiParams.detectSOMAcceptAuto = false;
			UpdateAcceptanceTabPage(false);
		}

		private void cbUseQEonTra_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.acceptParams.useQEonTraining = cbUseQEonTra.Checked;			
			UpdateAcceptanceTabPage(false);
		}

		private void cbUseTE_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.acceptParams.useTEonTraining = cbUseTEonTra.Checked;
			UpdateAcceptanceTabPage(false);
		}

		private void cbUseQEonAcc_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.acceptParams.useQEonAccept = cbUseQEonAcc.Checked;			
			UpdateAcceptanceTabPage(false);
		}

		private void cbUseTEonAcc_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.acceptParams.useTEonAccept = cbUseTEonAcc.Checked;
			UpdateAcceptanceTabPage(false);
		}

		/// <summary>
		/// Opens a browser over trainData only if none is showing. Cancel stays disabled, which
		/// also blocks closing, until ReturnFromDbBrowser.
		/// </summary>
		private void btDbTra_Click(object sender, System.EventArgs e)
		{
			if (dbForm == null || !dbForm.Visible)
			{
				dbForm = new DbBrowserForm(ref trainData, "Training");
				dbForm.Owner = this;
				dbForm.Show();
				btCancel.Enabled = false;
			}
		}

		/// <summary>
		/// phase must be "Training" or "Acceptance"; any other value changes nothing. The training
		/// branch also resets the split control and gives every stored training set the current
		/// database setting.
		/// </summary>
		public void UpdateDbSelectionTextBox(string phase, string descr)
		{
			switch (phase)
			{
				case "Training":
					tbDbTra.Text = descr;
					if (_somParams.trainParams.dbSetting.nofDataVectors > 0)
					{
						nudDbTraDataVectors.Maximum = _somParams.trainParams.dbSetting.nofDataVectors; 
						// Unlike UpdateDataSelectionTabPage, a stored split within range leaves
						// the control as it is. A missing or too-large split resets to half, so 30
						// rows with a stored 40 give 15.
						if (_somParams.uiParams.nofSomeDbTraData < 0 ||
							_somParams.trainParams.dbSetting.nofDataVectors < _somParams.uiParams.nofSomeDbTraData)
						{
							if (_somParams.trainParams.dbSetting.nofDataVectors/2 <= 0)
								nudDbTraDataVectors.Value = 1;
							else
								nudDbTraDataVectors.Value = _somParams.trainParams.dbSetting.nofDataVectors/2;
						}
					}
					for (int k=0;k<_somParams.trainSetAl.Count;k++)
						((Data_Mediator.TrainParams)_somParams.trainSetAl[k]).dbSetting = _somParams.trainParams.dbSetting;
					break;
				case "Acceptance":
					tbDbAcc.Text = descr;
					break;
			}
		}

		/// <summary>
		/// A blank acceptance user id is filled with the training server, user, password and port,
		/// so the browser opens with the same connection.
		/// </summary>
		private void btDbAcc_Click(object sender, System.EventArgs e)
		{
			if (dbForm == null || !dbForm.Visible)
			{
				if (_somParams.acceptParams.dbSetting.userId == "")
				{
					_somParams.acceptParams.dbSetting.dbServer = _somParams.trainParams.dbSetting.dbServer;
					_somParams.acceptParams.dbSetting.userId = _somParams.trainParams.dbSetting.userId;
					_somParams.acceptParams.dbSetting.passWd = _somParams.trainParams.dbSetting.passWd;
					_somParams.acceptParams.dbSetting.dbPort = _somParams.trainParams.dbSetting.dbPort;
				}
				dbForm = new DbBrowserForm(ref acceptData, "Acceptance");
				dbForm.Owner = this;
				dbForm.Show();
				btCancel.Enabled = false;
			}
		}

		/// <summary>
		/// The placeholder row or an empty selection only clears the label. Otherwise the selected
		/// set is loaded through PopulateTrainParams before trainParams is read to refresh the
		/// controls.
		/// </summary>
		private void lbTrainSet_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lbTrainSet.SelectedIndex<0 ||lbTrainSet.Items[0].ToString() == "<empty>")
			{
				lbSelectedTrainSet.Text = "-";
				return;
			}
			_somParams.PopulateTrainParams(lbTrainSet.SelectedIndex);
			// A #-prefixed length is already a vector count, so "#5000" shows 5000. An epoch
			// length is multiplied by vectors per epoch: 10 × 300 = 3000.
			if (!_somParams.trainParams.trainLengthIsInEpochs)
				lbDataVectorsInSetInfo.Text = ""+_somParams.trainParams.trainLength;
			else
			{
				if (_somParams.initParams.dataVectorsInEpoch>=0)
				{
					if (_somParams.trainParams.trainLengthIsInEpochs)
					{
						lbDataVectorsInSetInfo.Text = ""+(int)(_somParams.trainParams.trainLength*_somParams.initParams.dataVectorsInEpoch);
					}
				}
				else
					lbDataVectorsInSetInfo.Text = "N/A";
			}
			PopulateTrainParamsToUI();
			lbSelectedTrainSet.Text = System.Convert.ToString(lbTrainSet.SelectedIndex+1);
		}

		private void cbRandSeedIt_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.iterParams.mutateRandSeed = cbRandSeedIt.Checked;	
		}

		private void cbNeighFuncIt_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.iterParams.mutateNeighFunc = cbNeighFuncIt.Checked;	
		}

		/// <summary>
		/// "Skip None" applies only while the prep method is being mutated, so it is enabled only
		/// while that box is ticked.
		/// </summary>
		private void cbPrepMethIt_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.iterParams.mutatePrepMethod = cbPrepMethIt.Checked;	
			cbPrepMethOnlyIt.Enabled = cbPrepMethIt.Checked;	
		}

		/// <summary>
		/// The tab index is compared with (int)accLevel, so the enum value doubles as the index of
		/// the furthest reachable tab. Going further only disables Proceed and warns.
		/// </summary>
		private void tabSOMProcess_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tabSOMProcess.SelectedIndex > (int)_somParams.uiParams.accLevel)
			{
				btProceed.Enabled = false;
				MessageBox.Show("This tab page is activated once you have completed the settings on previous tab pages.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				if (btProceed.Text != "Execute")
					btProceed.Enabled = true;
			}
		}

		/// <summary>
		/// A real click builds from the grid's current row; a null-argument call, made after an
		/// iterator run, builds from the first row marked YES.
		/// </summary>
		private void btCreateSOMFromSelected_Click(object sender, System.EventArgs e)
		{
			if (dataGrid.CurrentRowIndex >= 0 || e == null)
			{
				int rowIndex;

				if (e != null)
				{
					dataGrid.Select(dataGrid.CurrentRowIndex);
					DialogResult dr;
					if(_somParams.iterParams.somSourceIndex >= 0)
						dr = MessageBox.Show("Are you sure you want to destroy the existing SOM and create a new SOM from the selected row?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					else
						dr = MessageBox.Show("Are you sure you want to create SOM from the selected row?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dr == DialogResult.No)
					{
						dataGrid.UnSelect(dataGrid.CurrentRowIndex);
						return;
					}
					// The "Iter #" cell is read rather than the grid position, so the right
					// iterResAl index is found even if the grid view is sorted. Iteration 7 maps
					// to index 6.
					rowIndex = (int)dataGrid[dataGrid.CurrentRowIndex,0];
					rowIndex--;
				}
				else
				{
					rowIndex = 0;
					for (;rowIndex<itResultsDt.Rows.Count;rowIndex++)
					{
						if ((string)(itResultsDt.Rows[rowIndex][1])=="YES")
							break;
					}
					// No YES row means no usable quality measure. The failure is reported through
					// ReturnFromCreateSOM with Maroon, which also returns control to the wizard
					// outside Manual mode.
					if (rowIndex == itResultsDt.Rows.Count)
					{
						MessageBox.Show("It appears that the map quality measure information is invalid. Therefore, the best SOM could not be found.\r\nYou could try again but first, check your data for a large number of missing components and also that you have enough of it.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						ReturnFromCreateSOM(true, "Map quality measure generation failed. SOM not created.", Color.Maroon);
						return;
					}
				}
				((MainForm)((SOMCreationWizardForm)Owner).Owner).ClearSOM();
				lbSomCreationTimeVal.Text = "-";
				_somParams.iterParams.somCreationTime = DateTime.MinValue;
				btProceed.Enabled = false;
				btCancel.Enabled = false;
				btFinished.Visible = false;
				btCreateSOMFromSelected.Enabled = false;
				lbSOMStatus.ForeColor = Color.Green;
				lbSOMStatus.Text = "Creating a single SOM... Please wait...";
				progForm = new ProgressForm(true, true);
				progForm.Owner = this;
				progForm.CreateSOM(rowIndex, _somParams, _somIf, trainData, acceptData);
				((MainForm)((SOMCreationWizardForm)Owner).Owner).UpdateMenuAndToolBar();
				progForm.Show();
			}
		}

        /// <summary>
        /// A disabled Cancel means a run or database browser is active, so closing is refused.
        /// Outside Manual mode closing only hides the form and returns to the wizard.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
			if (btCancel.Enabled)
			{
				if (_somParams.appParams.somCreationAbstractionLevel != Data_Mediator.AbstractionLevel.Manual)
				{
					Hide();
					((SOMCreationWizardForm)Owner).BackFromCreationForm(false);
					e.Cancel = true;
				}
				else
					base.OnClosing (e);
			}
			else
				e.Cancel = true;
        }

		/// <summary>
		/// A null e comes from WizardFinished, and the form is then only hidden. A real click also
		/// closes it.
		/// </summary>
		private void btFinished_Click(object sender, System.EventArgs e)
		{
			Hide();
			((MainForm)((SOMCreationWizardForm)Owner).Owner).SOMCreationFinished();
			if (e != null)
				Close();
		}

		private void cbMapSizeIt_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.iterParams.mutateMapSize = cbMapSizeIt.Checked;
			lbMutMapSizeTitle1.Enabled = lbMutMapSizeTitle2.Enabled = 
				nudMutateMapSizeX.Enabled = nudMutateMapSizeY.Enabled = cbMapSizeIt.Checked;
		}

		private void nudMutateMapSizeX_ValueChanged(object sender, System.EventArgs e)
		{
			_somParams.iterParams.mutateMapX = (int)nudMutateMapSizeX.Value;
		}

		private void nudMutateMapSizeY_ValueChanged(object sender, System.EventArgs e)
		{
			_somParams.iterParams.mutateMapY = (int)nudMutateMapSizeY.Value;
		}

		/// <summary>
		/// Re-reads the limit texts and re-marks every stored result without running anything
		/// again. The check boxes have already written the rule flags.
		/// </summary>
		private void btReevalIterRes_Click(object sender, System.EventArgs e)
		{
			if (_somParams.iterResAl.Count == 0)
			{
				MessageBox.Show("There are no iterator results to evaluate.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (!PopulateAcceptCriteriaParamsFromUI())
				return;				
			UpdateAcceptanceResults();
			MessageBox.Show("Iterator results have been re-evaluated.", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// First pass, in select-best mode only: find the index of the smallest acceptable measure,
		/// skipping zeros and NaN; ties keep the earliest. Second pass: mark that one row, or every
		/// row that passes CheckIfAccepted. Returns whether any row was marked, and false for an
		/// empty list.
		/// </summary>
		private bool UpdateAcceptanceResults()
		{
			int index = -1;
			minMeasure = Double.MaxValue;
			if (_somParams.acceptParams.selectBest)
			{
				for (int k=0;k<_somParams.iterResAl.Count;k++)
				{
					Data_Mediator.IteratorResults ir = 
						(Data_Mediator.IteratorResults)_somParams.iterResAl[k];
					double measure = ir.traQE * ir.traTE + ir.accQE * ir.accTE;
					bool acceptable = true;
					if (ir.traQE == 0d ||
						ir.traTE == 0d ||
						ir.accQE == 0d ||
						ir.accTE == 0d ||
						Double.IsNaN(measure))
						acceptable = false;
					if (acceptable && measure < minMeasure)
					{
						minMeasure = measure;
						index = k;
					}
				}
			}
			bool ret = false, anyAccepted = false;
			// Rows are addressed by iterResAl index, so the grid table must hold exactly one row
			// per stored result, in the same order.
			for (int rowIndex=0;rowIndex<_somParams.iterResAl.Count;rowIndex++)
			{
				if (_somParams.acceptParams.selectBest)
					ret = (rowIndex == index);
				else
				{
					Data_Mediator.IteratorResults ir = (Data_Mediator.IteratorResults)_somParams.iterResAl[rowIndex];
					ret = CheckIfAccepted(ir.traQE,ir.traTE,ir.accQE,ir.accTE);
				}
				anyAccepted |= ret;
				if (ret) 
					itResultsDt.Rows[rowIndex][1] = "YES";
				else
					itResultsDt.Rows[rowIndex][1] = "-";
			}
			return anyAccepted;
		}

		private void cbSelectBest_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.acceptParams.selectBest = cbSelectBest.Checked;			
			UpdateAcceptanceTabPage(false);
		}

		private void cbPrepMethOnlyIt_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.iterParams.mutatePrepMethodOnly = cbPrepMethOnlyIt.Checked;
		}

		/// <summary>
		/// Opens the data page for a wizard step; the button reads "Ok" so that Proceed returns to
		/// the wizard once the data stage passes.
		/// </summary>
		public void WizardSelectData()
		{
			tabSOMProcess.SelectedTab = tabSOMProcess.TabPages[0];
			btProceed.Text = "Ok";			
			Show();
		}

		/// <summary>
		/// After the wizard changes parameters, the flags and values are pushed back into the
		/// controls; passing true re-syncs the check boxes as well.
		/// </summary>
		public void ReturnFromWizard()
		{
			UpdateAcceptanceTabPage(true);
			UpdateInitTrainAndAcceptanceParamsInUI();
		}

		/// <summary>
		/// The null arguments mark the call as wizard-driven, which changes how btProceed_Click
		/// reports failures and when it hides.
		/// </summary>
		public void StartCreatingSOM()
		{
			btProceed_Click(null,null);
		}

		public void WizardFinished()
		{
			btFinished_Click(null,null);
		}

		/// <summary>
		/// Re-enables Cancel, which also allows the form to close again.
		/// </summary>
		public void ReturnFromDbBrowser()
		{
			btCancel.Enabled = true;
		}

	}
}
