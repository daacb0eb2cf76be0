// Plays Word: starts the Word stand-in, loads FireRecord through ThisAddIn and reads the user's
// commands from standard input, one a line (see README.md).
using System;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;

namespace FireRecord.Example
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // ThisAddIn registers itself in Globals and sets the resource cache folder, so it is
            // created before its ribbon.
            var word = new Application();
            var ribbon = new ThisAddIn(word).CreateRibbon();
            // Load runs once, before any document exists, as at Word's startup.
            ribbon.PerformLoad();
            word.NewDocument();
            Console.WriteLine("Word is ready; type a command (show, quit, ...).");

            string line;
            // The loop ends at end of input or on a trimmed line reading quit. A blank line yields
            // no words and is skipped.
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                string[] args = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (args.Length == 0) continue;
                try
                {
                    // The trimmed line is passed along so that commands can take free text through
                    // Rest.
                    Run(word, ribbon, args, line.Trim());
                    Console.WriteLine("ok");
                }
                catch (Exception exc)
                {
                    // Any failure, such as a bad number, a missing control or a COMException,
                    // prints its message, and reading goes on.
                    Console.WriteLine("error: " + exc.Message);
                }
            }
        }

        /// <summary>
        /// Gives the text after the first words, keeping its inner spaces. For example, "text eb
        /// hello world" with 2 splits at most into "text", "eb" and "hello world", and Skip(2)
        /// leaves "hello world".
        /// </summary>
        private static string Rest(string line, int words) =>
            string.Join(" ", line.Split(new[] { ' ' }, words + 1, StringSplitOptions.RemoveEmptyEntries).Skip(words));

        private static void Run(Application word, RibbonBase ribbon, string[] args, string line)
        {
            var doc = word.ActiveDocument;
            switch (args[0])
            {
                case "new": word.NewDocument(); break;
                case "close": word.Close(doc); break;
                case "table": doc.Tables.Add(doc.Content, int.Parse(args[1]), int.Parse(args[2])); break;
                case "alt":
                    // alt INDEX TITLE [DESCR] takes single words only, since args are split on
                    // spaces. A missing description clears it.
                    doc.Tables[int.Parse(args[1])].Title = args[2];
                    doc.Tables[int.Parse(args[1])].Descr = args.Length > 3 ? args[3] : "";
                    break;
                case "select":
                    // Alone, select picks the body and clears any cell selection. With TABLE ROW
                    // COLUMN it selects that one cell.
                    if (args.Length == 1) doc.Content.Select();
                    else doc.Tables[int.Parse(args[1])].Cell(int.Parse(args[2]), int.Parse(args[3])).Range.Select();
                    break;
                // Replaces the first selected cell's text. With no cell selected, Selection.Cells
                // throws.
                case "type": word.Selection.Cells.First().Range.Text = Rest(line, 1); break;
                case "dblclick": word.DoubleClick(); break;
                // Takes the first control of that type with that Name across all tabs and groups.
                // If none matches, First throws and the error is printed.
                case "click": ribbon.Controls.OfType<RibbonButton>().First(c => c.Name == args[1]).PerformClick(); break;
                case "text": ribbon.Controls.OfType<RibbonEditBox>().First(c => c.Name == args[1]).PerformTextChanged(Rest(line, 2)); break;
                case "choose": ribbon.Controls.OfType<RibbonDropDown>().First(c => c.Name == args[1]).PerformSelect(args[2]); break;
                // The path starts with a bar name, followed by captions down through the popups.
                case "menu": word.CommandBars.ControlAt(Rest(line, 1)).Execute(); break;
                case "show": Show(word, ribbon); break;
                default: throw new ArgumentException("unknown command " + args[0]);
            }
        }

        private static void Show(Application word, RibbonBase ribbon)
        {
            Console.WriteLine($"Documents: {word.Documents.Count}");
            var doc = word.ActiveDocument;
            if (doc != null)
            {
                int t = 0;
                foreach (var table in doc.Tables)
                {
                    Console.WriteLine($"Table {++t} Title='{table.Title}' Descr='{table.Descr}'");
                    // Next walks row by row and gives null after the last cell, which ends the
                    // loop.
                    for (var cell = table.Cell(1, 1); cell != null; cell = cell.Next)
                        Console.WriteLine($"  ({cell.RowIndex},{cell.ColumnIndex}) '{cell.Range.Text}'" + Controls(cell.Range.ContentControls));
                }
                foreach (var shape in doc.Shapes)
                    Console.WriteLine($"Shape {shape.FileName} {shape.Width}x{shape.Height} {shape.WrapFormat.Type} embedded={shape.Embedded} anchor={shape.Anchor.Start}");
                Console.WriteLine("Body:" + Controls(doc.ContentControls));
            }
            foreach (var tab in ribbon.Tabs)
            {
                Console.WriteLine($"Tab '{tab.Label}'");
                foreach (var group in tab.Groups)
                    Console.WriteLine($"  Group '{group.Label}': " + string.Join(", ", group.Items.Select(item =>
                        $"{item.Name} '{item.Label}'" + (item.Enabled ? "" : " (disabled)"))));
            }
            foreach (var bar in word.CommandBars)
            {
                Console.WriteLine($"Bar {bar.Name}");
                Print(bar.Controls, "  ");
            }
        }

        /// <summary>
        /// Check-box symbols are appended only once a checked symbol has been set.
        /// </summary>
        private static string Controls(ContentControls controls) => string.Concat(controls.Select(cc =>
            $" [{cc.Type} tag='{cc.Tag}' name='{cc.Title}'" +
            (cc.CheckedSymbol != null ? $" checked={cc.CheckedSymbol} unchecked={cc.UncheckedSymbol}" : "") + "]"));

        /// <summary>
        /// Prints each control's caption, then recurses into popups so that nested menus show with
        /// two more spaces of indent per level.
        /// </summary>
        private static void Print(CommandBarControls controls, string indent)
        {
            foreach (var ctrl in controls)
            {
                // The tag is shown only when it is not the empty string.
                Console.WriteLine($"{indent}{ctrl.Caption}" + (ctrl.Tag != "" ? $" (tag {ctrl.Tag})" : ""));
                if (ctrl is CommandBarPopup popup) Print(popup.Controls, indent + "  ");
            }
        }
    }
}
