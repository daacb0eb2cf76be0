// Plain stand-in for Word (Microsoft.Office.Interop.Word): a small document model of tables,
// cells, content controls and shapes, since Word can't run here. Document positions count one
// character per letter of a cell's text plus one for its end-of-cell mark.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdWrapType { wdWrapSquare = 0, wdWrapTight = 1, wdWrapThrough = 2, wdWrapFront = 3, wdWrapTopBottom = 4, wdWrapBehind = 5, wdWrapInline = 7 }
    public enum WdContentControlType { wdContentControlRichText = 0, wdContentControlText = 1, wdContentControlCheckBox = 8 }
    public enum WdRecoveryType { wdPasteDefault = 0, wdTableInsertAsRows = 11 }
    public enum WdExportFormat { wdExportFormatPDF = 17, wdExportFormatXPS = 18 }
    public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0, wdExportOptimizeForOnScreen = 1 }
    public enum WdExportRange { wdExportAllDocument = 0, wdExportSelection = 1 }
    public enum WdExportItem { wdExportDocumentContent = 0, wdExportDocumentWithMarkup = 7 }
    public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0, wdExportCreateHeadingBookmarks = 1 }

    public delegate void DocumentActivateEventHandler(Document Doc);

    public class Application
    {
        public List<Document> Documents { get; } = new List<Document>();
        /// <summary>
        /// With no open document this stub gives null, while Word throws a COMException.
        /// </summary>
        public Document ActiveDocument { get; private set; }
        public Selection Selection => ActiveDocument?.Selection;
        public CommandBars CommandBars { get; } = new CommandBars();
        /// <summary>Raised when a document is created, opened or becomes active again.</summary>
        public event DocumentActivateEventHandler DocumentActivate;
        internal List<List<Cell>> Clipboard;

        public Document NewDocument()
        {
            var doc = new Document(this);
            Documents.Add(doc);
            Activate(doc);
            return doc;
        }

        public void Close(Document doc)
        {
            Documents.Remove(doc);
            ActiveDocument = null;
            if (Documents.Count > 0) Activate(Documents.Last());
        }

        private void Activate(Document doc)
        {
            ActiveDocument = doc;
            DocumentActivate?.Invoke(doc);
        }

        /// <summary>The user double-clicks at the selection of the active document.</summary>
        public void DoubleClick() =>
            (ActiveDocument?.VstoObject as Tools.Word.Document)?.RaiseBeforeDoubleClick(Selection);
    }

    public class Document
    {
        internal readonly Application Application;
        internal object VstoObject;

        internal Document(Application application)
        {
            Application = application;
            Selection = new Selection(this);
        }

        public Tables Tables { get; } = new Tables();
        public Shapes Shapes { get; } = new Shapes();
        public ContentControls ContentControls { get; } = new ContentControls();
        public Selection Selection { get; }
        /// <summary>The body outside the tables; its position is after the last table.</summary>
        public Range Content => new Range(this, null, null, null);

        /// <summary>
        /// This range holds only Start and End: its Text reads empty and its content controls are
        /// the body's, unlike a Word range over that span.
        /// </summary>
        public Range Range(ref object Start, ref object End) => new Range(this, null, (int)Start, (int)End);

        internal IEnumerable<Cell> Cells => Tables.SelectMany(table => table.AllCells);

        internal int StartOf(Cell cell) =>
            Cells.TakeWhile(other => other != cell).Sum(other => other.Text.Length + 1);

        /// <summary>
        /// Every argument but the file name is ignored. The output is a one-page PDF of table text
        /// even when XPS is asked for, unlike Word, which renders the whole document.
        /// </summary>
        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport,
            WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item,
            bool IncludeDocProps, bool KeepIRM, WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags,
            bool BitmapMissingFonts, bool UseISO19005_1, ref object FixedFormatExtClassPtr)
        {
            // One page of Helvetica text, a line per table row.
            var lines = Tables.SelectMany(table => table.Rows.Select(row => string.Join("  ", row.Select(cell => cell.Text))));
            string content = "BT /F1 11 Tf 14 TL 50 800 Td" + string.Concat(lines.Select(line =>
                " (" + line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '")) + " ET";
            string[] objects =
            {
                "<</Type/Catalog/Pages 2 0 R>>",
                "<</Type/Pages/Kids[3 0 R]/Count 1>>",
                "<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]/Resources<</Font<</F1 4 0 R>>>>/Contents 5 0 R>>",
                "<</Type/Font/Subtype/Type1/BaseFont/Helvetica>>",
                $"<</Length {content.Length}>>\nstream\n{content}\nendstream",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<</Size {objects.Length + 1}/Root 1 0 R>>\nstartxref\n{xref}\n%%EOF\n");
            File.WriteAllText(OutputFileName, pdf.ToString(), Encoding.GetEncoding(28591));
        }
    }

    public class Tables : IEnumerable<Table>
    {
        private readonly List<Table> items;
        internal Tables(IEnumerable<Table> tables = null) { items = new List<Table>(tables ?? new Table[0]); }

        public int Count => items.Count;

        public Table this[int Index] => Index >= 1 && Index <= items.Count
            ? items[Index - 1] : throw new COMException("The requested member of the collection does not exist.");

        /// <summary>
        /// The range only supplies the document. The table is appended after the others, while Word
        /// inserts it at the range and replaces a non-collapsed range.
        /// </summary>
        public Table Add(Range Range, int NumRows, int NumColumns)
        {
            var table = new Table(Range.Document, NumRows, NumColumns);
            items.Add(table);
            return table;
        }

        public IEnumerator<Table> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Table
    {
        internal readonly Document Document;
        internal readonly List<List<Cell>> Rows = new List<List<Cell>>();

        internal Table(Document document, int rows, int columns)
        {
            Document = document;
            for (int r = 0; r < rows; r++)
                Rows.Add(Enumerable.Range(0, columns).Select(c => new Cell(this)).ToList());
        }

        public string Title { get; set; } = "";
        public string Descr { get; set; } = "";
        internal IEnumerable<Cell> AllCells => Rows.SelectMany(row => row);

        public Cell Cell(int Row, int Column) =>
            Row >= 1 && Row <= Rows.Count && Column >= 1 && Column <= Rows[Row - 1].Count
            ? Rows[Row - 1][Column - 1] : throw new COMException("The requested member of the collection does not exist.");

        public void Select() => Document.Selection.SelectedCells = AllCells.ToList();
    }

    public class Cell
    {
        internal readonly Table Table;
        internal string Text = "";
        internal ContentControls ContentControls = new ContentControls();

        internal Cell(Table table) { Table = table; }

        public Range Range => new Range(Table.Document, this, null, null);
        public int RowIndex => Table.Rows.FindIndex(row => row.Contains(this)) + 1;
        public int ColumnIndex => Table.Rows[RowIndex - 1].IndexOf(this) + 1;
        public Cell Next => Table.AllCells.SkipWhile(cell => cell != this).Skip(1).FirstOrDefault();

        internal Cell CopyTo(Table table)
        {
            var copy = new Cell(table) { Text = Text };
            foreach (var ctrl in ContentControls) copy.ContentControls.Items.Add(ctrl.Copy());
            return copy;
        }
    }

    public class Cells : List<Cell> { }

    public class Range
    {
        internal readonly Document Document;
        private readonly Cell cell;
        private readonly int? start, end;

        internal Range(Document document, Cell cell, int? start, int? end)
        {
            Document = document;
            this.cell = cell;
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// With no cell and no start, a range begins after every cell of every table, so Content
        /// starts there, while in Word Content starts at 0.
        /// </summary>
        public int Start => cell != null ? Document.StartOf(cell) : start ?? Document.StartOf(null);
        public int End => cell != null ? Start + cell.Text.Length + 1 : end ?? Start;

        public string Text
        {
            // A cell's text comes without Word's end-of-cell mark. A range outside a cell reads
            // empty, and writing to it fails here instead of setting text as Word does.
            get => cell?.Text ?? "";
            set { cell.Text = value ?? ""; }
        }

        public ContentControls ContentControls => cell?.ContentControls ?? Document.ContentControls;

        public void Select() =>
            Document.Selection.SelectedCells = cell != null ? new List<Cell> { cell } : new List<Cell>();

        /// <summary>The rows of the first table that the range touches.</summary>
        private List<List<Cell>> TouchedRows()
        {
            var touched = Document.Cells.Where(c =>
            {
                int s = Document.StartOf(c);
                return s < End && s + c.Text.Length + 1 > Start;
            }).ToList();
            if (touched.Count == 0) return new List<List<Cell>>();
            var table = touched[0].Table;
            return table.Rows.Where(row => row.Any(touched.Contains)).ToList();
        }

        /// <summary>
        /// Whole rows of the first touched table are kept in the Application, not put on the system
        /// clipboard as Word does.
        /// </summary>
        public void Copy() => Document.Application.Clipboard = TouchedRows();

        public void PasteAndFormat(WdRecoveryType Type)
        {
            var rows = TouchedRows();
            var copied = Document.Application.Clipboard;
            // Only row insertion from a copied table works here, while Word also pastes with the
            // other recovery types.
            if (Type != WdRecoveryType.wdTableInsertAsRows || rows.Count == 0 || copied == null)
                throw new COMException("This method or property is not available.");
            var table = rows[0][0].Table;
            table.Rows.InsertRange(table.Rows.IndexOf(rows.Last()) + 1,
                copied.Select(row => row.Select(c => c.CopyTo(table)).ToList()).ToList());
        }
    }

    public class Selection
    {
        private readonly Document document;
        internal List<Cell> SelectedCells = new List<Cell>();

        internal Selection(Document document) { this.document = document; }

        public Range Range => SelectedCells.Count > 0 ? SelectedCells[0].Range : document.Content;

        public Cells Cells
        {
            get
            {
                if (SelectedCells.Count == 0) throw new COMException("This command is not available because the insertion point is not in a table.");
                var cells = new Cells();
                cells.AddRange(SelectedCells);
                return cells;
            }
        }

        public Tables Tables => new Tables(SelectedCells.Select(cell => cell.Table).Distinct());
    }

    public class ContentControls : IEnumerable<ContentControl>
    {
        internal readonly List<ContentControl> Items = new List<ContentControl>();
        public int Count => Items.Count;

        /// <summary>
        /// The range is ignored and the control is appended, while Word places the control at the
        /// range.
        /// </summary>
        public ContentControl Add(WdContentControlType Type, object Range)
        {
            var ctrl = new ContentControl { Type = Type };
            Items.Add(ctrl);
            return ctrl;
        }

        public IEnumerator<ContentControl> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ContentControl
    {
        public WdContentControlType Type { get; set; }
        public string Tag { get; set; } = "";
        public string Title { get; set; } = "";
        public string PlaceholderText { get; private set; }
        public string CheckedSymbol { get; private set; }
        public string UncheckedSymbol { get; private set; }

        public void SetPlaceholderText(object BuildingBlock, object Range, string Text) => PlaceholderText = Text;
        public void SetCheckedSymbol(int CharacterNumber, string Font) => CheckedSymbol = $"{CharacterNumber} {Font}";
        public void SetUncheckedSymbol(int CharacterNumber, string Font) => UncheckedSymbol = $"{CharacterNumber} {Font}";
        internal ContentControl Copy() => (ContentControl)MemberwiseClone();
    }

    public class Shapes : List<Shape>
    {
        /// <summary>
        /// Left, Top, Width and Height are ignored, and the size is the image's in pixels, while
        /// Word uses those arguments in points.
        /// </summary>
        public Shape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument,
            object Left, object Top, object Width, object Height, ref object Anchor)
        {
            using (var image = System.Drawing.Image.FromFile(FileName))
            {
                var shape = new Shape
                {
                    FileName = FileName,
                    Embedded = (bool)SaveWithDocument && !(bool)LinkToFile,
                    Anchor = (Range)Anchor,
                    OriginalWidth = image.Width,
                    OriginalHeight = image.Height,
                    Width = image.Width,
                    Height = image.Height,
                };
                Add(shape);
                return shape;
            }
        }
    }

    public class WrapFormat { public WdWrapType Type { get; set; } = WdWrapType.wdWrapSquare; }

    public class Shape
    {
        internal float OriginalWidth, OriginalHeight;
        public string FileName { get; internal set; }
        public bool Embedded { get; internal set; }
        public Range Anchor { get; internal set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public WrapFormat WrapFormat { get; } = new WrapFormat();
        public MsoTriState LockAspectRatio { get; set; } = MsoTriState.msoFalse;

        public void ScaleHeight(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom Scale)
        {
            float height = (RelativeToOriginalSize == MsoTriState.msoTrue ? OriginalHeight : Height) * Factor;
            if (LockAspectRatio == MsoTriState.msoTrue) Width *= height / Height;
            Height = height;
        }
    }
}
