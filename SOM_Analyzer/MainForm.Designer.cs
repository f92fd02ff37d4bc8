namespace SOM_Analyzer
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSOMConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSOMConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSOMConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSOMConfigAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeSOMConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sOMControlTabsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.shortcutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleMaximizeVisualizationAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleMaximizeSelectedVisualizationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAllParameterLevelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleShowVisualizationNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleDataDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makeSOMControlTabsLargerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makeSOMControlTabAreaSmallerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.somParamsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.somAcceptanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.somIteratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.sOMInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sOMUsageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataSelectionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.trajectoryControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.oneStepBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oneStepForwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jumpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.processAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.findBMUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clusterDetectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.similarityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.correllationSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bMUHitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuronLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterLevelLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trajectoryInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutSOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLbCfgName = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLbCfgNameValue = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLbTrajInfo = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLbTrajInfoValue = new System.Windows.Forms.ToolStripLabel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.trajProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tabSOMControl = new System.Windows.Forms.TabControl();
            this.tabSOMControlMainPage = new System.Windows.Forms.TabPage();
            this.clbVisualizations = new System.Windows.Forms.CheckedListBox();
            this.visContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showTrajectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showPaletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showNeuronJointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showNeuronLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toggleMaximizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideVisualizationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripOpSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.editSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearBMUHitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelClustersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteVisualizationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbTrajectory = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbOpStatus = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lbSampTime = new System.Windows.Forms.Label();
            this.btStart = new System.Windows.Forms.Button();
            this.btPause = new System.Windows.Forms.Button();
            this.btStop = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.nudTrajLen = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudSampInt = new System.Windows.Forms.NumericUpDown();
            this.nudJumpToDataVector = new System.Windows.Forms.NumericUpDown();
            this.btJump = new System.Windows.Forms.Button();
            this.tabSOMControlDataPage = new System.Windows.Forms.TabPage();
            this.gbNeuronData = new System.Windows.Forms.GroupBox();
            this.lvNeuronData = new System.Windows.Forms.ListView();
            this.PrmLevelNeuron = new System.Windows.Forms.ColumnHeader();
            this.NeuronValue = new System.Windows.Forms.ColumnHeader();
            this.gbSampledData = new System.Windows.Forms.GroupBox();
            this.lvSampledData = new System.Windows.Forms.ListView();
            this.PrmValueSamp = new System.Windows.Forms.ColumnHeader();
            this.SampValue = new System.Windows.Forms.ColumnHeader();
            this.tabSOMControlColorsPage = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbBackgroundCol = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbTrajectoryCol = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbOpPointCol = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbNeuronSelectorCol = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lbVisualizationInfoCol = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lbNeuronGridCol = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbSliceSelectorCol = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lbSliceFrameCol = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lbClusterLabelsCol = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lbNeuronLabelsCol = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lbDataValuesCol = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.picBoxVis = new System.Windows.Forms.PictureBox();
            this.lbNoSom = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mainMenu.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.tabSOMControl.SuspendLayout();
            this.tabSOMControlMainPage.SuspendLayout();
            this.visContextMenuStrip.SuspendLayout();
            this.gbTrajectory.SuspendLayout();
            this.tabSOMControlDataPage.SuspendLayout();
            this.gbNeuronData.SuspendLayout();
            this.gbSampledData.SuspendLayout();
            this.tabSOMControlColorsPage.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrajLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSampInt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJumpToDataVector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxVis)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.sOMToolStripMenuItem,
            this.analysisToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(992, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "mainMenu";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSOMConfigToolStripMenuItem,
            this.openSOMConfigToolStripMenuItem,
            this.saveSOMConfigToolStripMenuItem,
            this.saveSOMConfigAsToolStripMenuItem,
            this.closeSOMConfigToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newSOMConfigToolStripMenuItem
            // 
            this.newSOMConfigToolStripMenuItem.Name = "newSOMConfigToolStripMenuItem";
            this.newSOMConfigToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newSOMConfigToolStripMenuItem.Text = "&New";
            this.newSOMConfigToolStripMenuItem.Click += new System.EventHandler(this.newSOMConfigToolStripMenuItem_Click);
            // 
            // openSOMConfigToolStripMenuItem
            // 
            this.openSOMConfigToolStripMenuItem.Name = "openSOMConfigToolStripMenuItem";
            this.openSOMConfigToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openSOMConfigToolStripMenuItem.Text = "&Open...";
            this.openSOMConfigToolStripMenuItem.Click += new System.EventHandler(this.openSOMConfigToolStripMenuItem_Click);
            // 
            // saveSOMConfigToolStripMenuItem
            // 
            this.saveSOMConfigToolStripMenuItem.Enabled = false;
            this.saveSOMConfigToolStripMenuItem.Name = "saveSOMConfigToolStripMenuItem";
            this.saveSOMConfigToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveSOMConfigToolStripMenuItem.Text = "&Save";
            this.saveSOMConfigToolStripMenuItem.Click += new System.EventHandler(this.saveSOMConfigToolStripMenuItem_Click);
            // 
            // saveSOMConfigAsToolStripMenuItem
            // 
            this.saveSOMConfigAsToolStripMenuItem.Enabled = false;
            this.saveSOMConfigAsToolStripMenuItem.Name = "saveSOMConfigAsToolStripMenuItem";
            this.saveSOMConfigAsToolStripMenuItem.Text = "Save &As...";
            this.saveSOMConfigAsToolStripMenuItem.Click += new System.EventHandler(this.saveSOMConfigAsToolStripMenuItem_Click);
            // 
            // closeSOMConfigToolStripMenuItem
            // 
            this.closeSOMConfigToolStripMenuItem.Enabled = false;
            this.closeSOMConfigToolStripMenuItem.Name = "closeSOMConfigToolStripMenuItem";
            this.closeSOMConfigToolStripMenuItem.Text = "&Close";
            this.closeSOMConfigToolStripMenuItem.Click += new System.EventHandler(this.closeSOMConfigToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBarToolStripMenuItem,
            this.statusBarToolStripMenuItem,
            this.sOMControlTabsToolStripMenuItem,
            this.toolStripSeparator1,
            this.shortcutsToolStripMenuItem,
            this.toolStripSeparator2,
            this.optionsToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // toolBarToolStripMenuItem
            // 
            this.toolBarToolStripMenuItem.CheckOnClick = true;
            this.toolBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarToolStripMenuItem.Checked = true;
            this.toolBarToolStripMenuItem.Name = "toolBarToolStripMenuItem";
            this.toolBarToolStripMenuItem.Text = "&Tool Bar";
            this.toolBarToolStripMenuItem.Click += new System.EventHandler(this.toolBarToolStripMenuItem_Click);
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.CheckOnClick = true;
            this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripMenuItem.Checked = true;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            this.statusBarToolStripMenuItem.Text = "&Status Bar";
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.statusBarToolStripMenuItem_Click);
            // 
            // sOMControlTabsToolStripMenuItem
            // 
            this.sOMControlTabsToolStripMenuItem.CheckOnClick = true;
            this.sOMControlTabsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sOMControlTabsToolStripMenuItem.Checked = true;
            this.sOMControlTabsToolStripMenuItem.Name = "sOMControlTabsToolStripMenuItem";
            this.sOMControlTabsToolStripMenuItem.Text = "SOM &Control Tabs";
            this.sOMControlTabsToolStripMenuItem.Click += new System.EventHandler(this.sOMControlTabsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // shortcutsToolStripMenuItem
            // 
            this.shortcutsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toggleMaximizeVisualizationAreaToolStripMenuItem,
            this.toggleMaximizeSelectedVisualizationToolStripMenuItem,
            this.showAllParameterLevelsToolStripMenuItem,
            this.toggleShowVisualizationNamesToolStripMenuItem,
            this.toggleDataDisplayToolStripMenuItem,
            this.makeSOMControlTabsLargerToolStripMenuItem,
            this.makeSOMControlTabAreaSmallerToolStripMenuItem});
            this.shortcutsToolStripMenuItem.Name = "shortcutsToolStripMenuItem";
            this.shortcutsToolStripMenuItem.Text = "S&hortcuts";
            // 
            // toggleMaximizeVisualizationAreaToolStripMenuItem
            // 
            this.toggleMaximizeVisualizationAreaToolStripMenuItem.Name = "toggleMaximizeVisualizationAreaToolStripMenuItem";
            this.toggleMaximizeVisualizationAreaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.toggleMaximizeVisualizationAreaToolStripMenuItem.Text = "Toggle Maximize Visualization Area";
            this.toggleMaximizeVisualizationAreaToolStripMenuItem.Click += new System.EventHandler(this.toggleMaximizeVisualizationAreaToolStripMenuItem_Click);
            // 
            // toggleMaximizeSelectedVisualizationToolStripMenuItem
            // 
            this.toggleMaximizeSelectedVisualizationToolStripMenuItem.Enabled = false;
            this.toggleMaximizeSelectedVisualizationToolStripMenuItem.Name = "toggleMaximizeSelectedVisualizationToolStripMenuItem";
            this.toggleMaximizeSelectedVisualizationToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.toggleMaximizeSelectedVisualizationToolStripMenuItem.Text = "Toggle Maximize Selected Visualization";
            this.toggleMaximizeSelectedVisualizationToolStripMenuItem.Click += new System.EventHandler(this.toggleMaximizeSelectedVisualizationToolStripMenuItem_Click);
            // 
            // showAllParameterLevelsToolStripMenuItem
            // 
            this.showAllParameterLevelsToolStripMenuItem.Enabled = false;
            this.showAllParameterLevelsToolStripMenuItem.Name = "showAllParameterLevelsToolStripMenuItem";
            this.showAllParameterLevelsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.showAllParameterLevelsToolStripMenuItem.Text = "Show/Hide All Parameter Levels";
            this.showAllParameterLevelsToolStripMenuItem.Click += new System.EventHandler(this.showAllParameterLevelsToolStripMenuItem_Click);
            // 
            // toggleShowVisualizationNamesToolStripMenuItem
            // 
            this.toggleShowVisualizationNamesToolStripMenuItem.Enabled = false;
            this.toggleShowVisualizationNamesToolStripMenuItem.Name = "toggleShowVisualizationNamesToolStripMenuItem";
            this.toggleShowVisualizationNamesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.toggleShowVisualizationNamesToolStripMenuItem.Text = "Toggle Show Visualization Names";
            this.toggleShowVisualizationNamesToolStripMenuItem.Click += new System.EventHandler(this.toggleShowVisualizationNamesToolStripMenuItem_Click);
            // 
            // toggleDataDisplayToolStripMenuItem
            // 
            this.toggleDataDisplayToolStripMenuItem.Name = "toggleDataDisplayToolStripMenuItem";
            this.toggleDataDisplayToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.toggleDataDisplayToolStripMenuItem.Text = "Toggle Visualizations / Data Tab";
            this.toggleDataDisplayToolStripMenuItem.Click += new System.EventHandler(this.toggleDataDisplayToolStripMenuItem_Click);
            // 
            // makeSOMControlTabsLargerToolStripMenuItem
            // 
            this.makeSOMControlTabsLargerToolStripMenuItem.Name = "makeSOMControlTabsLargerToolStripMenuItem";
            this.makeSOMControlTabsLargerToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl++";
            this.makeSOMControlTabsLargerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Add)));
            this.makeSOMControlTabsLargerToolStripMenuItem.Text = "Make SOM Control Tab Area Larger";
            this.makeSOMControlTabsLargerToolStripMenuItem.Click += new System.EventHandler(this.makeSOMControlTabsLargerToolStripMenuItem_Click);
            // 
            // makeSOMControlTabAreaSmallerToolStripMenuItem
            // 
            this.makeSOMControlTabAreaSmallerToolStripMenuItem.Name = "makeSOMControlTabAreaSmallerToolStripMenuItem";
            this.makeSOMControlTabAreaSmallerToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+-";
            this.makeSOMControlTabAreaSmallerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Subtract)));
            this.makeSOMControlTabAreaSmallerToolStripMenuItem.Text = "Make SOM Control Tab Area Smaller";
            this.makeSOMControlTabAreaSmallerToolStripMenuItem.Click += new System.EventHandler(this.makeSOMControlTabAreaSmallerToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "&Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // sOMToolStripMenuItem
            // 
            this.sOMToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataSelectionToolStripMenuItem,
            this.somParamsToolStripMenuItem,
            this.somAcceptanceToolStripMenuItem,
            this.somIteratorToolStripMenuItem,
            this.toolStripSeparator8,
            this.sOMInfoToolStripMenuItem});
            this.sOMToolStripMenuItem.Name = "sOMToolStripMenuItem";
            this.sOMToolStripMenuItem.Text = "&SOM";
            // 
            // dataSelectionToolStripMenuItem
            // 
            this.dataSelectionToolStripMenuItem.Enabled = false;
            this.dataSelectionToolStripMenuItem.Name = "dataSelectionToolStripMenuItem";
            this.dataSelectionToolStripMenuItem.Text = "Data Selection";
            this.dataSelectionToolStripMenuItem.Click += new System.EventHandler(this.initializationToolStripMenuItem_Click);
            // 
            // somParamsToolStripMenuItem
            // 
            this.somParamsToolStripMenuItem.Enabled = false;
            this.somParamsToolStripMenuItem.Name = "somParamsToolStripMenuItem";
            this.somParamsToolStripMenuItem.Text = "SOM Parameters";
            this.somParamsToolStripMenuItem.Click += new System.EventHandler(this.somParamsToolStripMenuItem_Click);
            // 
            // somAcceptanceToolStripMenuItem
            // 
            this.somAcceptanceToolStripMenuItem.Enabled = false;
            this.somAcceptanceToolStripMenuItem.Name = "somAcceptanceToolStripMenuItem";
            this.somAcceptanceToolStripMenuItem.Text = "SOM Acceptance";
            this.somAcceptanceToolStripMenuItem.Click += new System.EventHandler(this.somAcceptanceToolStripMenuItem_Click);
            // 
            // somIteratorToolStripMenuItem
            // 
            this.somIteratorToolStripMenuItem.Enabled = false;
            this.somIteratorToolStripMenuItem.Name = "somIteratorToolStripMenuItem";
            this.somIteratorToolStripMenuItem.Text = "SOM Iterator";
            this.somIteratorToolStripMenuItem.Click += new System.EventHandler(this.sOMIteratorToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // sOMInfoToolStripMenuItem
            // 
            this.sOMInfoToolStripMenuItem.Enabled = false;
            this.sOMInfoToolStripMenuItem.Name = "sOMInfoToolStripMenuItem";
            this.sOMInfoToolStripMenuItem.Text = "SOM &Info";
            this.sOMInfoToolStripMenuItem.Click += new System.EventHandler(this.sOMInfoToolStripMenuItem_Click);
            // 
            // analysisToolStripMenuItem
            // 
            this.analysisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sOMUsageToolStripMenuItem,
            this.toolStripSeparator10,
            this.findBMUToolStripMenuItem,
            this.clusterDetectionToolStripMenuItem,
            this.similarityToolStripMenuItem,
            this.correllationSearchToolStripMenuItem,
            this.toolStripSeparator9,
            this.clearToolStripMenuItem});
            this.analysisToolStripMenuItem.Name = "analysisToolStripMenuItem";
            this.analysisToolStripMenuItem.Text = "&Analysis";
            // 
            // sOMUsageToolStripMenuItem
            // 
            this.sOMUsageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataSelectionToolStripMenuItem1,
            this.toolStripSeparator6,
            this.trajectoryControlToolStripMenuItem,
            this.processAllToolStripMenuItem});
            this.sOMUsageToolStripMenuItem.Name = "sOMUsageToolStripMenuItem";
            this.sOMUsageToolStripMenuItem.Text = "SOM &Usage";
            // 
            // dataSelectionToolStripMenuItem1
            // 
            this.dataSelectionToolStripMenuItem1.Enabled = false;
            this.dataSelectionToolStripMenuItem1.Name = "dataSelectionToolStripMenuItem1";
            this.dataSelectionToolStripMenuItem1.Text = "&Data Selection...";
            this.dataSelectionToolStripMenuItem1.Click += new System.EventHandler(this.dataSelectionToolStripMenuItem1_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // trajectoryControlToolStripMenuItem
            // 
            this.trajectoryControlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem,
            this.pauseToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.toolStripSeparator7,
            this.oneStepBackToolStripMenuItem,
            this.oneStepForwardToolStripMenuItem,
            this.jumpToolStripMenuItem});
            this.trajectoryControlToolStripMenuItem.Enabled = false;
            this.trajectoryControlToolStripMenuItem.Name = "trajectoryControlToolStripMenuItem";
            this.trajectoryControlToolStripMenuItem.Text = "&Trajectory Control";
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Enabled = false;
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.startToolStripMenuItem.Text = "&Start";
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            // 
            // pauseToolStripMenuItem
            // 
            this.pauseToolStripMenuItem.Enabled = false;
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            this.pauseToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.pauseToolStripMenuItem.Text = "&Pause";
            this.pauseToolStripMenuItem.Click += new System.EventHandler(this.pauseToolStripMenuItem_Click);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Enabled = false;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.stopToolStripMenuItem.Text = "S&top";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // oneStepBackToolStripMenuItem
            // 
            this.oneStepBackToolStripMenuItem.Enabled = false;
            this.oneStepBackToolStripMenuItem.Name = "oneStepBackToolStripMenuItem";
            this.oneStepBackToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.oneStepBackToolStripMenuItem.Text = "One Step &Back";
            this.oneStepBackToolStripMenuItem.Click += new System.EventHandler(this.oneStepBackToolStripMenuItem_Click);
            // 
            // oneStepForwardToolStripMenuItem
            // 
            this.oneStepForwardToolStripMenuItem.Enabled = false;
            this.oneStepForwardToolStripMenuItem.Name = "oneStepForwardToolStripMenuItem";
            this.oneStepForwardToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.oneStepForwardToolStripMenuItem.Text = "One Step &Forward";
            this.oneStepForwardToolStripMenuItem.Click += new System.EventHandler(this.oneStepForwardToolStripMenuItem_Click);
            // 
            // jumpToolStripMenuItem
            // 
            this.jumpToolStripMenuItem.Enabled = false;
            this.jumpToolStripMenuItem.Name = "jumpToolStripMenuItem";
            this.jumpToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.J)));
            this.jumpToolStripMenuItem.Text = "&Jump to Data Vector";
            this.jumpToolStripMenuItem.Click += new System.EventHandler(this.jumpToolStripMenuItem_Click);
            // 
            // processAllToolStripMenuItem
            // 
            this.processAllToolStripMenuItem.Enabled = false;
            this.processAllToolStripMenuItem.Name = "processAllToolStripMenuItem";
            this.processAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F5)));
            this.processAllToolStripMenuItem.Text = "&Process All Offline Data";
            this.processAllToolStripMenuItem.Click += new System.EventHandler(this.processAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // findBMUToolStripMenuItem
            // 
            this.findBMUToolStripMenuItem.Enabled = false;
            this.findBMUToolStripMenuItem.Name = "findBMUToolStripMenuItem";
            this.findBMUToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.findBMUToolStripMenuItem.Text = "Find &BMU...";
            this.findBMUToolStripMenuItem.Click += new System.EventHandler(this.findBMUToolStripMenuItem_Click);
            // 
            // clusterDetectionToolStripMenuItem
            // 
            this.clusterDetectionToolStripMenuItem.Enabled = false;
            this.clusterDetectionToolStripMenuItem.Name = "clusterDetectionToolStripMenuItem";
            this.clusterDetectionToolStripMenuItem.Text = "&Cluster Detection...";
            this.clusterDetectionToolStripMenuItem.Click += new System.EventHandler(this.clusterDetectionToolStripMenuItem_Click);
            // 
            // similarityToolStripMenuItem
            // 
            this.similarityToolStripMenuItem.Enabled = false;
            this.similarityToolStripMenuItem.Name = "similarityToolStripMenuItem";
            this.similarityToolStripMenuItem.Text = "&Similarity";
            // 
            // correllationSearchToolStripMenuItem
            // 
            this.correllationSearchToolStripMenuItem.Enabled = false;
            this.correllationSearchToolStripMenuItem.Name = "correllationSearchToolStripMenuItem";
            this.correllationSearchToolStripMenuItem.Text = "C&orrelation Search";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bMUHitsToolStripMenuItem,
            this.neuronLabelsToolStripMenuItem,
            this.parameterLevelLabelsToolStripMenuItem,
            this.trajectoryInformationToolStripMenuItem});
            this.clearToolStripMenuItem.Enabled = false;
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Text = "C&lear";
            // 
            // bMUHitsToolStripMenuItem
            // 
            this.bMUHitsToolStripMenuItem.Enabled = false;
            this.bMUHitsToolStripMenuItem.Name = "bMUHitsToolStripMenuItem";
            this.bMUHitsToolStripMenuItem.Text = "&BMU Hits";
            this.bMUHitsToolStripMenuItem.Click += new System.EventHandler(this.bMUHitsToolStripMenuItem_Click);
            // 
            // neuronLabelsToolStripMenuItem
            // 
            this.neuronLabelsToolStripMenuItem.Enabled = false;
            this.neuronLabelsToolStripMenuItem.Name = "neuronLabelsToolStripMenuItem";
            this.neuronLabelsToolStripMenuItem.Text = "&Neuron Labels";
            this.neuronLabelsToolStripMenuItem.Click += new System.EventHandler(this.neuronLabelsToolStripMenuItem_Click);
            // 
            // parameterLevelLabelsToolStripMenuItem
            // 
            this.parameterLevelLabelsToolStripMenuItem.Enabled = false;
            this.parameterLevelLabelsToolStripMenuItem.Name = "parameterLevelLabelsToolStripMenuItem";
            this.parameterLevelLabelsToolStripMenuItem.Text = "&Parameter Level Labels";
            this.parameterLevelLabelsToolStripMenuItem.Click += new System.EventHandler(this.parameterLevelLabelsToolStripMenuItem_Click);
            // 
            // trajectoryInformationToolStripMenuItem
            // 
            this.trajectoryInformationToolStripMenuItem.Enabled = false;
            this.trajectoryInformationToolStripMenuItem.Name = "trajectoryInformationToolStripMenuItem";
            this.trajectoryInformationToolStripMenuItem.Text = "&Trajectory Information";
            this.trajectoryInformationToolStripMenuItem.Click += new System.EventHandler(this.trajectoryInformationToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userGuideToolStripMenuItem,
            this.aboutSOMToolStripMenuItem,
            this.toolStripSeparator13,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.Text = "&User Guide";
            this.userGuideToolStripMenuItem.Click += new System.EventHandler(this.userGuideToolStripMenuItem_Click);
            // 
            // aboutSOMToolStripMenuItem
            // 
            this.aboutSOMToolStripMenuItem.Name = "aboutSOMToolStripMenuItem";
            this.aboutSOMToolStripMenuItem.Text = "About S&OM";
            this.aboutSOMToolStripMenuItem.Click += new System.EventHandler(this.aboutSOMToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About SOM Analyzer...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator11,
            this.closeToolStripButton,
            this.toolStripSeparator,
            this.helpToolStripButton,
            this.toolStripSeparator4,
            this.toolStripLbCfgName,
            this.toolStripLbCfgNameValue,
            this.toolStripSeparator5,
            this.toolStripLbTrajInfo,
            this.toolStripLbTrajInfoValue});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(992, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip";
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Text = "New";
            this.newToolStripButton.ToolTipText = "New SOM configuration";
            this.newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Text = "Open";
            this.openToolStripButton.ToolTipText = "Open SOM configuration";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveToolStripButton.Enabled = false;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Text = "Save";
            this.saveToolStripButton.ToolTipText = "Save SOM configuration";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // closeToolStripButton
            // 
            this.closeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.closeToolStripButton.Enabled = false;
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Text = "Close";
            this.closeToolStripButton.ToolTipText = "Close SOM configuration";
            this.closeToolStripButton.Click += new System.EventHandler(this.closeToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Text = "Help";
            this.helpToolStripButton.ToolTipText = "About SOM Analyzer";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripLbCfgName
            // 
            this.toolStripLbCfgName.Name = "toolStripLbCfgName";
            this.toolStripLbCfgName.Text = "SOM Config:";
            // 
            // toolStripLbCfgNameValue
            // 
            this.toolStripLbCfgNameValue.Name = "toolStripLbCfgNameValue";
            this.toolStripLbCfgNameValue.Text = "N/A";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripLbTrajInfo
            // 
            this.toolStripLbTrajInfo.Name = "toolStripLbTrajInfo";
            this.toolStripLbTrajInfo.Text = "Trajectory:";
            // 
            // toolStripLbTrajInfoValue
            // 
            this.toolStripLbTrajInfoValue.Name = "toolStripLbTrajInfoValue";
            this.toolStripLbTrajInfoValue.Text = "N/A";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.trajProgress});
            this.statusStrip.Location = new System.Drawing.Point(0, 644);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(992, 22);
            this.statusStrip.TabIndex = 5;
            this.statusStrip.Text = "statusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel.Text = "Ready";
            // 
            // trajProgress
            // 
            this.trajProgress.Name = "trajProgress";
            this.trajProgress.MarqueeAnimationSpeed = 400;
            this.trajProgress.Size = new System.Drawing.Size(150, 16);
            this.trajProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.trajProgress.Visible = false;
            // 
            // visContextMenuStrip
            // 
            this.visContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showTrajectoryToolStripMenuItem,
            this.showDataToolStripMenuItem,
            this.showPaletteToolStripMenuItem,
            this.showGridToolStripMenuItem,
            this.showNeuronJointsToolStripMenuItem,
            this.showNeuronLabelsToolStripMenuItem,
            this.toolStripSeparator12,
            this.toggleMaximizeToolStripMenuItem,
            this.hideVisualizationToolStripMenuItem,
            this.toolStripOpSeparator,
            this.editSelectedToolStripMenuItem,
            this.clearBMUHitsToolStripMenuItem,
            this.labelClustersToolStripMenuItem,
            this.deleteVisualizationToolStripMenuItem});
            this.visContextMenuStrip.Name = "visContextMenuStrip";
            this.visContextMenuStrip.Size = new System.Drawing.Size(181, 280);
            this.visContextMenuStrip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.visContextMenuStrip_Closed);
            this.visContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.visContextMenuStrip_Opening);
            // 
            // showTrajectoryToolStripMenuItem
            // 
            this.showTrajectoryToolStripMenuItem.CheckOnClick = true;
            this.showTrajectoryToolStripMenuItem.Name = "showTrajectoryToolStripMenuItem";
            this.showTrajectoryToolStripMenuItem.Text = "Show Trajectory";
            this.showTrajectoryToolStripMenuItem.Click += new System.EventHandler(this.showTrajectoryToolStripMenuItem_Click);
            // 
            // showDataToolStripMenuItem
            // 
            this.showDataToolStripMenuItem.CheckOnClick = true;
            this.showDataToolStripMenuItem.Name = "showDataToolStripMenuItem";
            this.showDataToolStripMenuItem.Text = "Show Data";
            this.showDataToolStripMenuItem.Click += new System.EventHandler(this.showDataToolStripMenuItem_Click);
            // 
            // showPaletteToolStripMenuItem
            // 
            this.showPaletteToolStripMenuItem.CheckOnClick = true;
            this.showPaletteToolStripMenuItem.Name = "showPaletteToolStripMenuItem";
            this.showPaletteToolStripMenuItem.Text = "Show Palette";
            this.showPaletteToolStripMenuItem.Click += new System.EventHandler(this.showPaletteToolStripMenuItem_Click);
            // 
            // showGridToolStripMenuItem
            // 
            this.showGridToolStripMenuItem.CheckOnClick = true;
            this.showGridToolStripMenuItem.Name = "showGridToolStripMenuItem";
            this.showGridToolStripMenuItem.Text = "Show Grid";
            this.showGridToolStripMenuItem.Click += new System.EventHandler(this.showGridToolStripMenuItem_Click);
            // 
            // showNeuronJointsToolStripMenuItem
            // 
            this.showNeuronJointsToolStripMenuItem.CheckOnClick = true;
            this.showNeuronJointsToolStripMenuItem.Name = "showNeuronJointsToolStripMenuItem";
            this.showNeuronJointsToolStripMenuItem.Text = "Show Neuron Joints";
            this.showNeuronJointsToolStripMenuItem.Click += new System.EventHandler(this.showNeuronJointsToolStripMenuItem_Click);
            // 
            // showNeuronLabelsToolStripMenuItem
            // 
            this.showNeuronLabelsToolStripMenuItem.CheckOnClick = true;
            this.showNeuronLabelsToolStripMenuItem.Name = "showNeuronLabelsToolStripMenuItem";
            this.showNeuronLabelsToolStripMenuItem.Text = "Show Neuron Labels";
            this.showNeuronLabelsToolStripMenuItem.Click += new System.EventHandler(this.showNeuronLabelsToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // toggleMaximizeToolStripMenuItem
            // 
            this.toggleMaximizeToolStripMenuItem.Name = "toggleMaximizeToolStripMenuItem";
            this.toggleMaximizeToolStripMenuItem.Text = "Toggle Maximize";
            this.toggleMaximizeToolStripMenuItem.Click += new System.EventHandler(this.toggleMaximizeToolStripMenuItem_Click);
            // 
            // hideVisualizationToolStripMenuItem
            // 
            this.hideVisualizationToolStripMenuItem.Name = "hideVisualizationToolStripMenuItem";
            this.hideVisualizationToolStripMenuItem.Text = "Hide";
            this.hideVisualizationToolStripMenuItem.Click += new System.EventHandler(this.hideVisualizationToolStripMenuItem_Click);
            // 
            // toolStripOpSeparator
            // 
            this.toolStripOpSeparator.Name = "toolStripOpSeparator";
            // 
            // editSelectedToolStripMenuItem
            // 
            this.editSelectedToolStripMenuItem.Name = "editSelectedToolStripMenuItem";
            this.editSelectedToolStripMenuItem.Text = "Edit Label...";
            this.editSelectedToolStripMenuItem.Click += new System.EventHandler(this.editSelectedToolStripMenuItem_Click);
            // 
            // clearBMUHitsToolStripMenuItem
            // 
            this.clearBMUHitsToolStripMenuItem.Name = "clearBMUHitsToolStripMenuItem";
            this.clearBMUHitsToolStripMenuItem.Text = "Clear BMU Hits";
            this.clearBMUHitsToolStripMenuItem.Click += new System.EventHandler(this.clearBMUHitsToolStripMenuItem_Click);
            // 
            // labelClustersToolStripMenuItem
            // 
            this.labelClustersToolStripMenuItem.Name = "labelClustersToolStripMenuItem";
            this.labelClustersToolStripMenuItem.Text = "Label Clusters...";
            this.labelClustersToolStripMenuItem.Click += new System.EventHandler(this.labelClustersToolStripMenuItem_Click);
            // 
            // deleteVisualizationToolStripMenuItem
            // 
            this.deleteVisualizationToolStripMenuItem.Name = "deleteVisualizationToolStripMenuItem";
            this.deleteVisualizationToolStripMenuItem.Text = "Delete";
            this.deleteVisualizationToolStripMenuItem.Click += new System.EventHandler(this.deleteVisualizationToolStripMenuItem_Click);
            // 
            // tabSOMControl
            // 
            this.tabSOMControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabSOMControl.Controls.Add(this.tabSOMControlMainPage);
            this.tabSOMControl.Controls.Add(this.tabSOMControlDataPage);
            this.tabSOMControl.Controls.Add(this.tabSOMControlColorsPage);
            this.tabSOMControl.Enabled = false;
            this.tabSOMControl.Location = new System.Drawing.Point(0, 51);
            this.tabSOMControl.Name = "tabSOMControl";
            this.tabSOMControl.SelectedIndex = 0;
            this.tabSOMControl.Size = new System.Drawing.Size(250, 591);
            this.tabSOMControl.TabIndex = 2;
            this.tabSOMControl.SelectedIndexChanged += new System.EventHandler(this.tabSOMControl_SelectedIndexChanged);
            // 
            // tabSOMControlMainPage
            // 
            this.tabSOMControlMainPage.Controls.Add(this.clbVisualizations);
            this.tabSOMControlMainPage.Controls.Add(this.gbTrajectory);
            this.tabSOMControlMainPage.Location = new System.Drawing.Point(4, 22);
            this.tabSOMControlMainPage.Name = "tabSOMControlMainPage";
            this.tabSOMControlMainPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabSOMControlMainPage.Size = new System.Drawing.Size(242, 565);
            this.tabSOMControlMainPage.TabIndex = 0;
            this.tabSOMControlMainPage.Text = "Visualizations";
            this.tabSOMControlMainPage.UseVisualStyleBackColor = true;
            // 
            // clbVisualizations
            // 
            this.clbVisualizations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbVisualizations.ContextMenuStrip = this.visContextMenuStrip;
            this.clbVisualizations.FormattingEnabled = true;
            this.clbVisualizations.IntegralHeight = false;
            this.clbVisualizations.Location = new System.Drawing.Point(3, 3);
            this.clbVisualizations.Name = "clbVisualizations";
            this.clbVisualizations.Size = new System.Drawing.Size(236, 368);
            this.clbVisualizations.TabIndex = 0;
            this.toolTip.SetToolTip(this.clbVisualizations, "Visualizations: check to show several slices at once, right click for options");
            this.clbVisualizations.SelectedValueChanged += new System.EventHandler(this.clbVisualizations_SelectedValueChanged);
            this.clbVisualizations.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.clbVisualizations_KeyPress);
            this.clbVisualizations.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.clbVisualizations_MouseDoubleClick);
            // 
            // gbTrajectory
            // 
            this.gbTrajectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTrajectory.Controls.Add(this.label2);
            this.gbTrajectory.Controls.Add(this.lbOpStatus);
            this.gbTrajectory.Controls.Add(this.label8);
            this.gbTrajectory.Controls.Add(this.lbSampTime);
            this.gbTrajectory.Controls.Add(this.btStart);
            this.gbTrajectory.Controls.Add(this.btPause);
            this.gbTrajectory.Controls.Add(this.btStop);
            this.gbTrajectory.Controls.Add(this.label4);
            this.gbTrajectory.Controls.Add(this.nudTrajLen);
            this.gbTrajectory.Controls.Add(this.label3);
            this.gbTrajectory.Controls.Add(this.nudSampInt);
            this.gbTrajectory.Controls.Add(this.nudJumpToDataVector);
            this.gbTrajectory.Controls.Add(this.btJump);
            this.gbTrajectory.Enabled = false;
            this.gbTrajectory.Location = new System.Drawing.Point(3, 377);
            this.gbTrajectory.Name = "gbTrajectory";
            this.gbTrajectory.Size = new System.Drawing.Size(236, 185);
            this.gbTrajectory.TabIndex = 1;
            this.gbTrajectory.TabStop = false;
            this.gbTrajectory.Text = "Trajectory";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Mode:";
            // 
            // lbOpStatus
            // 
            this.lbOpStatus.AutoSize = true;
            this.lbOpStatus.Location = new System.Drawing.Point(110, 20);
            this.lbOpStatus.Name = "lbOpStatus";
            this.lbOpStatus.Size = new System.Drawing.Size(27, 13);
            this.lbOpStatus.TabIndex = 1;
            this.lbOpStatus.Text = "N/A";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Sample time:";
            // 
            // lbSampTime
            // 
            this.lbSampTime.AutoSize = true;
            this.lbSampTime.Location = new System.Drawing.Point(110, 40);
            this.lbSampTime.Name = "lbSampTime";
            this.lbSampTime.Size = new System.Drawing.Size(27, 13);
            this.lbSampTime.TabIndex = 3;
            this.lbSampTime.Text = "N/A";
            // 
            // btStart
            // 
            this.btStart.Location = new System.Drawing.Point(6, 62);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(70, 23);
            this.btStart.TabIndex = 4;
            this.btStart.Text = "Start";
            this.toolTip.SetToolTip(this.btStart, "Start sampling the usage data (F5)");
            this.btStart.UseVisualStyleBackColor = true;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // btPause
            // 
            this.btPause.Location = new System.Drawing.Point(82, 62);
            this.btPause.Name = "btPause";
            this.btPause.Size = new System.Drawing.Size(70, 23);
            this.btPause.TabIndex = 5;
            this.btPause.Text = "Pause";
            this.toolTip.SetToolTip(this.btPause, "Pause sampling the usage data (F6)");
            this.btPause.UseVisualStyleBackColor = true;
            this.btPause.Click += new System.EventHandler(this.btPause_Click);
            // 
            // btStop
            // 
            this.btStop.Location = new System.Drawing.Point(158, 62);
            this.btStop.Name = "btStop";
            this.btStop.Size = new System.Drawing.Size(70, 23);
            this.btStop.TabIndex = 6;
            this.btStop.Text = "Stop";
            this.toolTip.SetToolTip(this.btStop, "Stop sampling the usage data (F7)");
            this.btStop.UseVisualStyleBackColor = true;
            this.btStop.Click += new System.EventHandler(this.btStop_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Trajectory length:";
            // 
            // nudTrajLen
            // 
            this.nudTrajLen.Location = new System.Drawing.Point(150, 95);
            this.nudTrajLen.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudTrajLen.Name = "nudTrajLen";
            this.nudTrajLen.Size = new System.Drawing.Size(78, 20);
            this.nudTrajLen.TabIndex = 8;
            this.nudTrajLen.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudTrajLen.ValueChanged += new System.EventHandler(this.nudTrajLen_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Sampling interval [s]:";
            // 
            // nudSampInt
            // 
            this.nudSampInt.DecimalPlaces = 1;
            this.nudSampInt.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nudSampInt.Location = new System.Drawing.Point(150, 121);
            this.nudSampInt.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.nudSampInt.Name = "nudSampInt";
            this.nudSampInt.Size = new System.Drawing.Size(78, 20);
            this.nudSampInt.TabIndex = 10;
            this.nudSampInt.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudSampInt.ValueChanged += new System.EventHandler(this.nudSampInt_ValueChanged);
            // 
            // nudJumpToDataVector
            // 
            this.nudJumpToDataVector.Location = new System.Drawing.Point(6, 153);
            this.nudJumpToDataVector.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.nudJumpToDataVector.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudJumpToDataVector.Name = "nudJumpToDataVector";
            this.nudJumpToDataVector.Size = new System.Drawing.Size(138, 20);
            this.nudJumpToDataVector.TabIndex = 11;
            this.toolTip.SetToolTip(this.nudJumpToDataVector, "Number of the data vector to jump to");
            this.nudJumpToDataVector.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btJump
            // 
            this.btJump.Location = new System.Drawing.Point(150, 151);
            this.btJump.Name = "btJump";
            this.btJump.Size = new System.Drawing.Size(78, 23);
            this.btJump.TabIndex = 12;
            this.btJump.Text = "Jump";
            this.toolTip.SetToolTip(this.btJump, "Jump to the given data vector (Ctrl+J)");
            this.btJump.UseVisualStyleBackColor = true;
            this.btJump.Click += new System.EventHandler(this.btJump_Click);
            // 
            // tabSOMControlDataPage
            // 
            this.tabSOMControlDataPage.Controls.Add(this.gbNeuronData);
            this.tabSOMControlDataPage.Controls.Add(this.gbSampledData);
            this.tabSOMControlDataPage.Location = new System.Drawing.Point(4, 22);
            this.tabSOMControlDataPage.Name = "tabSOMControlDataPage";
            this.tabSOMControlDataPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabSOMControlDataPage.Size = new System.Drawing.Size(242, 565);
            this.tabSOMControlDataPage.TabIndex = 1;
            this.tabSOMControlDataPage.Text = "Data";
            this.tabSOMControlDataPage.UseVisualStyleBackColor = true;
            // 
            // gbNeuronData
            // 
            this.gbNeuronData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbNeuronData.Controls.Add(this.lvNeuronData);
            this.gbNeuronData.Location = new System.Drawing.Point(3, 3);
            this.gbNeuronData.Name = "gbNeuronData";
            this.gbNeuronData.Size = new System.Drawing.Size(236, 270);
            this.gbNeuronData.TabIndex = 0;
            this.gbNeuronData.TabStop = false;
            this.gbNeuronData.Text = "Neuron Data";
            // 
            // lvNeuronData
            // 
            this.lvNeuronData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PrmLevelNeuron,
            this.NeuronValue});
            this.lvNeuronData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvNeuronData.FullRowSelect = true;
            this.lvNeuronData.GridLines = true;
            this.lvNeuronData.HideSelection = false;
            this.lvNeuronData.Location = new System.Drawing.Point(3, 16);
            this.lvNeuronData.MultiSelect = false;
            this.lvNeuronData.Name = "lvNeuronData";
            this.lvNeuronData.Size = new System.Drawing.Size(230, 251);
            this.lvNeuronData.TabIndex = 0;
            this.lvNeuronData.UseCompatibleStateImageBehavior = false;
            this.lvNeuronData.View = System.Windows.Forms.View.Details;
            this.lvNeuronData.SelectedIndexChanged += new System.EventHandler(this.lvNeuronData_SelectedIndexChanged);
            // 
            // PrmLevelNeuron
            // 
            this.PrmLevelNeuron.Text = "Parameter";
            this.PrmLevelNeuron.Width = 120;
            // 
            // NeuronValue
            // 
            this.NeuronValue.Text = "Value";
            this.NeuronValue.Width = 90;
            // 
            // gbSampledData
            // 
            this.gbSampledData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSampledData.Controls.Add(this.lvSampledData);
            this.gbSampledData.Location = new System.Drawing.Point(3, 279);
            this.gbSampledData.Name = "gbSampledData";
            this.gbSampledData.Size = new System.Drawing.Size(236, 280);
            this.gbSampledData.TabIndex = 1;
            this.gbSampledData.TabStop = false;
            this.gbSampledData.Text = "Sampled Data";
            this.gbSampledData.Visible = false;
            // 
            // lvSampledData
            // 
            this.lvSampledData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PrmValueSamp,
            this.SampValue});
            this.lvSampledData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSampledData.FullRowSelect = true;
            this.lvSampledData.GridLines = true;
            this.lvSampledData.HideSelection = false;
            this.lvSampledData.Location = new System.Drawing.Point(3, 16);
            this.lvSampledData.MultiSelect = false;
            this.lvSampledData.Name = "lvSampledData";
            this.lvSampledData.Size = new System.Drawing.Size(230, 261);
            this.lvSampledData.TabIndex = 0;
            this.lvSampledData.UseCompatibleStateImageBehavior = false;
            this.lvSampledData.View = System.Windows.Forms.View.Details;
            this.lvSampledData.SelectedIndexChanged += new System.EventHandler(this.lvSampledData_SelectedIndexChanged);
            // 
            // PrmValueSamp
            // 
            this.PrmValueSamp.Text = "Parameter";
            this.PrmValueSamp.Width = 120;
            // 
            // SampValue
            // 
            this.SampValue.Text = "Value";
            this.SampValue.Width = 90;
            // 
            // tabSOMControlColorsPage
            // 
            this.tabSOMControlColorsPage.AutoScroll = true;
            this.tabSOMControlColorsPage.Controls.Add(this.groupBox2);
            this.tabSOMControlColorsPage.Controls.Add(this.groupBox3);
            this.tabSOMControlColorsPage.Controls.Add(this.groupBox1);
            this.tabSOMControlColorsPage.Controls.Add(this.groupBox4);
            this.tabSOMControlColorsPage.Location = new System.Drawing.Point(4, 22);
            this.tabSOMControlColorsPage.Name = "tabSOMControlColorsPage";
            this.tabSOMControlColorsPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabSOMControlColorsPage.Size = new System.Drawing.Size(242, 565);
            this.tabSOMControlColorsPage.TabIndex = 2;
            this.tabSOMControlColorsPage.Text = "Colors";
            this.tabSOMControlColorsPage.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lbBackgroundCol);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(236, 46);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "General";
            // 
            // lbBackgroundCol
            // 
            this.lbBackgroundCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBackgroundCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBackgroundCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbBackgroundCol.Location = new System.Drawing.Point(170, 19);
            this.lbBackgroundCol.Name = "lbBackgroundCol";
            this.lbBackgroundCol.Size = new System.Drawing.Size(56, 16);
            this.lbBackgroundCol.Click += new System.EventHandler(this.lbBackgroundCol_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.Text = "Background";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.lbTrajectoryCol);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.lbOpPointCol);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(3, 55);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(236, 68);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Trajectory";
            // 
            // lbTrajectoryCol
            // 
            this.lbTrajectoryCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTrajectoryCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTrajectoryCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbTrajectoryCol.Location = new System.Drawing.Point(170, 19);
            this.lbTrajectoryCol.Name = "lbTrajectoryCol";
            this.lbTrajectoryCol.Size = new System.Drawing.Size(56, 16);
            this.lbTrajectoryCol.Click += new System.EventHandler(this.lbTrajectoryCol_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.Text = "Trajectory";
            // 
            // lbOpPointCol
            // 
            this.lbOpPointCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOpPointCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbOpPointCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOpPointCol.Location = new System.Drawing.Point(170, 41);
            this.lbOpPointCol.Name = "lbOpPointCol";
            this.lbOpPointCol.Size = new System.Drawing.Size(56, 16);
            this.lbOpPointCol.Click += new System.EventHandler(this.lbOpPointCol_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 13);
            this.label7.Text = "Operating point";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lbNeuronSelectorCol);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Location = new System.Drawing.Point(3, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 46);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Neuron Selection";
            // 
            // lbNeuronSelectorCol
            // 
            this.lbNeuronSelectorCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbNeuronSelectorCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNeuronSelectorCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbNeuronSelectorCol.Location = new System.Drawing.Point(170, 19);
            this.lbNeuronSelectorCol.Name = "lbNeuronSelectorCol";
            this.lbNeuronSelectorCol.Size = new System.Drawing.Size(56, 16);
            this.lbNeuronSelectorCol.Click += new System.EventHandler(this.lbNeuronSelectorCol_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 13);
            this.label10.Text = "Neuron selector";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.lbVisualizationInfoCol);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.lbNeuronGridCol);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.lbSliceSelectorCol);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.lbSliceFrameCol);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.lbClusterLabelsCol);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.lbNeuronLabelsCol);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.lbDataValuesCol);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Location = new System.Drawing.Point(3, 181);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(236, 178);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Visualization";
            // 
            // lbVisualizationInfoCol
            // 
            this.lbVisualizationInfoCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbVisualizationInfoCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbVisualizationInfoCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbVisualizationInfoCol.Location = new System.Drawing.Point(170, 19);
            this.lbVisualizationInfoCol.Name = "lbVisualizationInfoCol";
            this.lbVisualizationInfoCol.Size = new System.Drawing.Size(56, 16);
            this.lbVisualizationInfoCol.Click += new System.EventHandler(this.lbVisualizationInfoCol_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(108, 13);
            this.label12.Text = "Visualization info";
            // 
            // lbNeuronGridCol
            // 
            this.lbNeuronGridCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbNeuronGridCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNeuronGridCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbNeuronGridCol.Location = new System.Drawing.Point(170, 41);
            this.lbNeuronGridCol.Name = "lbNeuronGridCol";
            this.lbNeuronGridCol.Size = new System.Drawing.Size(56, 16);
            this.lbNeuronGridCol.Click += new System.EventHandler(this.lbNeuronGridCol_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.Text = "Neuron grid";
            // 
            // lbSliceSelectorCol
            // 
            this.lbSliceSelectorCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSliceSelectorCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSliceSelectorCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSliceSelectorCol.Location = new System.Drawing.Point(170, 63);
            this.lbSliceSelectorCol.Name = "lbSliceSelectorCol";
            this.lbSliceSelectorCol.Size = new System.Drawing.Size(56, 16);
            this.lbSliceSelectorCol.Click += new System.EventHandler(this.lbSliceSelectorCol_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 64);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 13);
            this.label11.Text = "Slice selector";
            // 
            // lbSliceFrameCol
            // 
            this.lbSliceFrameCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSliceFrameCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSliceFrameCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSliceFrameCol.Location = new System.Drawing.Point(170, 85);
            this.lbSliceFrameCol.Name = "lbSliceFrameCol";
            this.lbSliceFrameCol.Size = new System.Drawing.Size(56, 16);
            this.lbSliceFrameCol.Click += new System.EventHandler(this.lbSliceFrameCol_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 86);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(66, 13);
            this.label14.Text = "Slice frame";
            // 
            // lbClusterLabelsCol
            // 
            this.lbClusterLabelsCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbClusterLabelsCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbClusterLabelsCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbClusterLabelsCol.Location = new System.Drawing.Point(170, 107);
            this.lbClusterLabelsCol.Name = "lbClusterLabelsCol";
            this.lbClusterLabelsCol.Size = new System.Drawing.Size(56, 16);
            this.lbClusterLabelsCol.Click += new System.EventHandler(this.lbClusterLabelsCol_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 108);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(84, 13);
            this.label13.Text = "Cluster labels";
            // 
            // lbNeuronLabelsCol
            // 
            this.lbNeuronLabelsCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbNeuronLabelsCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNeuronLabelsCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbNeuronLabelsCol.Location = new System.Drawing.Point(170, 129);
            this.lbNeuronLabelsCol.Name = "lbNeuronLabelsCol";
            this.lbNeuronLabelsCol.Size = new System.Drawing.Size(56, 16);
            this.lbNeuronLabelsCol.Click += new System.EventHandler(this.lbNeuronLabelsCol_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 130);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(78, 13);
            this.label16.Text = "Neuron labels";
            // 
            // lbDataValuesCol
            // 
            this.lbDataValuesCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDataValuesCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDataValuesCol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbDataValuesCol.Location = new System.Drawing.Point(170, 151);
            this.lbDataValuesCol.Name = "lbDataValuesCol";
            this.lbDataValuesCol.Size = new System.Drawing.Size(56, 16);
            this.lbDataValuesCol.Click += new System.EventHandler(this.lbDataValuesCol_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 152);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(66, 13);
            this.label18.Text = "Data values";
            // 
            // picBoxVis
            // 
            this.picBoxVis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxVis.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.picBoxVis.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBoxVis.ContextMenuStrip = this.visContextMenuStrip;
            this.picBoxVis.Location = new System.Drawing.Point(253, 51);
            this.picBoxVis.Name = "picBoxVis";
            this.picBoxVis.Size = new System.Drawing.Size(736, 591);
            this.picBoxVis.TabIndex = 3;
            this.picBoxVis.TabStop = false;
            this.picBoxVis.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picBoxVis_MouseClick);
            this.picBoxVis.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picBoxVis_MouseDoubleClick);
            this.picBoxVis.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBoxVis_MouseMove);
            // 
            // lbNoSom
            // 
            this.lbNoSom.AutoSize = true;
            this.lbNoSom.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbNoSom.ForeColor = System.Drawing.Color.White;
            this.lbNoSom.Location = new System.Drawing.Point(574, 340);
            this.lbNoSom.Name = "lbNoSom";
            this.lbNoSom.Size = new System.Drawing.Size(94, 13);
            this.lbNoSom.TabIndex = 4;
            this.lbNoSom.Text = "No SOM available";
            // 
            // timer
            // 
            this.timer.Interval = 100;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 300;
            this.toolTip.AutoPopDelay = 20000;
            this.toolTip.InitialDelay = 300;
            this.toolTip.ReshowDelay = 60;
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.FullOpen = true;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 666);
            this.Controls.Add(this.lbNoSom);
            this.Controls.Add(this.picBoxVis);
            this.Controls.Add(this.tabSOMControl);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SOM Analyzer";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.nudTrajLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSampInt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJumpToDataVector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxVis)).EndInit();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tabSOMControl.ResumeLayout(false);
            this.tabSOMControlMainPage.ResumeLayout(false);
            this.tabSOMControlMainPage.PerformLayout();
            this.visContextMenuStrip.ResumeLayout(false);
            this.gbTrajectory.ResumeLayout(false);
            this.gbTrajectory.PerformLayout();
            this.tabSOMControlDataPage.ResumeLayout(false);
            this.gbNeuronData.ResumeLayout(false);
            this.gbSampledData.ResumeLayout(false);
            this.tabSOMControlColorsPage.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
