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
using SOM_Interface_Managed;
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

        private static string Setting(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrEmpty(value)) throw new InvalidOperationException(name + " is not set (see README)");
            return value;
        }

        // Runs SQL commands on the test database server
        public static void Sql(params string[] sqls)
        {
            using (MySqlConnection conn = new MySqlConnection(string.Format("server={0}; user id={1}; password={2}; port=3306; pooling=false",
                DbServer, DbUser, DbPassword)))
            {
                conn.Open();
                foreach (string sql in sqls)
                    using (MySqlCommand cmd = new MySqlCommand(sql, conn)) cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object obj, string field)
        {
            return (T)obj.GetType().GetField(field, Any).GetValue(obj);
        }

        public static void Set(object obj, string field, object value)
        {
            obj.GetType().GetField(field, Any).SetValue(obj, value);
        }

        public static object Call(object obj, string method, params object[] args)
        {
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
            Call(form, handler, form, EventArgs.Empty);
            Application.DoEvents();
        }

        // Pumps the message loop until cond holds (background workers report through it)
        public static bool WaitFor(Func<bool> cond, int timeoutMs = 60000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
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
                for (int d = 0; d < dim; d++)
                    sb.Append(((i % 3) * 10 + (d == i % 3 ? 5 : 0) + rnd.NextDouble()).ToString(System.Globalization.CultureInfo.InvariantCulture) + " ");
                sb.AppendLine();
            }
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        // Initializes the map from p.initParams and trains it with p's training sets as ProgressForm's CreateSOM
        // worker drives the engine, then records the result as iteration 0, the map's source
        public static void TrainAsProgressForm(SOMParameters p, SOMInterface somIf)
        {
            somIf.SetInitParams(p.initParams.xDim, p.initParams.yDim, (int)p.initParams.topology, (int)p.initParams.neighFunc,
                p.initParams.fileName, p.initParams.randomSeed, (int)p.initParams.initMethod, (int)p.initParams.prepMethod);
            int steps = somIf.InitSOM(-1);
            for (int i = 0; i < steps; i++)
                Assert.Equal(0, somIf.InitSOM(i));
            p.initParams.dataVectorsInEpoch = somIf.GetNofDataVectors();
            foreach (TrainParams tt in p.trainSetAl)
            {
                somIf.SetTrainParams(tt.learnRate, (int)tt.learnFunc, tt.neighStart, tt.neighStop, p.trainParams.fileName,
                    tt.trainLength, tt.trainLengthIsInEpochs);
                somIf.TrainSOM(-1);
                int k = 0, ret;
                while ((ret = somIf.TrainSOM(k++)) != 0)
                    Assert.True(ret > 0);
            }
            double qe = somIf.CalcQE(), te = somIf.CalcTE();
            p.AddToIterResults(qe, te, qe, te, somIf.GetRandomSeed(), p.initParams.neighFunc, p.initParams.prepMethod,
                p.initParams.xDim, p.initParams.yDim);
            p.iterParams.somSourceIndex = 0;
        }

        public static string TempDir()
        {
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
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public BoxAnswerer(DialogResult answer = DialogResult.None)
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None)
                    {
                        Texts.Add(FormDriver.Get<string>(f, "msgbox_text"));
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
