// Plain stand-in for the VSTO host items of Word (Microsoft.Office.Tools.Word): Word can't run here.
// A host Document wraps one Word document and passes its members through to it.
using System;
using Microsoft.Office.Tools.Ribbon;
using InteropWord = Microsoft.Office.Interop.Word;

namespace Microsoft.Office.Tools.Word
{
    public delegate void ClickEventHandler(object sender, ClickEventArgs e);

    public class ClickEventArgs : EventArgs
    {
        public ClickEventArgs(InteropWord.Selection selection) { Selection = selection; }
        public InteropWord.Selection Selection { get; }
        public bool Cancel { get; set; }
    }

    public class ApplicationFactory
    {
        /// <summary>The same host item each time for one Word document; null for none.</summary>
        public Document GetVstoObject(InteropWord.Document document) => document == null ? null
            : (Document)(document.VstoObject ?? (document.VstoObject = new Document(document)));

        public RibbonFactory GetRibbonFactory() => new RibbonFactory();
    }

    public class ControlCollection
    {
        public InteropWord.ContentControl AddContentControl(InteropWord.Range range, string name, InteropWord.WdContentControlType type)
        {
            var ctrl = range.ContentControls.Add(type, range);
            ctrl.Title = name;
            return ctrl;
        }
    }

    public class Document
    {
        internal Document(InteropWord.Document document) { InnerObject = document; }

        public InteropWord.Document InnerObject { get; }
        public ControlCollection Controls { get; } = new ControlCollection();
        public InteropWord.Tables Tables => InnerObject.Tables;
        public InteropWord.Shapes Shapes => InnerObject.Shapes;
        public event ClickEventHandler BeforeDoubleClick;

        /// <summary>
        /// Cancel is never read after the handlers run, so setting it changes nothing here. In VSTO
        /// it stops Word's own double-click action.
        /// </summary>
        internal void RaiseBeforeDoubleClick(InteropWord.Selection selection) =>
            BeforeDoubleClick?.Invoke(this, new ClickEventArgs(selection));

        public InteropWord.Range Range(ref object Start, ref object End) => InnerObject.Range(ref Start, ref End);

        public void ExportAsFixedFormat(string OutputFileName, InteropWord.WdExportFormat ExportFormat, bool OpenAfterExport,
            InteropWord.WdExportOptimizeFor OptimizeFor, InteropWord.WdExportRange Range, int From, int To, InteropWord.WdExportItem Item,
            bool IncludeDocProps, bool KeepIRM, InteropWord.WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags,
            bool BitmapMissingFonts, bool UseISO19005_1, ref object FixedFormatExtClassPtr) =>
            InnerObject.ExportAsFixedFormat(OutputFileName, ExportFormat, OpenAfterExport, OptimizeFor, Range, From, To,
                Item, IncludeDocProps, KeepIRM, CreateBookmarks, DocStructureTags, BitmapMissingFonts, UseISO19005_1,
                ref FixedFormatExtClassPtr);
    }
}
