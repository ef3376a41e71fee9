using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace OzDriverTester.Tests
{
    /// <summary>
    /// Runs a test body on its own STA thread with a message loop, answering every modal dialog the
    /// program opens (message boxes and other ShowDialog forms) so that no test blocks on one.
    /// </summary>
    public static class Ui
    {
        /// <summary>Caption and text of each message box shown, in order.</summary>
        public static List<string> Messages = new List<string>();

        static Ui()
        {
            // The program reads OzInstConfig.xml next to the executable, which under the test runner
            // is the test host, not this folder.
            string exeDir = Path.GetDirectoryName(Application.ExecutablePath);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OzInstConfig.xml"), Path.Combine(exeDir, "OzInstConfig.xml"), true);
        }

        /// <summary>
        /// Runs body; onDialog gets each modal form once it is visible and returns the text of the
        /// button to press on a message box ("OK", "Yes", "Cancel", ...) or null for the default
        /// (message boxes: OK, Yes, or Retry; other dialogs: closed with Cancel).
        /// </summary>
        public static void Run(Action body, Func<Form, string, string> onDialog = null, int timeoutMs = 90000)
        {
            Exception error = null;
            Thread th = new Thread(() =>
            {
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
                t.Tick += (s, e) => Answer(onDialog);
                t.Start();
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    t.Stop();
                    foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                        f.Dispose();
                }
            });
            th.SetApartmentState(ApartmentState.STA);
            th.IsBackground = true;
            th.Start();
            if (!th.Join(timeoutMs))
                throw new TimeoutException("UI test did not finish; messages: " + string.Join(" | ", Messages));
            if (error != null)
                throw new Exception(error.Message, error);
        }

        private static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        private static void Answer(Func<Form, string, string> onDialog)
        {
            foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
            {
                if (!f.Modal || !f.Visible || f.Tag as string == "answered") continue;
                FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string text = fi != null ? f.Text + ": " + fi.GetValue(f) : null;
                if (text != null) lock (Messages) Messages.Add(text);
                string button = onDialog != null ? onDialog(f, text) : null;
                if (text == null)
                {
                    if (button == null) { f.Tag = "answered"; f.DialogResult = DialogResult.Cancel; }
                    continue;
                }
                f.Tag = "answered";
                foreach (string b in button != null ? new[] { button } : new[] { "OK", "Yes", "Retry" })
                    foreach (Control c in f.Controls)
                        if (c is Button && c.Text.Replace("&", "") == b) { ((Button)c).PerformClick(); return; }
                f.Close();
                return;
            }
        }

        /// <summary>Shows the form and lets its queued messages run.</summary>
        public static void Pump(int ms = 200)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>Pumps messages until cond holds or the time runs out; returns cond.</summary>
        public static bool WaitFor(Func<bool> cond, int ms = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!cond() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            return cond();
        }

        public static T Get<T>(object o, string name)
        {
            Type t = o.GetType();
            while (t != null)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (fi != null) return (T)fi.GetValue(o);
                PropertyInfo pi = t.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (pi != null) return (T)pi.GetValue(o, null);
                t = t.BaseType;
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static void Set(object o, string name, object value)
        {
            FieldInfo fi = o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            if (fi != null) { fi.SetValue(o, value); return; }
            o.GetType().GetProperty(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).SetValue(o, value, null);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            foreach (MethodInfo mi in t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
                if (mi.Name == name && mi.GetParameters().Length == args.Length)
                {
                    try { return mi.Invoke(o is Type ? null : o, args); }
                    catch (TargetInvocationException ex) { throw ex.InnerException; }
                }
            throw new MissingMethodException(t.Name, name);
        }

        /// <summary>A main window, shown, with its first-start notice answered.</summary>
        public static frmMain NewMain()
        {
            frmMain main = new frmMain();
            main.Show();
            Pump(300);
            return main;
        }

        public static void Click(object form, string button)
        {
            Button b = Get<Button>(form, button);
            if (!b.Enabled) throw new InvalidOperationException(button + " is disabled");
            b.PerformClick();
        }

        public static void Menu(object form, string item)
        {
            Get<ToolStripMenuItem>(form, item).PerformClick();
        }
    }
}
