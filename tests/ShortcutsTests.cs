/*
 * Tests the shortcuts popup. The manager form edits a tree of groups and options, saved as XML
 * under the resource cache. The FireRecord_Shortcuts command bar is rebuilt from that tree after a
 * Resources submenu. Double-clicks in a table show the popup, and picking an option writes its
 * caption into the selected cell.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace FireRecord.Tests
{
    public class ShortcutsTests
    {
        private static string Saved => Path.Combine(Tools.Settings.ResourceCache, "shortcuts", "shortcuts.xml");

        /// <summary>
        /// Loads and re-serializes the file, so written forms such as "Done"/&gt;" and "Done"
        /// /&gt;" compare equal.
        /// </summary>
        private static string SavedXml()
        {
            var xml = new System.Xml.XmlDocument();
            xml.Load(Saved);
            return xml.OuterXml;
        }

        /// <summary>
        /// Lists captions, with each popup's items in parentheses, for example
        /// "Status(Done,Pending)".
        /// </summary>
        private static string Tree(CommandBarControls controls) => string.Join(",", controls.Select(c =>
            c.Caption + (c is CommandBarPopup popup ? "(" + Tree(popup.Controls) + ")" : "")));

        /// <summary>
        /// Drives the manager form step by step: "-" clears the tree's selection, "+text" types a
        /// caption, and any other step presses the button with that text.
        /// </summary>
        private static Action<Form> Add(params string[] steps) => form =>
        {
            var tree = (TreeView)Host.All(form).First(c => c.Name == "tvShortcuts");
            foreach (string step in steps)
            {
                if (step == "-") tree.SelectedNode = null;
                else if (step.StartsWith("+")) Host.All(form).First(c => c.Name == "tbCaption").Text = step.Substring(1);
                else Host.Press(step)(form);
            }
        };

        [Fact]
        public void ManagerSavesTheShortcutsAndRebuildsThePopup()
        {
            var host = new Host();
            var manager = host.Control<RibbonButton>("btnShortcutsManager");

            // Done and Pending end up inside Status, and "-" clears the selection so N/A lands at
            // the top level, as the expected XML shows.
            host.Run(manager.PerformClick, Add("+Status", "Add Group", "+Done", "Add Option", "+Pending", "Add Option",
                "-", "+N/A", "Add Option", "OK"));

            const string expected = "<Shortcuts><Group Caption=\"Status\"><Option Caption=\"Done\" /><Option Caption=\"Pending\" /></Group><Option Caption=\"N/A\" /></Shortcuts>";
            Assert.Equal(expected, SavedXml());
            // Resources comes first and is empty because no pictures are cached.
            Assert.Equal("Resources(),Status(Done,Pending),N/A", Tree(host.Word.CommandBars["FireRecord_Shortcuts"].Controls));

            // Cancel discards the added option: neither the file nor the popup changes.
            host.Run(manager.PerformClick, Add("+Other", "Add Option", "Cancel"));
            Assert.Equal(expected, SavedXml());
            Assert.Equal("Resources(),Status(Done,Pending),N/A", Tree(host.Word.CommandBars["FireRecord_Shortcuts"].Controls));
        }

        [Fact]
        public void DoubleClickShowsThePopupOnceAndOnlyInATable()
        {
            var host = new Host();
            host.Table(2, 2);
            // Shows of the popup are counted through lines written to Console.Out, which is
            // restored in finally so later output is not captured.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                host.Doc.Tables[1].Cell(1, 2).Range.Select();
                // Of the three double-clicks, the assert expects the popup name printed exactly
                // twice.
                host.Word.DoubleClick();
                host.Word.Close(host.Word.NewDocument());
                host.Word.DoubleClick();
                host.Doc.Content.Select();
                host.Word.DoubleClick();
            }
            finally { Console.SetOut(console); }

            Assert.Equal(2, output.ToString().Split('\n').Count(line => line.Trim() == "FireRecord_Shortcuts"));
        }

        [Fact]
        public void PickingAnOptionWritesItIntoTheCell()
        {
            // The XML is written before the ribbon loads, so the popup is built with a Status
            // group holding Done.
            var host = new Host(before: h =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Saved));
                File.WriteAllText(Saved, "<Shortcuts><Group Caption=\"Status\"><Option Caption=\"Done\"/></Group></Shortcuts>");
            });
            var table = host.Table(2, 2);
            table.Cell(2, 1).Range.Select();

            // Menu walks the popup by captions, bar name first, then group, then option.
            host.Menu("FireRecord_Shortcuts/Status/Done").Execute();

            Assert.Equal("Done", table.Cell(2, 1).Range.Text);
        }
    }
}
