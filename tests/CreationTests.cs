/*
 * Drives the main window and its SOM creation wizard and creation form the way a user would, at
 * each abstraction level, and checks what lands in the window's somParams. The FormDriver helpers
 * do the work: Get fetches a control or field by name, Click runs a named handler, SelectFiles
 * fills in the data files, and WaitFor polls until the background creation finishes. One
 * CreationFixture per class holds a single shown MainForm and two generated data files, so every
 * test starts with NewConfig and ends in Dispose, which closes the configuration again. Message
 * boxes are answered and recorded by a BoxAnswerer, and most tests assert that none appeared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Data_Mediator;
using Xunit;
using static SOM_Analyzer.Tests.FormDriver;

namespace SOM_Analyzer.Tests
{
    // One main window for all the SOM creation tests (the splash shows once)
    public class CreationFixture
    {
        /// <summary>
        /// Shown once and shared by every test in the class; each test reuses it through NewConfig
        /// instead of opening a new window.
        /// </summary>
        public MainForm Main;
        /// <summary>
        /// Paths of the training and acceptance data files that WriteGroupedData returns, written
        /// once into a temporary folder.
        /// </summary>
        public string Tra, Acc;

        public CreationFixture()
        {
            Main = new MainForm();
            Main.Show();
            string dir = TempDir();
            Tra = WriteGroupedData(Path.Combine(dir, "tra.dat"), 3, 20, 1);
            Acc = WriteGroupedData(Path.Combine(dir, "acc.dat"), 3, 10, 2);
        }
    }

    // SOM creation from .dat files at each abstraction level, and the iterator and acceptance rules under it
    public class CreationTests : IClassFixture<CreationFixture>, IDisposable
    {
        private readonly CreationFixture fx;
        private readonly MainForm main;
        // The message boxes met, each answered the way a user goes on (Yes / OK), and their texts
        private readonly BoxAnswerer answerer = new BoxAnswerer();
        /// <summary>
        /// A short name for the answerer's record, used in assertions and in failure messages.
        /// </summary>
        private List<string> boxes { get { return answerer.Texts; } }

        public CreationTests(CreationFixture fx)
        {
            this.fx = fx;
            main = fx.Main;
        }

        /// <summary>
        /// xUnit builds a new test class instance for each test and disposes it afterwards, so this
        /// runs after every test. It closes the configuration so the shared window is free for the
        /// next File -&gt; New, and DoEvents lets the window handle the messages that closing it
        /// queued.
        /// </summary>
        public void Dispose()
        {
            answerer.Dispose();
            main.CloseSOMConfig();
            Application.DoEvents();
        }

        /// <summary>
        /// Read through each time rather than kept in a field, so it always reflects the object
        /// main holds at that moment.
        /// </summary>
        private SOMParameters Params { get { return Get<SOMParameters>(main, "somParams"); } }

        // File -> New at the given abstraction level (Options)
        private SOMCreationWizardForm NewConfig(AbstractionLevel level)
        {
            // The level is written into appParams before the menu click, so the new configuration
            // is opened at that level.
            Get<AppParameters>(main, "appParams").somCreationAbstractionLevel = level;
            Click(main, "newSOMConfigToolStripMenuItem_Click");
            return Get<SOMCreationWizardForm>(main, "somProcess");
        }

        private static SOMCreationForm CreationForm(SOMCreationWizardForm wiz)
        {
            return Get<SOMCreationForm>(wiz, "somCreationForm");
        }

        private static string Page(SOMCreationWizardForm wiz)
        {
            return Get<TabControl>(wiz, "tabWizard").SelectedTab.Text;
        }

        private void AssertSOMShown(int dim)
        {
            // The wait ends only when a map has been chosen as the source and the visualization
            // list has 2 + dim entries, which is 5 for the three-column test data. On a timeout,
            // the message lists every box seen and each iteration's errors, neighbourhood,
            // preprocessing and map size.
            Assert.True(WaitFor(() => Params.iterParams.somSourceIndex >= 0 &&
                Get<CheckedListBox>(main, "clbVisualizations").Items.Count == 2 + dim, 60000), string.Join(" / ", boxes) + string.Join(" ; ", Params.iterResAl.Cast<IteratorResults>().Select(ir => ir.traQE + " " + ir.traTE + " " + ir.accQE + " " + ir.accTE + " " + ir.neighFunc + ir.prepMeth + ir.mapX + "x" + ir.mapY)));
            Assert.True(Get<TabControl>(main, "tabSOMControl").Enabled);
            // The x size the engine reports must equal the one in initParams, which ties the map
            // that is shown to the chosen parameters.
            Assert.Equal(Params.initParams.xDim, Get<SOM_Interface_Managed.SOMInterface>(main, "somIf").GetXDim());
        }

        // The measure the wizard keeps the best map by: the smallest traQE*traTE+accQE*accTE without zero parts
        private int BestIteration()
        {
            int best = -1;
            double min = double.MaxValue;
            for (int k = 0; k < Params.iterResAl.Count; k++)
            {
                IteratorResults ir = (IteratorResults)Params.iterResAl[k];
                double m = ir.traQE * ir.traTE + ir.accQE * ir.accTE;
                if (ir.traQE != 0 && ir.traTE != 0 && ir.accQE != 0 && ir.accTE != 0 && m < min) { min = m; best = k; }
            }
            return best;
        }

        // A short run that gives the same maps each time: fewer iterations, a fixed seed and start size
        private void Repeatable(int iterations)
        {
            // These overwrite what the wizard or form chose, so they must be set after its pages
            // and before Start.
            Params.iterParams.nofIterations = iterations;
            Params.initParams.randomSeed = 1;
            Params.initParams.yDimStart = 3;
        }

        [Fact]
        public void FullyAutomatic_WizardCreatesBestSOMAndShowsIt()
        {
            SOMCreationWizardForm wiz = NewConfig(AbstractionLevel.FullyAutomatic);
            Assert.Equal("Introduction", Page(wiz));
            Click(wiz, "btNext_Click");
            Assert.Equal("What Data Will Be Used?", Page(wiz));
            Click(wiz, "btSelectData_Click");
            SelectFiles(CreationForm(wiz), fx.Tra, fx.Acc);
            // Back from data selection the wizard chooses everything itself
            Assert.Equal("Ready to Start", Page(wiz));
            // Fully automatic fills in the iteration count and the acceptance settings itself;
            // these asserts check those defaults before Repeatable cuts the run down to 6.
            Assert.Equal(AcceptanceLevel.Acceptance, Params.uiParams.accLevel);
            Assert.Equal(100, Params.iterParams.nofIterations);
            Assert.True(Params.acceptParams.selectBest && Params.iterParams.mutatePrepMethodOnly);
            Repeatable(6);
            Click(wiz, "btStartCreatingSOM_Click");
            AssertSOMShown(3);
            Assert.Equal(6, Params.iterResAl.Count);
            // The wizard's own choice is checked against the measure recomputed here from the
            // stored results.
            Assert.Equal(BestIteration(), Params.iterParams.somSourceIndex);
            Assert.Equal("Finished!", Page(wiz));
            Assert.Empty(boxes);
        }

        [Fact]
        public void SemiAutomatic_WizardPagesCreateSOM()
        {
            SOMCreationWizardForm wiz = NewConfig(AbstractionLevel.SemiAutomatic);
            Click(wiz, "btNext_Click");
            // Next stays disabled until data has been chosen.
            Assert.False(Get<Button>(wiz, "btNext").Enabled);   // no data yet
            Click(wiz, "btSelectData_Click");
            SelectFiles(CreationForm(wiz), fx.Tra, fx.Acc);
            Assert.Equal("What Is the Purpose of SOM?", Page(wiz));
            Get<RadioButton>(wiz, "rbClassificationRough").Checked = true;
            Get<RadioButton>(wiz, "rbGeneralizationPreferred").Checked = true;
            Click(wiz, "btNext_Click");
            // Choosing rough classification with generalization preferred makes two training sets
            // and sets the map size mutation to 18.
            Assert.Equal(2, Params.trainSetAl.Count);
            Assert.Equal(18, Params.iterParams.mutateMapX);
            Get<RadioButton>(wiz, "rbCreationFast").Checked = true;
            Click(wiz, "btNext_Click");
            Assert.Equal("Ready to Start", Page(wiz));
            // Fast creation is what sets 50 iterations here.
            Assert.Equal(50, Params.iterParams.nofIterations);
            Repeatable(4);
            Click(wiz, "btStartCreatingSOM_Click");
            AssertSOMShown(3);
            Assert.Equal(BestIteration(), Params.iterParams.somSourceIndex);
            Assert.Empty(boxes);
        }

        // Manual: Cancel closes the creation form and SOM > Data Selection opens it anew; its tabs in order;
        // Detect calls the wizard's pages back
        [Fact]
        public void Manual_TabsWithDetectThenCreateFromChosenIteration()
        {
            SOMCreationWizardForm wiz = NewConfig(AbstractionLevel.Manual);
            SOMCreationForm first = CreationForm(wiz);
            Click(first, "btCancel_Click");
            Assert.False(first.Visible);
            // After Cancel, the menu opens a new creation form rather than showing the old one
            // again, as the NotSame check confirms.
            Click(main, "initializationToolStripMenuItem_Click");
            wiz = Get<SOMCreationWizardForm>(main, "somProcess");
            SOMCreationForm cf = CreationForm(wiz);
            Assert.NotSame(first, cf);
            TabControl tabs = Get<TabControl>(cf, "tabSOMProcess");
            Assert.True(cf.Visible);
            Assert.False(wiz.Visible);
            SelectFiles(cf, fx.Tra, fx.Acc);
            // Choosing readable files moves the form on to its second tab by itself.
            Assert.Equal(1, tabs.SelectedIndex);
            Click(cf, "btDetectSOMParams_Click");
            Assert.True(wiz.Visible);
            // the wizard's own close button goes back to the creation form, as Cancel does
            wiz.Close();
            Application.DoEvents();
            // Closing the wizard window only hides it, because the same wizard is opened again by
            // the next Detect.
            Assert.True(cf.Visible && !wiz.Visible && !wiz.IsDisposed);
            Click(cf, "btDetectSOMParams_Click");
            Assert.True(wiz.Visible);
            Assert.Equal("What Is the Purpose of SOM?", Page(wiz));
            Get<RadioButton>(wiz, "rbClassificationRough").Checked = true;
            Get<RadioButton>(wiz, "rbGeneralizationNotPreferred").Checked = true;
            Click(wiz, "btNext_Click");
            Assert.True(cf.Visible && !wiz.Visible);
            // With generalization not preferred, the wizard leaves one training set, against the
            // two in the semi-automatic test.
            Assert.Single(Params.trainSetAl);
            Click(cf, "btProceed_Click");
            Assert.Equal(2, tabs.SelectedIndex);
            Click(cf, "btDetectAccCrit_Click");
            Assert.Equal("How Is the SOM Created?", Page(wiz));
            Get<RadioButton>(wiz, "rbCreationFast").Checked = true;
            Click(wiz, "btNext_Click");
            // The fast choice from the wizard shows up in the form's iteration count, and the test
            // then lowers it to 4.
            Assert.Equal(50m, Get<NumericUpDown>(cf, "nudNofIterations").Value);
            Get<NumericUpDown>(cf, "nudNofIterations").Value = 4;
            Click(cf, "btProceed_Click");
            Assert.Equal(3, tabs.SelectedIndex);
            Assert.Equal("Execute", Get<Button>(cf, "btProceed").Text);
            Click(cf, "btProceed_Click");
            // Proceed is disabled while the iterator runs, so waiting for it to be enabled again
            // and for four results marks the end of the run.
            Assert.True(WaitFor(() => Params.iterResAl.Count == 4 && Get<Button>(cf, "btProceed").Enabled));
            Assert.Equal(-1, Params.iterParams.somSourceIndex);   // manual: the user chooses
            // The chosen row of the results table (Mono's DataGrid keeps its first row current)
            DataGrid grid = Get<DataGrid>(cf, "dataGrid");
            // The grid's first column holds a 1-based iteration number; subtracting 1 gives the
            // index into iterResAl.
            int chosen = (int)grid[grid.CurrentRowIndex, 0] - 1;
            Click(cf, "btCreateSOMFromSelected_Click");
            Assert.True(WaitFor(() => Get<Button>(cf, "btFinished").Visible));
            Assert.Equal(chosen, Params.iterParams.somSourceIndex);
            // The map built from the chosen row must take that row's x size.
            Assert.Equal(((IteratorResults)Params.iterResAl[chosen]).mapX, Params.initParams.xDim);
            Click(cf, "btFinished_Click");
            AssertSOMShown(3);
            // The confirmation for creating from the chosen row is the only box, answered Yes.
            Assert.Equal(new[] { "Are you sure you want to create SOM from the selected row?" }, boxes);
        }

        // Manual settings up to the iterator tab: one training set, the given mutations, 8 iterations
        private SOMCreationForm ManualToIterator(bool prepOnly, PrepMethod prep, bool neighPrep, bool seed, bool mapSize = true)
        {
            // The start map is 4 by 3 and the mutation end size 12 by 11; the iterator test
            // derives its expected x sizes from these numbers.
            SOMCreationForm cf = CreationForm(NewConfig(AbstractionLevel.Manual));
            SelectFiles(cf, fx.Tra, fx.Acc);
            Get<RadioButton>(cf, "rbSetSOMParamsManually").Checked = true;
            Get<NumericUpDown>(cf, "nudSOMX").Value = 4;
            Get<NumericUpDown>(cf, "nudSOMY").Value = 3;
            Get<ComboBox>(cf, "cbNeighFunc").SelectedIndex = (int)NeighborhoodFunc.Gaussian;
            Get<ComboBox>(cf, "cbPrepMethod").SelectedIndex = (int)prep;
            Get<NumericUpDown>(cf, "nudNeighStart").Value = 3;
            Click(cf, "btAddNewTrainSet_Click");
            Click(cf, "btProceed_Click");
            Get<RadioButton>(cf, "rbSetAccCritManually").Checked = true;
            Get<CheckBox>(cf, "cbRandSeedIt").Checked = seed;
            // One flag switches both neighbourhood and preprocessing mutation, so the cases either
            // cycle both or neither.
            Get<CheckBox>(cf, "cbNeighFuncIt").Checked = neighPrep;
            Get<CheckBox>(cf, "cbPrepMethIt").Checked = neighPrep;
            Get<CheckBox>(cf, "cbPrepMethOnlyIt").Checked = prepOnly;
            Get<CheckBox>(cf, "cbMapSizeIt").Checked = mapSize;
            Get<NumericUpDown>(cf, "nudMutateMapSizeX").Value = 12;
            Get<NumericUpDown>(cf, "nudMutateMapSizeY").Value = 11;
            Get<NumericUpDown>(cf, "nudNofIterations").Value = 8;
            Click(cf, "btProceed_Click");
            // Three Proceed clicks must have brought the form to acceptance level, which is the
            // precondition for Execute.
            Assert.Equal(AcceptanceLevel.Acceptance, Params.uiParams.accLevel);
            return cf;
        }

        private void Execute(SOMCreationForm cf, int iterations)
        {
            // On the iterator tab Proceed runs the iterator, and the wait ends when the given
            // number of results exists and the button is enabled again.
            Click(cf, "btProceed_Click");
            Assert.True(WaitFor(() => Params.iterResAl.Count == iterations && Get<Button>(cf, "btProceed").Enabled), string.Join(" / ", boxes));
        }

        // The iterator goes through neighbourhood x preprocessing; after each full cycle a new seed and a larger map
        [Theory]
        [InlineData(true, PrepMethod.Variance, true, true, "GV GR BV BR GV GR BV BR", 4)]
        [InlineData(false, PrepMethod.None, true, true, "GN GV GR BN BV BR GN GV", 6)]
        [InlineData(false, PrepMethod.Variance, false, true, "GV GV GV GV GV GV GV GV", 1)]
        [InlineData(false, PrepMethod.Variance, false, false, "GV GV GV GV GV GV GV GV", 1)]
        public void Iterator_MutatesPrepNeighbourhoodThenSeedAndMapSize(bool prepOnly, PrepMethod prep, bool neighPrep, bool seed, string cycle, int cycleLength)
        {
            // Each label is the first letters of the neighbourhood and preprocessing enum names.
            // With prepOnly and Variance, preprocessing alternates V R under each neighbourhood, a
            // cycle of 4. Without prepOnly and starting from None, it runs N V R, a cycle of 6.
            // With no mutation, every iteration is its own cycle.
            Execute(ManualToIterator(prepOnly, prep, neighPrep, seed), 8);
            var its = Params.iterResAl.Cast<IteratorResults>().ToList();
            Assert.Equal(cycle, string.Join(" ", its.Select(ir => ir.neighFunc.ToString().Substring(0, 1) + ir.prepMeth.ToString().Substring(0, 1))));
            for (int k = 1; k < its.Count; k++)
            {
                int cycleStart = k - k % cycleLength;
                // The seed changes only on an iteration that starts a cycle, and only when seed
                // mutation is on. With a cycle length of 1 and seed on, it changes every time;
                // with seed off, never.
                Assert.Equal(seed && cycleStart == k, its[k].randSeed != its[k - 1].randSeed);
                // the map grows from the start size to the end size, by the index of the iteration that starts the cycle
                Assert.Equal((int)Math.Round(4 + (12 - 4) * cycleStart / 7.0), its[k].mapX);
            }
        }

        [Fact]
        public void Iterator_WithNothingToMutateRunsOnceAndCreatesTheSOM()
        {
            SOMCreationForm cf = ManualToIterator(false, PrepMethod.Variance, false, false, false);
            // 3000000000 is larger than int.MaxValue (2147483647), so reading it back as
            // 3000000000u checks that the seed is kept as an unsigned value.
            Get<TextBox>(cf, "tbRandSeed").Text = "3000000000";   // above the largest int
            Execute(cf, 1);
            Assert.Equal(3000000000u, ((IteratorResults)Params.iterResAl[0]).randSeed);
            Assert.True(WaitFor(() => Get<Button>(cf, "btFinished").Visible));
            // With a single result, the iterator chooses it as the source by itself, without a
            // user pick.
            Assert.Equal(0, Params.iterParams.somSourceIndex);
            Assert.Contains("the iterator will only execute one iteration", boxes.Single());
        }

        // Training values and a seed that are not numbers are refused with a message, and nothing is changed
        [Theory]
        [InlineData("tbTrainLength", "", "btAddNewTrainSet_Click", "Training Parameters: ")]
        [InlineData("tbLearnRate", "fast", "btAddNewTrainSet_Click", "Training Parameters: ")]
        [InlineData("tbRandSeed", "-1", "btProceed_Click", "Random seed: ")]
        public void Parameters_RefuseValuesThatAreNotNumbers(string box, string text, string button, string message)
        {
            SOMCreationForm cf = CreationForm(NewConfig(AbstractionLevel.Manual));
            SelectFiles(cf, fx.Tra, fx.Acc);
            Get<RadioButton>(cf, "rbSetSOMParamsManually").Checked = true;
            // The first Add creates the one training set, so the refused input must leave the
            // count at exactly one.
            Click(cf, "btAddNewTrainSet_Click");
            Get<TextBox>(cf, box).Text = text;
            Click(cf, button);
            Assert.True(WaitFor(() => boxes.Count > 0, 5000));
            Assert.StartsWith(message, boxes.Single());
            Assert.Single(Params.trainSetAl);
            // A refused value leaves the form at data selection level, as it was before the click.
            Assert.Equal(AcceptanceLevel.DataSelection, Params.uiParams.accLevel);
        }

        // Which iterations are accepted: the best measure, or each limit that is switched on; re-evaluate applies new limits
        [Fact]
        public void Acceptance_CriteriaMarkTheKeptIterationsAndReevaluate()
        {
            SOMCreationForm cf = ManualToIterator(true, PrepMethod.Variance, true, true);
            DataTable dt = Get<DataTable>(cf, "itResultsDt");
            Execute(cf, 8);
            // Column 1 of the results table holds "YES" for an accepted iteration; each row
            // becomes Y or - in table order.
            Func<string> marks = () => string.Join("", dt.Rows.Cast<DataRow>().Select(r => (string)r[1] == "YES" ? "Y" : "-"));
            var its = Params.iterResAl.Cast<IteratorResults>().ToList();
            int best = BestIteration();
            Assert.Equal(string.Concat(its.Select((ir, k) => k == best ? "Y" : "-")), marks());

            Get<CheckBox>(cf, "cbSelectBest").Checked = false;
            Get<CheckBox>(cf, "cbUseQEonTra").Checked = true;
            // The fourth smallest training QE is used as the limit, so at least four rows pass.
            // The "R" format writes the double so it parses back to the same value, which keeps
            // the <= check exact at the limit.
            double limit = its.Select(ir => ir.traQE).OrderBy(q => q).ElementAt(3);
            Get<TextBox>(cf, "tbQEonTra").Text = limit.ToString("R");
            Click(cf, "btReevalIterRes_Click");
            Assert.Equal(string.Concat(its.Select(ir => ir.traQE <= limit ? "Y" : "-")), marks());
            Assert.Contains('Y', marks());
            Assert.Contains('-', marks());

            Get<CheckBox>(cf, "cbUseQEonAcc").Checked = true;
            // With both QE limits on, a row must pass each of them, and an acceptance limit of -1
            // rejects every row.
            Get<TextBox>(cf, "tbQEonAcc").Text = "-1";
            Click(cf, "btReevalIterRes_Click");
            Assert.Equal(new string('-', 8), marks());
            // Each re-evaluation shows its own message, so two clicks give two boxes.
            Assert.Equal(new[] { "Iterator results have been re-evaluated.", "Iterator results have been re-evaluated." }, boxes);
        }

        // The data tab refuses to go on without two readable files
        [Theory]
        [InlineData("tra", "", "Both training and acceptance data files must be specified")]
        [InlineData("missing", "acc", "Cannot open the specified training data file")]
        [InlineData("tra", "missing", "Cannot open the specified acceptance data file")]
        public void DataSelection_RejectsMissingFiles(string tra, string acc, string message)
        {
            // "tra" and "acc" map to the fixture's files, an empty name stays an empty path, and
            // any other name maps to a file that is never created.
            Func<string, string> file = n => n == "tra" ? fx.Tra : n == "acc" ? fx.Acc : n == "" ? "" : Path.Combine(TempDir(), "none.dat");
            SOMCreationForm cf = CreationForm(NewConfig(AbstractionLevel.Manual));
            SelectFiles(cf, file(tra), file(acc));
            Assert.True(WaitFor(() => boxes.Count > 0, 5000));
            Assert.StartsWith(message, boxes.Single());
            // A rejected selection keeps the level at None and the form on its first tab.
            Assert.Equal(AcceptanceLevel.None, Params.uiParams.accLevel);
            Assert.Equal(0, Get<TabControl>(cf, "tabSOMProcess").SelectedIndex);
        }
    }
}
