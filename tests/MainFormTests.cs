/*
 * Tests the main window end to end by driving one shared MainForm through its menu handlers,
 * reading its private fields with FormDriver's reflection helpers, and checking menus, options,
 * the configuration file and the map the engine holds. MainFormFixture rewrites
 * SOM_Analyzer.config before the form starts and writes the saved text back when the class's tests
 * are done. MainFormUser answers the modal dialogs a test expects, in queue order, from a timer
 * whose ticks run inside each dialog's own message loop. Each test's Dispose closes any
 * configuration it left open, so the next test starts with New available.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Data_Mediator;
using SOM_Interface_Managed;
using SOM_Visualizer;
using Xunit;
using static SOM_Analyzer.Tests.FormDriver;

namespace SOM_Analyzer.Tests
{
    // One MainForm for the tests, started from a known SOM_Analyzer.config (restored afterwards)
    public sealed class MainFormFixture : IDisposable
    {
        /// <summary>
        /// A relative path, so it names the file in the test run's working directory; the tests
        /// expect MainForm to read and write this same file.
        /// </summary>
        public const string Config = "SOM_Analyzer.config";
        /// <summary>
        /// The file's text as found, written back unchanged by Dispose.
        /// </summary>
        public readonly string SavedConfig;
        public readonly MainForm Form;
        /// <summary>
        /// A fresh folder under the temp path for this class's data, configurations and SOM files;
        /// Dispose removes it with its contents.
        /// </summary>
        public readonly string Dir = TempDir();
        public readonly string DataFile;
        // The menus and options as the start left them
        public readonly Dictionary<string, string> StartMenus;
        /// <summary>
        /// A shallow copy taken right after start, so later assignments to the live options'
        /// fields, such as the Options tests make, leave it as it was.
        /// </summary>
        public readonly AppParameters StartOptions;

        public MainFormFixture()
        {
            // Throws if the file is missing from the working directory, and then every test of the
            // class fails.
            SavedConfig = File.ReadAllText(Config);
            // The start must see the Manual level and checkVisualizationOnClick off, as the start
            // test asserts; a file already holding those values is written back unchanged.
            File.WriteAllText(Config, SavedConfig.Replace(">SemiAutomatic<", ">Manual<")
                .Replace("<checkVisualizationOnClick>true<", "<checkVisualizationOnClick>false<"));
            // Default arguments give 3 dimensions and 60 vectors in three groups from seed 1, so
            // every map in these tests is built from the same data.
            DataFile = WriteGroupedData(Path.Combine(Dir, "train.dat"));
            Form = new MainForm();
            // Shown and pumped once so the form's load work has run before its menus are read.
            Form.Show();
            Application.DoEvents();
            // Captured before any test runs, since later tests change enabled states and texts.
            StartMenus = MainFormTests.MenuState(Form);
            StartOptions = Get<AppParameters>(Form, "appParams").ShallowCopy();
        }

        public void Dispose()
        {
            File.WriteAllText(Config, SavedConfig);
            // Drops the configuration reference directly instead of going through the Close menu,
            // so the form is disposed with no configuration attached.
            Set(Form, "somParams", null);
            Form.Dispose();
            // Recursive: removes the data file and every configuration and SOM file the tests
            // saved there.
            Directory.Delete(Dir, true);
        }
    }

    // Answers the modal dialogs that the program opens (message boxes, file dialogs) in turn, as a user
    // would; a dialog nobody expected is recorded and cancelled, so a test fails instead of hanging
    public sealed class MainFormUser : IDisposable
    {
        /// <summary>
        /// One action per expected dialog, taken in the order the dialogs appear.
        /// </summary>
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, also inside the nested loop a modal dialog
        /// runs, so it reaches a dialog while the handler that opened it is still waiting.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };
        public readonly List<string> Seen = new List<string>();

        public MainFormUser()
        {
            timer.Tick += (s, e) =>
            {
                // Each tick handles every visible modal form; an answer that does not close its
                // dialog before the next tick lets that dialog be counted again and take the next
                // answer. ToList copies the collection, which closing a dialog changes.
                foreach (Form dlg in Application.OpenForms.Cast<Form>().Where(d => d.Modal && d.Visible).ToList())
                {
                    // Message boxes keep their text in a private field; other dialogs, such as the
                    // file dialogs, are recorded by their title.
                    string text = dlg.GetType().Name == "MessageBoxForm" ? Get<string>(dlg, "msgbox_text") : dlg.Text;
                    Seen.Add(text);
                    if (answers.Count > 0)
                        answers.Dequeue()(dlg);
                    else
                    {
                        // The marker is checked by Dispose; Cancel closes the dialog so the
                        // handler returns and the test fails there instead of blocking.
                        Seen.Add("UNEXPECTED");
                        dlg.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
        }

        // A click on the message box's button
        public MainFormUser Answers(string button)
        {
            // Matched with '&' mnemonic markers removed, so "No" finds a button shown as "&No".
            answers.Enqueue(d => Button(d, button).PerformClick());
            return this;
        }

        // Types the file name into the file dialog and clicks Save or Open
        public MainFormUser Chooses(string file)
        {
            // Mono's file dialog opens in the folder it used last, which an earlier run may have removed
            Type config = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
            // When the type is absent, the dialog's starting folder is left as it is.
            if (config != null)
                config.GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetDirectoryName(file) });
            answers.Enqueue(d =>
            {
                // The dialog form's 'owner' field holds the FileDialog whose private file name box
                // is filled next.
                object dialog = Get<CommonDialog>(d, "owner");
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = file;
                (Button(d, "Save") ?? Button(d, "Open")).PerformClick();
            });
            // Returns itself so calls chain, as in Chooses(cfg).Answers("OK") for a file dialog
            // followed by a message box.
            return this;
        }

        private static Button Button(Control c, string text)
        {
            // Null when no button has that text; Chooses relies on this to fall back from Save to
            // Open.
            return c.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == text);
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            // Runs when the using block ends, so a dialog that had no queued answer fails the test
            // at that point.
            Assert.DoesNotContain("UNEXPECTED", Seen);
        }
    }

    /// <summary>
    /// xUnit builds a new instance for every test but hands each the same MainFormFixture, so all
    /// tests share one form and one data file.
    /// </summary>
    public class MainFormTests : IClassFixture<MainFormFixture>, IDisposable
    {
        private readonly MainFormFixture fx;
        private readonly MainForm f;

        public MainFormTests(MainFormFixture fx)
        {
            this.fx = fx;
            f = fx.Form;
        }

        public void Dispose()
        {
            // Closes whatever configuration the test left open, so the next test finds New enabled
            // and no map.
            if (Params != null)
                f.CloseSOMConfig();
        }

        private SOMParameters Params { get { return Get<SOMParameters>(f, "somParams"); } }
        private SOMInterface SomIf { get { return Get<SOMInterface>(f, "somIf"); } }
        private T Ctl<T>(string name) { return Get<T>(f, name); }

        /// <summary>
        /// Maps each menu and toolbar item, drop-downs included, to its Enabled flag and text, e.g.
        /// "True &amp;New", plus the Enabled flag of the tab control and the trajectory group;
        /// items sharing a name keep only the last one's entry.
        /// </summary>
        internal static Dictionary<string, string> MenuState(MainForm form)
        {
            Dictionary<string, string> state = new Dictionary<string, string>();
            foreach (ToolStrip strip in new[] { Get<ToolStrip>(form, "mainMenu"), Get<ToolStrip>(form, "toolStrip") })
                foreach (ToolStripItem item in strip.Items)
                    AddItem(state, item);
            foreach (string ctl in new[] { "tabSOMControl", "gbTrajectory" })
                state[ctl] = Get<Control>(form, ctl).Enabled.ToString();
            return state;
        }

        private static void AddItem(Dictionary<string, string> state, ToolStripItem item)
        {
            // The first space-separated token is the flag that the start test compares; the rest
            // is the text.
            state[item.Name] = item.Enabled + " " + item.Text;
            if (item is ToolStripMenuItem)
                foreach (ToolStripItem sub in ((ToolStripMenuItem)item).DropDownItems)
                    AddItem(state, sub);
        }

        // File New, then a map of the fixture's data made through the program's creation forms
        private void NewSom(int xDim, int yDim, uint seed)
        {
            CreateSOM(f, fx.DataFile, xDim, yDim, seed);
        }

        // The map as the engine holds it: every neuron's vector and the BMU of every training vector
        private unsafe string MapFacts()
        {
            SOMInterface somIf = SomIf;
            int dim = somIf.GetDataDim();
            // First fact: x size and neuron count, e.g. "6x24" for a 6 x 4 map, so a map of equal
            // width but other height differs.
            List<string> facts = new List<string> { somIf.GetXDim() + "x" + somIf.GetNeuronCount() };
            // One buffer reused for every neuron, pinned by fixed so the engine can write the
            // neuron's vector through the pointer.
            float[] v = new float[dim];
            for (int n = 0; n < somIf.GetNeuronCount(); n++)
                fixed (float* pv = v)
                {
                    somIf.GetNeuronData(n, pv);
                    // Four decimals: neurons equal at that precision give equal facts.
                    facts.Add(string.Join(" ", v.Select(x => x.ToString("0.0000"))));
                }
            // Skips the header line, which WriteGroupedData fills with the dimension; each
            // remaining line is one training vector.
            foreach (string line in File.ReadAllLines(fx.DataFile).Skip(1))
            {
                // Invariant culture matches how WriteGroupedData wrote the numbers, whatever the
                // machine's culture.
                float[] d = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                fixed (float* pd = d)
                    facts.Add("bmu " + somIf.FindBMU(pd, null, dim));
            }
            // For a 6 x 4 map of the default data: 1 size fact, 24 neuron lines and 60 BMU lines.
            return string.Join("\n", facts);
        }

        private List<string> VisNames()
        {
            // Names in display order; the assertions below show Umatrix and BMU Histogram first,
            // then one per parameter.
            return Params.uiParams.visualizations.Cast<VisItem>().Select(v => v.name).ToList();
        }

        [Fact]
        public void Start_ShowsMainWindowWithOptionsFromConfigAndNoConfigurationMenus()
        {
            Assert.True(f.Visible);
            Assert.Null(Params);
            // Both hold because the fixture rewrote the file before the start.
            Assert.Equal(AbstractionLevel.Manual, fx.StartOptions.somCreationAbstractionLevel);
            Assert.False(fx.StartOptions.checkVisualizationOnClick);
            // At start New is on but Close, Data Selection and the iterator are off, since no
            // configuration is open.
            Assert.Equal("True &New", fx.StartMenus["newSOMConfigToolStripMenuItem"]);
            Assert.Equal("False &Close", fx.StartMenus["closeSOMConfigToolStripMenuItem"]);
            Assert.Equal("False Data Selection", fx.StartMenus["dataSelectionToolStripMenuItem"]);
            Assert.Equal("False SOM Iterator", fx.StartMenus["somIteratorToolStripMenuItem"]);
            // Recomputing the menus with no configuration must give the same enabled flags that
            // the start gave.
            f.UpdateMenuAndToolBar();
            Dictionary<string, string> now = MenuState(f);
            foreach (string item in fx.StartMenus.Keys) // enabled or not (the texts follow the last configuration's options)
                Assert.True(fx.StartMenus[item].Split(' ')[0] == now[item].Split(' ')[0], item + ": " + fx.StartMenus[item] + " at start, " + now[item] + " without configuration");

            // a broken configuration file: a start with the defaults and a message, and the options saved over it
            string config = File.ReadAllText(MainFormFixture.Config);
            // An unclosed root element, so reading the file as XML fails.
            File.WriteAllText(MainFormFixture.Config, "<AppParameters>");
            try
            {
                // The answerer must run before MainForm is built, since the constructor shows the
                // message; the usings dispose the form first, then stop the answerer.
                using (BoxAnswerer boxes = new BoxAnswerer())
                using (MainForm broken = new MainForm())
                {
                    // Single also proves the start showed exactly one message box.
                    Assert.StartsWith("Could not load application configuration", boxes.Texts.Single());
                    AppParameters options = Get<AppParameters>(broken, "appParams");
                    // SemiAutomatic rather than the file's Manual shows the defaults were used.
                    Assert.Equal(AbstractionLevel.SemiAutomatic, options.somCreationAbstractionLevel);
                    AppParameters.SaveAppConfig(ref options);
                }
            }
            finally
            {
                // Puts back the fixture's Manual text for the shared form's later tests and the
                // fixture's own restore.
                File.WriteAllText(MainFormFixture.Config, config);
            }
        }

        [Fact]
        public void FileNewThenClose_OpensAndClosesAnUntitledConfiguration()
        {
            Click(f, "newSOMConfigToolStripMenuItem_Click");
            Assert.NotNull(Params);
            // A new configuration takes its creation level from the application options.
            Assert.Equal(Get<AppParameters>(f, "appParams").somCreationAbstractionLevel, Params.appParams.somCreationAbstractionLevel);
            Assert.Equal("Untitled", Ctl<ToolStripItem>("toolStripLbCfgNameValue").Text);
            Assert.False(Ctl<ToolStripItem>("newSOMConfigToolStripMenuItem").Enabled);
            Assert.True(Ctl<ToolStripItem>("closeSOMConfigToolStripMenuItem").Enabled);
            // Save stays off until the configuration has a file; Save As gives it one.
            Assert.False(Ctl<ToolStripItem>("saveSOMConfigToolStripMenuItem").Enabled);
            Assert.True(Ctl<ToolStripItem>("saveSOMConfigAsToolStripMenuItem").Enabled);

            // Cancel on the save prompt leaves the configuration open.
            using (MainFormUser u = new MainFormUser().Answers("Cancel"))
                Click(f, "closeSOMConfigToolStripMenuItem_Click");
            Assert.NotNull(Params);

            using (MainFormUser u = new MainFormUser().Answers("No"))
            {
                Click(f, "closeSOMConfigToolStripMenuItem_Click");
                // Exactly one dialog: answering No closes without any file dialog.
                Assert.Equal(new[] { "Save SOM configuration before closing?" }, u.Seen);
            }
            Assert.Null(Params);
            Assert.Equal("N/A", Ctl<ToolStripItem>("toolStripLbCfgNameValue").Text);
            Assert.True(Ctl<ToolStripItem>("newSOMConfigToolStripMenuItem").Enabled);
        }

        [Fact]
        public void SaveAsThenOpen_GivesBackTheSameMapAndSettings()
        {
            string cfg = Path.Combine(fx.Dir, "map.cfg");
            // Seed 11 fixes the map, so MapFacts after reopening can be compared exactly.
            NewSom(6, 4, 11);
            // Edits the third visualization's name, the first parameter's label, so the saved
            // labels differ from the defaults.
            f.EnterLabelFinished(2, "Temperature");
            string map = MapFacts();
            using (MainFormUser u = new MainFormUser().Chooses(cfg))
                Click(f, "saveSOMConfigAsToolStripMenuItem_Click");
            Assert.True(File.Exists(cfg));
            // Save As writes the map beside the configuration under the same base name.
            Assert.True(File.Exists(Path.Combine(fx.Dir, "map.som")));
            Assert.True(Ctl<ToolStripItem>("saveSOMConfigToolStripMenuItem").Enabled);

            // A change after saving, kept by answering Yes to the prompt on closing (saved to the same file)
            f.EnterNeuronLabelFinished(5, "edge");
            List<string> names = VisNames();
            // Only Yes is queued: saving must go to map.cfg without a file dialog, which would be
            // counted as unexpected.
            using (MainFormUser u = new MainFormUser().Answers("Yes"))
                Click(f, "closeSOMConfigToolStripMenuItem_Click");
            Assert.Null(Params);

            // Another map in the engine in between
            NewSom(3, 2, 5);
            // The engine now holds a different map, so equal facts after Open can come only from
            // map.som.
            Assert.NotEqual(map, MapFacts());
            using (MainFormUser u = new MainFormUser().Answers("No"))
                Click(f, "closeSOMConfigToolStripMenuItem_Click");

            using (MainFormUser u = new MainFormUser().Chooses(cfg))
                Click(f, "openSOMConfigToolStripMenuItem_Click");
            Assert.Equal(cfg, Params.uiParams.saveFile);
            Assert.Equal(6, Params.initParams.xDim);
            Assert.Equal(map, MapFacts());
            Assert.Equal(names, VisNames());
            // The neuron label added after Save As was kept by the Yes on closing.
            Assert.Equal("edge", Params.uiParams.neuronLabels[5]);
            Assert.Equal(AbstractionLevel.Manual, Params.appParams.somCreationAbstractionLevel);
            Assert.Equal(names.Count, Ctl<CheckedListBox>("clbVisualizations").Items.Count);
            Assert.True(Ctl<ToolStripItem>("sOMInfoToolStripMenuItem").Enabled);
            Assert.True(Ctl<Control>("tabSOMControl").Enabled);
            // Open stays disabled while a configuration is open.
            Assert.False(Ctl<ToolStripItem>("openSOMConfigToolStripMenuItem").Enabled);
        }

        [Fact]
        public void Open_WithoutTheSomFile_OpensTheConfigurationWithoutAMap()
        {
            string cfg = Path.Combine(fx.Dir, "lost.cfg");
            NewSom(4, 3, 3);
            // Setting the file directly lets plain Save write lost.cfg and lost.som with no file
            // dialog.
            Params.uiParams.saveFile = cfg;
            Click(f, "saveSOMConfigToolStripMenuItem_Click");
            // The saved configuration now names a SOM file that is gone.
            File.Delete(Path.Combine(fx.Dir, "lost.som"));
            using (MainFormUser u = new MainFormUser().Answers("No"))
                Click(f, "closeSOMConfigToolStripMenuItem_Click");

            // Two dialogs in turn: the file dialog, then a message box answered OK.
            using (MainFormUser u = new MainFormUser().Chooses(cfg).Answers("OK"))
            {
                Click(f, "openSOMConfigToolStripMenuItem_Click");
                // Exactly those two, so opening raised no further prompt.
                Assert.Equal(2, u.Seen.Count);
            }
            // -1 marks a configuration without a map, and the items that need one stay off.
            Assert.Equal(-1, Params.iterParams.somSourceIndex);
            Assert.False(Ctl<ToolStripItem>("sOMInfoToolStripMenuItem").Enabled);
            Assert.False(Ctl<ToolStripItem>("clearToolStripMenuItem").Enabled);

            // a configuration whose SOM could not be saved (a folder in the SOM file's place) opens without a map too
            string unsaved = Path.Combine(fx.Dir, "unsaved.cfg");
            // A directory named like the SOM file makes writing unsaved.som fail.
            Directory.CreateDirectory(Path.Combine(fx.Dir, "unsaved.som"));
            NewSom(4, 3, 3);
            Params.uiParams.saveFile = unsaved;
            // The failed SOM write shows one message box; the configuration itself is still
            // written, since the Open below finds it.
            using (MainFormUser u = new MainFormUser().Answers("OK"))
                Click(f, "saveSOMConfigToolStripMenuItem_Click");
            using (MainFormUser u = new MainFormUser().Answers("No"))
                Click(f, "closeSOMConfigToolStripMenuItem_Click");
            using (MainFormUser u = new MainFormUser().Chooses(unsaved))
                Click(f, "openSOMConfigToolStripMenuItem_Click");
            // The reopened configuration names no SOM file and holds no map.
            Assert.Equal("", Params.uiParams.saveSOMFile);
            Assert.Equal(-1, Params.iterParams.somSourceIndex);
            Assert.False(Ctl<ToolStripItem>("sOMInfoToolStripMenuItem").Enabled);
        }

        [Fact]
        public void Exit_AsksToSaveAndCancelKeepsTheProgram()
        {
            Click(f, "newSOMConfigToolStripMenuItem_Click");
            using (MainFormUser u = new MainFormUser().Answers("Cancel"))
            {
                // Closing the window directly raises the exiting prompt, not the closing one.
                f.Close();
                Application.DoEvents();
                Assert.Equal(new[] { "Save SOM configuration before exiting?" }, u.Seen);
            }
            // Cancel keeps the shared form and its configuration, which the test's Dispose then
            // closes.
            Assert.True(f.Visible);
            Assert.NotNull(Params);

            // Exit from the menu of another start: No to closing the configuration, then the program ends
            MainForm g = new MainForm();
            // A second form, so the exit path can end it without touching the shared one.
            g.Show();
            Click(g, "newSOMConfigToolStripMenuItem_Click");
            using (MainFormUser u = new MainFormUser().Answers("No"))
            {
                Click(g, "exitToolStripMenuItem_Click");
                Assert.Equal(new[] { "Save SOM configuration before closing?" }, u.Seen);
            }
            // Either outcome counts as this form's program having ended.
            Assert.True(g.IsDisposed || !g.Visible);
        }

        [Fact]
        public void Options_SaveToConfigIsReadAtTheNextStart()
        {
            try
            {
                Click(f, "optionsToolStripMenuItem_Click");
                OptionsForm options = Get<OptionsForm>(f, "options");
                // Manual, as the fixture's rewritten file set it.
                Assert.True(Get<RadioButton>(options, "rbManual").Checked);
                Get<RadioButton>(options, "rbFullAuto").PerformClick();
                using (MainFormUser u = new MainFormUser().Answers("OK"))
                    Click(options, "btSave_Click");
                Assert.Equal(AbstractionLevel.FullyAutomatic, Get<AppParameters>(f, "appParams").somCreationAbstractionLevel);
                // The iterator menu's text follows the creation level.
                Assert.Equal("Start Creating SOM", Ctl<ToolStripItem>("somIteratorToolStripMenuItem").Text);
                Assert.Contains("<somCreationAbstractionLevel>FullyAutomatic<", File.ReadAllText(MainFormFixture.Config));

                // A fresh start reads the file just saved.
                using (MainForm g = new MainForm())
                {
                    Assert.Equal(AbstractionLevel.FullyAutomatic, Get<AppParameters>(g, "appParams").somCreationAbstractionLevel);
                    // The option saved alongside keeps the fixture's false.
                    Assert.False(Get<AppParameters>(g, "appParams").checkVisualizationOnClick);
                    // At FullyAutomatic the SOM parameters menu is not offered.
                    Assert.False(Get<ToolStripItem>(g, "somParamsToolStripMenuItem").Available);
                }
            }
            finally
            {
                // Restores both the file and the shared form's level to Manual for the tests that
                // follow.
                File.WriteAllText(MainFormFixture.Config, File.ReadAllText(MainFormFixture.Config).Replace(">FullyAutomatic<", ">Manual<"));
                Get<AppParameters>(f, "appParams").somCreationAbstractionLevel = AbstractionLevel.Manual;
            }
        }

        [Fact]
        public void Options_OkForTheActiveConfigurationLeavesTheApplicationOptions()
        {
            Click(f, "newSOMConfigToolStripMenuItem_Click");
            // Captured to show below that OK leaves the file untouched.
            string config = File.ReadAllText(MainFormFixture.Config);
            Click(f, "optionsToolStripMenuItem_Click");
            OptionsForm options = Get<OptionsForm>(f, "options");
            // Index 1: with a configuration open the dialog edits that configuration's options, as
            // the assertions below show.
            Assert.Equal(1, Get<ComboBox>(options, "cbOptionsInEdit").SelectedIndex);
            Get<RadioButton>(options, "rbSemiAuto").PerformClick();
            Click(options, "btOk_Click");
            Assert.Equal(AbstractionLevel.SemiAutomatic, Params.appParams.somCreationAbstractionLevel);
            Assert.Equal(AbstractionLevel.Manual, Get<AppParameters>(f, "appParams").somCreationAbstractionLevel);
            Assert.Equal("How Is the SOM Created?", Ctl<ToolStripItem>("somAcceptanceToolStripMenuItem").Text);
            // OK writes nothing to the file; only Save in the other test does.
            Assert.Equal(config, File.ReadAllText(MainFormFixture.Config));
        }

        [Fact]
        public void SomInfo_ShowsTheMapsFacts()
        {
            NewSom(6, 4, 0);   // the engine picks the seed that the iteration records
            Click(f, "sOMInfoToolStripMenuItem_Click");
            SOMInfoBox info = Get<SOMInfoBox>(f, "somInfo");
            Assert.True(info.Visible);
            string text = Get<TextBox>(info, "tbInfo").Text;
            // The results of the single iteration, index 0, which the map was made from.
            IteratorResults ir = (IteratorResults)Params.iterResAl[0];
            Assert.Contains("Map size: 6 x 4", text);
            Assert.Contains("Data dimension: 3", text);
            Assert.Contains("Training data: file " + fx.DataFile, text);
            Assert.Contains("Training sets: 1", text);
            // "1 of 1" because CreateSOM sets a single iteration.
            Assert.Contains("Created from iteration: 1 of 1", text);
            Assert.Contains("Training QE: " + ir.traQE, text);
            // the values the map was made with, as the iteration recorded them
            Assert.NotEqual(0u, ir.randSeed);
            Assert.Contains("Random seed: " + ir.randSeed, text);
            Assert.Contains("Neighborhood function: " + ir.neighFunc, text);
            Assert.Contains("Preprocessing method: " + ir.prepMeth, text);
            Click(info, "btOk_Click");
            Assert.False(info.Visible);
        }

        [Fact]
        public void About_ShowsOneAboutBox()
        {
            // Two ways in, one after the other; after both exactly one About box must be open.
            Click(f, "helpToolStripButton_Click");
            Click(f, "aboutToolStripMenuItem_Click");
            AboutBox[] boxes = Application.OpenForms.OfType<AboutBox>().ToArray();
            Assert.Single(boxes);
            Click(boxes[0], "btOk_Click");
            Assert.Empty(Application.OpenForms.OfType<AboutBox>());
        }

        [Fact]
        public void ClearMenu_ClearsWhatItNames()
        {
            NewSom(6, 4, 9);
            // Taken once: the clear handlers must change these same objects.
            Visualizer vis = Get<Visualizer>(f, "vis");
            SOMParameters p = Params;
            Assert.True(Ctl<ToolStripItem>("clearToolStripMenuItem").Enabled);

            // One hit on neuron 3 gives a histogram sum of 1.
            vis.AddBmuHit(3);
            using (MainFormUser u = new MainFormUser().Answers("No"))
                Click(f, "bMUHitsToolStripMenuItem_Click");
            Assert.Equal(1, vis.bmuHistogram.Sum());
            using (MainFormUser u = new MainFormUser().Answers("Yes"))
                Click(f, "bMUHitsToolStripMenuItem_Click");
            Assert.Equal(0, vis.bmuHistogram.Sum());

            f.EnterNeuronLabelFinished(1, "a");
            using (MainFormUser u = new MainFormUser().Answers("Yes"))
                Click(f, "neuronLabelsToolStripMenuItem_Click");
            // Clearing neuron labels leaves null, not an empty list.
            Assert.Null(p.uiParams.neuronLabels);

            // Index 3 is the fourth visualization, the second parameter, whose default name P2
            // returns after the clear.
            f.EnterLabelFinished(3, "Pressure");
            using (MainFormUser u = new MainFormUser().Answers("Yes"))
                Click(f, "parameterLevelLabelsToolStripMenuItem_Click");
            Assert.False(p.uiParams.isPrmLevLabelEdited);
            Assert.Equal(new[] { "Umatrix", "BMU Histogram", "P1", "P2", "P3" }, VisNames());
            Assert.Equal("P2", Ctl<CheckedListBox>("clbVisualizations").Items[3]);

            // Two trajectory points with the second current and trajStopped false, so the clear
            // has state to reset.
            p.usageParams.InsertTrajPoint(2);
            p.usageParams.InsertTrajPoint(4);
            p.usageParams.currentIndex = 1;
            p.uiParams.trajStopped = false;
            using (MainFormUser u = new MainFormUser().Answers("Yes"))
                Click(f, "trajectoryInformationToolStripMenuItem_Click");
            Assert.Empty(p.usageParams.trajPoints);
            Assert.Equal(-1, p.usageParams.currentIndex);
            Assert.True(p.uiParams.trajStopped);
        }

        [Fact]
        public void ClearSOM_KeepsEditedLabelsToRestoreOnTheNextMap()
        {
            NewSom(6, 4, 9);
            f.EnterLabelFinished(2, "Temperature");
            // Called directly, with no prompt: the map and its views go, the edited labels stay.
            f.ClearSOM();
            SOMParameters p = Params;
            Assert.Equal(-1, p.iterParams.somSourceIndex);
            Assert.Empty(p.uiParams.visualizations);
            Assert.Null(Get<Visualizer>(f, "vis"));
            // The edited label stays beside the defaults of the other two parameters.
            Assert.Equal(new[] { "Temperature", "P2", "P3" }, p.uiParams.prmLevelLabels.Cast<string>());
            Assert.False(Ctl<ToolStripItem>("sOMInfoToolStripMenuItem").Enabled);
            Assert.False(Ctl<ToolStripItem>("clearToolStripMenuItem").Enabled);
            Assert.False(Ctl<Control>("tabSOMControl").Enabled);

            // Pretends iteration 0 produced the next map, so SOMCreationFinished finds a source to
            // build from.
            p.iterParams.somSourceIndex = 0;
            using (MainFormUser u = new MainFormUser().Answers("Yes"))
            {
                // Called as the creation forms would on finishing; with edited labels kept, it
                // asks whether to restore them.
                f.SOMCreationFinished();
                Assert.Equal(new[] { "Do you want to restore the previous parameter level labels?" }, u.Seen);
            }
            // Yes puts Temperature back as the third visualization.
            Assert.Equal("Temperature", VisNames()[2]);
        }

        /// <summary>
        /// Only the status bar is listed; another toggle needs its menu item and control names.
        /// </summary>
        [Theory]
        [InlineData("statusBarToolStripMenuItem", "statusStrip")]
        public void ViewToggles_HideAndShowTheirBarAndResizeTheMapArea(string menu, string bar)
        {
            ToolStripMenuItem item = Ctl<ToolStripMenuItem>(menu);
            Control picBox = Ctl<Control>("picBoxVis");
            // Measured as width times height, so the test holds whichever side gains the bar's
            // space.
            int shown = picBox.Width * picBox.Height;
            // PerformClick goes through the item as a user's click does; DoEvents lets the new
            // layout apply before measuring.
            item.PerformClick();
            Application.DoEvents();
            int hidden = picBox.Width * picBox.Height;
            Assert.False(item.Checked);
            Assert.False(Ctl<Control>(bar).Visible);
            Assert.True(hidden > shown);
            item.PerformClick();
            Application.DoEvents();
            Assert.True(item.Checked);
            Assert.True(Ctl<Control>(bar).Visible);
            // Showing the bar again takes space back from the map.
            Assert.True(picBox.Width * picBox.Height < hidden);
        }
    }
}
