/*
 * Checks how printer model names map to model information classes and maintenance boxes, and how
 * MySortFunction orders job rows. It also checks that display settings survive a save and a
 * reload. The model tests walk every entry of the SupportPrinters setting. The settings test
 * writes into a fresh temporary data directory so that it can count the files written there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using WelneZo.HDDUtility.Properties;
using Xunit;

namespace WelneZo.HDDUtility.Tests
{
    public class ModelAndSortTests
    {
        [Fact]
        public void FactoryGivesTheModelClassOfEachSupportedPrinter()
        {
            foreach (var name in Settings.Default.SupportPrinters)
            {
                var info = PrinterModelInformationFactory.CreatePrinterModelInformation(name);
                // The first matching prefix wins, so the P1 and P2 prefixes are tried only after
                // the T prefix fails.
                var expected = name.StartsWith("EPSON SC-T") ? typeof(OperaPrinterModelInformation)
                    : name.StartsWith("EPSON SC-P1") || name.StartsWith("EPSON SC-P2") ? typeof(FusionPrinterModelInformation)
                    : typeof(LandellPrinterModelInformation);
                Assert.IsType(expected, info);
            }
            Assert.Equal(21, Settings.Default.SupportPrinters.Count);
            // A name outside the supported list gets null, not a default model.
            Assert.Null(PrinterModelInformationFactory.CreatePrinterModelInformation("EPSON SC-P800 Series"));
        }

        [Fact]
        public void EachModelNamesTheMaintenanceBoxesItHas()
        {
            Func<string, int[]> boxes = name => PrinterModelInformationFactory.CreatePrinterModelInformation(name).MenteBoxNamesDictionary.Keys.ToArray();
            Assert.Equal(new[] { 1, 2 }, boxes("EPSON SC-P10000 Series"));
            Assert.Equal(new[] { 1, 2, 3 }, boxes("EPSON SC-P20000 Series"));
            Assert.Equal(new[] { 2 }, boxes("EPSON SC-P6000 Series"));
            Assert.Equal(new[] { 1, 2 }, boxes("EPSON SC-P8000 Series"));
        }
    
        [Theory]
        [InlineData("ColumnItem_2", ListSortDirection.Ascending, new uint[] { 2, 3, 1 })]
        [InlineData("ColumnItem_2", ListSortDirection.Descending, new uint[] { 1, 3, 2 })]
        [InlineData("ColumnItem_9", ListSortDirection.Ascending, new uint[] { 3, 1, 2 })]
        [InlineData("ColumnItem_9", ListSortDirection.Descending, new uint[] { 2, 1, 3 })]
        public void SortOrdersJobRowsByTextAndByNumber(string key, ListSortDirection direction, uint[] expectedIds)
        {
            var jobs = new List<AbstractJobInformation>
            {
                new InHDDJobInformation { JobId = 1, JobName = "poster", PageSumRequest = 10 },
                new InHDDJobInformation { JobId = 2, JobName = "banner", PageSumRequest = 300 },
                new InHDDJobInformation { JobId = 3, JobName = "map", PageSumRequest = 2 },
            };
            // ColumnItem_2 sorts job names as text: banner, map, poster gives 2, 3, 1.
            // ColumnItem_9 sorts page counts as numbers: 2, 10, 300 gives 3, 1, 2, where a text
            // order would put 10 before 2.
            jobs.Sort(new MySortFunction(direction, key).Compare);
            Assert.Equal(expectedIds, jobs.Select(j => j.JobId));
        }

        [Fact]
        public void DisplaySettingsPersistThroughTheLocalSettingsProvider()
        {
            var home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Pointing XDG_DATA_HOME at a fresh directory sends the settings file there.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            var settings = Settings.Default;
            settings.JobDisplaySumUser = 100;
            settings.IsLengthUnitMmUser = 2;
            settings.SelectedPrinter = "Plotter on LAN";
            settings.Save();

            // A new Settings instance reads the saved file back instead of reusing the values held
            // by Settings.Default.
            var reread = (Settings)SettingsBase.Synchronized(new Settings());
            Assert.Equal((ushort)100, reread.JobDisplaySumUser);
            Assert.Equal(2, reread.IsLengthUnitMmUser);
            Assert.Equal("Plotter on LAN", reread.SelectedPrinter);
            // A value never set still reads as its default after the reload.
            Assert.Equal(40000, reread.JobGetIntervalDefault);
            Assert.Single(Directory.GetFiles(home, "*", SearchOption.AllDirectories));
            Directory.Delete(home, true);
        }
    }
}
