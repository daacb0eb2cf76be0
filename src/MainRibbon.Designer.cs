namespace FireRecord
{
    partial class MainRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tabFireRecord;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup rgControls;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup rgLanguage;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup rgDeveloper;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown ddSelectTable;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup rgDocument;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup rgResources;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox tbPassword;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup rgUpdater;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAddCheckbox;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnShortcutsManager;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSaveAsPDF;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnImportResource;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnRemoveResource;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSetEN;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSetRS;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnCheckForUpdates;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnTest;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnContentControl;

        public MainRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabFireRecord = this.Factory.CreateRibbonTab();
            this.rgControls = this.Factory.CreateRibbonGroup();
            this.btnAddCheckbox = this.Factory.CreateRibbonButton();
            this.btnShortcutsManager = this.Factory.CreateRibbonButton();
            this.rgDocument = this.Factory.CreateRibbonGroup();
            this.btnSaveAsPDF = this.Factory.CreateRibbonButton();
            this.rgResources = this.Factory.CreateRibbonGroup();
            this.btnImportResource = this.Factory.CreateRibbonButton();
            this.btnRemoveResource = this.Factory.CreateRibbonButton();
            this.rgLanguage = this.Factory.CreateRibbonGroup();
            this.btnSetEN = this.Factory.CreateRibbonButton();
            this.btnSetRS = this.Factory.CreateRibbonButton();
            this.rgUpdater = this.Factory.CreateRibbonGroup();
            this.btnCheckForUpdates = this.Factory.CreateRibbonButton();
            this.rgDeveloper = this.Factory.CreateRibbonGroup();
            this.btnTest = this.Factory.CreateRibbonButton();
            this.ddSelectTable = this.Factory.CreateRibbonDropDown();
            this.btnContentControl = this.Factory.CreateRibbonButton();
            this.tbPassword = this.Factory.CreateRibbonEditBox();
            this.tabFireRecord.SuspendLayout();
            this.rgControls.SuspendLayout();
            this.rgDocument.SuspendLayout();
            this.rgResources.SuspendLayout();
            this.rgLanguage.SuspendLayout();
            this.rgUpdater.SuspendLayout();
            this.rgDeveloper.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabFireRecord
            // 
            this.tabFireRecord.Groups.Add(this.rgControls);
            this.tabFireRecord.Groups.Add(this.rgDocument);
            this.tabFireRecord.Groups.Add(this.rgResources);
            this.tabFireRecord.Groups.Add(this.rgLanguage);
            this.tabFireRecord.Groups.Add(this.rgUpdater);
            this.tabFireRecord.Groups.Add(this.rgDeveloper);
            this.tabFireRecord.Label = "FireRecord";
            this.tabFireRecord.Name = "tabFireRecord";
            // 
            // rgControls
            // 
            this.rgControls.Items.Add(this.btnAddCheckbox);
            this.rgControls.Items.Add(this.btnShortcutsManager);
            this.rgControls.Label = "Controls";
            this.rgControls.Name = "rgControls";
            // 
            // btnAddCheckbox
            // 
            this.btnAddCheckbox.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAddCheckbox.Label = "Add Checkbox";
            this.btnAddCheckbox.Name = "btnAddCheckbox";
            this.btnAddCheckbox.OfficeImageId = "ActiveXCheckBox";
            this.btnAddCheckbox.ShowImage = true;
            this.btnAddCheckbox.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.AddCheckbox_Click);
            // 
            // btnShortcutsManager
            // 
            this.btnShortcutsManager.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnShortcutsManager.Label = "Shortcuts Manager";
            this.btnShortcutsManager.Name = "btnShortcutsManager";
            this.btnShortcutsManager.OfficeImageId = "CreateShortcutMenuFromMacro";
            this.btnShortcutsManager.ShowImage = true;
            this.btnShortcutsManager.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ShortcutsManager_Click);
            // 
            // rgDocument
            // 
            this.rgDocument.Items.Add(this.btnSaveAsPDF);
            this.rgDocument.Label = "Document";
            this.rgDocument.Name = "rgDocument";
            // 
            // btnSaveAsPDF
            // 
            this.btnSaveAsPDF.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSaveAsPDF.Label = "Save As PDF";
            this.btnSaveAsPDF.Name = "btnSaveAsPDF";
            this.btnSaveAsPDF.OfficeImageId = "FileSaveAsPdfOrXps";
            this.btnSaveAsPDF.ShowImage = true;
            this.btnSaveAsPDF.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SaveAsPDF_Click);
            // 
            // rgResources
            // 
            this.rgResources.Items.Add(this.btnImportResource);
            this.rgResources.Items.Add(this.btnRemoveResource);
            this.rgResources.Label = "Resources";
            this.rgResources.Name = "rgResources";
            // 
            // btnImportResource
            // 
            this.btnImportResource.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnImportResource.Label = "Import";
            this.btnImportResource.Name = "btnImportResource";
            this.btnImportResource.OfficeImageId = "ImportTextFile";
            this.btnImportResource.ShowImage = true;
            this.btnImportResource.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ImportResource_Click);
            // 
            // btnRemoveResource
            // 
            this.btnRemoveResource.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnRemoveResource.Label = "Remove";
            this.btnRemoveResource.Name = "btnRemoveResource";
            this.btnRemoveResource.OfficeImageId = "TableOfContentsRemove";
            this.btnRemoveResource.ShowImage = true;
            this.btnRemoveResource.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RemoveResource_Click);
            // 
            // rgLanguage
            // 
            this.rgLanguage.Items.Add(this.btnSetEN);
            this.rgLanguage.Items.Add(this.btnSetRS);
            this.rgLanguage.Label = "Language";
            this.rgLanguage.Name = "rgLanguage";
            // 
            // btnSetEN
            // 
            this.btnSetEN.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSetEN.Label = "English";
            this.btnSetEN.Name = "btnSetEN";
            this.btnSetEN.OfficeImageId = "SetLanguage";
            this.btnSetEN.ShowImage = true;
            this.btnSetEN.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SetLanguage_Click);
            // 
            // btnSetRS
            // 
            this.btnSetRS.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSetRS.Label = "Serbian";
            this.btnSetRS.Name = "btnSetRS";
            this.btnSetRS.OfficeImageId = "SetLanguage";
            this.btnSetRS.ShowImage = true;
            this.btnSetRS.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SetLanguage_Click);
            // 
            // rgUpdater
            // 
            this.rgUpdater.Items.Add(this.btnCheckForUpdates);
            this.rgUpdater.Label = "Updater";
            this.rgUpdater.Name = "rgUpdater";
            // 
            // btnCheckForUpdates
            // 
            this.btnCheckForUpdates.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnCheckForUpdates.Label = "Check For Updates";
            this.btnCheckForUpdates.Name = "btnCheckForUpdates";
            this.btnCheckForUpdates.OfficeImageId = "QueryUpdate";
            this.btnCheckForUpdates.ShowImage = true;
            this.btnCheckForUpdates.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CheckForUpdates_Click);
            // 
            // rgDeveloper
            // 
            this.rgDeveloper.Items.Add(this.btnTest);
            this.rgDeveloper.Items.Add(this.ddSelectTable);
            this.rgDeveloper.Items.Add(this.btnContentControl);
            this.rgDeveloper.Items.Add(this.tbPassword);
            this.rgDeveloper.Label = "Developer";
            this.rgDeveloper.Name = "rgDeveloper";
            // 
            // btnTest
            // 
            this.btnTest.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnTest.Enabled = false;
            this.btnTest.Label = "Test";
            this.btnTest.Name = "btnTest";
            this.btnTest.OfficeImageId = "DataGraphicIconSet";
            this.btnTest.ShowImage = true;
            this.btnTest.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Test_Click);
            // 
            // ddSelectTable
            // 
            this.ddSelectTable.Enabled = false;
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl1 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl2 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl3 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl4 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl5 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl6 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl7 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl8 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl9 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl10 = this.Factory.CreateRibbonDropDownItem();
            ribbonDropDownItemImpl1.Label = "0";
            ribbonDropDownItemImpl2.Label = "1";
            ribbonDropDownItemImpl3.Label = "2";
            ribbonDropDownItemImpl4.Label = "3";
            ribbonDropDownItemImpl5.Label = "4";
            ribbonDropDownItemImpl6.Label = "5";
            ribbonDropDownItemImpl7.Label = "6";
            ribbonDropDownItemImpl8.Label = "7";
            ribbonDropDownItemImpl9.Label = "8";
            ribbonDropDownItemImpl10.Label = "9";
            this.ddSelectTable.Items.Add(ribbonDropDownItemImpl1);
            this.ddSelectTable.Items.Add(ribbonDropDownItemImpl2);
            this.ddSelectTable.Items.Add(ribbonDropDownItemImpl3);
            this.ddSelectTable.Items.Add(ribbonDropDownItemImpl4);
            this.ddSelectTable.Items.Add(ribbonDropDownItemImpl5);
            this.ddSelectTable.Items.Add(ribbonDropDownItemImpl6);
            this.ddSelectTable.Items.Add(ribbonDropDownItemImpl7);
            this.ddSelectTable.Items.Add(ribbonDropDownItemImpl8);
            this.ddSelectTable.Items.Add(ribbonDropDownItemImpl9);
            this.ddSelectTable.Items.Add(ribbonDropDownItemImpl10);
            this.ddSelectTable.Label = "Table";
            this.ddSelectTable.Name = "ddSelectTable";
            this.ddSelectTable.ShowItemImage = false;
            this.ddSelectTable.SelectionChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SelectTable_SelectionChanged);
            // 
            // btnContentControl
            // 
            this.btnContentControl.Enabled = false;
            this.btnContentControl.Label = "Insert Content Control";
            this.btnContentControl.Name = "btnContentControl";
            this.btnContentControl.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ContentControl_Click);
            // 
            // tbPassword
            // 
            this.tbPassword.Label = "Password";
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.ShowLabel = false;
            this.tbPassword.Text = null;
            this.tbPassword.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Password_TextChanged);
            // 
            // MainRibbon
            // 
            this.Name = "MainRibbon";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tabFireRecord);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.MainRibbon_Load);
            this.tabFireRecord.ResumeLayout(false);
            this.tabFireRecord.PerformLayout();
            this.rgControls.ResumeLayout(false);
            this.rgControls.PerformLayout();
            this.rgDocument.ResumeLayout(false);
            this.rgDocument.PerformLayout();
            this.rgResources.ResumeLayout(false);
            this.rgResources.PerformLayout();
            this.rgLanguage.ResumeLayout(false);
            this.rgLanguage.PerformLayout();
            this.rgUpdater.ResumeLayout(false);
            this.rgUpdater.PerformLayout();
            this.rgDeveloper.ResumeLayout(false);
            this.rgDeveloper.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
