using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Data_Mediator;
using SOM_Interface_Managed;
using Xunit;
using D = SOM_Analyzer.Tests.FormDriver;

namespace SOM_Analyzer.Tests
{
    // One MainForm with a 6x4 SOM of three groups (3 dimensions), made through the program's creation forms
    public sealed class UsageFixture : IDisposable
    {
        public readonly MainForm Main;
        public readonly string Dir = D.TempDir();
        public readonly string TrainFile;
        /// <summary>
        /// The database name is unique per fixture, so runs never share tables: "somuse_" plus the
        /// first 10 hex digits of a new Guid.
        /// </summary>
        public readonly string Db = "somuse_" + Guid.NewGuid().ToString("N").Substring(0, 10);

        public UsageFixture()
        {
            TrainFile = D.WriteGroupedData(Path.Combine(Dir, "train.dat"), 3, 20, 1);
            Main = new MainForm();
            Main.Show();
            Application.DoEvents();
            D.CreateSOM(Main, TrainFile, 6, 4, 1);

            // 'usage': the rows of use.dat; 'live': a time stamp and the data, filled while the usage runs
            StringBuilder rows = new StringBuilder();
            // The tests expect use.dat to hold 30 vectors of dimension 3; its rows are also copied
            // into 'offdata'.
            foreach (float[] v in Vectors(D.WriteGroupedData(Path.Combine(Dir, "use.dat"), 3, 10, 5)))
                rows.Append(rows.Length > 0 ? "," : "").Append(string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", v[0], v[1], v[2]));
            D.Sql("CREATE DATABASE `" + Db + "`", "CREATE TABLE `" + Db + "`.`offdata` (a DOUBLE, b DOUBLE, c DOUBLE)",
                "INSERT INTO `" + Db + "`.`offdata` VALUES " + rows,
                "CREATE TABLE `" + Db + "`.live (ts BIGINT, a DOUBLE, b DOUBLE, c DOUBLE)");
        }

        public static float[][] Vectors(string file)
        {
            // The first line of a data file is skipped as a header; in bad.dat below it is the
            // "3". A component that is not a number makes float.Parse throw, so this is not used
            // on bad.dat.
            return File.ReadAllLines(file).Skip(1).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray()).ToArray();
        }

        public void Dispose()
        {
            D.Sql("DROP DATABASE IF EXISTS `" + Db + "`");
            DbHandler h = D.Get<DbHandler>(Main, "usageData");
            // The handler and its connections exist only once a database usage has run.
            if (h != null && h.ConnectionHandlePri != null)
            {
                h.ConnectionHandlePri.Close();
                h.ConnectionHandleSec.Close();
            }
            D.Set(Main, "somParams", null);   // no save prompt on closing
            Main.Close();
            Main.Dispose();
            Directory.Delete(Dir, true);
        }
    }

    public class UsageTests : IClassFixture<UsageFixture>, IDisposable
    {
        private readonly UsageFixture fx;
        private readonly MainForm main;
        /// <summary>
        /// A new answerer per test, so 'boxes' holds only this test's message boxes.
        /// </summary>
        private readonly BoxAnswerer answerer = new BoxAnswerer();   // answers message boxes with Yes/OK
        private List<string> boxes { get { return answerer.Texts; } }   // texts of the message boxes answered

        public UsageTests(UsageFixture fx)
        {
            this.fx = fx;
            main = fx.Main;
        }

        /// <summary>
        /// Every test shares one MainForm, so each must leave the usage form closed and the run
        /// stopped for the next.
        /// </summary>
        public void Dispose()
        {
            Form u = D.Get<Form>(main, "somUsage");
            if (u != null && u.Visible)
                u.Close();
            D.Click(main, "btStop_Click");
            answerer.Dispose();
        }

        private SOMParameters P { get { return D.Get<SOMParameters>(main, "somParams"); } }
        private SOMInterface SomIf { get { return D.Get<SOMInterface>(main, "somIf"); } }
        private SOM_Visualizer.Visualizer Vis { get { return D.Get<SOM_Visualizer.Visualizer>(main, "vis"); } }

        // Analysis > SOM Usage > Data Selection: the usage form the menu item opens
        private SOMUsageForm OpenUsage()
        {
            D.Click(main, "dataSelectionToolStripMenuItem1_Click");
            SOMUsageForm u = D.Get<SOMUsageForm>(main, "somUsage");
            Assert.True(u.Visible);
            return u;
        }

        // Offline usage of a data file, started with Ok; waits for ProgressForm's init worker
        private void StartOfflineFile(string file, bool processAll)
        {
            SOMUsageForm u = OpenUsage();
            D.Get<RadioButton>(u, "rbOfflineAnalysis").Checked = true;
            D.Get<RadioButton>(u, "rbOfflineFile").Checked = true;
            D.Get<TextBox>(u, "tbFileOffline").Text = file;
            // A 0.1 s interval lets the timer tests see several ticks within their waits.
            D.Get<NumericUpDown>(u, "nudOfflineSampInt").Value = 0.1m;
            D.Get<CheckBox>(u, "cbProcessAllOfflineData").Checked = processAll;
            // Cleared hits make Hits count only this usage, as earlier tests left hits on the
            // shared SOM.
            D.Get<CheckBox>(u, "cbClearBMUHits").Checked = true;
            D.Click(u, "btOk_Click");
            Assert.True(D.WaitFor(() => P.uiParams.somRunning && !D.Get<Form>(main, "progForm").Visible, 30000), string.Join("|", boxes));
        }

        private int Hits { get { return Vis.bmuHistogram.Sum(); } }

        private int ExpectedBmu(float[] v)
        {
            // FindBMU takes a pointer, so the array is pinned while it runs.
            unsafe { fixed (float* p = v) return SomIf.FindBMU(p, null, v.Length); }
        }

        // The database browser that a Select button opened: connect, pick the database and the table, edit the
        // SQL box's text with 'sql' and run it, Ok
        private void SelectTable(SOMUsageForm u, string handler, string table, Func<string, string> sql, int filterOut = -1)
        {
            D.Click(u, handler);
            DbBrowserForm b = D.Get<DbBrowserForm>(u, "dbForm");
            D.Get<TextBox>(b, "tbDbServer").Text = D.DbServer;
            D.Get<TextBox>(b, "tbDbUserId").Text = D.DbUser;
            D.Get<TextBox>(b, "tbDbPasswd").Text = D.DbPassword;
            D.Click(b, "btDbConnect_Click");
            D.Get<ComboBox>(b, "cbDbList").SelectedItem = fx.Db;
            D.Get<ComboBox>(b, "cbTableList").SelectedItem = table;
            if (sql != null)
            {
                D.Get<TextBox>(b, "tbSqlCmd").Text = sql(D.Get<TextBox>(b, "tbSqlCmd").Text);
                D.Click(b, "btSqlExec_Click");
            }
            // An index into the column filter list; 0 is the first column selected.
            if (filterOut >= 0)   // Advanced Data Operations: uncheck a column in the column filter, Ok
            {
                D.Click(b, "btAdvDataOp_Click");
                Form ops = D.Get<Form>(b, "dbOperations");
                CheckedListBox clb = D.Get<CheckedListBox>(ops, "clbDbColumnFilter");
                clb.SetItemChecked(filterOut, false);
                clb.SelectedIndex = filterOut;
                D.Click(ops, "btOk_Click");
            }
            D.Click(b, "btOk_Click");
            Assert.False(b.Visible, string.Join("|", boxes));
        }

        // Offline from a file: Start samples on the timer, Pause holds, steps and Jump move the trajectory,
        // Process All runs to the end; every trajectory point is its data vector's BMU and is counted as a hit
        [Fact]
        public void OfflineFile_StartPauseStepJumpProcessAll_FollowTheData()
        {
            string file = Path.Combine(fx.Dir, "use.dat");
            float[][] data = UsageFixture.Vectors(file);
            StartOfflineFile(file, false);
            Assert.Equal(30, P.usageParams.totalDataVectors);
            // -1 means no vector has been processed yet.
            Assert.Equal(-1, P.usageParams.currentIndex);

            D.Click(main, "btStart_Click");
            Assert.True(D.WaitFor(() => P.usageParams.currentIndex >= 2, 10000));
            D.Click(main, "btPause_Click");
            int at = P.usageParams.currentIndex;
            // A plain 300 ms wait with messages pumped; the result is ignored. At 0.1 s a running
            // timer would move the index.
            D.WaitFor(() => false, 300);
            Assert.Equal(at, P.usageParams.currentIndex);
            // One trajectory point and one hit per vector from index 0 to 'at'.
            Assert.Equal(at + 1, P.usageParams.trajPoints.Count);
            Assert.Equal(at + 1, Hits);

            D.Click(main, "oneStepForwardToolStripMenuItem_Click");
            Assert.Equal(at + 1, P.usageParams.currentIndex);
            Assert.Equal(at + 2, P.usageParams.trajPoints.Count);
            D.Click(main, "oneStepBackToolStripMenuItem_Click");
            Assert.Equal(at, P.usageParams.currentIndex);
            // A step back does not take back the hit of the step forward: at + 1 before, plus one.
            Assert.Equal(at + 2, Hits);

            D.Get<NumericUpDown>(main, "nudJumpToDataVector").Value = 20;
            D.Click(main, "btJump_Click");
            // The jump field counts from 1, so vector 20 is index 19.
            Assert.Equal(19, P.usageParams.currentIndex);
            // The jump fills in the points of the vectors it skips.
            Assert.Equal(20, P.usageParams.trajPoints.Count);
            Assert.Equal(ExpectedBmu(data[19]), (int)P.usageParams.trajPoints[19]);

            Assert.Empty(boxes);
            D.Click(main, "processAllToolStripMenuItem_Click");   // confirmed with Yes
            Assert.True(D.WaitFor(() => boxes.Any(b => b.Contains("All data was processed")), 20000), string.Join("|", boxes));
            Assert.Equal(29, P.usageParams.currentIndex);
            Assert.Equal(30, P.usageParams.trajPoints.Count);
            for (int i = 0; i < 30; i++)
                if ((int)P.usageParams.trajPoints[i] >= 0)
                    Assert.Equal(ExpectedBmu(data[i]), (int)P.usageParams.trajPoints[i]);
            Assert.Equal(P.usageParams.trajPoints.Cast<int>().Count(b => b >= 0), Hits);
        }

        // Offline from a database table picked in the browser, processed at once: the rows' BMUs in order
        [Fact]
        public void OfflineDb_TableRowsGoThroughTheSom()
        {
            SOMUsageForm u = OpenUsage();
            D.Get<RadioButton>(u, "rbOfflineAnalysis").Checked = true;
            D.Get<RadioButton>(u, "rbOfflineDb").Checked = true;
            SelectTable(u, "btDbOffline_Click", "offdata", null);
            Assert.StartsWith("30 data vectors (dim 3)", D.Get<TextBox>(u, "tbDbOffline").Text);
            D.Get<CheckBox>(u, "cbProcessAllOfflineData").Checked = true;
            D.Click(u, "btOk_Click");
            Assert.True(D.WaitFor(() => boxes.Any(b => b.Contains("All data was processed")), 30000), string.Join("|", boxes));
            Assert.Equal(30, P.usageParams.totalDataVectors);
            float[][] data = UsageFixture.Vectors(Path.Combine(fx.Dir, "use.dat"));
            // The rows' BMUs are expected in the order the rows were inserted.
            Assert.Equal(data.Select(ExpectedBmu), P.usageParams.trajPoints.Cast<int>());
            Assert.Equal(30, Hits);
        }

        // Online from a table sorted by a time stamp that is filtered out of the data, with the SQL that the
        // browser suggests: each row added to the table is sampled on the timer and put on the trajectory once
        [Fact]
        public void Online_RowsAddedToTheTable_ArePickedUpOnTheTimer()
        {
            // The table holds one row while it is picked in the browser.
            D.Sql("DELETE FROM `" + fx.Db + "`.live", "INSERT INTO `" + fx.Db + "`.live VALUES (1, 0.5, 0.5, 0.5)");
            P.usageParams.dbSettingOnline.sqlCmd = "";   // as in a new configuration: the browser suggests the SQL
            SOMUsageForm u = OpenUsage();
            D.Get<RadioButton>(u, "rbOnlineAnalysis").Checked = true;
            // The suggested SQL has the placeholders "YourTable" and "TimeStamp". Filtering out
            // column 0 (ts) leaves a, b, c, matching the SOM's 3 dimensions.
            SelectTable(u, "btDbOnline_Click", "live", s => s.Replace("YourTable", "live").Replace("TimeStamp", "ts"), 0);
            D.Sql("DELETE FROM `" + fx.Db + "`.live");   // emptied before the start: no rows yet at the start
            D.Get<NumericUpDown>(u, "nudOnlineSampInt").Value = 0.1m;
            D.Click(u, "btOk_Click");
            Assert.True(P.uiParams.somRunning, string.Join("|", boxes));
            D.Click(main, "btStart_Click");
            float[][] data = UsageFixture.Vectors(Path.Combine(fx.Dir, "use.dat"));
            for (int i = 0; i < 3; i++)
            {
                // Time stamps 2, 3, 4 rise with each row, so every insert is a newer row than the
                // last one sampled.
                D.Sql(string.Format(CultureInfo.InvariantCulture, "INSERT INTO `{0}`.live VALUES ({1}, {2}, {3}, {4})", fx.Db, i + 2, data[i * 4][0], data[i * 4][1], data[i * 4][2]));
                // Each row must give exactly one new point before the next row goes in.
                Assert.True(D.WaitFor(() => P.usageParams.trajPoints.Count == i + 1, 10000), string.Join("|", boxes));
                Assert.Equal(ExpectedBmu(data[i * 4]), (int)P.usageParams.trajPoints[i]);
            }
            D.WaitFor(() => false, 500);   // ticks without new rows add nothing
            Assert.Equal(3, P.usageParams.trajPoints.Count);
            Assert.Equal(3, Hits);
        }

        // A data vector without components has no BMU: an error is shown, the run goes on past it and only
        // the other vectors' BMUs are hit
        [Fact]
        public void VectorWithoutComponents_IsReportedAndSkipped()
        {
            string f = Path.Combine(fx.Dir, "bad.dat");
            // The "x x x" line is vector 2 of 4 and has no components.
            File.WriteAllLines(f, new[] { "3", "1 1 1", "x x x", "2 2 2", "3 3 3" });
            StartOfflineFile(f, false);
            D.Click(main, "btStart_Click");
            Assert.True(D.WaitFor(() => boxes.Any(b => b.Contains("All data was processed")), 10000), string.Join("|", boxes));
            // One box is the error for the bad vector, the other is "All data was processed".
            Assert.Equal(2, boxes.Count);
            // The run reaches the last vector, index 3, past the bad one.
            Assert.Equal(3, P.usageParams.currentIndex);
            // The histogram must equal one hit each for the BMUs of 1 1 1, 2 2 2 and 3 3 3, with
            // none for the bad vector.
            int[] expected = new int[Vis.bmuHistogram.Length];
            foreach (float v in new[] { 1f, 2f, 3f })
                expected[ExpectedBmu(new[] { v, v, v })]++;
            Assert.Equal(expected, Vis.bmuHistogram);
        }

        private string Use { get { return Path.Combine(fx.Dir, "use.dat"); } }

        // Pause while stopped goes to the first data vector; Start goes on from there; Stop halts the
        // timer and makes the step buttons do nothing
        [Fact]
        public void PauseStartStop_HoldAndResumeTheRun()
        {
            StartOfflineFile(Use, false);
            D.Click(main, "btPause_Click");
            // Paused from stopped, the run is on the first vector with one trajectory point.
            Assert.Equal(0, P.usageParams.currentIndex);
            Assert.Single(P.usageParams.trajPoints);
            D.Click(main, "btStart_Click");
            Assert.True(D.WaitFor(() => P.usageParams.currentIndex >= 2, 10000));
            D.Click(main, "btStop_Click");
            int at = P.usageParams.currentIndex;
            D.WaitFor(() => false, 400);
            Assert.Equal(at, P.usageParams.currentIndex);
            Assert.True(P.uiParams.trajStopped);
            // While stopped, neither step may move the index.
            D.Click(main, "oneStepForwardToolStripMenuItem_Click");
            D.Click(main, "oneStepBackToolStripMenuItem_Click");
            Assert.Equal(at, P.usageParams.currentIndex);
            D.Click(main, "btStart_Click");
            Assert.True(D.WaitFor(() => P.usageParams.currentIndex > at, 10000));
            // Resuming leaves no gap: one point for every index up to the current one.
            Assert.Equal(P.usageParams.currentIndex + 1, P.usageParams.trajPoints.Count);
            Assert.Empty(boxes);
        }

        // One step back at the first vector and one step forward at the last stay put and say so
        [Theory]
        [InlineData(1, "oneStepBackToolStripMenuItem_Click", "Reached the beginning of the data set.")]
        [InlineData(30, "oneStepForwardToolStripMenuItem_Click", "Reached the end of the data set.")]
        public void StepPastTheEnds_StaysAndTells(int vector, string step, string message)
        {
            StartOfflineFile(Use, false);
            D.Click(main, "btPause_Click");
            D.Get<NumericUpDown>(main, "nudJumpToDataVector").Value = vector;
            // The jump field counts from 1; vector 1 is index 0 and vector 30 is index 29, the two
            // ends.
            D.Click(main, "jumpToolStripMenuItem_Click");
            D.Click(main, step);
            Assert.True(D.WaitFor(() => boxes.Any(b => b.Contains(message)), 5000), string.Join("|", boxes));
            Assert.Equal(vector - 1, P.usageParams.currentIndex);
        }

        // The trajectory length and the sampling interval of the main window make the trajectory's time span
        [Fact]
        public void TrajectoryLengthAndInterval_GiveTheSpan()
        {
            StartOfflineFile(Use, false);
            D.Click(main, "btPause_Click");
            D.Get<NumericUpDown>(main, "nudTrajLen").Value = 4;
            D.Get<NumericUpDown>(main, "nudSampInt").Value = 2.5m;
            // The step uses the new values; the label reads the second vector after it.
            D.Click(main, "oneStepForwardToolStripMenuItem_Click");
            Assert.Equal(4, P.usageParams.trajectoryLength);
            Assert.Equal(2500, P.usageParams.offlineSampInt);
            // Span = trajectory length × interval: 4 × 2.5 s = 10 s. The interval is also stored
            // in milliseconds, 2500.
            Assert.Contains("Data vector: 2 / 30, Trajectory span: 10 s", D.Get<ToolStripLabel>(main, "toolStripLbTrajInfoValue").Text);
        }

        // A new usage keeps the BMU hits of the last one unless 'Clear BMU histogram' is checked
        [Theory]
        [InlineData(true, 0)]
        [InlineData(false, 30)]
        public void ClearBmuHistogram_DecidesWhetherOldHitsStay(bool clear, int hitsLeft)
        {
            StartOfflineFile(Use, true);
            Assert.True(D.WaitFor(() => boxes.Any(b => b.Contains("All data was processed")), 20000));
            Assert.Equal(30, Hits);
            SOMUsageForm u = OpenUsage();
            // The form keeps the previous file settings, so only the checkbox changes before Ok.
            D.Get<CheckBox>(u, "cbClearBMUHits").Checked = clear;
            D.Click(u, "btOk_Click");
            Assert.True(D.WaitFor(() => P.uiParams.somRunning && !D.Get<Form>(main, "progForm").Visible, 30000));
            Assert.Equal(hitsLeft, Hits);
            // Either way the new usage starts with an empty trajectory.
            Assert.Empty(P.usageParams.trajPoints);
        }

        // Online data whose dimension is not the SOM's is refused: no usage starts
        [Fact]
        public void Online_DimensionOtherThanTheSoms_IsRefused()
        {
            D.Sql("DELETE FROM `" + fx.Db + "`.live", "INSERT INTO `" + fx.Db + "`.live VALUES (1, 0.5, 0.5, 0.5)");
            SOMUsageForm u = OpenUsage();
            D.Get<RadioButton>(u, "rbOnlineAnalysis").Checked = true;
            // Without the column filter, ts stays in the data, giving dimension 4 against the
            // SOM's 3.
            SelectTable(u, "btDbOnline_Click", "live", s => "SELECT ts, a, b, c FROM live WHERE ts > 0000 ORDER BY ts DESC");
            D.Click(u, "btOk_Click");
            Assert.Contains(boxes, b => b.Contains("must match the dimension of the SOM (3)"));
            Assert.False(P.uiParams.somRunning);
            // A refused usage also leaves the trajectory controls disabled.
            Assert.False(D.Get<GroupBox>(main, "gbTrajectory").Enabled);
        }
    }
}
