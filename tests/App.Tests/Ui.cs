using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace App.Tests
{
    /// <summary>
    /// Reaches the program's private members and answers its modal dialogs from a timer that
    /// ticks inside their message loop.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(Members).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw new Exception(e.InnerException.ToString());
            }
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Members).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, Members).SetValue(target, value);
        }

        /// <summary>
        /// Runs the action on the next open form whose type name is given, once it shows.
        /// </summary>
        public static void Answer(string formType, Action<Form> action)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        public static void AnswerMessage(DialogResult result)
        {
            Answer("MessageBoxForm", form => form.DialogResult = result);
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Reads the user's recent-files list and returns what writes it back as it was.
        /// </summary>
        public static Action KeepRecentFiles()
        {
            App.Signatures.RecentFilesStore store = new App.Signatures.RecentFilesStore();
            store.Load();
            string[] saved = store.GetItems();
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Get<string>(store, "registryPath"), false);
            return delegate
            {
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Get<string>(store, "registryPath"), false);
                App.Signatures.RecentFilesStore restored = new App.Signatures.RecentFilesStore();
                foreach (string file in saved.Reverse()) restored.Add(file);
            };
        }

        public static void WaitWhile(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
