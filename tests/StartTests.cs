/*
 * Checks that constructing a Host sets up the ribbon groups and the Word command bar controls.
 */
using System.Linq;
using Microsoft.Office.Core;
using Xunit;

namespace FireRecord.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadJoinsTheAddInToWord()
        {
            var host = new Host();

            Assert.Equal(new[] { "Controls", "Document", "Resources", "Language", "Updater", "Developer" },
                host.Ribbon.Tabs[0].Groups.Select(g => g.Label));
            Assert.Contains(host.Word.CommandBars["FireRecord_Shortcuts"].Controls, c => c.Tag == "Resources" && c is CommandBarPopup);
            // Equal compares the whole sequence, so an extra control or a changed order on the
            // Table Cells bar fails.
            Assert.Equal(new[] { "FireRecord_AddRow", "FireRecord_AddRows" },
                host.Word.CommandBars["Table Cells"].Controls.Select(c => c.Tag));
        }
    }
}
