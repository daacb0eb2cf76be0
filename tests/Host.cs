using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Word = Microsoft.Office.Interop.Word;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FireRecord.Tests
{
    /// <summary>Starts the add-in as Word does, in its own folders, and answers the dialogs it opens.</summary>
    public class Host
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "FireRecordTests", Guid.NewGuid().ToString());
        public readonly Word.Application Word = new Word.Application();
        public RibbonBase Ribbon;

        public Host(string version = "v1.0.0", Action<Host> before = null)
        {
            // Each activation checks for updates in the background: let the last test's checks end first.
            Thread.Sleep(300);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("GHUPDATER_ROOT", Path.Combine(Root, "releases"));
            Directory.CreateDirectory(Release);
            File.WriteAllText(Path.Combine(Release, "VERSION"), version);
            if (NanoTechnologies.Localization.Languages.Current.Label != "EN")
                NanoTechnologies.Localization.Languages.Appoint("EN");
            before?.Invoke(this);
            Ribbon = new ThisAddIn(Word).CreateRibbon();
            Ribbon.PerformLoad();
            Word.NewDocument();
        }

        public string Release => Path.Combine(Root, "releases", "example-owner", "nanotech-releases", "master", "FireRecord");
        public Word.Document Doc => Word.ActiveDocument;
        public T Control<T>(string name) where T : RibbonControl => Ribbon.Controls.OfType<T>().First(c => c.Name == name);

        public CommandBarControl Menu(string path) => Word.CommandBars.ControlAt(path);

        public Word.Table Table(int rows, int columns, string text = null)
        {
            var table = Doc.Tables.Add(Doc.Content, rows, columns);
            for (var cell = table.Cell(1, 1); text != null && cell != null; cell = cell.Next)
                cell.Range.Text = $"{text}{cell.RowIndex}{cell.ColumnIndex}";
            return table;
        }

        /// <summary>
        /// Runs an action on an STA thread of its own and answers each window that opens, in turn;
        /// returns what each showed: a message box as "caption: text", a form by its title.
        /// </summary>
        public List<string> Run(Action action, params Action<Form>[] answers)
        {
            var shown = new List<string>();
            Exception error = null;
            var thread = new Thread(() =>
            {
                var queue = new Queue<Action<Form>>(answers);
                var handled = new HashSet<Form>();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !handled.Contains(f));
                    if (form == null) return;
                    handled.Add(form);
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    shown.Add(text != null ? $"{form.Text}: {text.GetValue(form)}" : form.Text);
                    (queue.Count > 0 ? queue.Dequeue() : Press("Cancel", "OK"))(form);
                };
                timer.Start();
                try { action(); }
                catch (Exception exc) { error = exc; }
                // Windows of other threads (the update check) may still be on their way.
                for (var until = DateTime.Now.AddSeconds(20); queue.Count > 0 && DateTime.Now < until; Thread.Sleep(20))
                    Application.DoEvents();
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw new Exception("The action failed", error);
            return shown;
        }

        public static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>Clicks the first of the buttons found by their text.</summary>
        public static Action<Form> Press(params string[] buttons) => form =>
            All(form).OfType<Button>().Where(b => buttons.Contains(b.Text.Replace("&", "")))
                .OrderBy(b => Array.IndexOf(buttons, b.Text.Replace("&", ""))).First().PerformClick();

        /// <summary>Types into the InputBox and clicks OK.</summary>
        public static Action<Form> Type(string value) => form =>
        {
            All(form).First(c => c.Name == "tbValue").Text = value;
            Press("OK")(form);
        };

        /// <summary>Chooses the files in an open or save dialog.</summary>
        public static Action<Form> Choose(params string[] paths) => form =>
        {
            All(form).Last(c => c.GetType() == typeof(ComboBox)).Text =
                paths.Length == 1 ? paths[0] : string.Join(" ", paths.Select(p => $"\"{p}\""));
            Press("Save", "Open")(form);
        };
    }
}
