/*
 * Checks the Data_Mediator library directly, without any window. A MariaDB fixture gives the
 * DbHandler tests a database of their own, and they drive DbHandler the way the browser and
 * operations dialogs do: connect, preview the table, run SQL, then add unique and effective
 * columns and process them into SOM rows. RegExpProcessor tests check pattern matching and chains
 * of data selection items. A last test saves SOMParameters with XmlHandler, loads them into a
 * fresh object and compares the nested array lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Data_Mediator;
using Xunit;

namespace SOM_Analyzer.Tests
{
    // Creates a scratch database on the local MariaDB and drops it at the end
    public sealed class MariaDbFixture : IDisposable
    {
        public readonly string Server = FormDriver.DbServer;
        public readonly string User = FormDriver.DbUser;
        public readonly string Password = FormDriver.DbPassword;
        /// <summary>
        /// Twelve hex characters from a new Guid give each run its own database name, so runs do
        /// not clash with each other or with leftover databases.
        /// </summary>
        public readonly string Db = "somdm_" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public MariaDbFixture()
        {
            // Back-quotes around the name keep it a single identifier in MariaDB.
            FormDriver.Sql("CREATE DATABASE `" + Db + "`",
                "CREATE TABLE `" + Db + "`.meas (id INT PRIMARY KEY, dev INT, prm INT, val INT, note VARCHAR(8))",
                // dev 1 has all three parameters (20 first), dev 2 two, dev 3 one: prm 10 is the most frequent
                "INSERT INTO `" + Db + "`.meas VALUES (1,1,20,12,'a'),(2,1,10,11,'b'),(3,1,30,13,'c')," +
                "(4,2,10,21,'d'),(5,2,20,22,'e'),(6,3,10,31,'f')");
        }

        /// <summary>
        /// IF EXISTS keeps the drop from failing when creation did not get as far as the database.
        /// </summary>
        public void Dispose() { FormDriver.Sql("DROP DATABASE IF EXISTS `" + Db + "`"); }
    }

    public class DbHandlerTests : IClassFixture<MariaDbFixture>, IDisposable
    {
        private readonly MariaDbFixture db;
        /// <summary>
        /// Every handler made by Browse is kept here so Dispose can close its connections.
        /// </summary>
        private readonly List<DbHandler> opened = new List<DbHandler>();

        public DbHandlerTests(MariaDbFixture db) { this.db = db; }

        /// <summary>
        /// Either connection of a handler may be null, so each is checked before it is closed.
        /// </summary>
        public void Dispose()
        {
            foreach (DbHandler h in opened)
            {
                if (h.ConnectionHandlePri != null) h.ConnectionHandlePri.Close();
                if (h.ConnectionHandleSec != null) h.ConnectionHandleSec.Close();
            }
        }

        // As DbBrowserForm: connect, pick the database and the table, fill the preview
        private DbHandler Browse(DbSetting setting)
        {
            DbHandler h = new DbHandler(ref setting);
            opened.Add(h);
            // Port 3306 is given as text here; Connect must succeed before the database can be
            // changed.
            Assert.True(h.Connect(db.Server, db.User, db.Password, "3306"));
            h.ConnectionHandlePri.ChangeDatabase(db.Db);
            h.ResetAdvancedOp();
            h.FillDirect("SELECT * FROM `meas`", true);
            setting.dbName = db.Db;
            setting.tableName = "meas";
            return h;
        }

        // As DbBrowserForm's SQL button, then DbOperationsForm: unique column 'dev', effective column 'val'
        private DbHandler Advanced(string sourceCol, AdvOpIndexBuildMethod method)
        {
            DbHandler h = Browse(new DbSetting());
            // ORDER BY id puts each device's rows in id order, which sets the order Incremental
            // uses and the order of the values within a group.
            Assert.True(h.ExecSql("SELECT * FROM meas ORDER BY id", true));
            Assert.True(h.AddUniqueColumn("dev"));
            Assert.True(h.AddEffectiveColumn("val"));
            EffectiveColumnItem eci = (EffectiveColumnItem)h._dbSetting.effectiveColumns[0];
            // An empty sourceCol means no index column, so values are numbered by their position
            // within the group. With "prm", the prm values become the index.
            eci.sourceCol = sourceCol;
            eci.indexTableBuildMethod = method;
            return h;
        }

        private static string[] Row(DbHandler h, int r)
        {
            string[] row = new string[h.ColumnCount];
            for (int c = 0; c < row.Length; c++) row[c] = h.Get(r, c);
            return row;
        }

        private static string[] Names(DbHandler h)
        {
            string[] names = new string[h.ColumnCount];
            for (int c = 0; c < names.Length; c++) names[c] = h.GetColumnName(c);
            return names;
        }

        [Fact]
        public void EffectiveColumnWithoutUniqueColumnsMapsColumnsByName()
        {
            DbHandler h = Browse(new DbSetting());
            Assert.True(h.AddEffectiveColumn("note"));
            Assert.True(h.AddEffectiveColumn("val"));
            Assert.False(h.AddEffectiveColumn("val"));   // duplicate refused
            Assert.True(h.ProcessAll(false));
            Assert.Equal(new[] { "note", "val" }, Names(h));
            // Row 4 is the fifth table row, id 5, whose note is 'e' and val 22.
            Assert.Equal(new[] { "e", "22" }, Row(h, 4));
        }

        [Fact]
        public void UniqueAndEffectiveColumnsFoldEachGroupIntoOneRow()
        {
            DbHandler h = Advanced("", AdvOpIndexBuildMethod.Incremental);
            Assert.True(h.ProcessAll(false));
            Assert.Equal(new[] { "val_1", "val_2", "val_3" }, Names(h));
            Assert.Equal(3, h.RowCount);
            // Device 1's values in id order are 12, 11 and 13, named by position as val_1 to
            // val_3.
            Assert.Equal(new[] { "12", "11", "13" }, Row(h, 0));
            // a group shorter than the dimension has missing components, not the next group's values
            Assert.Equal(new[] { "21", "22", "" }, Row(h, 1));
            Assert.Equal(new[] { "31", "", "" }, Row(h, 2));
        }

        [Theory]
        [InlineData(AdvOpIndexBuildMethod.Incremental, "val_20,val_10,val_30", "12,11,13")]    // first seen first
        [InlineData(AdvOpIndexBuildMethod.Optimal, "val_10,val_20,val_30", "11,12,13")]        // most frequent first
        public void IndexColumnExplodesValuesByIndex(AdvOpIndexBuildMethod method, string names, string dev1)
        {
            // Incremental names columns by prm in the order first met: 20 (id 1), 10 and 30.
            // Optimal orders them by how often they occur: 10 three times, 20 twice, 30 once.
            // Device 1's values follow that column order.
            DbHandler h = Advanced("prm", method);
            Assert.True(h.ProcessAll(false));
            Assert.Equal(names.Split(','), Names(h));
            Assert.Equal(dev1.Split(','), Row(h, 0));
            Assert.Equal(3, h.RowCount);
        }

        [Fact]
        public void IncompleteRowsAreFilteredOrTheirMissingComponentsReplaced()
        {
            DbHandler h = Advanced("prm", AdvOpIndexBuildMethod.Optimal);
            EffectiveColumnItem eci = (EffectiveColumnItem)h._dbSetting.effectiveColumns[0];
            eci.replaceMissingComponents = true;
            eci.replaceComponentsWith = "0";
            Assert.True(h.ProcessAll(false));
            // Device 2 has no prm 30 and device 3 only has prm 10, so two of the three rows are
            // incomplete.
            Assert.Equal(2, h.IncompleteRowCount);
            Assert.Equal(new[] { "31", "0", "0" }, Row(h, 2));
            h._dbSetting.filterIncompleteRows = true;
            Assert.True(h.ProcessAll(false));
            // Filtering drops both incomplete rows, leaving only device 1.
            Assert.Equal(1, h.RowCount);
        }

        [Theory]
        [InlineData(-1, -1, 6, "1")]
        [InlineData(1, 4, 3, "2")]     // DbOperationsForm stores the first row 0-based, the last 1-based
        [InlineData(4, -1, 2, "5")]
        [InlineData(-1, 2, 2, "1")]
        [InlineData(7, -1, 0, null)]
        public void RowRangeLimitsRows(int rowStart, int rowEnd, int count, string firstId)
        {
            DbHandler h = Browse(new DbSetting());
            h._dbSetting.rowStart = rowStart;
            h._dbSetting.rowEnd = rowEnd;
            // No processing is run, so the range applies to the preview rows. Example: start 1 and
            // end 4 keep rows 1 to 3, which are ids 2, 3 and 4. Start 7 lies past the six rows, so
            // nothing is left. -1 means no limit on that side.
            Assert.Equal(count, h.RowCount);
            // Column 0 is id, so the first row's id shows where the range began.
            if (firstId != null) Assert.Equal(firstId, h.Get(0, 0));
        }
    }

    public class RegExpProcessorTests
    {
        // CheckMatch: text floats (may start anywhere) but must reach the end of the string, '?' is one
        // character, '*' any run; a trailing '*' needs at least one character
        private static bool Match(RegExpProcessor r, string s)
        {
            // Running on a task with a 5 second wait turns a CheckMatch that never returns into a
            // test failure instead of a stuck run.
            Task<bool> t = Task.Run(() => r.CheckMatch(s));
            Assert.True(t.Wait(5000), "CheckMatch did not return");
            return t.Result;
        }

        [Theory]
        [InlineData("temp_in", "temp_in", true)]
        [InlineData("temp_in", "xtemp_in", true)]
        [InlineData("temp_in", "temp_inx", false)]
        [InlineData("t??p_in", "temp_in", true)]
        [InlineData("t??p_in", "tep_in", false)]
        [InlineData("t*_in", "temperature_in", true)]
        [InlineData("t*_in", "temp_out", false)]
        [InlineData("temp*", "temp_in", true)]
        [InlineData("temp*", "temp", false)]
        [InlineData("\"t in\"", "t in", true)]
        [InlineData("*in OR *out", "temp_out", true)]
        [InlineData("*in OR *out", "pressure", false)]
        [InlineData("temp* AND NOT *out", "temp_in", true)]
        [InlineData("temp* AND NOT *out", "temp_out", false)]
        [InlineData("NOT (*in OR *out)", "pressure", true)]
        [InlineData("NOT (*in OR *out)", "temp_in", false)]
        [InlineData("(temp* OR pres*) AND NOT *out", "pressure", true)]
        [InlineData("*in AND (temp* OR pres*)", "hum_in", false)]
        [InlineData("((temp* OR pres*)) AND *in", "temp_in", true)]
        [InlineData("(\"temp_in\") OR pres*", "pressure", true)]
        public void RegExpMatches(string regExp, string input, bool expected)
        {
            RegExpProcessor r = new RegExpProcessor(regExp);
            // Parsing must succeed before a match result means anything.
            Assert.True(r.GetParseStatus(0));
            Assert.Equal(expected, Match(r, input));
        }

        [Theory]
        [InlineData("temp_in", true)]
        [InlineData("temp_out", false)]
        [InlineData("hum_in", true)]
        [InlineData("hum_out", false)]
        public void DataSelectionItemsCombineInOrder(string input, bool expected)
        {
            ArrayList items = new ArrayList();
            foreach (object[] i in new[] { new object[] { AdvOpLogicalOperation.And, false, "temp* OR pres*" },
                                           new object[] { AdvOpLogicalOperation.And, true, "*out" },
                                           new object[] { AdvOpLogicalOperation.Or, false, "hum_in" } })
                items.Add(new DataSelectionItem { logicalOp = (AdvOpLogicalOperation)i[0], notOp = (bool)i[1], regExp = (string)i[2] });
            // For these four inputs the result equals ((temp* OR pres*) AND NOT *out) OR hum_in.
            // Example: hum_in fails the first two items and is still accepted by the last one,
            // while temp_out passes the first, is rejected by NOT *out and does not match hum_in.
            Assert.Equal(expected, Match(new RegExpProcessor(items), input));
        }
    }

    public class SOMParametersXmlTests
    {
        [Fact]
        public void SaveAndLoadRoundTripsTheArrayLists()
        {
            SOMParameters p = new SOMParameters();
            p.uiParams.AddClusterLabel("cluster A");
            DbSetting s = p.trainParams.dbSetting;
            s.AddFilterColumn("id", false);
            s.AddUniqueColumn("dev", false);
            s.AddConstantColumn("site", "7");
            s.AddEffectiveColumn("val");
            EffectiveColumnItem eci = (EffectiveColumnItem)s.effectiveColumns[0];
            eci.sourceCol = "prm";
            eci.AddGeneralDataSelectionRule(AdvOpLogicalOperation.Or, true, "temp*");
            eci.AddContext("ctx", true);
            eci.AddDataContextDataSelectionRule(0, AdvOpLogicalOperation.And, false, "*in");
            p.trainParams.learnRate = 0.5;
            // learnRate is changed between the two inserts, so after loading, each training set
            // must still hold its own value.
            p.InsertIntoTrainSet(0);
            p.trainParams.learnRate = 0.03;
            p.InsertIntoTrainSet(1);
            p.AddToIterResults(0.1, 0.2, 0.3, 0.4, 42, NeighborhoodFunc.Gaussian, PrepMethod.Range, 10, 6);

            string file = Path.GetTempFileName();
            SOMParameters q = new SOMParameters();
            try
            {
                new XmlHandler().Save(file, ref p);
                new XmlHandler().Load(file, ref q);
            }
            finally { File.Delete(file); }

            Assert.Equal(new object[] { "cluster A" }, q.uiParams.clusterLabels.ToArray());
            DbSetting t = q.trainParams.dbSetting;
            Assert.False(((FilterColumnItem)t.columnFilter[0]).isIncluded);
            Assert.False(((UniqueColumnItem)t.uniqueColumns[0]).sortAsc);
            Assert.Equal("7", ((ConstantColumnItem)t.constantColumns[0]).constValue);
            EffectiveColumnItem e = (EffectiveColumnItem)t.effectiveColumns[0];
            Assert.Equal("prm", e.sourceCol);
            DataSelectionItem g = (DataSelectionItem)e.generalDataSelectionRules.dataSelectionItems[0];
            Assert.Equal(new object[] { AdvOpLogicalOperation.Or, true, "temp*" }, new object[] { g.logicalOp, g.notOp, g.regExp });
            // The data context rule reads back in its text form, with the pattern in brackets.
            Assert.Equal("(*in)", e.GetDataContext(0).GetDataSelectionItemAsString(0));
            Assert.True(e.GetDataContext(0).useJoinOpSuffix);
            Assert.Equal(new[] { 0.5, 0.03 }, new[] { ((TrainParams)q.trainSetAl[0]).learnRate, ((TrainParams)q.trainSetAl[1]).learnRate });
            IteratorResults ir = (IteratorResults)q.iterResAl[0];
            // Assert.Equal compares the boxed values with Equals, so the seed must be written as
            // 42u to match a stored uint, and 10 and 6 as int.
            Assert.Equal(new object[] { 0.1, 0.4, 42u, PrepMethod.Range, 10, 6 },
                         new object[] { ir.traQE, ir.accTE, ir.randSeed, ir.prepMeth, ir.mapX, ir.mapY });
        }
    }
}
