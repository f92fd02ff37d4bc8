using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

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

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "somtest_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
