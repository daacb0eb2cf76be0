/*
 * Checks the document buttons of the ribbon: inserting a checkbox content control, saving as PDF
 * through the save dialog, and the error both buttons show when Word has no document.
 */
using System.IO;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace FireRecord.Tests
{
    public class DocumentTests
    {
        [Fact]
        public void AddCheckboxPutsACheckboxIntoTheSelectedCell()
        {
            var host = new Host();
            var table = host.Table(2, 2);
            // The checkbox goes where the selection is, so the cell must be selected first.
            table.Cell(2, 1).Range.Select();

            host.Run(host.Control<RibbonButton>("btnAddCheckbox").PerformClick);

            var box = table.Cell(2, 1).Range.ContentControls.Single();
            Assert.Equal(Microsoft.Office.Interop.Word.WdContentControlType.wdContentControlCheckBox, box.Type);
            // Each symbol is stored as a character code followed by a font name.
            Assert.Equal("82 Wingdings 2", box.CheckedSymbol);
            Assert.Equal("163 Wingdings 2", box.UncheckedSymbol);
        }

        [Fact]
        public void SaveAsPdfWritesTheTablesText()
        {
            var host = new Host();
            // Each cell gets "cell" plus its row and column, so the first row reads cell11 and
            // cell12.
            host.Table(2, 2, "cell");
            string pdf = Path.Combine(host.Root, "out.pdf");

            // Choose fills in the save dialog, and OK closes the confirmation; shown[0] is the
            // dialog's title and shown[1] the message.
            var shown = host.Run(host.Control<RibbonButton>("btnSaveAsPDF").PerformClick, Host.Choose(pdf), Host.Press("OK"));

            Assert.Equal("Success: The document has been saved.", shown[1]);
            string text = File.ReadAllText(pdf);
            Assert.StartsWith("%PDF", text);
            Assert.Contains("(cell11  cell12) '", text);
        }

        [Fact]
        public void WithoutADocumentTheButtonsShowAnError()
        {
            var host = new Host();
            // After the only document is closed, none is active, so each click shows the same
            // error, answered by one OK each.
            host.Word.Close(host.Doc);

            var shown = host.Run(() =>
            {
                host.Control<RibbonButton>("btnAddCheckbox").PerformClick();
                host.Control<RibbonButton>("btnSaveAsPDF").PerformClick();
            }, Host.Press("OK"), Host.Press("OK"));

            Assert.Equal(Enumerable.Repeat("Error: There is no active document.", 2), shown);
        }
    }
}
