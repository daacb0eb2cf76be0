/*
 * Tests the resource cache in Tools.Settings.ResourceCache. Importing copies chosen pictures into
 * it, and removing deletes only the chosen files that lie in the cache. The Resources submenu of
 * the shortcuts popup lists cached pictures and inserts one into the selected cell.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace FireRecord.Tests
{
    public class ResourceTests
    {
        /// <summary>
        /// Writes a blank 40 by 20 pixel PNG, creating the folder first, and returns its path.
        /// </summary>
        private static string Picture(string folder, string name)
        {
            Directory.CreateDirectory(folder);
            using (var bitmap = new Bitmap(40, 20)) bitmap.Save(Path.Combine(folder, name), ImageFormat.Png);
            return Path.Combine(folder, name);
        }

        [Fact]
        public void ImportCopiesIntoTheCacheAndRemoveDeletesFromIt()
        {
            var host = new Host();
            string a = Picture(host.Root, "a.png"), b = Picture(host.Root, "b.png");

            // With two paths, Choose types them quoted and space-separated, as a multi-select
            // dialog expects.
            var shown = host.Run(host.Control<RibbonButton>("btnImportResource").PerformClick, Host.Choose(a, b), Host.Press("OK"));

            Assert.Equal("Success: The action has been completed.", shown[1]);
            Assert.Equal(new[] { "a.png", "b.png" }, Directory.GetFiles(Tools.Settings.ResourceCache).Select(Path.GetFileName).OrderBy(n => n));

            string cachedA = Path.Combine(Tools.Settings.ResourceCache, "a.png");
            // Choosing the cached a.png and the original b.png deletes only the cached a.png; the
            // cached b.png and the original b.png both survive.
            host.Run(host.Control<RibbonButton>("btnRemoveResource").PerformClick, Host.Choose(cachedA, b), Host.Press("OK"));

            Assert.Equal(new[] { "b.png" }, Directory.GetFiles(Tools.Settings.ResourceCache).Select(Path.GetFileName));
            Assert.True(File.Exists(b));
        }

        [Fact]
        public void PickingAResourceInsertsThePictureAtHalfSize()
        {
            // The picture is cached before the ribbon is created, so the Resources submenu can
            // list logo.png.
            var host = new Host(before: h => Picture(Tools.Settings.ResourceCache, "logo.png"));
            var cell = host.Table(2, 2).Cell(1, 2);
            cell.Range.Select();

            host.Menu("FireRecord_Shortcuts/Resources/logo.png").Execute();

            var shape = host.Doc.Shapes.Single();
            Assert.Equal(Word.WdWrapType.wdWrapInline, shape.WrapFormat.Type);
            // The 40 by 20 picture is inserted inline at half size: 20 by 10.
            Assert.Equal(new[] { 20f, 10f }, new[] { shape.Width, shape.Height });
            Assert.True(shape.Embedded);
            Assert.Equal(cell.Range.Start, shape.Anchor.Start);
        }
    }
}
