using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Data_Mediator;
using MySql.Data.MySqlClient;
using Xunit;

// The forms share one message loop and the engine's global state: one test at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SOM_Analyzer.Tests
{
    // Drives the program's forms as a user's clicks do, and gives the tests their settings and data
    public static class FormDriver
    {
        // The local database that the tests use: set by the environment (see README)
        public static string DbServer { get { return Setting("SOM_DB_SERVER"); } }
        public static string DbUser { get { return Setting("SOM_DB_USER"); } }
        public static string DbPassword { get { return Setting("SOM_DB_PASSWORD"); } }

        /// <summary>
        /// An empty value counts as unset, so a test stops with the variable's name instead of
        /// connecting with a blank credential.
        /// </summary>
        private static string Setting(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrEmpty(value)) throw new InvalidOperationException(name + " is not set (see README)");
            return value;
        }

        // Runs SQL commands on the test database server
        public static void Sql(params string[] sqls)
        {
            // With pooling off, Close really ends the session, so no connection stays open between
            // tests.
            using (MySqlConnection conn = new MySqlConnection(string.Format("server={0}; user id={1}; password={2}; port=3306; pooling=false",
                DbServer, DbUser, DbPassword)))
            {
                conn.Open();
                // The commands run in order on one connection, so a USE in an earlier one holds
                // for the later ones. The first command that throws stops the rest.
                foreach (string sql in sqls)
                    using (MySqlCommand cmd = new MySqlCommand(sql, conn)) cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// The tests reach designer fields and event handlers, which are private.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object obj, string field)
        {
            // A name that matches no field gives a NullReferenceException here. A field of another
            // type gives an InvalidCastException.
            return (T)obj.GetType().GetField(field, Any).GetValue(obj);
        }

        public static void Set(object obj, string field, object value)
        {
            obj.GetType().GetField(field, Any).SetValue(obj, value);
        }

        public static object Call(object obj, string method, params object[] args)
        {
            // Overloads are told apart by parameter count alone, and the first match found is
            // invoked. An exception from the method arrives wrapped in a
            // TargetInvocationException.
            foreach (MethodInfo m in obj.GetType().GetMethods(Any))
            {
                if (m.Name == method && m.GetParameters().Length == args.Length)
                    return m.Invoke(obj, args);
            }
            throw new MissingMethodException(obj.GetType().Name, method);
        }

        // What a click on a control does: its handler with (sender, EventArgs.Empty)
        public static void Click(object form, string handler)
        {
            // The sender is the form, not the control, so a handler that reads sender sees the
            // form.
            Call(form, handler, form, EventArgs.Empty);
            // Runs what the handler posted to the message loop before the test looks at the
            // result.
            Application.DoEvents();
        }

        // Pumps the message loop until cond holds (background workers report through it)
        public static bool WaitFor(Func<bool> cond, int timeoutMs = 60000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            // cond is checked before each pump, so one that already holds returns at once. On
            // timeout this returns false rather than throwing, and the caller asserts.
            while (!cond())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        // A SOM_PAK-style data file with three clear groups in 'dim' dimensions, 'perGroup' vectors each
        public static string WriteGroupedData(string path, int dim = 3, int perGroup = 20, int seed = 1)
        {
            Random rnd = new Random(seed);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(dim.ToString());
            for (int i = 0; i < 3 * perGroup; i++)
            {
                // Vector i is in group i % 3. Every value is 10 times the group plus a random part
                // in [0, 1), and the value at index d == group gets 5 more. With dim 3, vector 4
                // is about (10.x, 15.x, 10.x). Invariant culture keeps the decimal point a '.'
                // whatever the locale.
                for (int d = 0; d < dim; d++)
                    sb.Append(((i % 3) * 10 + (d == i % 3 ? 5 : 0) + rnd.NextDouble()).ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                sb.AppendLine();
            }
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        // The creation form's data tab: training and acceptance files, then Ok/Proceed
        public static void SelectFiles(SOMCreationForm cf, string tra, string acc)
        {
            Get<RadioButton>(cf, "rbFile").Checked = true;
            Get<TextBox>(cf, "tbForTra").Text = tra;
            Get<TextBox>(cf, "tbForAcc").Text = acc;
            Click(cf, "btProceed_Click");
        }

        // File > New at the Manual level, then an xDim x yDim map of 'file' made by SOMCreationForm and ProgressForm:
        // one training set (Gaussian, 20 epochs) and an iterator of one iteration from 'seed' (0: the engine picks it),
        // which the SOM is created from and shown
        public static void CreateSOM(MainForm main, string file, int xDim, int yDim, uint seed)
        {
            // New is disabled while a configuration is open.
            if (Get<SOMParameters>(main, "somParams") != null)
                main.CloseSOMConfig();
            Get<AppParameters>(main, "appParams").somCreationAbstractionLevel = AbstractionLevel.Manual;
            Click(main, "newSOMConfigToolStripMenuItem_Click");
            SOMCreationForm cf = Get<SOMCreationForm>(Get<SOMCreationWizardForm>(main, "somProcess"), "somCreationForm");
            SelectFiles(cf, file, file);
            Get<RadioButton>(cf, "rbSetSOMParamsManually").Checked = true;
            Get<NumericUpDown>(cf, "nudSOMX").Value = xDim;
            Get<NumericUpDown>(cf, "nudSOMY").Value = yDim;
            Get<ComboBox>(cf, "cbNeighFunc").SelectedIndex = (int)NeighborhoodFunc.Gaussian;
            Get<TextBox>(cf, "tbRandSeed").Text = seed.ToString();
            Get<TextBox>(cf, "tbLearnRate").Text = "0.5";
            // Integer division: a 6x4 map starts at radius 3, and a 3x2 map at 1, the same as the
            // stop radius.
            Get<NumericUpDown>(cf, "nudNeighStart").Value = Math.Max(xDim, yDim) / 2;
            Get<NumericUpDown>(cf, "nudNeighStop").Value = 1;
            Get<TextBox>(cf, "tbTrainLength").Text = "20";
            Click(cf, "btAddNewTrainSet_Click");
            // Each Proceed moves to the next page, here from the training sets to the acceptance
            // page.
            Click(cf, "btProceed_Click");
            Get<RadioButton>(cf, "rbSetAccCritManually").Checked = true;
            // Only the random seed is varied, and one iteration makes one map.
            Get<CheckBox>(cf, "cbRandSeedIt").Checked = true;
            Get<CheckBox>(cf, "cbNeighFuncIt").Checked = false;
            Get<CheckBox>(cf, "cbPrepMethIt").Checked = false;
            Get<CheckBox>(cf, "cbMapSizeIt").Checked = false;
            Get<NumericUpDown>(cf, "nudNofIterations").Value = 1;
            Click(cf, "btProceed_Click");
            Click(cf, "btProceed_Click");   // Execute
            // Execution runs in the background and shows the Finished button when it ends. A run
            // over 60 seconds fails the test.
            Assert.True(WaitFor(() => Get<Button>(cf, "btFinished").Visible));
            Click(cf, "btFinished_Click");
        }

        public static string TempDir()
        {
            // Eight hex characters of a new GUID, so runs do not share a folder.
            string dir = Path.Combine(Path.GetTempPath(), "somtest_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    // Answers every message box that the program shows while it lives (Mono's are managed forms), with
    // 'answer' or else Yes where the box has it and OK where not, and notes the text of each
    public sealed class BoxAnswerer : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, including inside a message box's modal
        /// loop, so it can close the box.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public BoxAnswerer(DialogResult answer = DialogResult.None)
        {
            timer.Tick += delegate
            {
                // ToArray copies the open forms, since closing a box changes the collection. A box
                // already answered but not yet closed is skipped, so its text is noted once.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None)
                    {
                        Texts.Add(FormDriver.Get<string>(f, "msgbox_text"));
                        // Setting DialogResult closes a modal form. The mnemonic '&' is stripped
                        // before the button texts are compared.
                        f.DialogResult = answer != DialogResult.None ? answer :
                            f.Controls.OfType<Button>().Any(b => b.Text.Replace("&", "") == "Yes") ? DialogResult.Yes : DialogResult.OK;
                    }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
