/*
 * Exercises developer controls that are unlocked by typing the password into tbPassword. Each test
 * adds tables, drives the table drop-down and the Test button through Host.Run, and checks the
 * message texts that Run collects.
 */
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace FireRecord.Tests
{
    public class DeveloperTests
    {
        /// <summary>
        /// Types the developer password before any click; RowTests shows that a wrong one leaves
        /// btnContentControl disabled.
        /// </summary>
        private static Host Unlocked()
        {
            var host = new Host();
            host.Control<RibbonEditBox>("tbPassword").PerformTextChanged("devops123");
            return host;
        }

        [Fact]
        public void ChoosingZeroSelectsTheFirstTableAndPastTheEndClearsTheChoice()
        {
            var host = Unlocked();
            // Two tables make "0" and "1" the valid choices, so "2" is past the end.
            var first = host.Table(1, 1);
            host.Table(1, 1);
            var dropDown = host.Control<RibbonDropDown>("ddSelectTable");

            host.Run(() => dropDown.PerformSelect("0"));
            Assert.Same(first, host.Word.Selection.Tables.Single());

            // Two OK answers are queued because two boxes open: the out-of-range selection raises
            // an internal COMException error, and Test then finds no table selected.
            var shown = host.Run(() =>
            {
                dropDown.PerformSelect("2");
                host.Control<RibbonButton>("btnTest").PerformClick();
            }, Host.Press("OK"), Host.Press("OK"));
            Assert.StartsWith("Internal error: Error [System.Runtime.InteropServices.COMException]", shown[0]);
            Assert.Equal("Error: No table is selected!", shown[1]);
        }

        [Fact]
        public void TestRecognisesRecordTables()
        {
            var host = Unlocked();
            var table = host.Table(1, 1);
            host.Run(() => host.Control<RibbonDropDown>("ddSelectTable").PerformSelect("0"));
            var test = (System.Action)host.Control<RibbonButton>("btnTest").PerformClick;

            // Title "RecordBody" marks the table as a record, and Descr names its type; "PPA" is
            // known and "XYZ" is not.
            table.Title = "RecordBody";
            table.Descr = "PPA";
            Assert.Equal("Ok!: PPA", host.Run(test, Host.Press("OK")).Single());
            table.Descr = "XYZ";
            Assert.Equal("Error: Is a record, but unknown record type.", host.Run(test, Host.Press("OK")).Single());
            table.Title = "Other";
            Assert.Equal("Error: Not a record.", host.Run(test, Host.Press("OK")).Single());
        }
    }
}
