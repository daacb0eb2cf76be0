/*
 * Tests language switching of the ribbon and of Word's command bars, and the update check run at
 * start-up. Each Host writes the version it is given into a VERSION file in a fresh release
 * folder. That version decides whether the check reports up to date or offers an update, which is
 * answered in a message box caught by Run.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace FireRecord.Tests
{
    public class LanguageUpdateTests
    {
        [Fact]
        public void SwitchingLanguageRelabelsRibbonAndMenus()
        {
            var host = new Host();
            // Joins the group label, the PDF button's label, the first shortcuts popup item and
            // all Table Cells captions, so one string covers the ribbon and both menus.
            Func<string> labels = () => string.Join(",", host.Ribbon.Tabs[0].Groups[0].Label, host.Control<RibbonButton>("btnSaveAsPDF").Label,
                host.Menu("FireRecord_Shortcuts/" + host.Word.CommandBars["FireRecord_Shortcuts"].Controls.First().Caption).Caption,
                string.Join("+", host.Word.CommandBars["Table Cells"].Controls.Select(c => c.Caption)));

            host.Control<RibbonButton>("btnSetRS").PerformClick();
            Assert.Equal("Kontrole,Sačuvaj kao PDF,Resursi,Dodaj red+Dodaj redove", labels());

            host.Control<RibbonButton>("btnSetEN").PerformClick();
            Assert.Equal("Controls,Save As PDF,Resources,Add Row+Add Rows", labels());
        }

        [Fact]
        public void CheckForUpdatesSaysUpToDate()
        {
            // A release VERSION of v1.0.0 makes the check report up to date.
            var host = new Host("v1.0.0");

            var shown = host.Run(host.Control<RibbonButton>("btnCheckForUpdates").PerformClick, Host.Press("OK"));

            Assert.Equal("FireRecord Updater: FireRecord is up to date.", shown.Single());
        }

        [Fact]
        public void ANewerVersionIsCopiedOnlyWhenTheUserSaysYes()
        {
            Action<Host> payload = h => File.WriteAllText(Path.Combine(h.Release, "payload.txt"), "new");
            // Recomputed at the end after the second Host starts, because each Host points the
            // config and release folders at a fresh Root.
            string updated = Path.Combine(Tools.Settings.UpdateDirectory, "payload.txt");

            var no = new Host("v1.1.0", payload);
            // An empty action makes Run just wait, up to 20 seconds while answers are still
            // queued, for the prompt from the background check.
            Assert.StartsWith("FireRecord Updater: A new version", no.Run(() => { }, Host.Press("No")).Single());
            // Gives a declined update time to copy anything, so the file's absence means
            // something.
            Thread.Sleep(500);
            Assert.False(File.Exists(updated));

            var yes = new Host("v1.1.0", payload);
            yes.Run(() => { }, Host.Press("Yes"));
            updated = Path.Combine(Tools.Settings.UpdateDirectory, "payload.txt");
            // The copy runs in the background: it polls up to 50 times at 100 ms, 5 seconds in
            // all.
            for (int i = 0; i < 50 && !File.Exists(updated); i++) Thread.Sleep(100);
            Assert.Equal("new", File.ReadAllText(updated));
        }

        [Fact]
        public void AMissingReleaseFolderShowsTheError()
        {
            // The before action runs ahead of CreateRibbon, so the release folder is already gone
            // when the start-up check runs.
            var host = new Host(before: h => Directory.Delete(h.Release, true));

            var shown = host.Run(() => { }, Host.Press("OK"));

            Assert.StartsWith("Internal error: Error [System.IO.DirectoryNotFoundException]:", shown.Single());
        }
    }
}
