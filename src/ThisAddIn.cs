namespace FireRecord
{
    /// <summary>
    /// The add-in as Word loads it (VSTO generates this class in a real project): it takes the
    /// Word application and hands the host its ribbon.
    /// </summary>
    public partial class ThisAddIn
    {
        public ThisAddIn(Microsoft.Office.Interop.Word.Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
            NanoTechnologies.Resources.ResourceManager.CacheDirectory = Tools.Settings.ResourceCache;
        }

        public Microsoft.Office.Interop.Word.Application Application { get; }

        public Microsoft.Office.Tools.Ribbon.RibbonBase CreateRibbon()
        {
            return new MainRibbon();
        }
    }

    internal static class Globals
    {
        public static ThisAddIn ThisAddIn { get; set; }

        public static Microsoft.Office.Tools.Word.ApplicationFactory Factory { get; }
            = new Microsoft.Office.Tools.Word.ApplicationFactory();
    }
}
