using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share static settings and one message loop, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HexViewer.Tests
{
    static class TestSupport
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        static TestSupport()
        {
            // The settings the tests save stay apart from the user's own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "hv-tests-config"));
        }

        public static Form1 NewForm1()
        {
            return new Form1();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Members).GetValue(owner);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, Members).Invoke(owner, args);
        }

        public static string TempFile(byte[] content)
        {
            string path = Path.Combine(Path.GetTempPath(), "hv-" + Guid.NewGuid().ToString("N"));
            File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>
        /// Runs open and hands every form that shows up meanwhile, modal or not, to drive once;
        /// then waits until those forms are closed. Returns the forms seen.
        /// </summary>
        public static List<Form> WithForms(Action open, Action<Form> drive)
        {
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var seen = new List<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (before.Contains(f) || seen.Contains(f) || !f.Visible)
                        continue;
                    seen.Add(f);
                    // Posted, so a modal box that drive opens is still handled by later ticks.
                    Form shown = f;
                    f.BeginInvoke((Action)(() => drive(shown)));
                }
            };
            timer.Start();
            try
            {
                open();
                DateTime end = DateTime.Now.AddSeconds(2);
                while (DateTime.Now < end && (seen.Count == 0 || seen.Any(f => !f.IsDisposed && f.Visible)))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            finally
            {
                timer.Dispose();
            }
            return seen;
        }
    }
}
