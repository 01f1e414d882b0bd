using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// An X display of its own for the WinForms programs' tests: a fresh Xvfb, to which WinForms binds
    /// at once (it opens its display once per application domain); stopped with the fixture. DISPLAY is
    /// given back its old value, so other tests start their own display.
    /// </summary>
    public class XvfbFixture : IDisposable
    {
        private readonly Process xvfb;

        public XvfbFixture()
        {
            int display = 90;
            while (File.Exists("/tmp/.X11-unix/X" + display) || File.Exists("/tmp/.X" + display + "-lock"))
                display++;
            xvfb = Process.Start(new ProcessStartInfo("Xvfb", ":" + display + " -screen 0 1024x768x24 -nolisten tcp")
            {
                UseShellExecute = false
            });
            for (int i = 0; i < 100 && !File.Exists("/tmp/.X11-unix/X" + display); i++)
                Thread.Sleep(100);
            string previous = Environment.GetEnvironmentVariable("DISPLAY");
            Environment.SetEnvironmentVariable("DISPLAY", ":" + display);
            try
            {
                Assert.False(Screen.PrimaryScreen.Bounds.IsEmpty);
            }
            finally
            {
                Environment.SetEnvironmentVariable("DISPLAY", previous);
            }
        }

        public void Dispose()
        {
            if (!xvfb.HasExited)
            {
                xvfb.Kill();
                xvfb.WaitForExit();
            }
        }
    }

    [CollectionDefinition("AbacusToolsWinForms")]
    public class AbacusToolsWinFormsCollection : ICollectionFixture<XvfbFixture>, ICollectionFixture<SqlServerFixture> { }

    /// <summary>
    /// Drives a form through its own handlers. Message boxes the handlers open are closed at once and
    /// their texts kept.
    /// </summary>
    public static class FormDriver
    {
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Instance).GetValue(form);
        }

        /// <summary>Calls a handler as its control would; returns the texts of the message boxes it showed.</summary>
        public static List<string> Click(object form, string handler)
        {
            return Run(() => form.GetType().GetMethod(handler, Instance).Invoke(form, new object[] { form, EventArgs.Empty }));
        }

        /// <summary>
        /// Runs an action on the form as in the program's message loop, whose synchronization context
        /// takes the web services' completions; returns the texts of the message boxes it showed.
        /// </summary>
        public static List<string> Run(Action action)
        {
            var messages = new List<string>();
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += delegate { CloseMessageBoxes(messages); };
                    timer.Start();
                    action();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            return messages;
        }

        /// <summary>Runs the message loop until done() holds (or 60 s passed); keeps the message boxes' texts.</summary>
        public static void Pump(Func<bool> done, List<string> messages)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                CloseMessageBoxes(messages);
                Thread.Sleep(20);
            }
        }

        private static void CloseMessageBoxes(List<string> messages)
        {
            foreach (Form open in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
            {
                if (open.GetType().Name != "MessageBoxForm")
                    continue;
                messages.Add((string)open.GetType().GetField("msgbox_text", Instance).GetValue(open));
                open.DialogResult = DialogResult.OK;
                open.Close();
            }
        }
    }
}
