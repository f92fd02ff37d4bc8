/*
 * Holds the state of the main window's partial class: two constants, the controls for menus,
 * toolbar, status bar, SOM control tabs and visualization area, references to secondary forms, the
 * current SOM configuration, visualizer and data handler, and flags for playback and layout. Every
 * field is private, so the parts of MainForm share them as common mutable state. The only method,
 * Dispose, releases the components container first and then hands over to the base Form, which
 * disposes the window and its child controls.
 */
namespace SOM_Analyzer
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Data_Mediator;
    using SOM_Visualizer;

/// <summary>
/// Main Form of SOM_Analyzer
/// View information about SOMs, analyse SOMs, train SOMs, manipulate SOM datatables,
/// select augmentet datatables, generate and select visualizations...
/// </summary>
public partial class MainForm : Form
{
    /// <summary>
    /// A private const visible in every part of the partial MainForm; it is fixed at compile time,
    /// so a different value means editing it here.
    /// </summary>
    private const int TurboBoostComponentsAtOneGo = 5000;
    /// <summary>
    /// Like the constant above, a fixed int shared by all parts of MainForm; nothing in this file
    /// reads it.
    /// </summary>
    private const int MinimumSomTabXSize = 50;

    /// <summary>
    /// Dispose checks this container for null before using it, so the form can be disposed even if
    /// the container was never assigned; disposing it releases the components registered in it.
    /// </summary>
    private IContainer components;
    private StatusStrip statusStrip;
    private MenuStrip mainMenu;
    private ToolStripMenuItem fileToolStripMenuItem;
    private ToolStripMenuItem helpToolStripMenuItem;
    private ToolStripMenuItem aboutToolStripMenuItem;
    private ToolStripMenuItem sOMToolStripMenuItem;
    private ToolStripMenuItem dataSelectionToolStripMenuItem;
    private ToolStripMenuItem somParamsToolStripMenuItem;
    private ToolStripMenuItem somAcceptanceToolStripMenuItem;
    private ToolStripMenuItem viewToolStripMenuItem;
    private ToolStripMenuItem openSOMConfigToolStripMenuItem;
    private ToolStripMenuItem saveSOMConfigAsToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem exitToolStripMenuItem;
    private ToolStripMenuItem statusBarToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem optionsToolStripMenuItem;
    private ToolStripMenuItem newSOMConfigToolStripMenuItem;
    private ToolStripMenuItem closeSOMConfigToolStripMenuItem;
    private ToolStripMenuItem analysisToolStripMenuItem;
    private ToolStripMenuItem similarityToolStripMenuItem;
    private ToolStripMenuItem clusterDetectionToolStripMenuItem;
    private ToolStripMenuItem correllationSearchToolStripMenuItem;
    private PictureBox picBoxVis;
    private ToolStripStatusLabel toolStripStatusLabel;
    private ToolStripMenuItem toolBarToolStripMenuItem;
    private ToolStrip toolStrip;
    private ToolStripButton newToolStripButton;
    private ToolStripButton openToolStripButton;
    private ToolStripButton saveToolStripButton;
    private ToolStripSeparator toolStripSeparator;
    private ToolStripButton helpToolStripButton;
    /// <summary>
    /// BackgroundWorker from System.ComponentModel: its DoWork handler runs on a thread-pool
    /// thread, so that handler must not touch these controls directly, while progress and
    /// completion events of a worker started on the UI thread are raised back on the UI thread.
    /// </summary>
    private BackgroundWorker backgroundWorker;
    private ToolStripMenuItem saveSOMConfigToolStripMenuItem;
    private ToolStripMenuItem somIteratorToolStripMenuItem;
    private TabControl tabSOMControl;
    private TabPage tabSOMControlMainPage;
    private TabPage tabSOMControlColorsPage;
    private ToolStripMenuItem sOMControlTabsToolStripMenuItem;
    private TabPage tabSOMControlDataPage;
    private GroupBox gbTrajectory;
    private ToolStripMenuItem sOMUsageToolStripMenuItem;
    private ColorDialog colorDialog;
    private Label lbBackgroundCol;
    private GroupBox groupBox2;
    private Label label6;
    private Label lbOpStatus;
    /// <summary>
    /// Resolves to System.Windows.Forms.Timer because neither System.Threading nor System.Timers is
    /// imported; its Tick event runs on the UI thread, so it can update controls without
    /// marshalling, but a slow Tick handler stalls the whole form.
    /// </summary>
    private Timer timer;
    private Label label2;
    private Button btStop;
    private Button btStart;
    private Label label4;
    /// <summary>
    /// NumericUpDown values are decimal and must stay within Minimum..Maximum; assigning outside
    /// that range throws ArgumentOutOfRangeException, and using a value as a count or index needs a
    /// conversion to int.
    /// </summary>
    private NumericUpDown nudTrajLen;
    private Label label3;
    private Button btPause;
    private GroupBox groupBox3;
    private Label lbTrajectoryCol;
    private Label label5;
    private NumericUpDown nudSampInt;
    private Label lbOpPointCol;
    private Label label7;
    private NumericUpDown nudJumpToDataVector;
    private Button btJump;
    /// <summary>
    /// Each item keeps its own checked state apart from the selected item, so reading the selection
    /// does not tell which visualizations are checked.
    /// </summary>
    private CheckedListBox clbVisualizations;
    private Label lbNoSom;
    private ToolStripMenuItem sOMInfoToolStripMenuItem;
    private ContextMenuStrip visContextMenuStrip;
    private ToolStripMenuItem editSelectedToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripLabel toolStripLbCfgName;
    private ToolStripLabel toolStripLbCfgNameValue;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripLabel toolStripLbTrajInfo;
    private ToolStripLabel toolStripLbTrajInfoValue;
    private ToolStripMenuItem showTrajectoryToolStripMenuItem;
    private ToolStripMenuItem showDataToolStripMenuItem;
    private GroupBox gbSampledData;
    private GroupBox gbNeuronData;
    private ToolStripMenuItem dataSelectionToolStripMenuItem1;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem trajectoryControlToolStripMenuItem;
    private ToolStripMenuItem startToolStripMenuItem;
    private ToolStripMenuItem pauseToolStripMenuItem;
    private ToolStripMenuItem stopToolStripMenuItem;
    /// <summary>
    /// Its Value must stay within Minimum..Maximum; assigning outside that range throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private ToolStripProgressBar trajProgress;
    private ToolStripMenuItem clearBMUHitsToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripMenuItem jumpToolStripMenuItem;
    private ToolStripMenuItem shortcutsToolStripMenuItem;
    private ToolStripMenuItem showAllParameterLevelsToolStripMenuItem;
    private Label lbSampTime;
    private Label label8;
    private ToolStripMenuItem processAllToolStripMenuItem;
    private ToolStripMenuItem oneStepForwardToolStripMenuItem;
    private ToolStripMenuItem oneStepBackToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripMenuItem deleteVisualizationToolStripMenuItem;
    private ToolStripMenuItem toggleMaximizeVisualizationAreaToolStripMenuItem;
    private ToolStripMenuItem showGridToolStripMenuItem;
    private ToolStripMenuItem toggleMaximizeSelectedVisualizationToolStripMenuItem;
    private ToolStripMenuItem showPaletteToolStripMenuItem;
    private ToolStripSeparator toolStripOpSeparator;
    private ToolStripMenuItem showNeuronJointsToolStripMenuItem;
    private ToolStripMenuItem labelClustersToolStripMenuItem;
    /// <summary>
    /// Paired with the two column headers below; in Details view an item's Text shows under the
    /// first header and its first subitem under the second.
    /// </summary>
    private ListView lvNeuronData;
    private ColumnHeader PrmLevelNeuron;
    private ColumnHeader NeuronValue;
    /// <summary>
    /// Same two-column layout as lvNeuronData above, with its own pair of headers.
    /// </summary>
    private ListView lvSampledData;
    private ColumnHeader PrmValueSamp;
    private ColumnHeader SampValue;
    private ToolStripMenuItem toggleDataDisplayToolStripMenuItem;
    private ToolStripMenuItem makeSOMControlTabsLargerToolStripMenuItem;
    private ToolStripMenuItem makeSOMControlTabAreaSmallerToolStripMenuItem;
    private ToolTip toolTip;
    private GroupBox groupBox1;
    private Label lbNeuronSelectorCol;
    private Label label10;
    private GroupBox groupBox4;
    private Label lbVisualizationInfoCol;
    private Label label12;
    private Label lbNeuronGridCol;
    private Label label1;
    private Label lbSliceSelectorCol;
    private Label label11;
    private Label lbSliceFrameCol;
    private Label label14;
    private Label lbClusterLabelsCol;
    private Label label13;
    private Label lbNeuronLabelsCol;
    private Label label16;
    private Label lbDataValuesCol;
    private Label label18;
    private ToolStripMenuItem showNeuronLabelsToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripMenuItem clearToolStripMenuItem;
    private ToolStripMenuItem bMUHitsToolStripMenuItem;
    private ToolStripMenuItem neuronLabelsToolStripMenuItem;
    private ToolStripMenuItem parameterLevelLabelsToolStripMenuItem;
    private ToolStripMenuItem trajectoryInformationToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator10;
    private ToolStripMenuItem findBMUToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator11;
    private ToolStripButton closeToolStripButton;
    private ToolStripMenuItem hideVisualizationToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator12;
    private ToolStripMenuItem toggleMaximizeToolStripMenuItem;
    private ToolStripMenuItem toggleShowVisualizationNamesToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem userGuideToolStripMenuItem;
    private ToolStripMenuItem aboutSOMToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator13;

    /// <summary>
    /// Secondary windows held one reference each; a field is null until assigned and still refers
    /// to the form object after that form is closed, so reuse has to allow for null or a disposed
    /// instance.
    /// </summary>
    private AboutBox aBox;
    private SOMCreationWizardForm somProcess; // som Creator
    private OptionsForm options;
    private SOMUsageForm somUsage;
    private SOMInfoBox somInfo;
    private string saveInfo;
    private ProgressForm progForm;
    private ClusterDetectionForm clusterDetect;
    private EnterLabelForm enterLabel;
    private ClusterLabelsForm clusterLabels;
    private FindBMUForm findBMU;

    private SOMParameters somParams; // holds information about the current SOM config
    /// <summary>
    /// Visualizer and the DbHandler below come from the imported SOM_Visualizer and Data_Mediator
    /// namespaces, not from SOM_Analyzer.
    /// </summary>
    private Visualizer vis;
    private DbHandler usageData;
    private Bitmap somVisBitmap; // holds a image of a SOMVisualization when the neuron markers are displayed
                                // to avoid redrawing the SOMVisualization all the time
    private int elapsedTime;
    private bool dataBeingPrepared;
    private bool[] savedCheckedVis; // used to save visualization checked status before creating a stacked visualizarion
    private byte savedVisSettings;  // used to save the checkbox settings before creating a stacked visualizarion
    private bool turboBoost;
    private int turboBoostJump; // used when stepping through data components
    private Image picBoxBackgroundImage; // holds the background image of the visualization panel
    private bool somTabResizingCursorSet; // set to true when somTab area may be resized

    /// <summary>
    /// properly dispose when deleted
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // disposing is true for an explicit Dispose call and false on the finalizer path, where
        // other managed objects may already be finalized, so the container is released only in the
        // first case.
        if (disposing && (this.components != null))
        {
            // Disposing the container disposes each component it holds, so components registered
            // in it need no separate release here.
            this.components.Dispose();
        }

        // Runs in both cases and after the container, so Form can release its window handle and
        // child controls; leaving it out would keep them alive until finalization.
        base.Dispose(disposing);
    }
} // class MainForm
} // namespace SOM_Analyzer
