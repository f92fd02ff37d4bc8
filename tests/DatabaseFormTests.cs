/*
 * Exercises the database data path of the SOM creation forms against a live server, using MySQL
 * syntax. A shared fixture builds a scratch database and one MainForm. Each test goes from
 * File->New into the data tab, then the database browser, its advanced operations, and the data
 * dependency and selection dialogs. Forms are driven by member name through FormDriver's Get, Set,
 * Click and Call on their fields and handlers, so the tests depend on those names. Message boxes
 * are answered by BoxAnswerer and their texts checked, and results are read from the labels the
 * forms fill in, chiefly the row count and dimension label.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Data_Mediator;
using Xunit;
using static SOM_Analyzer.Tests.FormDriver;

namespace SOM_Analyzer.Tests
{
    // One MainForm for the database tests and a scratch database with the three-group data in two shapes:
    // wide tables (one vector a row) and a long table (one component a row) with a parameter name table
    public sealed class DatabaseFormFixture : IDisposable
    {
        /// <summary>
        /// Each fixture instance gets its own database name: the N format gives 32 hex digits and
        /// the first 10 are kept.
        /// </summary>
        public readonly string Db = "somdbf_" + Guid.NewGuid().ToString("N").Substring(0, 10);
        public readonly MainForm Main;

        public DatabaseFormFixture()
        {
            string dir = TempDir();
            List<string> sql = new List<string> { "CREATE DATABASE `" + Db + "`" };
            // The tests below count 60 rows in train and 30 in accept. WideTable is an iterator,
            // but AddRange enumerates it here, so each .dat file is read before any SQL runs.
            sql.AddRange(WideTable("train", WriteGroupedData(Path.Combine(dir, "tra.dat"), 3, 20, 1)));
            sql.AddRange(WideTable("accept", WriteGroupedData(Path.Combine(dir, "acc.dat"), 3, 10, 2)));
            // long form of the training vectors: vec, prm (1..3), val
            sql.Add("CREATE TABLE `" + Db + "`.meas (id INT PRIMARY KEY AUTO_INCREMENT, vec INT, prm INT, val DOUBLE)");
            // UNION ALL of the three component columns gives three rows per train row, 180 in all.
            // ORDER BY 1, 2 inserts them vector by vector, component by component, so the
            // auto-increment ids run in that order.
            sql.Add("INSERT INTO `" + Db + "`.meas (vec, prm, val) SELECT id, 1, x1 FROM `" + Db + "`.train UNION ALL " +
                    "SELECT id, 2, x2 FROM `" + Db + "`.train UNION ALL SELECT id, 3, x3 FROM `" + Db + "`.train ORDER BY 1, 2");
            // Each even vector's third component moves to key vec + 0.5, e.g. vector 2's prm 3 row
            // goes under 2.5. That gives 90 distinct keys: 30 odd vectors with all three
            // components, 30 even vectors with two, and 30 half keys with one. The row formation
            // test counts exactly these.
            sql.Add("CREATE TABLE `" + Db + "`.split AS SELECT id, vec + IF(prm = 3 AND vec % 2 = 0, 0.5, 0) AS vec, prm, val FROM `" + Db + "`.meas");
            // Maps the parameter numbers 1 to 3 used in meas.prm to names; SetDependency uses pid
            // as the target and pname as the name column.
            sql.Add("CREATE TABLE `" + Db + "`.prms (pid INT, pname VARCHAR(20))");
            sql.Add("INSERT INTO `" + Db + "`.prms VALUES (1,'temp_in'),(2,'temp_out'),(3,'pressure')");
            // The list order matters: the database has to exist before its tables, and meas and
            // split read from train and meas.
            Sql(sql.ToArray());
            Main = new MainForm();
            Main.Show();
            // One form serves the whole class; DoEvents lets the shown form finish its pending
            // messages before the first test touches it.
            Application.DoEvents();
        }

        /// <summary>
        /// Yields two statements: the CREATE with an auto-increment id ahead of x1 to x3, which is
        /// why the browser reports dimension 4 for train, and one multi-row INSERT. The first line
        /// of the .dat file is skipped and blank lines are dropped. Each remaining line is split on
        /// single spaces and its pieces go into the SQL text as written, so "1.5 2 3" becomes
        /// (1.5,2,3).
        /// </summary>
        private IEnumerable<string> WideTable(string name, string datFile)
        {
            yield return "CREATE TABLE `" + Db + "`." + name + " (id INT PRIMARY KEY AUTO_INCREMENT, x1 DOUBLE, x2 DOUBLE, x3 DOUBLE)";
            string[] lines = File.ReadAllLines(datFile).Skip(1).Where(l => l.Trim() != "").ToArray();
            yield return "INSERT INTO `" + Db + "`." + name + " (x1, x2, x3) VALUES " +
                string.Join(",", lines.Select(l => "(" + string.Join(",", l.Trim().Split(' ')) + ")"));
        }

        public void Dispose()
        {
            // Runs once, after all tests of the class; IF EXISTS keeps the DROP from failing when
            // the database is already gone.
            Main.Dispose();
            Sql("DROP DATABASE IF EXISTS `" + Db + "`");
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so handlers holds only the browsers opened by
    /// that test. The fixture and its MainForm are shared, so every test works on the same main
    /// form in turn.
    /// </summary>
    public class DatabaseFormTests : IClassFixture<DatabaseFormFixture>, IDisposable
    {
        private readonly DatabaseFormFixture fx;
        private readonly List<DbHandler> handlers = new List<DbHandler>();

        public DatabaseFormTests(DatabaseFormFixture fx) { this.fx = fx; }

        public void Dispose()
        {
            // Closes both connections of every browser handler the test registered; a null
            // connection is skipped.
            foreach (DbHandler h in handlers)
            {
                if (h.ConnectionHandlePri != null) h.ConnectionHandlePri.Close();
                if (h.ConnectionHandleSec != null) h.ConnectionHandleSec.Close();
            }
        }

        // Runs a click that shows message boxes: answers each with 'answer' and returns their texts
        private static string Answering(DialogResult answer, Action click)
        {
            // Boxes are answered only while the answerer is alive, so the click and the DoEvents
            // that follows both run inside the using block.
            using (BoxAnswerer boxes = new BoxAnswerer(answer))
            {
                click();
                Application.DoEvents();
                // Each text is followed by '|', so one box reading "Sure?" returns "Sure?|" and no
                // box returns an empty string. Some tests compare this result exactly.
                return string.Concat(boxes.Texts.Select(t => t + "|"));
            }
        }

        // File->New at the manual abstraction level: the SOM creation form shows its data tab
        private SOMCreationForm NewSom()
        {
            AppParameters app = Get<AppParameters>(fx.Main, "appParams");
            app.somCreationAbstractionLevel = AbstractionLevel.Manual;
            // The MainForm is shared, so any SOM parameters left by an earlier test are cleared
            // before New is clicked.
            Set(fx.Main, "somParams", null);
            Click(fx.Main, "newSOMConfigToolStripMenuItem_Click");
            // The wizard is read from somProcess after the click, and the creation form is read
            // from inside the wizard.
            SOMCreationWizardForm wizard = Get<SOMCreationWizardForm>(fx.Main, "somProcess");
            return Get<SOMCreationForm>(wizard, "somCreationForm");
        }

        // The data tab's database source and its Training button: the browser, connected
        private DbBrowserForm OpenBrowser(SOMCreationForm scf, string password = null)
        {
            Get<RadioButton>(scf, "rbDb").Checked = true;
            Click(scf, "btDbTra_Click");
            DbBrowserForm b = Get<DbBrowserForm>(scf, "dbForm");
            // Registered for Dispose before connecting, so a browser whose login fails still has
            // its connections closed.
            handlers.Add(Get<DbHandler>(b, "_dbHandler"));
            Get<TextBox>(b, "tbDbServer").Text = DbServer;
            Get<TextBox>(b, "tbDbPort").Text = "3306";
            Get<TextBox>(b, "tbDbUserId").Text = DbUser;
            // A null password means the configured one; the bad-login test passes a wrong one
            // here.
            Get<TextBox>(b, "tbDbPasswd").Text = password ?? DbPassword;
            Click(b, "btDbConnect_Click");
            return b;
        }

        // Text typed into a box, then the box left
        private static void Type(object form, string box, string text, string leaveHandler)
        {
            Control c = Get<Control>(form, box);
            c.Text = text;
            // Setting Text does not raise Leave, since the control never had focus, so the leave
            // handler is called directly with the control as sender.
            Call(form, leaveHandler, c, EventArgs.Empty);
        }

        private static void Select(object form, string combo, string item)
        {
            Get<ComboBox>(form, combo).SelectedItem = item;
            // DoEvents lets any work queued by the change handlers finish before the caller reads
            // the form.
            Application.DoEvents();
        }

        [Fact]
        public void BrowserConnectsListsPreviewsAndRunsSql()
        {
            SOMCreationForm scf = NewSom();
            DbBrowserForm b = OpenBrowser(scf);
            Assert.Contains(fx.Db, Get<ComboBox>(b, "cbDbList").Items.Cast<string>());
            Select(b, "cbDbList", fx.Db);
            // The server's table order is not relied on; the names are sorted before comparing.
            Assert.Equal(new[] { "accept", "meas", "prms", "split", "train" }, Get<ComboBox>(b, "cbTableList").Items.Cast<string>().OrderBy(s => s));
            Select(b, "cbTableList", "train");
            Assert.Equal("60 data rows found (60 in preview) with dimension 4", Get<Label>(b, "lbTotalNofDataVectors").Text);

            // The x2 > 20 filter keeps one group's 20 rows, and only the three named columns, so
            // the dimension drops from 4 to 3.
            Get<TextBox>(b, "tbSqlCmd").Text = "SELECT x1, x2, x3 FROM train WHERE x2 > 20";
            Click(b, "btSqlExec_Click");
            Assert.Equal("20 data rows found (20 in preview) with dimension 3", Get<Label>(b, "lbTotalNofDataVectors").Text);
            Assert.True(Get<Label>(b, "lbSqlActive").Visible);

            // Ok passes the selection to the data tab, whose text starts with the vector count and
            // dimension, followed by the server.
            Click(b, "btOk_Click");
            Assert.StartsWith("20 data vectors (dim 3); DbServer=" + DbServer, Get<TextBox>(scf, "tbDbTra").Text);
            Assert.False(b.Visible);
            Assert.True(Get<Button>(scf, "btCancel").Enabled);
        }

        // The browser on a table (after an SQL command run on it and the table picked anew, if given), then its
        // Advanced Database Operations button
        private DbOperationsForm OpenOps(out DbBrowserForm b, string table, string sqlBefore = null)
        {
            // Each call starts a new SOM and a new browser.
            b = OpenBrowser(NewSom());
            Select(b, "cbDbList", fx.Db);
            Select(b, "cbTableList", table);
            if (sqlBefore != null)
            {
                Get<TextBox>(b, "tbSqlCmd").Text = sqlBefore;
                Click(b, "btSqlExec_Click");
                // Picking train and then this table again reloads the table itself. With meas and
                // LIMIT 5, the operations see all 180 rows instead of the 5 from the SQL.
                Select(b, "cbTableList", "train");
                Select(b, "cbTableList", table);
            }
            // Asserted before the click, so a table that failed to load fails here instead of
            // inside the operations form.
            Assert.True(Get<Button>(b, "btDataOp").Visible);
            Click(b, "btAdvDataOp_Click");
            return Get<DbOperationsForm>(b, "dbOperations");
        }

        // A column picked in the data grid, then one of the Add buttons
        private static void AddColumn(DbOperationsForm ops, string column, string button)
        {
            DataGrid grid = Get<DataGrid>(ops, "dataGridPri");
            // The grid column is found by name in the handler's primary table, so its index
            // follows DtPri's column order.
            grid.CurrentCell = new DataGridCell(0, Get<DbHandler>(ops, "_dbHandler").DtPri.Columns.IndexOf(column));
            Click(ops, button);
        }

        private static string[] Columns(DataGrid grid)
        {
            // Reads the names from the table behind the grid's DataView, so the result shows the
            // columns exactly as the operations form built them.
            return ((System.Data.DataView)grid.DataSource).Table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName).ToArray();
        }

        private static TreeNode Node(DbOperationsForm ops, params int[] path)
        {
            // Path indexes walk down from the first root node. Node(ops, 2, 0) is the first child
            // of the root's third child, which the tests use as the first effective column, and
            // Node(ops, 2, 0, 0) as that column's dependency.
            TreeNode n = Get<TreeView>(ops, "tvDataProp").Nodes[0];
            foreach (int i in path) n = n.Nodes[i];
            return n;
        }

        [Fact]
        public void AdvancedOperationsFoldFilterAndLimitRows()
        {
            DbBrowserForm b;
            // the table as loaded, not the SQL command run before it was picked again
            DbOperationsForm ops = OpenOps(out b, "meas", "SELECT * FROM meas LIMIT 5");
            // With vec unique and val effective, the three rows of each vector fold into one row
            // with val_1 to val_3, so 180 rows become 60.
            AddColumn(ops, "vec", "btAddUniqueCol_Click");
            AddColumn(ops, "val", "btAddEffectiveCol_Click");
            Assert.Equal(new[] { "val_1", "val_2", "val_3" }, Columns(Get<DataGrid>(ops, "dataGridPrev")));

            // rows 11..20 (1-based, both included), then column val_2 filtered away
            Type(ops, "tbStartRow", "11", "tbStartRow_Leave");
            // Rows 11 to 20, both included, give 20 - 11 + 1 = 10 rows.
            Type(ops, "tbEndRow", "20", "tbEndRow_Leave");
            CheckedListBox filter = Get<CheckedListBox>(ops, "clbDbColumnFilter");
            // Item 1 is val_2. SetItemChecked does not raise SelectedIndexChanged, so the form's
            // handler is called directly.
            filter.SetItemChecked(1, false);
            Call(ops, "clbDbColumnFilter_SelectedIndexChanged", filter, EventArgs.Empty);
            Assert.Equal(new[] { "val_1", "val_3" }, Columns(Get<DataGrid>(ops, "dataGridPrev")));

            Click(ops, "btOk_Click");
            Assert.False(ops.Visible);
            Assert.Equal("10 data rows found (10 in preview) with dimension 2", Get<Label>(b, "lbTotalNofDataVectors").Text);
            Assert.True(Get<Label>(b, "lbAdvActive").Visible);
            DbHandler h = Get<DbHandler>(b, "_dbHandler");
            // vectors 11 and 12 (groups 10 % 3 = 1 and 11 % 3 = 2): every component is in [10 * group, 10 * group + 6)
            Func<int, int, int> group = (r, c) => (int)(double.Parse(h.Get(r, c), CultureInfo.InvariantCulture) / 10);
            Assert.Equal(new[] { 1, 1, 2, 2 }, new[] { group(0, 0), group(0, 1), group(1, 0), group(1, 1) });

            // another table, Yes to losing the settings: all its rows, with no operation left on
            Assert.Contains("settings", Answering(DialogResult.Yes, () => Select(b, "cbTableList", "train")));
            Assert.Equal("60 data rows found (60 in preview) with dimension 4", Get<Label>(b, "lbTotalNofDataVectors").Text);
            Assert.False(Get<Label>(b, "lbAdvActive").Visible);
        }

        // Unique column vec, effective column val indexed by prm, and the data dependency form's target:
        // prms.pid matched to prm, prms.pname naming the columns
        // The operations on a table with unique column vec, the given effective columns and a data dependency
        // column prm under the last of them
        private DbOperationsForm OpenWithDependency(out DbBrowserForm b, string table, params string[] effective)
        {
            DbOperationsForm ops = OpenOps(out b, table);
            AddColumn(ops, "vec", "btAddUniqueCol_Click");
            foreach (string column in effective)
                AddColumn(ops, column, "btAddEffectiveCol_Click");
            // Node(ops, 2, n - 1) is the last effective column; for ("val", "id") that is the id
            // node, and prm goes under it as the dependency.
            Get<TreeView>(ops, "tvDataProp").SelectedNode = Node(ops, 2, effective.Length - 1);
            AddColumn(ops, "prm", "btAddDataDepedencyCol_Click");
            return ops;
        }

        private DbOperationsForm SetDependency(out DbBrowserForm b)
        {
            DbOperationsForm ops = OpenWithDependency(out b, "meas", "val");
            // Node(ops, 2, 0, 0) is the prm dependency under val, the only effective column here.
            Get<TreeView>(ops, "tvDataProp").SelectedNode = Node(ops, 2, 0, 0);
            Click(ops, "btSetDataDependency_Click");
            DbEffectiveColumnForm dep = Get<DbEffectiveColumnForm>(ops, "dbEffColumn");
            // The dependency form opens on the browser's database, so only the table needs
            // picking.
            Assert.Equal(fx.Db, Get<ComboBox>(dep, "cbDbList").SelectedItem);
            Select(dep, "cbTableList", "prms");
            DataGrid grid = Get<DataGrid>(dep, "dataGridDependency");
            // In the prms grid, column 0 is pid, set as target column, and column 1 is pname, set
            // as parameter name column. Each is chosen through the current cell.
            grid.CurrentCell = new DataGridCell(0, 0);
            Click(dep, "btSetTargetCol_Click");
            grid.CurrentCell = new DataGridCell(0, 1);
            Click(dep, "btSetPrmNameCol_Click");
            Click(dep, "btOk_Click");
            Assert.False(dep.Visible);
            return ops;
        }

        [Fact]
        public void DataDependencyNamesTheIndexedColumns()
        {
            DbBrowserForm b;
            DbOperationsForm ops = SetDependency(out b);
            Assert.Equal("Target set", Get<Label>(ops, "lbDdStatus").Text);
            // pid 1, 2 and 3 match prm, so the folded columns take the pname values in that order
            // instead of val_1 to val_3.
            Assert.Equal(new[] { "temp_in", "temp_out", "pressure" }, Columns(Get<DataGrid>(ops, "dataGridPrev")));

            // the form again: Ok refuses a parameter name column without a target column, Cancel keeps the target
            Click(ops, "btSetDataDependency_Click");
            DbEffectiveColumnForm dep = Get<DbEffectiveColumnForm>(ops, "dbEffColumn");
            // Removing the target and then setting only the name column leaves the half-set state
            // that Ok refuses.
            Click(dep, "btRemoveTargetCol_Click");
            Get<DataGrid>(dep, "dataGridDependency").CurrentCell = new DataGridCell(0, 1);
            Click(dep, "btSetPrmNameCol_Click");
            Assert.StartsWith("To set a data dependency target, you must specify both", Answering(DialogResult.OK, () => Click(dep, "btOk_Click")));
            Assert.True(dep.Visible);
            Click(dep, "btCancel_Click");
            // Cancel discards the edits, so the handler's first effective column still targets
            // pid.
            Assert.Equal("pid", ((EffectiveColumnItem)Get<DbHandler>(ops, "_dbHandler")._dbSetting.effectiveColumns[0]).targetCol);
            Assert.Equal("Target set", Get<Label>(ops, "lbDdStatus").Text);
            Click(ops, "btOk_Click");
            // Dimension 3 counts only the three named columns; the unique column vec is not among
            // them, unlike train's id earlier.
            Assert.Equal("60 data rows found (60 in preview) with dimension 3", Get<Label>(b, "lbTotalNofDataVectors").Text);
            DbHandler h = Get<DbHandler>(b, "_dbHandler");
            Assert.InRange(double.Parse(h.Get(1, 1), CultureInfo.InvariantCulture), 15, 16);   // vector 2: group 1, x2 raised
        }

        [Fact]
        public void SelectionRulesPickTheNamedColumns()
        {
            DbBrowserForm b;
            DbOperationsForm ops = SetDependency(out b);
            Click(ops, "btSetDataSelectionCriteria_Click");
            DataSelectionForm sel = Get<DataSelectionForm>(ops, "dataSelectionForm");
            TreeView rules = Get<TreeView>(sel, "tvRegExpressions");
            Assert.Equal("Source data (3 items)", Get<TreeView>(sel, "tvSourceData").Nodes[0].Text);

            // general rules: temp* AND NOT *out
            rules.SelectedNode = rules.Nodes[0];
            Get<TextBox>(sel, "tbRegExp").Text = "temp*";
            Click(sel, "btAddRule_Click");
            // temp* matches temp_in and temp_out, 2 of the 3 names.
            Assert.Equal("Selected data (2 items)", Get<TreeView>(sel, "tvTargetData").Nodes[0].Text);
            rules.SelectedNode = rules.Nodes[0];
            // AND with NOT *out removes temp_out and leaves temp_in alone.
            Get<RadioButton>(sel, "rbAnd").Checked = true;
            Get<CheckBox>(sel, "cbNot").Checked = true;
            Get<TextBox>(sel, "tbRegExp").Text = "*out";
            Click(sel, "btAddRule_Click");
            TreeNode target = Get<TreeView>(sel, "tvTargetData").Nodes[0];
            Assert.Equal(new[] { "temp_in" }, target.Nodes.Cast<TreeNode>().Select(n => n.Text));

            Click(sel, "btOk_Click");
            Assert.Equal("Criteria set", Get<Label>(ops, "lbDsStatus").Text);
            Assert.Equal(new[] { "temp_in" }, Columns(Get<DataGrid>(ops, "dataGridPrev")));
            Click(ops, "btOk_Click");
            // Only the selected column reaches the browser: 60 rows of dimension 1.
            Assert.Equal("60 data rows found (60 in preview) with dimension 1", Get<Label>(b, "lbTotalNofDataVectors").Text);
        }

        // The browser's database and table picked, the SQL run and Ok
        private void PickData(DbBrowserForm b, string sql)
        {
            Select(b, "cbDbList", fx.Db);
            // The table name is taken from the SQL's last word, so the SQL has to end with it;
            // "SELECT x1, x2, x3 FROM train" picks train.
            Select(b, "cbTableList", sql.Split(' ').Last());
            Get<TextBox>(b, "tbSqlCmd").Text = sql;
            Click(b, "btSqlExec_Click");
            Click(b, "btOk_Click");
        }

        // The Acceptance button (its browser connects with the training settings), then the data picked
        private void PickAcceptance(SOMCreationForm scf, string sql)
        {
            // Unchecked so the acceptance data comes from its own browser selection rather than
            // from the training rows.
            Get<CheckBox>(scf, "cbUseSomeDbTraDataForAcc").Checked = false;
            Click(scf, "btDbAcc_Click");
            // dbForm now holds the acceptance browser, which is registered for Dispose like the
            // training one.
            DbBrowserForm b = Get<DbBrowserForm>(scf, "dbForm");
            handlers.Add(Get<DbHandler>(b, "_dbHandler"));
            PickData(b, sql);
        }

        // Acceptance data from its own table, or the training rows after the first 'trainRows'
        [Theory]
        [InlineData(0, 62, 32)]
        [InlineData(40, 42, 22)]
        public void SomCreatedFromTablesIsShownInMainForm(int trainRows, int traLines, int accLines)
        {
            SOMCreationForm scf = NewSom();
            SOMParameters p = Get<SOMParameters>(scf, "_somParams");
            PickData(OpenBrowser(scf), "SELECT x1, x2, x3 FROM train");
            if (trainRows > 0)
                Get<NumericUpDown>(scf, "nudDbTraDataVectors").Value = trainRows;
            else
            {
                PickAcceptance(scf, "SELECT x1, x2, x3 FROM accept");
                Assert.StartsWith("30 data vectors (dim 3)", Get<TextBox>(scf, "tbDbAcc").Text);
            }

            Click(scf, "btProceed_Click");   // data tab done
            Get<RadioButton>(scf, "rbSetSOMParamsManually").Checked = true;
            Click(scf, "btAddNewTrainSet_Click");
            Click(scf, "btProceed_Click");   // parameters done
            Get<RadioButton>(scf, "rbSetAccCritManually").Checked = true;
            // Two iterations, checked below as two rows in iterResAl.
            Get<NumericUpDown>(scf, "nudNofIterations").Value = 2;
            Click(scf, "btProceed_Click");   // acceptance done
            Assert.Equal(AcceptanceLevel.Acceptance, p.uiParams.accLevel);
            // Every box during the run is answered Yes. The exact compare below shows that the
            // create confirmation is the only box raised.
            string boxes = Answering(DialogResult.Yes, () =>
            {
                Click(scf, "btProceed_Click");   // Execute: the iterator
                // WaitFor polls until Proceed is enabled again, which marks the end of the
                // iterations.
                Assert.True(WaitFor(() => Get<Button>(scf, "btProceed").Enabled));
                Assert.Equal(2, p.iterResAl.Count);
                Click(scf, "btCreateSOMFromSelected_Click");   // the selected row, confirmed
                Assert.True(WaitFor(() => Get<Button>(scf, "btFinished").Visible));
            });
            Assert.Equal("Are you sure you want to create SOM from the selected row?|", boxes);

            // the localized data files
            string[] tra = File.ReadAllLines(p.uiParams.dbTrainFile), acc = File.ReadAllLines(p.uiParams.dbAcceptFile);
            // The second line of both files is 3, the number of selected columns.
            Assert.Equal(new[] { "3", "3" }, new[] { tra[1], acc[1] });
            // Each file has two lines more than its vectors. With 0, training has 60 vectors and
            // acceptance 30, giving 62 and 32 lines. With 40, the remaining 20 of the 60 become
            // acceptance data, giving 42 and 22 lines.
            Assert.Equal(new[] { traLines, accLines }, new[] { tra.Length, acc.Length });
            // The files are removed before Finished; the test needs only their text.
            File.Delete(p.uiParams.dbTrainFile);
            File.Delete(p.uiParams.dbAcceptFile);
            Click(scf, "btFinished_Click");
            // After the U-matrix and the histogram comes one entry per data column, P1 to P3,
            // named after x1 to x3.
            Assert.Equal(new object[] { "Umatrix", "BMU Histogram", "P1: x1", "P2: x2", "P3: x3" },
                         Get<CheckedListBox>(fx.Main, "clbVisualizations").Items.Cast<object>().ToArray());
            Assert.True(Get<TabControl>(fx.Main, "tabSOMControl").Enabled);
        }

        [Fact]
        public void BrowserRefusesBadLoginBadSqlAndEmptySelection()
        {
            SOMCreationForm scf = NewSom();
            // b is set inside the lambda so the browser can still be reached after the error box.
            DbBrowserForm b = null;
            Assert.StartsWith("Error connecting to the server", Answering(DialogResult.OK, () => b = OpenBrowser(scf, DbPassword + "x")));
            // The failed connection leaves data selection disabled.
            Assert.False(Get<GroupBox>(b, "gbDataSelection").Enabled);

            // Reconnects in the same browser, this time with the right password.
            Get<TextBox>(b, "tbDbPasswd").Text = DbPassword;
            Click(b, "btDbConnect_Click");
            Select(b, "cbDbList", fx.Db);
            Select(b, "cbTableList", "train");
            // a failing command leaves the table's data
            Get<TextBox>(b, "tbSqlCmd").Text = "SELECT nosuch FROM train";
            Assert.StartsWith("SQL command execution failed", Answering(DialogResult.OK, () => Click(b, "btSqlExec_Click")));
            // Still the table's own 60 rows including id, and the SQL marker stays hidden.
            Assert.Equal("60 data rows found (60 in preview) with dimension 4", Get<Label>(b, "lbTotalNofDataVectors").Text);
            Assert.False(Get<Label>(b, "lbSqlActive").Visible);
            // no rows: Ok refuses and the browser stays
            Get<TextBox>(b, "tbSqlCmd").Text = "SELECT * FROM train WHERE id < 0";
            Click(b, "btSqlExec_Click");
            Assert.StartsWith("No data was selected", Answering(DialogResult.OK, () => Click(b, "btOk_Click")));
            Assert.True(b.Visible);
            // The data tab receives nothing from the refused Ok.
            Assert.Equal("", Get<TextBox>(scf, "tbDbTra").Text);
            Click(b, "btCancel_Click");
        }

        // Reopening the browser shows the last selection, its SQL and its advanced operations
        [Fact]
        public void ReopenedBrowserRestoresSelectionSqlAndOperations()
        {
            SOMCreationForm scf = NewSom();
            PickData(OpenBrowser(scf), "SELECT x1, x2, x3 FROM train");
            // Pressing Training again reopens the browser on the previous selection.
            Click(scf, "btDbTra_Click");
            DbBrowserForm b = Get<DbBrowserForm>(scf, "dbForm");
            Assert.Equal(new object[] { fx.Db, "train", "SELECT x1, x2, x3 FROM train", true },
                         new object[] { Get<ComboBox>(b, "cbDbList").SelectedItem, Get<ComboBox>(b, "cbTableList").SelectedItem,
                                        Get<TextBox>(b, "tbSqlCmd").Text, Get<Label>(b, "lbSqlActive").Visible });
            Assert.Equal("60 data rows found (60 in preview) with dimension 3", Get<Label>(b, "lbTotalNofDataVectors").Text);

            Click(b, "btAdvDataOp_Click");
            DbOperationsForm ops = Get<DbOperationsForm>(b, "dbOperations");
            // Start row 5 keeps rows 5 to 60, that is 60 - 5 + 1 = 56 vectors.
            Type(ops, "tbStartRow", "5", "tbStartRow_Leave");
            Click(ops, "btOk_Click");
            Click(b, "btOk_Click");
            Assert.StartsWith("56 data vectors (dim 3)", Get<TextBox>(scf, "tbDbTra").Text);

            Click(scf, "btDbTra_Click");
            b = Get<DbBrowserForm>(scf, "dbForm");
            Assert.True(Get<Label>(b, "lbAdvActive").Visible);
            Assert.Equal("56 data rows found (56 in preview) with dimension 3", Get<Label>(b, "lbTotalNofDataVectors").Text);
            Click(b, "btAdvDataOp_Click");
            Assert.Equal("5", Get<TextBox>(Get<DbOperationsForm>(b, "dbOperations"), "tbStartRow").Text);
        }

        [Fact]
        public void AdvancedOperationsRefuseDependencyWithoutUniqueColumnAndEmptyFilter()
        {
            DbBrowserForm b;
            DbOperationsForm ops = OpenOps(out b, "meas");
            AddColumn(ops, "val", "btAddEffectiveCol_Click");
            // val is effective but no unique column exists, so the dependency is refused and val
            // gets no child node.
            Get<TreeView>(ops, "tvDataProp").SelectedNode = Node(ops, 2, 0);
            Assert.StartsWith("Data dependencies cannot be added unless unique columns exist",
                              Answering(DialogResult.OK, () => AddColumn(ops, "prm", "btAddDataDepedencyCol_Click")));
            Assert.Equal(0, Node(ops, 2, 0).Nodes.Count);

            CheckedListBox filter = Get<CheckedListBox>(ops, "clbDbColumnFilter");
            // With item 0 unchecked, Ok's box reports that all data columns are filtered away, and
            // the form stays open.
            filter.SetItemChecked(0, false);
            Call(ops, "clbDbColumnFilter_SelectedIndexChanged", filter, EventArgs.Empty);
            Assert.StartsWith("It is not allowed to filter away all data columns", Answering(DialogResult.OK, () => Click(ops, "btOk_Click")));
            Assert.True(ops.Visible);

            // Cancel leaves the browser's data as it was
            Click(ops, "btCancel_Click");
            Assert.False(ops.Visible);
            // Meas as loaded: 180 rows with its four columns id, vec, prm and val.
            Assert.Equal("180 data rows found (180 in preview) with dimension 4", Get<Label>(b, "lbTotalNofDataVectors").Text);
            Assert.False(Get<Label>(b, "lbAdvActive").Visible);
        }

        // Incomplete rows: the even vectors' third component under its own key (vec + 0.5), right after the vector
        [Fact]
        public void RowFormationMaximizeJoinsSplitRows()
        {
            DbBrowserForm b;
            DbOperationsForm ops = OpenWithDependency(out b, "split", "val");
            Get<TreeView>(ops, "tvDataProp").SelectedNode = Node(ops, 2, 0);
            Type(ops, "nudMaxEffColDim", "3", "nudMaxEffColDim_Leave");
            Assert.True(Get<GroupBox>(ops, "gbRowFormation").Enabled);
            Assert.Equal("90 / 90 / F:30 I:60 E:0", Get<Label>(ops, "lbProcRowCount").Text);

            // Maximize joins each vec + 0.5 row to the vector before it, so the 90 keys become 60
            // full rows and none stay incomplete.
            Get<RadioButton>(ops, "rbRowFormationMaximize").Checked = true;
            Application.DoEvents();
            Assert.Equal("60 / 60 / F:60 I:0 E:0", Get<Label>(ops, "lbProcRowCount").Text);
            Click(ops, "btOk_Click");
            Assert.Equal("60 data rows found (60 in preview) with dimension 3", Get<Label>(b, "lbTotalNofDataVectors").Text);
            DbHandler h = Get<DbHandler>(b, "_dbHandler");
            Assert.InRange(double.Parse(h.Get(1, 1), CultureInfo.InvariantCulture), 15, 16);   // vector 2: group 1, x2 raised
            Assert.InRange(double.Parse(h.Get(1, 2), CultureInfo.InvariantCulture), 10, 11);   // its third component, joined
        }

        // The data dependency node of a second effective column sets and deletes that column's dependency;
        // deleting the first effective column leaves the second with its dependency
        [Fact]
        public void DataDependencyOfASecondEffectiveColumn()
        {
            DbBrowserForm b;
            // Effective columns val and id, with prm as a dependency under id.
            DbOperationsForm ops = OpenWithDependency(out b, "meas", "val", "id");
            TreeView tv = Get<TreeView>(ops, "tvDataProp");
            Func<IEnumerable<EffectiveColumnItem>> eff = () => Get<DbHandler>(ops, "_dbHandler")._dbSetting.effectiveColumns.Cast<EffectiveColumnItem>();
            // Node(ops, 2, 1, 0) is the prm dependency under id. The index build radio changes
            // only that column's method, so val stays Incremental.
            tv.SelectedNode = Node(ops, 2, 1, 0);
            Get<RadioButton>(ops, "rbIndexTableBuildOptimal").Checked = true;
            Assert.Equal(new[] { AdvOpIndexBuildMethod.Incremental, AdvOpIndexBuildMethod.Optimal },
                         eff().Select(c => c.indexTableBuildMethod).ToArray());
            // Deleting the dependency clears id's sourceCol; val never had one, so both read
            // empty.
            Click(ops, "btDeleteItem_Click");
            Assert.Equal(new[] { "", "" }, eff().Select(c => c.sourceCol).ToArray());

            // Dependency added under id again, then val deleted: id becomes node 0 and keeps prm
            // as its source column.
            tv.SelectedNode = Node(ops, 2, 1);
            AddColumn(ops, "prm", "btAddDataDepedencyCol_Click");
            tv.SelectedNode = Node(ops, 2, 0);
            Click(ops, "btDeleteItem_Click");
            Assert.Equal("prm", eff().Single().sourceCol);
            Assert.Equal("id", Node(ops, 2, 0).Text);
        }

        [Fact]
        public void SelectionRulesRefuseEmptyPatternAndMarkUnparsableOnes()
        {
            DbBrowserForm b;
            DbOperationsForm ops = SetDependency(out b);
            Click(ops, "btSetDataSelectionCriteria_Click");
            DataSelectionForm sel = Get<DataSelectionForm>(ops, "dataSelectionForm");
            TreeView rules = Get<TreeView>(sel, "tvRegExpressions");
            rules.SelectedNode = rules.Nodes[0];
            // An empty tbRegExp is refused, and no rule is added under the root.
            Assert.StartsWith("The match pattern of a rule cannot be empty", Answering(DialogResult.OK, () => Click(sel, "btAddRule_Click")));
            Assert.Equal(0, rules.Nodes[0].Nodes.Count);

            // An unbalanced parenthesis is still added as a rule, but it is drawn red and matches
            // none of the names.
            Get<TextBox>(sel, "tbRegExp").Text = "(temp* OR pres*";
            Assert.Contains("parentheses", Answering(DialogResult.OK, () => Click(sel, "btAddRule_Click")));
            Assert.Equal(System.Drawing.Color.Red, rules.Nodes[0].Nodes[0].ForeColor);
            Assert.Equal("Selected data (0 items)", Get<TreeView>(sel, "tvTargetData").Nodes[0].Text);
            Click(sel, "btCancel_Click");
            // Cancel leaves the operations form without criteria.
            Assert.Equal("Criteria not set", Get<Label>(ops, "lbDsStatus").Text);
        }

        [Fact]
        public void SomCreationRefusesMissingOrUnequalDatabaseData()
        {
            SOMCreationForm scf = NewSom();
            SOMParameters p = Get<SOMParameters>(scf, "_somParams");
            // Database source chosen, with nothing picked yet.
            Get<RadioButton>(scf, "rbDb").Checked = true;
            Assert.StartsWith("Data from database must be selected", Answering(DialogResult.OK, () => Click(scf, "btProceed_Click")));

            PickData(OpenBrowser(scf), "SELECT x1, x2, x3 FROM train");
            // Acceptance data with two columns against training's three.
            PickAcceptance(scf, "SELECT x1, x2 FROM accept");
            Assert.StartsWith("The data dimension of the training and acceptance data must be the same",
                              Answering(DialogResult.OK, () => Click(scf, "btProceed_Click")));
            // The refused Proceed leaves the acceptance level at None.
            Assert.Equal(AcceptanceLevel.None, p.uiParams.accLevel);
        }
    }
}
