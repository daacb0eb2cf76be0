/*
 * Tests row copying driven by content control tags of the form "rows,columns|mask". A tagged
 * control in the selected cell names a block of rows starting at that row. Add Row and Add Rows
 * insert copies of the block below it, emptying each cell whose mask digit is 0. Texts flattens a
 * table so a whole layout can be compared as one string.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace FireRecord.Tests
{
    public class RowTests
    {
        /// <summary>The table's text, rows split by "|"; a cell with a content control ends in "*".</summary>
        private static string Texts(Word.Table table)
        {
            // Cells are walked in row order with Next; a cell in column 1 starts a new row.
            var rows = new List<string>();
            for (var cell = table.Cell(1, 1); cell != null; cell = cell.Next)
            {
                string text = cell.Range.Text + (cell.Range.ContentControls.Count > 0 ? "*" : "");
                if (cell.ColumnIndex == 1) rows.Add(text);
                else rows[rows.Count - 1] += " " + text;
            }
            return string.Join("|", rows);
        }

        private static Word.Table Tagged(Host host, string tag)
        {
            // Builds a 3 by 3 table of texts t11 to t33 and puts a rich-text control with the tag
            // in cell (2,1). That cell is selected because the commands act on the selection.
            var table = host.Table(3, 3, "t");
            table.Cell(2, 1).Range.ContentControls.Add(Word.WdContentControlType.wdContentControlRichText, null).Tag = tag;
            table.Cell(2, 1).Range.Select();
            return table;
        }

        [Fact]
        public void PasswordEnablesInsertContentControlWhichSetsTheTag()
        {
            var host = new Host();
            var password = host.Control<RibbonEditBox>("tbPassword");
            password.PerformTextChanged("wrong");
            // A wrong password leaves the button disabled; the right one enables it and clears the
            // box.
            Assert.False(host.Control<RibbonButton>("btnContentControl").Enabled);
            password.PerformTextChanged("devops123");
            Assert.True(host.Control<RibbonButton>("btnContentControl").Enabled);
            Assert.Equal("", password.Text);

            var cell = host.Table(2, 2).Cell(1, 1);
            cell.Range.Select();
            var click = (System.Action)host.Control<RibbonButton>("btnContentControl").PerformClick;
            host.Run(click, Host.Type("1,2|1"));
            Assert.Equal("1,2|1", cell.Range.ContentControls.Single().Tag);

            // A second insert into the same cell asks first; Yes leads to the input box, and the
            // control's tag is replaced rather than a second control being added.
            var shown = host.Run(click, Host.Press("Yes"), Host.Type("1,2|0"));
            Assert.StartsWith("Attention: Content control already found.\r\nCurrent Tag: '1,2|1'", shown[0]);
            Assert.Equal("1,2|0", cell.Range.ContentControls.Single().Tag);
        }

        [Fact]
        public void AddRowCopiesTheTaggedBlockAndEmptiesByTheMask()
        {
            var host = new Host();
            var oneRow = Tagged(host, "1,3|101");
            host.Run(host.Menu("Table Cells/Add Row").Execute);
            // Tag "1,3|101" copies row 2 below itself; mask digit 0 empties the middle cell, so
            // the copy reads "t21*  t23" and keeps the control.
            Assert.Equal("t11 t12 t13|t21* t22 t23|t21*  t23|t31 t32 t33", Texts(oneRow));

            var twoRows = Tagged(host, "2,3|101101");
            host.Run(host.Menu("Table Cells/Add Row").Execute);
            // "2,3|101101" copies rows 2 and 3 below row 3; the mask runs cell by cell, row by
            // row, so t22 and t32 are emptied.
            Assert.Equal("t11 t12 t13|t21* t22 t23|t31 t32 t33|t21*  t23|t31  t33", Texts(twoRows));
        }

        [Fact]
        public void AddRowsAsksHowManyCopies()
        {
            var host = new Host();
            var table = Tagged(host, "1,3|101");
            // Input that is not a number adds nothing; "3" then adds three copies of row 2.
            host.Run(host.Menu("Table Cells/Add Rows").Execute, Host.Type("abc"));
            Assert.Equal("t11 t12 t13|t21* t22 t23|t31 t32 t33", Texts(table));

            host.Run(host.Menu("Table Cells/Add Rows").Execute, Host.Type("3"));
            Assert.Equal("t11 t12 t13|t21* t22 t23|t21*  t23|t21*  t23|t21*  t23|t31 t32 t33", Texts(table));
        }

        [Fact]
        public void ABadTagShowsTheErrorAndChangesNothing()
        {
            var host = new Host();
            var table = Tagged(host, "1,3");

            // A tag with no "|mask" part makes a FormatException error box with an empty caption,
            // and no row is added.
            var shown = host.Run(host.Menu("Table Cells/Add Row").Execute, Host.Press("OK"));

            Assert.Equal(": Error [System.FormatException]:\r\nContent control had invalid descriptor.", shown.Single());
            Assert.Equal("t11 t12 t13|t21* t22 t23|t31 t32 t33", Texts(table));
        }
    }
}
