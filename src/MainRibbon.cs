/*
 * Connects the add-in's ribbon buttons, Word's "Table Cells" context menu and a temporary
 * shortcuts popup to actions on the active Word document. On load it builds the popup from the
 * resource cache and the saved shortcuts XML, adds row-copy commands to the table menu, hooks
 * document activation and applies the current language to every caption. Each activation attaches
 * a double-click handler that shows the popup when the selection is inside a table. Picking a
 * shortcut writes its caption into the selected cell, and picking a resource inserts that picture.
 * The row commands copy a block of cells whose size and clearing mask come from a content control
 * tag of the form "rows,cols|mask", which the developer button can set.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;

using NanoTechnologies.Tools.Extensions;

using Office = Microsoft.Office.Core;


namespace FireRecord
{
    public partial class MainRibbon
    {
        /////////////////////////////////////////////////////// properties
        /////////////////////////////////////////////////////////////////
        private Microsoft.Office.Interop.Word.Application Application
        { get { return Globals.ThisAddIn.Application; } }

        /// <summary>
        /// Wraps Word's active document in its VSTO host item so that Controls and
        /// BeforeDoubleClick are available; it is looked up again on every access rather than
        /// cached.
        /// </summary>
        private Microsoft.Office.Tools.Word.Document ActiveDocument
        { get { return Globals.Factory.GetVstoObject(Application.ActiveDocument); } }

        /////////////////////////////////////////////////// docum/lang ev
        /////////////////////////////////////////////////////////////////
        private void MainRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            // the shortcuts popup, from the saved configuration
            CreateCommandBar("FireRecord_Shortcuts");
            // The popup must be created and filled before LanguageChanged runs below, because
            // LanguageChanged looks up the popup's "Resources" control by its tag.
            ReloadShortcuts(LoadShortcuts());

            // row commands in Word's "Table Cells" menu
            var tableCells = Application.CommandBars["Table Cells"];
            // The tags are what LanguageChanged matches. It strips the 11-character "FireRecord_"
            // prefix, so "FireRecord_AddRow" takes its caption from "$RowManagement.AddRow".
            var addRow = AppendBarButton(tableCells, "Add Row", null, true);
            addRow.Tag = "FireRecord_AddRow";
            addRow.Click += AddRow_Click;
            var addRows = AppendBarButton(tableCells, "Add Rows");
            addRows.Tag = "FireRecord_AddRows";
            addRows.Click += AddRows_Click;

            Application.DocumentActivate += DocumentActivated;

            NanoTechnologies.Localization.Languages.LanguageChanged += LanguageChanged;
            // Called once directly so the captions match the current language before any change
            // event fires.
            LanguageChanged(NanoTechnologies.Localization.Languages.Current);
        }


        private void DocumentActivated(Microsoft.Office.Interop.Word.Document Doc)
        {
            // This runs on every activation of the same document, so the handler is detached
            // first and the popup opens once per double-click.
            var doc = Globals.Factory.GetVstoObject(Doc);
            doc.BeforeDoubleClick -= ActiveDocument_BeforeDoubleClick;
            doc.BeforeDoubleClick += ActiveDocument_BeforeDoubleClick;

            // check for updates on the start
            CheckForUpdates(false);
        }

        private void LanguageChanged(NanoTechnologies.Localization.Language lang)
        {
            // Every label is looked up again from the language table, so a caption missing from
            // here keeps its previous language after a switch.
            this.Tabs[0].Label = lang["$Project.Name"];

            this.rgControls.Label = lang["$MainRibbon.ControlsGroup"];
            this.btnAddCheckbox.Label = lang["$MainRibbon.AddCheckbox"];
            this.btnShortcutsManager.Label = lang["$MainRibbon.ShortcutsManager"];

            this.rgDocument.Label = lang["$MainRibbon.DocumentGroup"];
            this.btnSaveAsPDF.Label = lang["$MainRibbon.SaveAsPDF"];

            this.rgResources.Label = lang["$MainRibbon.ResourcesGroup"];
            this.btnImportResource.Label = lang["$MainRibbon.ImportResource"];
            this.btnRemoveResource.Label = lang["$MainRibbon.RemoveResource"];

            this.rgLanguage.Label = lang["$MainRibbon.LanguageGroup"];
            this.btnSetEN.Label = lang["$MainRibbon.English"];
            this.btnSetRS.Label = lang["$MainRibbon.Serbian"];

            this.rgUpdater.Label = lang["$MainRibbon.UpdaterGroup"];
            this.btnCheckForUpdates.Label = lang["$MainRibbon.CheckForUpdates"];

            this.rgDeveloper.Label = lang["$MainRibbon.DeveloperGroup"];
            this.btnTest.Label = lang["$MainRibbon.TestButton"];
            this.ddSelectTable.Label = lang["$MainRibbon.SelectTable"];
            this.btnContentControl.Label = lang["$MainRibbon.InsertCC"];

            Application
                .CommandBars["FireRecord_Shortcuts"].Controls
                .OfType<Office.CommandBarControl>()
                .FirstOrDefault(ctrl => ctrl.Tag == "Resources").Caption = lang["$Shortcuts.Resources"];

            // Only the controls this add-in tagged are renamed; Word's own "Table Cells" entries
            // are left alone.
            foreach (var ctrl in Application
                .CommandBars["Table Cells"].Controls
                .OfType<Office.CommandBarControl>()
                .Where(ctrl => ctrl.Tag.StartsWith("FireRecord_")))
                ctrl.Caption = lang[$"$RowManagement.{ctrl.Tag.Substring(11)}"];
        }

        ///////////////////////////////////////////////////////// updater
        /////////////////////////////////////////////////////////////////
        private void CheckForUpdates(bool promptUpToDate)
        {
            // The check runs on a thread-pool task, so the caller returns at once. Message boxes
            // are shown from that task and any exception is turned into an error box instead of
            // escaping.
            Task.Run(async () =>
            {
                try
                {
                    await NanoTechnologies.GithubUpdater.GHUpdater.Connect(
                        "example-owner", "nanotech-releases", "FireRecord", "master");
                    // The version string is what the updater compares against the latest release.
                    // A true result leads to a Yes/No prompt, and the download into
                    // Settings.UpdateDirectory starts only after Yes.
                    var updateAvailable = await NanoTechnologies.GithubUpdater.GHUpdater.CheckForUpdates("v1.0.0");
                    if (updateAvailable)
                    {
                        var response = MessageBox.Show(
                            NanoTechnologies.Localization.Languages.Current["$Updater.UpdateAvailableMessage"],
                            NanoTechnologies.Localization.Languages.Current["$Updater.UpdateTitle"],
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (response != DialogResult.Yes) return;

                        await NanoTechnologies.GithubUpdater.GHUpdater.Update(Tools.Settings.UpdateDirectory);
                    }
                    else if (promptUpToDate)
                    {
                        MessageBox.Show(
                            NanoTechnologies.Localization.Languages.Current["$Updater.UpToDateMessage"],
                            NanoTechnologies.Localization.Languages.Current["$Updater.UpdateTitle"],
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.TypedMessage(), "Internal error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }
        
        ////////////////////////////////////////////////// shortcuts UI
        /////////////////////////////////////////////////////////////////
        private Office.CommandBar CreateCommandBar(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new System.ArgumentException("Name cannot be null or whitespace string.");
            }

            // The popup bar is created with Temporary set to msoTrue, and every control added by
            // the helpers below also passes true for Temporary.
            return Application.CommandBars.Add(name, Office.MsoBarPosition.msoBarPopup, System.Type.Missing, Office.MsoTriState.msoTrue);
        }

        private Office.CommandBarPopup AppendSubPopup(Office.CommandBar cmdBar, string caption,
            object position = null, bool begingroup = false)
        {
            if (cmdBar == null)
            {
                throw new System.ArgumentNullException("Command bar argument cannot be null.");
            }
            else if (string.IsNullOrWhiteSpace(caption))
            {
                throw new System.ArgumentException("Invalid caption.");
            }

            // Position falls back to Type.Missing when null, which appends the popup at the end of
            // the bar.
            Office.CommandBarPopup ctrl = (Office.CommandBarPopup)cmdBar.Controls.Add(
                Office.MsoControlType.msoControlPopup, System.Type.Missing, System.Type.Missing, position ?? System.Type.Missing, true);
            if (ctrl == null)
            {
                throw new System.ApplicationException("Could not create the command bar button.");
            }

            ctrl.Caption = caption;
            ctrl.BeginGroup = begingroup;

            return ctrl;
        }

        /// <summary>
        /// Does the same as the CommandBar overload but nests the new popup inside another popup;
        /// AppendShortcuts picks between the two by whether it already has a parent popup.
        /// </summary>
        private Office.CommandBarPopup AppendSubPopup(Office.CommandBarPopup cmdBar, string caption,
           object position = null, bool begingroup = false)
        {
            if (cmdBar == null)
            {
                throw new System.ArgumentNullException("Command bar argument cannot be null.");
            }
            else if (string.IsNullOrWhiteSpace(caption))
            {
                throw new System.ArgumentException("Invalid caption.");
            }

            Office.CommandBarPopup ctrl = (Office.CommandBarPopup)cmdBar.Controls.Add(
                Office.MsoControlType.msoControlPopup, System.Type.Missing, System.Type.Missing, position ?? System.Type.Missing, true);
            if (ctrl == null)
            {
                throw new System.ApplicationException("Could not create the command bar button.");
            }

            ctrl.Caption = caption;
            ctrl.BeginGroup = begingroup;

            return ctrl;
        }

        /// <summary>
        /// Without a faceid the button keeps its default style and shows only the caption. With one
        /// it shows a built-in icon next to the caption. Buttons are always appended at the end.
        /// </summary>
        private Office.CommandBarButton AppendBarButton(Office.CommandBar cmdBar, string caption,
            int? faceid = null, bool begingroup = false)
        {
            if (cmdBar == null)
            {
                throw new System.ArgumentNullException("Command bar argument cannot be null.");
            }
            else if (string.IsNullOrWhiteSpace(caption))
            {
                throw new System.ArgumentException("Invalid caption.");
            }

            Office.CommandBarButton ctrl = (Office.CommandBarButton)cmdBar.Controls.Add(
                Office.MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);
            if (ctrl == null)
            {
                throw new System.ApplicationException("Could not create the command bar button.");
            }

            if (faceid != null)
            {
                ctrl.Style = Office.MsoButtonStyle.msoButtonIconAndCaption;
                ctrl.BuiltInFace = true;
                ctrl.FaceId = (int)faceid;
            }

            ctrl.Caption = caption;
            ctrl.BeginGroup = begingroup;

            return ctrl;
        }

        private Office.CommandBarButton AppendBarButton(Office.CommandBarPopup cmdBar, string caption,
            int? faceid = null, bool begingroup = false)
        {
            if (cmdBar == null)
            {
                throw new System.ArgumentNullException("Command bar argument cannot be null.");
            }
            else if (string.IsNullOrWhiteSpace(caption))
            {
                throw new System.ArgumentException("Invalid caption.");
            }

            Office.CommandBarButton ctrl = (Office.CommandBarButton)cmdBar.Controls.Add(
                Office.MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);
            if (ctrl == null)
            {
                throw new System.ApplicationException("Could not create the command bar button.");
            }

            if (faceid != null)
            {
                ctrl.Style = Office.MsoButtonStyle.msoButtonIconAndCaption;
                ctrl.BuiltInFace = true;
                ctrl.FaceId = (int)faceid;
            }

            ctrl.Caption = caption;
            ctrl.BeginGroup = begingroup;

            return ctrl;
        }

        private void ReloadShortcuts(System.Xml.XmlDocument config)
        {
            var cmdBar = Application.CommandBars["FireRecord_Shortcuts"];
            // ToList takes a snapshot first, because deleting controls while enumerating the live
            // Controls collection would change it under the loop.
            foreach (var ctrl in cmdBar.Controls.OfType<Office.CommandBarControl>().ToList())
                ctrl.Delete();

            // one button per picture in the resource cache
            var resources = AppendSubPopup(cmdBar, NanoTechnologies.Localization.Languages.Current["$Shortcuts.Resources"]);
            resources.Tag = "Resources";
            // CreateDirectory returns the existing directory or makes an empty one, so a missing
            // cache yields an empty Resources popup instead of an exception.
            foreach (var file in System.IO.Directory.CreateDirectory(Tools.Settings.ResourceCache).GetFiles())
            {
                if (file.Name == "config.resources.xml") continue;
                var button = AppendBarButton(resources, file.Name);
                // The full path stored in Tag is what ResourceRequested passes to AddPicture.
                button.Tag = file.FullName;
                button.Click += ResourceRequested;
            }

            // A null document, from LoadShortcuts failing or a dialog returning none, leaves only
            // the Resources popup.
            if (config?.DocumentElement != null)
                AppendShortcuts(config.DocumentElement, cmdBar, null);
        }

        // Groups become popups and options buttons, under the popup when there is one.
        private void AppendShortcuts(System.Xml.XmlNode node, Office.CommandBar cmdBar, Office.CommandBarPopup popup)
        {
            // The recursion passes cmdBar as null because, once inside a group, only the parent
            // popup is used. A missing Caption attribute comes back as an empty string, which the
            // Append helpers reject with ArgumentException.
            foreach (System.Xml.XmlElement item in node.ChildNodes.OfType<System.Xml.XmlElement>())
            {
                string caption = item.GetAttribute("Caption");
                if (item.Name == "Group")
                    AppendShortcuts(item, null, popup == null ? AppendSubPopup(cmdBar, caption) : AppendSubPopup(popup, caption));
                else
                    (popup == null ? AppendBarButton(cmdBar, caption) : AppendBarButton(popup, caption)).Click += ShortcutOpt_Click;
            }
        }

        ////////////////////////////////////////////////// shortcuts logic
        /////////////////////////////////////////////////////////////////
        private void ResourceRequested(Office.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // A handler that already ran for this click has set CancelDefault, so returning here
            // keeps the picture from being inserted twice.
            if (CancelDefault) return;

            Microsoft.Office.Interop.Word.Shapes shapes = ActiveDocument.Shapes;


            string fileName = Ctrl.Tag;
            object linkToFile = false;
            object saveWithDocument = true;
            object anchor = Application.Selection.Range;

            // The picture is embedded rather than linked, so the document keeps it even if the
            // cached file is later removed. It is anchored at the current selection.
            Microsoft.Office.Interop.Word.Shape shape = shapes.AddPicture(fileName,
                ref linkToFile, ref saveWithDocument,
                System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, ref anchor);
            shape.WrapFormat.Type = Microsoft.Office.Interop.Word.WdWrapType.wdWrapInline;

            shape.LockAspectRatio = Office.MsoTriState.msoTrue;
            // The aspect ratio is locked first, then the picture is scaled to half its original
            // height, measured from the top-left corner.
            shape.ScaleHeight(0.5f, Office.MsoTriState.msoTrue, Office.MsoScaleFrom.msoScaleFromTopLeft);


            CancelDefault = true;
        }
        private void ActiveDocument_BeforeDoubleClick(object sender, ClickEventArgs e)
        {
            try
            {
                // Reading Cells throws a COMException when the selection is not in a table, so the
                // popup appears only for double-clicks inside a table.
                var value = e.Selection.Cells;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                return;
            }

            Application.CommandBars["FireRecord_Shortcuts"].ShowPopup(System.Type.Missing, System.Type.Missing);
        }

        private void ShortcutOpt_Click(Office.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (CancelDefault) return;

            try
            {
                // Only the first selected cell receives the caption, and any failure, such as
                // having no table cell selected, is ignored without a message.
                Microsoft.Office.Interop.Word.Cell cell = Application.Selection.Cells
                    .OfType<Microsoft.Office.Interop.Word.Cell>().First();
                cell.Range.Text = Ctrl.Caption;
            }
            catch { }

            CancelDefault = true;
        }

        private void AddRow_Click(Office.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                var table = Application.Selection.Tables
                    .OfType<Microsoft.Office.Interop.Word.Table>().First();
                var cell = Application.Selection.Cells
                    .OfType<Microsoft.Office.Interop.Word.Cell>().First();

                // The block descriptor is read from the cell's only content control. Zero or
                // several controls raise an error, which ends in the message box below.
                if (cell.Range.ContentControls.Count > 1)
                {
                    throw new System.InvalidOperationException("Could not handle such operation.");
                }
                else if (cell.Range.ContentControls.Count == 0)
                {
                    throw new System.InvalidOperationException("Could not find ContentControl.");
                }

                string tag = cell.Range.ContentControls
                    .OfType<Microsoft.Office.Interop.Word.ContentControl>().First().Tag;

                string[] parts = tag.Split('|');
                if (parts.Length != 2)
                {
                    throw new System.FormatException("Content control had invalid descriptor.");
                }

                string[] shapes = parts[0].Split(',');
                if (shapes.Length != 2)
                {
                    throw new System.FormatException("Invalid shape.");
                }

                // With the tag "2,3|101" in the cell at row 4, column 1, the block ends at row
                // 4+2-1=5, column 1+3-1=3, so the range runs from this cell to cell (5,3). A
                // non-numeric size makes Convert throw, which also ends in the message box.
                int rowOffset = cell.RowIndex + Convert.ToInt32(shapes[0]) - 1;
                int colOffset = cell.ColumnIndex + Convert.ToInt32(shapes[1]) - 1;

                var doc = this.ActiveDocument;
                object start = cell.Range.Start;
                object end = table.Cell(rowOffset, colOffset).Range.End;

                var range = doc.Range(ref start, ref end);
                // This goes through the clipboard and replaces whatever it held before.
                range.Copy();
                range.PasteAndFormat(Microsoft.Office.Interop.Word.WdRecoveryType.wdTableInsertAsRows);

                var newCell = table.Cell(rowOffset, colOffset).Next;
                // The mask has one character per cell, walked with Next from the cell after
                // (rowOffset, colOffset). A '0' clears that cell's text and any other character
                // keeps it, so "101" clears only the second cell.
                for (int i = 0; i < parts[1].Length; ++i)
                {
                    if (parts[1][i] == '0')
                        newCell.Range.Text = string.Empty;
                    newCell = newCell.Next;
                }
            }
            catch (System.Exception exc) { MessageBox.Show(exc.TypedMessage()); }
        }

        private void AddRows_Click(Office.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                uint N; string str;
                using (var ib = new Tools.InputBox())
                {
                    if (ib.ShowDialog() != DialogResult.OK) return;
                    str = ib.Value;
                }
                // Input that is not a whole number, or is negative, becomes 0, and 0 makes the
                // command quit without a message.
                try { N = Convert.ToUInt32(str); }
                catch { N = 0; }
                if (N == 0)
                    return;

                var table = Application.Selection.Tables
                    .OfType<Microsoft.Office.Interop.Word.Table>().First();
                var cell = Application.Selection.Cells
                    .OfType<Microsoft.Office.Interop.Word.Cell>().First();

                if (cell.Range.ContentControls.Count > 1)
                {
                    throw new System.InvalidOperationException("Could not handle such operation.");
                }
                else if (cell.Range.ContentControls.Count == 0)
                {
                    throw new System.InvalidOperationException("Could not find ContentControl.");
                }

                string tag = cell.Range.ContentControls
                    .OfType<Microsoft.Office.Interop.Word.ContentControl>().First().Tag;

                string[] parts = tag.Split('|');
                if (parts.Length != 2)
                {
                    throw new System.FormatException("Content control had invalid descriptor.");
                }

                string[] shapes = parts[0].Split(',');
                if (shapes.Length != 2)
                {
                    throw new System.FormatException("Invalid shape.");
                }

                int rowOffset = cell.RowIndex + Convert.ToInt32(shapes[0]) - 1;
                int colOffset = cell.ColumnIndex + Convert.ToInt32(shapes[1]) - 1;

                var doc = this.ActiveDocument;
                object start = cell.Range.Start;
                object end = table.Cell(rowOffset, colOffset).Range.End;

                var range = doc.Range(ref start, ref end);
                // The block is copied once and pasted N times. Cell (rowOffset, colOffset) is
                // looked up again on each pass so the mask is applied after every paste.
                range.Copy();

                for (int i = 0; i < N; ++i)
                {
                    range.PasteAndFormat(Microsoft.Office.Interop.Word.WdRecoveryType.wdTableInsertAsRows);
                    var newCell = table.Cell(rowOffset, colOffset).Next;
                    for (int p = 0; p < parts[1].Length; ++p)
                    {
                        if (parts[1][p] == '0')
                            newCell.Range.Text = string.Empty;
                        newCell = newCell.Next;
                    }
                }
            }
            catch (System.Exception exc) { MessageBox.Show(exc.TypedMessage()); }
        }

        ///////////////////////////////////////////////////////// dialogs
        /////////////////////////////////////////////////////////////////

        private SaveFileDialog SaveFD { get; set; } = new SaveFileDialog
        {
            Title = "Save file",
            CheckPathExists = true,
        };
        /// <summary>
        /// Shared by Import and Remove, so its last folder and file names stay set between uses.
        /// Only Remove resets FileName before showing it.
        /// </summary>
        private OpenFileDialog OpenFD { get; set; } = new OpenFileDialog
        {
            Title = "Open file",
            CheckPathExists = true,
            CheckFileExists = true,
            Multiselect = true
        };

        ////////////////////////////////////////////// controls interact
        /////////////////////////////////////////////////////////////////
        private void AddCheckbox_Click(object sender, RibbonControlEventArgs e)
        {
            if (ActiveDocument == null)
            {
                MessageBox.Show(
                    NanoTechnologies.Localization.Languages.Current["$Global.NoActiveDocument"],
                    NanoTechnologies.Localization.Languages.Current["$Global.Error"],
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A new GUID string names each checkbox, so repeated inserts never clash on the
            // control name.
            var control = ActiveDocument.Controls.AddContentControl(
                Application.Selection.Range, Guid.NewGuid().ToString(),
                Microsoft.Office.Interop.Word.WdContentControlType.wdContentControlCheckBox);

            // The checked and unchecked glyphs are given as character codes in the Wingdings 2
            // font.
            control.SetCheckedSymbol(82, "Wingdings 2");
            control.SetUncheckedSymbol(163, "Wingdings 2");
        }
        // The saved shortcuts configuration, or null when there is none yet.
        private System.Xml.XmlDocument LoadShortcuts()
        {
            System.Xml.XmlDocument doc = null;
            // Any failure while fetching, reading or parsing is swallowed and gives null, which
            // callers treat as having no saved shortcuts.
            try {
                string shortcutsPath = NanoTechnologies.Resources.ResourceManager
                    .FetchResource("shortcuts.xml", "shortcuts");

                System.Xml.XmlDocument loaded = new System.Xml.XmlDocument();
                // With no resolver, external DTDs and entities in the file are not fetched while
                // parsing.
                loaded.XmlResolver = null;
                loaded.LoadXml(System.IO.File.ReadAllText(shortcutsPath));
                doc = loaded; }
            catch { }
            return doc;
        }
        private void ShortcutsManager_Click(object sender, RibbonControlEventArgs e)
        {
            System.Xml.XmlDocument doc = LoadShortcuts();

            using (var sm = new Configuration.ShortcutsManager(doc))
            {
                if (sm.ShowDialog() != DialogResult.OK) return;
                // The popup is rebuilt only when the dialog returns OK, from the configuration the
                // dialog hands back.
                ReloadShortcuts(sm.Configuration);
            }
        }
        private void SaveAsPDF_Click(object sender, RibbonControlEventArgs e)
        {
            if (ActiveDocument == null)
            {
                MessageBox.Show(
                    NanoTechnologies.Localization.Languages.Current["$Global.NoActiveDocument"],
                    NanoTechnologies.Localization.Languages.Current["$Global.Error"],
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SaveFD.FileName = string.Empty;
            SaveFD.Filter = "PDF Document|*.pdf";
            if (SaveFD.ShowDialog() != DialogResult.OK) return;
            try
            {
                object fixedFormatExtClassPtr = System.Type.Missing;
                // Positional arguments: no opening after export, optimised for print, the whole
                // document (From and To given as 1), content only, no document properties, IRM
                // kept, no bookmarks, structure tags on, bitmaps for missing fonts, and not PDF/A.
                ActiveDocument.ExportAsFixedFormat(
                    SaveFD.FileName,
                    Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF,
                    false,
                    Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint,
                    Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument, 1, 1,
                    Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentContent,
                    false, true, Microsoft.Office.Interop.Word.WdExportCreateBookmarks.wdExportCreateNoBookmarks,
                    true, true, false, ref fixedFormatExtClassPtr);

                MessageBox.Show(
                    NanoTechnologies.Localization.Languages.Current["$Global.DocumentSaved"],
                    NanoTechnologies.Localization.Languages.Current["$Global.Success"],
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                MessageBox.Show(
                    NanoTechnologies.Localization.Languages.Current["$Global.ActionNotComplete"],
                    NanoTechnologies.Localization.Languages.Current["$Global.Error"],
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ImportResource_Click(object sender, RibbonControlEventArgs e)
        {
            OpenFD.InitialDirectory = Tools.Settings.Desktop;
            if (OpenFD.ShowDialog() != DialogResult.OK) return;
            foreach (var file in OpenFD.FileNames)
            {
                try
                {
                    // The first failing file stops the loop with an error box. Files imported
                    // before it stay imported, and the success message is skipped.
                    NanoTechnologies.Resources.ResourceManager.ImportResource(file, true, "$default");
                }
                catch (System.Exception exc)
                {
                    MessageBox.Show(exc.TypedMessage(), "Internal error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error); return;
                }
            }

            MessageBox.Show(
                NanoTechnologies.Localization.Languages.Current["$Global.ActionComplete"],
                NanoTechnologies.Localization.Languages.Current["$Global.Success"],
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void RemoveResource_Click(object sender, RibbonControlEventArgs e)
        {
            OpenFD.FileName = string.Empty;
            OpenFD.InitialDirectory = Tools.Settings.ResourceCache;

            if (OpenFD.ShowDialog() != DialogResult.OK) return;
            foreach (var file in OpenFD.FileNames)
            {
                // Only paths inside the resource cache, other than its configuration file, are
                // removed; other picks are skipped silently and the success message still shows.
                if (file.StartsWith(Tools.Settings.ResourceCache)
                    && !file.EndsWith("config.resources.xml"))
                    try
                    {
                        NanoTechnologies.Resources.ResourceManager.RemoveResource(
                            System.IO.Path.GetFileName(file), "$default");
                    }
                    catch (System.Exception exc)
                    {
                        MessageBox.Show(exc.TypedMessage(), "Internal error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error); return;
                    }
            }

            MessageBox.Show(
                NanoTechnologies.Localization.Languages.Current["$Global.ActionComplete"],
                NanoTechnologies.Localization.Languages.Current["$Global.Success"],
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void SetLanguage_Click(object sender, RibbonControlEventArgs e)
        {
            // The last two characters of the clicked control's Id are taken as the language label,
            // so an Id ending in "EN" appoints "EN". Picking the language already in use does
            // nothing.
            string label = e.Control.Id.Substring(e.Control.Id.Length - 2);

            if (NanoTechnologies.Localization.Languages.Current.Label != label)
            {
                NanoTechnologies.Localization.Languages.Appoint(label);
            }
        }
        private void CheckForUpdates_Click(object sender, RibbonControlEventArgs e)
        {
            CheckForUpdates(true);
        }

        ////////////////////////////////////////////// developer section
        /////////////////////////////////////////////////////////////////
        private Microsoft.Office.Interop.Word.Table SelectedTable { get; set; }

        private void Test_Click(object sender, RibbonControlEventArgs e)
        {
            if (SelectedTable == null)
            {
                MessageBox.Show("No table is selected!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A table counts as a record only when its Title is "RecordBody" and its Descr is one
            // of the two known record types.
            if (SelectedTable.Title != "RecordBody")
            {
                MessageBox.Show("Not a record.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (SelectedTable.Descr != "PPA" && SelectedTable.Descr != "HM")
            {
                MessageBox.Show("Is a record, but unknown record type.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show(SelectedTable.Descr, "Ok!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void SelectTable_SelectionChanged(object sender, RibbonControlEventArgs e)
        {
            if (ActiveDocument == null)
            {
                MessageBox.Show(
                    NanoTechnologies.Localization.Languages.Current["$Global.NoActiveDocument"],
                    NanoTechnologies.Localization.Languages.Current["$Global.Error"],
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // The dropdown labels are numbers starting at "0", while Word's Tables collection
                // starts at 1, so label N selects table N + 1. A number past the table count
                // throws, and the selection is then cleared.
                SelectedTable = ActiveDocument.Tables[Convert.ToInt32(ddSelectTable.SelectedItem.Label) + 1];
                SelectedTable.Select();
            }
            catch (System.Exception exc)
            {
                SelectedTable = null;
                MessageBox.Show($"Error [{exc.GetType().FullName}]:\r\n{exc.Message}", "Internal error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ContentControl_Click(object sender, RibbonControlEventArgs e)
        {
            // check if exists
            try
            {
                // Every exception in this block, not only a missing selection, ends in the "No
                // cells selected" message.
                Microsoft.Office.Interop.Word.Cell cell = Application.Selection.Cells
                    .OfType<Microsoft.Office.Interop.Word.Cell>().First();

                if (cell.Range.ContentControls.Count > 1)
                {
                    MessageBox.Show("More than 1 content control found. Can't handle such situation.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Microsoft.Office.Interop.Word.ContentControl contCtrl = null;
                if (cell.Range.ContentControls.Count == 1)
                {
                    // found
                    contCtrl = cell.Range.ContentControls
                        .OfType<Microsoft.Office.Interop.Word.ContentControl>().First();
                    if (System.Windows.Forms.MessageBox.Show(
                        $"Content control already found.\r\nCurrent Tag: '{contCtrl.Tag}'\r\nWould you like to change it?",
                        "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                }
                else
                {
                    // create new instance
                    contCtrl = cell.Range.ContentControls.Add(
                        Microsoft.Office.Interop.Word.WdContentControlType.wdContentControlRichText, System.Type.Missing);
                }

                // prepare content control
                contCtrl.SetPlaceholderText(null, null, string.Empty);

                using (var ib = new Tools.InputBox())
                {
                    if (ib.ShowDialog() != DialogResult.OK) return;
                    // The text typed here becomes the tag that AddRow and AddRows read, in the
                    // form "rows,cols|mask", for example "2,3|101".
                    contCtrl.Tag = ib.Value;
                }
            }
            catch
            {
                MessageBox.Show("No cells selected.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Password_TextChanged(object sender, RibbonControlEventArgs e)
        {
            RibbonEditBox textbox = (RibbonEditBox)sender;
            
            // A matching entry enables the three disabled developer controls for the rest of the
            // session and clears the box. Nothing here disables them again.
            if (textbox.Text == "devops123")
            {
                this.btnTest.Enabled = true;
                this.ddSelectTable.Enabled = true;
                this.btnContentControl.Enabled = true;
                textbox.Text = string.Empty;
            }
        }
    }
}
