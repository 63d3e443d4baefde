using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ProjectMaster.Tests
{
    /// <summary>
    /// Helpers for driving the forms: a fresh data folder with the main window started on it,
    /// calls of their event handlers, and an answer for each message box that shows.
    /// </summary>
    static class ui
    {
        public static string home;
        public static string messages = "";
        public static DialogResult answer = DialogResult.Yes;
        /// <summary>
        /// Run once on the next modal form (other than a message box) that shows.
        /// </summary>
        public static Action<Form> dialog;
        /// <summary>
        /// What a dialog action threw; its dialog is closed then.
        /// </summary>
        public static Exception error;
        static Timer closer;

        /// <summary>
        /// A new, empty data folder (ProjectMaster under a temporary ~/.config) for the next start.
        /// </summary>
        public static void fresh()
        {
            if (mainform.mform != null) mainform.mform.Dispose();
            if (mainform.log != null) foreach (FileStream fs in mainform.log.logfs) if (fs != null) fs.Close();
            try { if (home != null) Directory.Delete(home, true); } catch { }
            home = Path.Combine(Path.GetTempPath(), "pmtest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            mainform.projects.Clear();
            mainform.curproject = "";
            mainform.curperm = 'o';
            mainform.pform = null;
            mainform.aliases = mainform.phases = null;
            messages = "";
            answer = DialogResult.Yes;
            dialog = null;
            error = null;
            // The timer answers message boxes shown on this test's thread.
            if (closer != null) closer.Dispose();
            {
                closer = new Timer();
                closer.Interval = 50;
                closer.Tick += delegate
                {
                    // the newest modal form is the one waiting for an answer
                    Form f = null;
                    foreach (Form o in Application.OpenForms) if (o.Modal && o.Visible) f = o;
                    if (f == null) return;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        messages += get<string>(f, "msgbox_text") + "\n";
                        f.DialogResult = answer;
                    }
                    else if (dialog != null)
                    {
                        Action<Form> d = dialog;
                        dialog = null;
                        // run after this tick, so a dialog it opens gets its own answer
                        f.BeginInvoke(new MethodInvoker(() =>
                        {
                            try { d(f); }
                            catch (Exception e) { error = e; f.Close(); }
                        }));
                    }
                };
                closer.Start();
            }
            Directory.CreateDirectory(data("project"));
            Directory.CreateDirectory(data("template"));
        }

        /// <summary>
        /// Starts the main window on the data folder, as Program.Main does.
        /// </summary>
        public static mainform start()
        {
            return new mainform();
        }

        public static string data(string name)
        {
            return Path.Combine(home, "ProjectMaster", name);
        }

        /// <summary>
        /// A project folder made by hand: _permission for login and the _project lines.
        /// </summary>
        public static string project(string name, string perm, params string[] lines)
        {
            string dir = data("project/" + name);
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "/_permission", mainform.login + "," + perm);
            File.WriteAllText(dir + "/_project", string.Join("\r\n", lines));
            return dir;
        }

        /// <summary>
        /// The settings file in the order sysconfform writes it, with the given lines changed.
        /// </summary>
        public static void settings(params object[] changes)
        {
            string[] f = { "1.0", "", "", "me@x.org", "True", "20", "4", "2", "1", "1", "False", "10", "3", "0",
                "100", "", "127.0.0.1", "", "", "", "False", "False", "", "25", "False" };
            for (int i = 0; i < changes.Length; i += 2) f[(int)changes[i]] = (string)changes[i + 1];
            File.WriteAllText(data("_sysconf"), string.Join(Environment.NewLine, f));
        }

        public static object call(object o, string method, params object[] args)
        {
            Type t = o.GetType();
            MethodInfo m = null;
            for (; m == null && t != null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (mi.Name == method && mi.GetParameters().Length == args.Length) { m = mi; break; }
            return m.Invoke(o, args);
        }

        public static T get<T>(object o, string field)
        {
            Type t = o.GetType();
            FieldInfo f = null;
            for (; f == null && t != null; t = t.BaseType)
                f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
            return (T)f.GetValue(o);
        }

        public static void click(object o, string method)
        {
            call(o, method, o, EventArgs.Empty);
        }
    }
}
