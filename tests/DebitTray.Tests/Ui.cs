using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DebitTray;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DebitTray.Tests
{
    /// <summary>Drives the program's forms as a user would, and the Settings.xml beside the running executable.</summary>
    static class Ui
    {
        public const string NoTables = "Figyelmeztetés: Az adatbázisban nincsenek kintlévőségi adatokhoz tartozó táblák!";

        public static string SettingsPath
        {
            get { return Path.GetDirectoryName(Application.ExecutablePath) + "/Settings.xml"; }
        }

        /// <summary>Writes Settings.xml as the program does: the defaults, changed by edit.</summary>
        public static void WriteSettings(Action<SettingsDataSet.SettingsRow> edit)
        {
            File.Delete(SettingsPath);
            SettingsDataSet dataSet = new SettingsDataSet();
            edit(LoadSetting.Load(dataSet));
            LoadSetting.Save(dataSet);
        }

        public static SettingsDataSet.SettingsRow ReadSettings()
        {
            SettingsDataSet dataSet = new SettingsDataSet();
            Cobra.Util.PluginParam.ReadXml(dataSet, File.ReadAllText(SettingsPath));
            return (SettingsDataSet.SettingsRow)dataSet.Settings.Rows[0];
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Starts the tray program's form as Program.Main does (Load, then Shown with its 5 s wait).</summary>
        public static MainForm Start()
        {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        public static MenuItem Item(MainForm form, string text)
        {
            Func<Menu, IEnumerable<MenuItem>> all = null;
            all = menu => menu.MenuItems.Cast<MenuItem>().SelectMany(i => new[] { i }.Concat(all(i)));
            return all(Field<ContextMenu>(form, "trayMenu")).Single(i => i.Text == text);
        }

        /// <summary>
        /// Runs action; each modal window it opens goes to answer, which closes it, and each message box
        /// is closed and its "caption: text" returned.
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer = null)
        {
            List<string> messages = new List<string>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                {
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add(dialog.Text + ": " + text.GetValue(dialog));
                        dialog.Close();
                    }
                    else
                    {
                        answer(dialog);
                    }
                }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return messages;
        }
    }

    /// <summary>Keeps the Settings.xml that was there before a test.</summary>
    public abstract class SettingsFileTest : IDisposable
    {
        private readonly string saved = File.Exists(Ui.SettingsPath) ? File.ReadAllText(Ui.SettingsPath) : null;

        public virtual void Dispose()
        {
            File.Delete(Ui.SettingsPath);
            if (saved != null) File.WriteAllText(Ui.SettingsPath, saved);
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form is MainForm) Ui.Field<NotifyIcon>(form, "trayIcon").Dispose();
                form.Dispose();
            }
        }
    }
}
