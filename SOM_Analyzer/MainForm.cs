/*
 * Main SOM Analyzer window: it holds the current configuration (somParams), one SOM interface
 * (somIf) and the child forms, and keeps the menus, toolbar, tabs and visualization lists in step
 * with that configuration's state. A null somParams means no configuration is open,
 * iterParams.somSourceIndex >= 0 means a trained SOM exists, and uiParams.somRunning means online
 * or offline analysis mode. SOM creation runs in SOMCreationWizardForm, opened at a chosen step,
 * and is completed by SOMCreationFinished. Saving and loading write a .cfg through XmlHandler and
 * a matching .som through somIf. Analysis starts in SOMUsageFinished and completes in
 * SOMTestProcInitFinished, and most state changes end with UpdateMenuAndToolBar and DrawSOM so the
 * controls reflect the new flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

namespace SOM_Analyzer
{
    /// <summary>
    /// SOM Analyzer's main form.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Application-wide settings, filled from the stored config in the constructor; each new
        /// configuration gets its own copy through ShallowCopy.
        /// </summary>
        private Data_Mediator.AppParameters appParams;
        /// <summary>
        /// The single SOM interface for the whole form; it is passed by reference to every wizard
        /// and Visualizer, and it writes and reads the .som files.
        /// </summary>
        private SOM_Interface_Managed.SOMInterface somIf;

        /// <summary>
        /// Display toggles start as true here, and SOMCreationFinished sets two of them back to
        /// true after each new SOM.
        /// </summary>
        private bool togglePrmLevels;
        private bool toggleMaximizeVisArea;
        private bool toggleMaximizeSelectedVis;
        /// <summary>
        /// Mouse position and selection indexes start at -1, the same sentinel this class uses for
        /// neuronSelector, currentIndex and somSourceIndex.
        /// </summary>
        private int prevMouseX;
        private int prevMouseY;
        private int selectedVisualization;
        private int selectedSlice;
        private int dblClickNeuronSelection;
        private int somTabResizing;
        /// <summary>
        /// Set to 4 in the constructor.
        /// </summary>
        private int maxExpiryNotifications;

        /// <summary>
        /// Main form constructor.
        /// </summary>
        public MainForm()
        {
            // appParams and somIf exist before InitializeComponent, so nothing built during
            // control setup finds them null.
            appParams = new Data_Mediator.AppParameters();
            somIf = new SOM_Interface_Managed.SOMInterface();

            togglePrmLevels = true;
            toggleMaximizeVisArea = true;
            toggleMaximizeSelectedVis = true;
            prevMouseX = -1;
            prevMouseY = -1;
            selectedVisualization = -1;
            selectedSlice = -1;
            dblClickNeuronSelection = -1;
            somTabResizing = -1;
            maxExpiryNotifications = 4;

            InitializeComponent();

            // LoadAppConfig fills appParams by reference after the controls exist;
            // UpdateSOMCreationMenu below reads its abstraction level, so this call must come
            // first.
            Data_Mediator.AppParameters.LoadAppConfig(ref appParams);

            toolStripStatusLabel.Text = "Select File->New to create a new SOM configuration";
            // Keeps a reference to the picture box's designer background image.
            picBoxBackgroundImage = picBoxVis.BackgroundImage;

            // Start thread to wait and kill splash
            Thread SplashKillThread = new Thread(new ThreadStart(KillSplash));
            // The helper thread waits 4 seconds and then closes the splash, which ends the
            // blocking ShowDialog call below on the UI thread.
            SplashKillThread.Start();

            while (!SplashKillThread.IsAlive) ;

            // Show the splash
            splash.ShowDialog();

            // ShowDialog has returned by this point, because the splash is closed. Aborting stops
            // the helper if it is still running, for example when the splash closed before the 4
            // seconds ran out.
            SplashKillThread.Abort();

            // Sleep a little before the app and main form are loaded
            System.Threading.Thread.Sleep(500);
            // The remaining setup runs with somParams still null, so the menu and toolbar start in
            // the "no configuration" state.
            InitializeBackgoundWorker();
            UpdateSOMCreationMenu();
            ResizeDataViews(false);
            DrawSOM();

            // License check that will also notify user with some message boxes.
            CheckIfLicenseExpired(false);
        }


        /// <summary>
        /// KillSplash() will try to close Splash form in 4 seconds.
        /// </summary>
        public void KillSplash()
        {
            // Wait for 4 seconds
            Thread.Sleep(4000);

            // KillSplash runs on the helper thread, and the splash form may only be closed on the
            // thread that owns it. Invoke marshals CloseSplash there and blocks until it returns.
            CloseSplashDelegate d =
                new CloseSplashDelegate(CloseSplash);
            splash.Invoke(d);
        }

        /// <summary>
        /// Close the Splash form
        /// </summary>
        public void CloseSplash()
        {
            // Close the form
            splash.Close();
        }

        /// <summary>Initializes the background worker thread.</summary> 
        private void InitializeBackgoundWorker()
        {
            // Each += adds one more handler, so this method must run only once, or every worker
            // event would fire its handler several times.
            backgroundWorker.DoWork += new DoWorkEventHandler(
                backgroundWorker_DoWork);

            backgroundWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
            backgroundWorker_RunWorkerCompleted);

            backgroundWorker.ProgressChanged +=
                new ProgressChangedEventHandler(
            backgroundWorker_ProgressChanged);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// A new About box is created only when none exists or the last one is no longer visible,
        /// so repeated clicks do not stack windows.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (aBox == null || !aBox.Visible)
            {
                aBox = new AboutBox();
                aBox.Show();
            }
        }

        /// <summary>
        /// The wizard gets somParams and somIf by reference, and the last argument picks its
        /// starting step: 0 here, and 1, 2 and 3 in the sibling handlers for the later menu items.
        /// The guard keeps at most one visible wizard at a time.
        /// </summary>
        private void initializationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (somProcess == null || !somProcess.IsVisible())
            {
                somProcess = new SOMCreationWizardForm(ref somParams, ref somIf, 0);
                somProcess.Owner = this;
            }
        }
        
        /// <summary> Puts propper names to the SOM creation menu items. </summary> 
        public void UpdateSOMCreationMenu()
        {
            // The global abstraction level is the default, and an open configuration's own
            // appParams overrides it. With FullyAutomatic, for example, the parameter and
            // acceptance items are hidden, so only data selection and "Start Creating SOM" are
            // shown.
            Data_Mediator.AbstractionLevel accLev = appParams.somCreationAbstractionLevel;
            if (somParams != null)
            {
                accLev = somParams.appParams.somCreationAbstractionLevel;
            }
            switch (accLev)
            {
                // An unlisted level leaves the menu texts and visibility unchanged.
                default:
                    break;
                case Data_Mediator.AbstractionLevel.FullyAutomatic: // basic
                    dataSelectionToolStripMenuItem.Text = "What Data Will Be Used?";
                    somParamsToolStripMenuItem.Visible = false;
                    somAcceptanceToolStripMenuItem.Visible = false;
                    somIteratorToolStripMenuItem.Text = "Start Creating SOM";
                    break;
                case Data_Mediator.AbstractionLevel.SemiAutomatic: // average
                    dataSelectionToolStripMenuItem.Text = "What Data Will Be Used?";
                    somParamsToolStripMenuItem.Visible = true;
                    somParamsToolStripMenuItem.Text = "What Is the Purpose of SOM?";
                    somAcceptanceToolStripMenuItem.Visible = true;
                    somAcceptanceToolStripMenuItem.Text = "How Is the SOM Created?";
                    somIteratorToolStripMenuItem.Text = "Start Creating SOM";
                    break;
                case Data_Mediator.AbstractionLevel.Manual: // advanced
                    dataSelectionToolStripMenuItem.Text = "Data Selection";
                    somParamsToolStripMenuItem.Visible = true;
                    somParamsToolStripMenuItem.Text = "SOM Parameters";
                    somAcceptanceToolStripMenuItem.Visible = true;
                    somAcceptanceToolStripMenuItem.Text = "SOM Acceptance";
                    somIteratorToolStripMenuItem.Text = "SOM Iterator";
                    break;
            }
        }

        /// <summary> Updates the menu and toolstrip according to somParams. </summary> 
        public void UpdateMenuAndToolBar()
        {
            // Passing false lets the trajectory controls follow somRunning alone.
            UpdateMenuAndToolBar(false);
        }
        
        /// <summary> Updates the menu and toolstrip according to somParams. </summary> 
        public void UpdateMenuAndToolBar(bool disableTrajectory)
        {
            // License check.
            CheckIfLicenseExpired(false);

            // Enable/disable SOM menu.
            newToolStripButton.Enabled = newSOMConfigToolStripMenuItem.Enabled = somParams == null;
            // New and Open are available only when no configuration is open. Close, Save As and
            // the Save button need one, and the Save menu item also needs a non-empty saveFile
            // path.
            openToolStripButton.Enabled = openSOMConfigToolStripMenuItem.Enabled = somParams == null;
            closeToolStripButton.Enabled = closeSOMConfigToolStripMenuItem.Enabled = somParams != null;
            saveSOMConfigToolStripMenuItem.Enabled = somParams != null && somParams.uiParams.saveFile != "";
            saveSOMConfigAsToolStripMenuItem.Enabled = somParams != null;
            saveToolStripButton.Enabled = somParams != null;
            // Enable/disable SOM properties menu.
            dataSelectionToolStripMenuItem.Enabled = somParams != null;
            // Wizard steps unlock in order through the acceptance level, and this depends on the
            // enum's ordering. At DataSelection, for example, SOM Parameters is enabled but
            // Acceptance is not, because Acceptance needs InitAndTrain.
            somParamsToolStripMenuItem.Enabled = somParams != null && somParams.uiParams.accLevel >= Data_Mediator.AcceptanceLevel.DataSelection;
            somAcceptanceToolStripMenuItem.Enabled = somParams != null && somParams.uiParams.accLevel >= Data_Mediator.AcceptanceLevel.InitAndTrain;
            somIteratorToolStripMenuItem.Enabled = somParams != null && somParams.uiParams.accLevel >= Data_Mediator.AcceptanceLevel.Acceptance;
            sOMInfoToolStripMenuItem.Enabled = somParams != null && somParams.iterParams.somSourceIndex >= 0;
            showAllParameterLevelsToolStripMenuItem.Enabled = toggleShowVisualizationNamesToolStripMenuItem.Enabled = toggleMaximizeSelectedVisualizationToolStripMenuItem.Enabled = somParams != null;
            // Enable the tabs only if SOM is created
            tabSOMControl.Enabled = somParams != null && somParams.iterParams.somSourceIndex >= 0;
            // The tabs and SOM info need a trained SOM (somSourceIndex >= 0); the status text is
            // reset only when there is no configuration at all.
            if (somParams == null)
                lbOpStatus.Text = "N/A";
            // Enable/disable trajectory controls
            gbTrajectory.Enabled = somParams != null && somParams.uiParams.somRunning && !disableTrajectory;
            // The trajectory group needs analysis mode and no disable request. SOMUsageFinished
            // passes true, so these controls stay off until SOMTestProcInitFinished calls the
            // default overload.
            trajectoryControlToolStripMenuItem.Enabled = gbTrajectory.Enabled;
            startToolStripMenuItem.Enabled = pauseToolStripMenuItem.Enabled = stopToolStripMenuItem.Enabled = oneStepForwardToolStripMenuItem.Enabled = oneStepBackToolStripMenuItem.Enabled = jumpToolStripMenuItem.Enabled = trajectoryControlToolStripMenuItem.Enabled;
            // Enable/disable additional controls
            findBMUToolStripMenuItem.Enabled = somParams != null && somParams.iterParams.somSourceIndex >= 0;
            // The BMU, label and trajectory info items below copy this value, so all of them
            // depend only on a trained SOM existing.
            clearToolStripMenuItem.Enabled = somParams != null && somParams.iterParams.somSourceIndex >= 0;
            bMUHitsToolStripMenuItem.Enabled = neuronLabelsToolStripMenuItem.Enabled = parameterLevelLabelsToolStripMenuItem.Enabled = trajectoryInformationToolStripMenuItem.Enabled = clearToolStripMenuItem.Enabled;
            // Offline analysis controls
            processAllToolStripMenuItem.Enabled = somParams != null && somParams.uiParams.somRunning && !somParams.uiParams.somUsageOnline;
            // Step forward, step back and jump were first set from the trajectory state above;
            // this later assignment overrides them, so in the end they follow the offline-analysis
            // rule.
            oneStepForwardToolStripMenuItem.Enabled = oneStepBackToolStripMenuItem.Enabled = jumpToolStripMenuItem.Enabled = processAllToolStripMenuItem.Enabled;
            // Cluster detection controls
            dataSelectionToolStripMenuItem1.Enabled = somParams != null && somParams.iterParams.somSourceIndex >= 0;
            // Cluster detection and its data selection also need a trained SOM.
            clusterDetectionToolStripMenuItem.Enabled = somParams != null && somParams.iterParams.somSourceIndex >= 0;
            // Change tab colors to those from somParams
            if (somParams != null)
            {
                // Copies each configured visualization colour onto its swatch label on the colour
                // tab.
                lbBackgroundCol.BackColor = somParams.uiParams.visColors.background.GetCol;
                lbNeuronGridCol.BackColor = somParams.uiParams.visColors.cellContour.GetCol;
                lbOpPointCol.BackColor = somParams.uiParams.visColors.operatingPoint.GetCol;
                lbTrajectoryCol.BackColor = somParams.uiParams.visColors.trajectory.GetCol;
                lbVisualizationInfoCol.BackColor = somParams.uiParams.visColors.visualizationInfo.GetCol;
                lbNeuronSelectorCol.BackColor = somParams.uiParams.visColors.neuronSelector.GetCol;
                lbSliceFrameCol.BackColor = somParams.uiParams.visColors.sliceFrame.GetCol;
                lbSliceSelectorCol.BackColor = somParams.uiParams.visColors.sliceSelector.GetCol;
                lbClusterLabelsCol.BackColor = somParams.uiParams.visColors.clusterLabels.GetCol;
                lbNeuronLabelsCol.BackColor = somParams.uiParams.visColors.neuronLabels.GetCol;
                lbDataValuesCol.BackColor = somParams.uiParams.visColors.dataValues.GetCol;
            }
        }

        /// <summary>
        /// The new configuration replaces somParams, and the menus are refreshed before the wizard
        /// opens. Step -1 starts the wizard for a brand-new configuration.
        /// </summary>
        private void newSOMConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            somParams = new Data_Mediator.SOMParameters();
            UpdateMenuAndToolBar();
            // The configuration receives a copy of the global settings, so options changed for it
            // are stored with it rather than in appParams.
            somParams.appParams = appParams.ShallowCopy();
            somProcess = new SOMCreationWizardForm(ref somParams, ref somIf, -1);
            somProcess.Owner = this;
            toolStripStatusLabel.Text = "New SOM configuration created";
            toolStripLbCfgNameValue.Text = "Untitled";
        }

        private void statusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecalcVisualizationArea();
        }

        private void saveSOMConfigAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Displays a SaveFileDialog so the user can save the map  
            // which will save the som configuration assigned to SOM object to the file. 
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // FilterIndex 1 selects the first filter pair, the .cfg pattern.
            saveFileDialog.Filter = "SOM Config files (*.cfg)|*.cfg|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Title = "Save SOM Configuration As";
            // Pre-fills the dialog with the last save path, if there is one.
            if (somParams.uiParams.saveFile != "")
            {
                saveFileDialog.FileName = somParams.uiParams.saveFile;
            }
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Saves the SOM configuration to the file name. 
                System.IO.Stream fileStream;
                // SaveFileDialog.OpenFile creates or truncates the chosen file. The stream is
                // closed at once, so it only checks that the file can be written before the real
                // save.
                if ((fileStream = saveFileDialog.OpenFile()) == null)
                {
                    MessageBox.Show("Cannot save to file " + saveFileDialog.FileName + "?!\n\rPlease, try another one.", "Bummer!");
                    return;
                }
                fileStream.Close();
                this.Cursor = Cursors.WaitCursor;
                somParams.uiParams.saveFile = saveFileDialog.FileName;

                // Shows only the part after the last backslash; "C:\maps\run.cfg" becomes
                // "run.cfg". With no backslash, LastIndexOf returns -1 and the whole string is
                // kept.
                String sFile = somParams.uiParams.saveFile.Substring(somParams.uiParams.saveFile.LastIndexOf("\\") + 1);
                toolStripLbCfgNameValue.Text = sFile;
                saveSOMConfigToolStripMenuItem.Enabled = true;
                // This must run before XmlHandler.Save, because it sets saveSOMFile, which is
                // stored in the .cfg, and it builds saveInfo, which the status bar shows
                // afterwards.
                SaveSOMIfExists();

                toolStripStatusLabel.Text = "Saving SOM configuration...";
                Data_Mediator.XmlHandler somLoaderSaver = new Data_Mediator.XmlHandler();
                somLoaderSaver.Save(saveFileDialog.FileName, ref somParams);
                toolStripStatusLabel.Text = saveInfo;
                this.Cursor = Cursors.Default;
            }
        }

        private void saveSOMConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A configuration that has never been saved has no path, so Save falls through to Save
            // As.
            if (somParams.uiParams.saveFile == "")
            {
                saveSOMConfigAsToolStripMenuItem_Click(sender, e);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            SaveSOMIfExists();
            toolStripStatusLabel.Text = "Saving SOM configuration...";
            Data_Mediator.XmlHandler somLoaderSaver = new Data_Mediator.XmlHandler();
            somLoaderSaver.Save(somParams.uiParams.saveFile, ref somParams);
            toolStripStatusLabel.Text = saveInfo;
            this.Cursor = Cursors.Default;
        }

        private void SaveSOMIfExists()
        {
            // saveInfo is reset on every save and extended only when the .som file is also
            // written.
            saveInfo = "SOM configuration saved to " + somParams.uiParams.saveFile;
            // Check if SOM exists and if so, save it also.
            if (somParams.iterParams.somSourceIndex >= 0)
            {
                // The .som file sits next to the .cfg. For "C:\maps\run.cfg" the path is
                // "C:\maps\" and saveSOMFile is "run.som"; for "run.xml" it becomes "run.xml.som".
                toolStripStatusLabel.Text = "Saving SOM data...";
                String sFileName = somParams.uiParams.saveFile.Substring(somParams.uiParams.saveFile.LastIndexOf("\\") + 1);
                String sFilePath = somParams.uiParams.saveFile.Substring(0, somParams.uiParams.saveFile.LastIndexOf("\\") + 1);
                if (sFileName.EndsWith(".cfg"))
                    somParams.uiParams.saveSOMFile = sFileName.Replace(".cfg", ".som");
                else
                    somParams.uiParams.saveSOMFile = sFileName + ".som";
                // A negative result from SaveSOM counts as failure. The cleared name tells a later
                // open that no SOM file belongs to this configuration.
                if (somIf.SaveSOM(sFilePath + somParams.uiParams.saveSOMFile) < 0)
                    somParams.uiParams.saveSOMFile = "";
                else
                    saveInfo += " and ...\\" + somParams.uiParams.saveSOMFile;
            }
        }

        /// <summary>
        /// Closing the configuration first lets its own prompt run. If that prompt is cancelled,
        /// somParams stays set and OnClosing asks again.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (somParams != null)
            {
                closeSOMConfigToolStripMenuItem_Click(sender, e);
            }
            Close();
        }

        private void openSOMConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Displays a OpenFileDialog so the user can open the map
            // which will load the som configuration assigned to SOM object from the file.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // FilterIndex 1 selects the .cfg filter.
            openFileDialog.Filter = "SOM Config files (*.cfg)|*.cfg|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Opens the file the user selected.
                System.IO.Stream fileStream;
                // OpenFile only checks that the file can be opened for reading; loading reopens it
                // by name.
                if ((fileStream = openFileDialog.OpenFile()) == null)
                {
                    MessageBox.Show("Cannot open file " + openFileDialog.FileName + "?!\n\rPlease, try another one.", "Bummer!");
                    return;
                }
                fileStream.Close();
                this.Cursor = Cursors.WaitCursor;
                // A fresh SOMParameters object replaces the old one, and XmlHandler.Load fills it
                // by reference.
                somParams = new Data_Mediator.SOMParameters();
                toolStripStatusLabel.Text = "Loading SOM configuration...";
                Data_Mediator.XmlHandler somLoaderSaver = new Data_Mediator.XmlHandler();
                somLoaderSaver.Load(openFileDialog.FileName, ref somParams);
                String sFileName = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1);
                toolStripLbCfgNameValue.Text = sFileName;
                String sFilePath = openFileDialog.FileName.Substring(0, openFileDialog.FileName.LastIndexOf("\\") + 1);
                // Directory plus file name gives the full chosen path again, so a later plain Save
                // writes back to the file that was opened.
                somParams.uiParams.saveFile = sFilePath + sFileName;
                String loadInfo = "SOM configuration loaded from " + somParams.uiParams.saveFile;
                // Applies the loaded configuration's menu level and tooltip options without
                // drawing yet.
                OptionsFinished(false);

                // Check if SOM settings also exist and should be loaded also
                if (somParams.iterParams.somSourceIndex >= 0 && somParams.uiParams.saveSOMFile != "")
                {
                    // The .som name is rebuilt from the current .cfg name instead of using the
                    // stored one, so "b.cfg" looks for "b.som" in the same folder. It is used only
                    // when the saved configuration recorded a SOM.
                    toolStripStatusLabel.Text = "Loading SOM data...";
                    if (sFileName.EndsWith(".cfg"))
                        somParams.uiParams.saveSOMFile = sFileName.Replace(".cfg", ".som");
                    else
                        somParams.uiParams.saveSOMFile = sFileName + ".som";
                    // If the .som file fails to load, somSourceIndex becomes -1, and the
                    // configuration is treated as untrained from then on.
                    if (somIf.LoadSOM(sFilePath + somParams.uiParams.saveSOMFile) < 0)
                        somParams.iterParams.somSourceIndex = -1;
                    else
                        loadInfo += " and ...\\" + somParams.uiParams.saveSOMFile;
                }
                else // No SOM was saved with the configuration
                    somParams.iterParams.somSourceIndex = -1;
                toolStripStatusLabel.Text = loadInfo;
                // Trajectory controls stay off while analysis mode is restored.
                if (somParams.uiParams.somRunning)
                    gbTrajectory.Enabled = false;
                // A Visualizer is created only for a trained SOM; without one, vis keeps its
                // previous value.
                if (somParams.iterParams.somSourceIndex >= 0)
                    vis = new SOM_Visualizer.Visualizer(somParams, somIf);
                UpdateVisualizationsListBox();
                // A saved analysis session is resumed through SOMUsageFinished, with BMU hits kept
                // and no process-all run. The saved current index is then restored, falling back
                // to 0 when it is negative.
                if (somParams.uiParams.somRunning) // Get back to SOM usage mode
                {
                    DrawSOM(true);
                    SOMUsageFinished(false, false);
                    // Load up the saved place of analysis
                    if (somParams.usageParams.currentIndex < 0)
                        somIf.SetTestIndex(0);
                    else
                        somIf.SetTestIndex(somParams.usageParams.currentIndex);
                }
                else
                {
                    // Without analysis mode, the data views, neuron data for the saved selector,
                    // menus and map are refreshed directly.
                    ResizeDataViews(false);
                    PopulateNeuronData(somParams.uiParams.neuronSelector);
                    UpdateMenuAndToolBar();
                    DrawSOM(true);
                }
                this.Cursor = Cursors.Default;
            }
        }

        private void toolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecalcVisualizationArea();
        }

        /// <summary>
        /// The toolbar buttons call the matching menu handlers, so both share one code path; Help
        /// opens the About box.
        /// </summary>
        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            newSOMConfigToolStripMenuItem_Click(sender, e);
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            openSOMConfigToolStripMenuItem_Click(sender, e);
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            saveSOMConfigToolStripMenuItem_Click(sender, e);
        }

        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            aboutToolStripMenuItem_Click(sender, e);
        }

        private void closeSOMConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cancel keeps the configuration open. Yes saves first; if that turns into Save As and
            // the dialog is dismissed, the configuration is still closed.
            DialogResult result = MessageBox.Show("Save SOM configuration before closing?", "Confirm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
                return;
            if (result == DialogResult.Yes)
            {
                saveSOMConfigToolStripMenuItem_Click(sender, e);
            }
            CloseSOMConfig();
        }

        /// <summary> Resets application to the fresh started condition.</summary> 
        public void CloseSOMConfig()
        {
            // The timer is stopped before somParams is cleared, so no further ticks run during the
            // reset.
            timer.Stop();
            trajProgress.Visible = false;
            // somParams is cleared before ClearSOM, so ClearSOM takes its no-configuration branch
            // and closes the wizard, and the later menu refresh sees the empty state.
            somParams = null;
            ClearSOM();
            toolStripStatusLabel.Text = "SOM configuration closed. Select File->New to create a new SOM configuration";
            toolStripLbCfgNameValue.Text = "N/A";
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (somParams != null)
            {
                // Cancel sets e.Cancel and returns, so the window stays open. Yes saves using the
                // normal Save path, which may show Save As.
                DialogResult cont = MessageBox.Show("Save SOM configuration before exiting?", "Confirm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand);
                if (cont == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (cont == DialogResult.Yes)
                {
                    saveSOMConfigToolStripMenuItem_Click(null, e);
                }
            }
            // Raises the Closing event for other subscribers once the exit is not cancelled.
            base.OnClosing(e);
        }

        private void somParamsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (somProcess == null || !somProcess.IsVisible())
            {
                // Opens the wizard at step 1, which matches this menu item.
                somProcess = new SOMCreationWizardForm(ref somParams, ref somIf, 1);
                somProcess.Owner = this;
            }
        }

        private void somAcceptanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (somProcess == null || !somProcess.IsVisible())
            {
                // Opens the wizard at step 2.
                somProcess = new SOMCreationWizardForm(ref somParams, ref somIf, 2);
                somProcess.Owner = this;
            }
        }

        private void sOMIteratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (somProcess == null || !somProcess.IsVisible())
            {
                // Opens the wizard at step 3.
                somProcess = new SOMCreationWizardForm(ref somParams, ref somIf, 3);
                somProcess.Owner = this;
            }
        }

        /// <summary> Clears SOM and resets application to the SOM creation state.</summary> 
		public void ClearSOM()
        {
            if (somParams != null)
            {
                // The configuration and its data settings are kept; only the trained SOM, the
                // analysis position, the selection and the trajectory are dropped.
                somParams.iterParams.somSourceIndex = -1;
                somParams.usageParams.currentIndex = -1;
                somParams.uiParams.neuronSelector = -1;
                somParams.usageParams.trajPoints.Clear();
                somParams.uiParams.somRunning = false;
                somParams.uiParams.trajStopped = true;
                // Edited parameter-level labels are rebuilt from the current PrmLevel
                // visualization names before ClearVisualizations discards them.
                // SOMCreationFinished can then offer to restore them.
                if (somParams.uiParams.isPrmLevLabelEdited && somParams.uiParams.visualizations.Count > 0) // Check if there are any custom parameter level labels to restore to the list
                {
                    somParams.uiParams.prmLevelLabels.Clear();
                    foreach (Data_Mediator.VisItem visItem in somParams.uiParams.visualizations)
                    {
                        if (visItem.type == Data_Mediator.VisType.PrmLevel)
                        {
                            somParams.uiParams.prmLevelLabels.Add(visItem.name);
                        }
                    }
                }
                somParams.uiParams.ClearVisualizations();
                somParams.uiParams.neuronLabels = null;
                somParams.uiParams.findBMUDataVector = null;
            }
            else if (somProcess != null)
            {
                // The wizard is closed only when no configuration remains; with a configuration
                // open, it stays as it is.
                somProcess.Close();
                somProcess = null;
            }
            // Every child window is closed and its field nulled, so later handlers create fresh
            // instances for the next SOM.
            vis = null;
            usageData = null;
            if (options != null)
            {
                options.Close();
                options = null;
            }
            if (somUsage != null)
            {
                somUsage.Close();
                somUsage = null;
            }
            if (somInfo != null)
            {
                somInfo.Close();
                somInfo = null;
            }
            if (clusterDetect != null)
            {
                clusterDetect.Close();
                clusterDetect = null;
            }
            if (clusterLabels != null)
            {
                clusterLabels.Close();
                clusterLabels = null;
            }
            if (enterLabel != null)
            {
                enterLabel.Close();
                enterLabel = null;
            }
            if (findBMU != null)
            {
                findBMU.Close();
                findBMU = null;
            }
            // If the third tab is showing, the view switches back to the first.
            if (tabSOMControl.SelectedTab == tabSOMControl.TabPages[2])
                tabSOMControl.SelectedTab = tabSOMControl.TabPages[0];
            clbVisualizations.Items.Clear();
            PopulateNeuronData(-1);
            lvNeuronData.Items.Clear();
            lvSampledData.Items.Clear();
            toolStripLbTrajInfoValue.Text = "N/A";
            trajProgress.Visible = false;
            toolTip.Active = false;
            // Views and menus are refreshed last, after all the state above has been cleared.
            ResizeDataViews(false);
            UpdateMenuAndToolBar();
            DrawSOM(true);
        }

        /// <summary>
        /// Calls appropriate functionns after the SOM has been created by SOMCreationWizardForm class.
        /// </summary>
        public void SOMCreationFinished()
        {
            // A new SOM restarts with both toggles set to true.
            togglePrmLevels = true;
            toggleMaximizeSelectedVis = true;
            if (somParams.iterParams.somSourceIndex >= 0)
            {
                bool useOldLabels = true;
                // Restoring is offered only when the labels were edited and their count equals the
                // SOM's data dimension. Answering Yes sets useOldLabels to false, which keeps the
                // edited labels; otherwise the imported labels replace them and the edited flag is
                // cleared.
                if (somParams.uiParams.isPrmLevLabelEdited && somParams.uiParams.prmLevelLabels.Count == somIf.GetDataDim()) // Check if there are any custom parameter level labels to restore to the list
                {
                    DialogResult restorePrmLevLabels = MessageBox.Show("Do you want to restore the previous parameter level labels?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (restorePrmLevLabels == DialogResult.Yes)
                        useOldLabels = false;
                }
                if (useOldLabels)
                {
                    somParams.uiParams.prmLevelLabels.Clear();
                    foreach (String label in somParams.uiParams.importedPrmLevelLabels)
                    {
                        somParams.uiParams.prmLevelLabels.Add(label);
                    }
                    somParams.uiParams.isPrmLevLabelEdited = false;
                }
                somParams.uiParams.clusterLabels.Clear();
                // Fixed order: Umatrix at index 0, BMU Histogram at index 1, then one PrmLevel
                // visualization per label from index 2 onward.
                somParams.uiParams.InsertVisualization(0, "Umatrix", Data_Mediator.VisType.Umatrix, -1, false, true);
                somParams.uiParams.InsertVisualization(1, "BMU Histogram", Data_Mediator.VisType.BmuHistogram, -1, false, false);
                // For each label, i is its list position and i - 2 its parameter index. An empty
                // third label gives i = 4, the name "P3" and parameter index 2.
                int i = 2;
                foreach (String str in somParams.uiParams.prmLevelLabels)
                {
                    if (str == "")
                        somParams.uiParams.InsertVisualization(i, "P" + (i - 1), Data_Mediator.VisType.PrmLevel, i - 2, false, false);
                    else
                        somParams.uiParams.InsertVisualization(i, str, Data_Mediator.VisType.PrmLevel, i - 2, false, false);
                    ++i;
                }
                // Cluster results from an earlier SOM are marked stale before the Visualizer is
                // built on the new one.
                somParams.uiParams.clusterDetectionCalculated = false;
                vis = new SOM_Visualizer.Visualizer(somParams, somIf);
                // With automatic cluster detection, the stored count, prune, threshold and amount
                // settings are applied and accepted, and ClusterDetectionFinished runs; otherwise
                // only the list is refreshed.
                if (somParams.appParams.performClusterDetectionUponSomCreation)
                {
                    vis.DetectClusters(somParams.uiParams.clusterDetCount, somParams.uiParams.clusterPruneCount, somParams.uiParams.clusterDistThreshold, somParams.uiParams.clusterDistAmount);
                    vis.AcceptClusterDetection();
                    ClusterDetectionFinished();
                }
                else
                {
                    UpdateVisualizationsListBox();
                }
            }
            // Runs even when creation produced no SOM, so the menus and map still reflect the
            // current state.
            UpdateMenuAndToolBar();
            OptionsFinished(false);
            DrawSOM(true);
            this.Focus();
        }

        public void UpdateVisualizationsListBox()
        {
            // dataBeingPrepared stays true for the whole rebuild and is reset at the end, so code
            // that checks it can tell the list changes come from here.
            dataBeingPrepared = true;
            clbVisualizations.BeginUpdate();
            clbVisualizations.Items.Clear();
            lvNeuronData.BeginUpdate();
            lvSampledData.BeginUpdate();
            int nameIndex = 0;
            // Every visualization goes into the checked list. PrmLevel items also name rows in
            // both data lists, and those rows are created with one empty sub-item when missing.
            foreach (Data_Mediator.VisItem visItem in somParams.uiParams.visualizations)
            {
                clbVisualizations.Items.Add(visItem.name, visItem.isChecked);
                if (visItem.type == Data_Mediator.VisType.PrmLevel)
                {
                    // Existing rows are reused and renamed, and extra rows are never removed; with
                    // 3 parameters and 5 existing rows, rows 0-2 are renamed and rows 3-4 stay.
                    if (lvNeuronData.Items.Count <= nameIndex)
                    {
                        lvNeuronData.Items.Add("");
                        lvNeuronData.Items[nameIndex].SubItems.Add("");
                    }
                    lvNeuronData.Items[nameIndex].Text = visItem.name;
                    if (lvSampledData.Items.Count <= nameIndex)
                    {
                        lvSampledData.Items.Add("");
                        lvSampledData.Items[nameIndex].SubItems.Add("");
                    }
                    lvSampledData.Items[nameIndex].Text = visItem.name;
                    ++nameIndex;
                }
                // Selects the item just added; if several are flagged as selected, the last one
                // wins.
                if (visItem.isSelected)
                    clbVisualizations.SelectedItem = clbVisualizations.Items[clbVisualizations.Items.Count - 1];
            }
            lvSampledData.EndUpdate();
            lvNeuronData.EndUpdate();
            clbVisualizations.EndUpdate();
            dataBeingPrepared = false;
        }

        /// <summary>
        /// Updates menu and notifies for any changes in options.
        /// </summary>
        /// <param name="drawSOM">If true, redraws the SOM. Else not.</param>
        public void OptionsFinished(bool drawSOM)
        {
            UpdateSOMCreationMenu();
            if (somParams != null)
            {
                // Applies the configuration's click-to-check option to the visualization list.
                clbVisualizations.CheckOnClick = somParams.appParams.checkVisualizationOnClick;

                // The picture box tooltip text is cleared, and the tooltip is active only if at
                // least one of the four tooltip options is on.
                toolTip.SetToolTip(picBoxVis, "");
                toolTip.Active = somParams.appParams.showNeuronDataAsTooltip || somParams.appParams.showPrmLevLabelAsTooltip || somParams.appParams.showNeuronXYAsTooltip || somParams.appParams.showNeuronContextDataAsTooltip;

                if (drawSOM)
                    DrawSOM();
            }
        }

        /// <summary>
        /// Updates UI if the online/offline SOM analysis failed to start.
        /// </summary>
        public void SOMUsageFinishedFailed()
        {
            // The failure path leaves analysis mode off and restores the normal creation-mode
            // views.
            timer.Stop();
            trajProgress.Visible = false;
            UpdateMenuAndToolBar();
            ResizeDataViews(false);
            PopulateNeuronData(somParams.uiParams.neuronSelector);
            DrawSOM(true);
        }

        /// <summary>
        /// Updates UI if the online/offline SOM analysis has finished and that has started (prepparations without errors).
        /// </summary>
        public void SOMUsageFinished(bool clearBmuHits, bool processAllOfflineData)
        {
            // Passing true keeps the trajectory controls disabled until initialization succeeds.
            timer.Stop();
            trajProgress.Visible = false;
            UpdateMenuAndToolBar(true);

            // Setup some things
            dataBeingPrepared = true;
            // The stored trajectory length is set while dataBeingPrepared is true, marking the
            // change as programmatic.
            nudTrajLen.Value = somParams.usageParams.trajectoryLength;
            dataBeingPrepared = false;
            if (somParams.uiParams.somUsageOnline)
            {
                lbOpStatus.Text = "Online";
                // decimal(1,0,0,false,1) is 0.1, so the online interval cannot go below 0.1 s;
                // offline it may be 0. Intervals are stored in milliseconds and shown in seconds,
                // so 2500 becomes 2.5. Minimum is set first, because NumericUpDown rejects a Value
                // below Minimum.
                nudSampInt.Minimum = new decimal(1, 0, 0, false, 1);
                nudSampInt.Value = (decimal)(somParams.usageParams.onlineSampInt / 1000.0);
            }
            else
            {
                lbOpStatus.Text = "Offline";
                nudSampInt.Minimum = new decimal(0);
                nudSampInt.Value = (decimal)(somParams.usageParams.offlineSampInt / 1000.0);
                // turboBoost is assigned only on the offline branch; SOMTestProcInitFinished reads
                // it.
                turboBoost = processAllOfflineData;
            }
            // Clearing the histogram only when asked lets a resumed session keep its earlier BMU
            // hits.
            if (clearBmuHits)
                vis.ClearBMUHistogram();

            // Clear neuron data from display
            PopulateNeuronData(somParams.uiParams.neuronSelector);
            // Clear sampled data from display
            PopulateSampledData(-1);
            // Resize data views
            ResizeDataViews(false);

            // Check online connection
            if (somParams.uiParams.somUsageOnline)
            {
                // Online mode creates one DbHandler on first use and reuses it afterwards. Failing
                // to load or to parse the sort column ends initialization through
                // SOMTestProcInitFinished(false) before the message is shown.
                if (usageData == null)
                    usageData = new Data_Mediator.DbHandler();
                usageData.SetDbSetting(ref somParams.usageParams.dbSettingOnline);
                if (!usageData.Load())
                {
                    SOMTestProcInitFinished(false);
                    MessageBox.Show("Please, reselect online data to try again!", "Bummer!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!usageData.ParseOnlineSettings())
                {
                    SOMTestProcInitFinished(false);
                    MessageBox.Show("Couldn't detect the sort criterion column from the specified sql command.\r\nMake sure the 'ORDER BY' is present and reselect the online data to try again!", "Bummer!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Online mode succeeds right away and needs no progress form.
                SOMTestProcInitFinished(true);
                return; // Nothing else to do in online mode
            }

            // Now do actual offline initialization
            // Create progress form and pass it to test proc init method
            progForm = new ProgressForm(true, false);
            // Offline mode initializes through a progress form owned by this window.
            progForm.Owner = this;
            if (!somParams.uiParams.somUsageDataSourceDb) // Data not in a database so we will load it from the data file by SOM Toolbox
                progForm.SetToMarquee();
            else // Check database conditions
            {
                if (usageData == null)
                    usageData = new Data_Mediator.DbHandler();
                usageData.SetDbSetting(ref somParams.usageParams.dbSettingOffline);
                // The offline table is reloaded only when the handler asks for a refresh. A
                // changed row count stops initialization and asks the user to reselect the data.
                if (usageData.IsRefreshNeeded)
                    usageData.Load();
                if (usageData.IsDataChanged)
                {
                    SOMTestProcInitFinished(false);
                    MessageBox.Show("The number of rows in offline analysis datatable has changed since last selected.\n\rPlease, reselect the offline analysis data.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // usageData may still be null here when the data comes from a file and no handler was
            // created earlier.
            progForm.InitTestingProc(somParams, somIf, usageData);
            progForm.Show();
        }

        /// <summary>
        /// If the SOM testing proc init has succeeded, finishes things up, else does nothing.
        /// </summary>
        /// <param name="success">Success flag</param>
        public void SOMTestProcInitFinished(bool success)
        {
            // On success, online mode disables jumping. Offline mode limits the jump target to
            // totalDataVectors and shows the sampled data at a saved checkpoint index.
            if (success)
            {
                if (somParams.uiParams.somUsageOnline)
                {
                    nudJumpToDataVector.Enabled = false;
                    btJump.Enabled = false;
                    btJump.BackColor = System.Drawing.Color.DarkGray;
                }
                else
                {
                    nudJumpToDataVector.Enabled = true;
                    nudJumpToDataVector.Maximum = somParams.usageParams.totalDataVectors;
                    btJump.Enabled = true;
                    btJump.BackColor = System.Drawing.Color.LightBlue;
                    // Check if loading from a checkpoint located elsewhere then in 1st data vector
                    if (somParams.usageParams.currentIndex >= 0)
                        PopulateSampledData(somParams.usageParams.currentIndex);
                }
                somParams.uiParams.somRunning = true;
                // elapsedTime is the displayed interval in milliseconds; 2.5 s gives 2500.
                elapsedTime = (int)(nudSampInt.Value * 1000);
            }
            else
                somParams.uiParams.somRunning = false;
            // The default overload turns the trajectory controls on when somRunning is true. A
            // pending process-all request then runs at once.
            UpdateMenuAndToolBar();
            DrawSOM(true);

            // If completion was initiated by 'process all offline data' make it actually run fast!
            if (turboBoost)
                ProcessAllData();
        }

        private void DrawSOM()
        {
            // The parameterless form always passes false.
            DrawSOM(false);
        }
    }
}
