/*
 * Drives the printer list and the job lists through PrinterFactory, JobManager and
 * JobInformationCreator against the printers that StandIn points the driver at. The list tests
 * check which printers are offered, that a pick makes PrinterFactory destroy the old printer and
 * create the new one, and that a burst of picks ends on the last one. The job tests parse each
 * list, edit it for display and check its columns. PrinterFactory.Instance is static and shared,
 * so tests call StandIn.Select first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneZo.HDDUtility.Properties;
using Xunit;

namespace WelneZo.HDDUtility.Tests
{
    public class JobListTests
    {
        /// <summary>The jobs of a list as JobManager hands them on, edited for display as MainWindowViewModel edits them.</summary>
        private static List<AbstractJobInformation> Fetch(JobKindValue kind, DefineConstants.LengthUnitKind unit = DefineConstants.LengthUnitKind.Item_Mm)
        {
            // next is passed by reference through the loop, so each job's computed start time can
            // follow from the jobs before it, as the waiting jobs' start times checked below
            // require.
            DateTime? next = null;
            var jobs = StandIn.Jobs(PrinterFactory.Instance.PrinterObj, kind);
            for (int i = 0; i < jobs.Count; i++)
            {
                var it = jobs[i];
                // The paper-size text is formatted in the unit set here: millimetres by default
                // and inches for the HDD list.
                it.JobPaperSizeInfoObj.LengthUnitKind = unit;
                JobInformationCreator.EditJobInformationForDisplay(ref it, ref next, true);
            }
            return jobs;
        }

        private static string Text(DataTypeValuePair pair)
        {
            return Convert.ToString(pair.JobDataValue);
        }

        [Fact]
        public void DiscoveryListsTheSupportedPrintersOfTheSpooler()
        {
            Settings.Default.SelectedPrinter = string.Empty;
            var list = new PrinterListViewModel((int)DefineConstants.SpanKind.Short);

            Assert.Equal(new[] { "LFP Plotter", "Studio T3000", "Annex T5000" }, list.Printers.Select(p => p.PrinterName));
            Assert.Equal("EPSON SC-T3000 Series", list.Printers[1].DriverName);
            Assert.Null(list.SelectedPrinter);

            // While IsChangablePrinter is false, a pick is ignored: SelectedPrinter stays null and
            // the stored setting stays empty.
            list.IsChangablePrinter = false;
            list.SelectedPrinter = list.Printers[0];
            Assert.Null(list.SelectedPrinter);
            Assert.Equal(string.Empty, Settings.Default.SelectedPrinter);
        }

        [Fact]
        public void PickingAPrinterSwitchesThePrinterFactory()
        {
            StandIn.Select();
            Settings.Default.SelectedPrinter = "Studio T3000";
            PrinterListViewModel list = null;
            // Constructing the list with a stored name selects that printer, and the states are
            // recorded until PrinterFactory reports Created.
            var states = StandIn.Switch(() => list = new PrinterListViewModel((int)DefineConstants.SpanKind.Short));

            Assert.Equal("Studio T3000", list.SelectedPrinter.PrinterName);
            Assert.Equal(new[] { PrinterChangeState.DestroyStart, PrinterChangeState.DestroyEnd, PrinterChangeState.Created }, states);
            Assert.Equal(PrinterChangeState.Created, PrinterFactory.Instance.ChangeState);
            Assert.Equal("EPSON SC-T3000 Series", PrinterFactory.Instance.PrinterObj.DriverName);
        }

        [Fact]
        public void PicksInQuickSuccessionEndWithTheLastOnePicked()
        {
            StandIn.Select();
            var factory = (IHaveEventHandler<PrinterChangeEventArgs>)PrinterFactory.Instance;
            for (int round = 0; round < 5; round++)
            {
                // the second and third picks arrive while the first one is being switched to
                EventHandler<PrinterChangeEventArgs> more = null;
                more = (s, e) =>
                {
                    if (e.ChangeState != PrinterChangeState.Created) return;
                    // The handler removes itself on the first Created, so only the round's first
                    // switch triggers the two extra picks.
                    factory.EventTriggered -= more;
                    PrinterFactory.Instance.ChangePrinter("Annex T5000", "EPSON SC-T5000 Series");
                    PrinterFactory.Instance.ChangePrinter(StandIn.Plotter, StandIn.PlotterDriver);
                    System.Threading.Thread.Sleep(100);
                };
                factory.EventTriggered += more;
                StandIn.Switch(() => PrinterFactory.Instance.ChangePrinter("Studio T3000", "EPSON SC-T3000 Series"));
                // The wait lets the later switches finish, and the plotter, picked last, must win
                // over the pick just before it.
                System.Threading.Thread.Sleep(300);
                Assert.Equal(StandIn.PlotterDriver, PrinterFactory.Instance.PrinterObj.DriverName);
            }
        }

        [Fact]
        public void JobsOfEachKindBecomeTheColumnsOfTheList()
        {
            StandIn.Select();
            var queue = Fetch(JobKindValue.IsJobsInQue);
            Assert.All(queue, j => Assert.IsType<InQueJobInformation>(j));
            Assert.Equal(new uint[] { 1000, 1001, 1002, 1003 }, queue.Ids());
            var printing = queue[0];
            Assert.Equal(Resources.JobStatus2Text, Text(printing.ColumnItem_3));
            Assert.Equal(TimeSpan.FromMinutes(25), printing.ColumnItem_13.JobDataValue);   // 45 min less the 20 min printed
            Assert.Equal("Premium Luster Photo Paper (260)", Text(printing.ColumnItem_8));
            // Millimetre sizes show as width x height with no spaces or decimals.
            Assert.Equal("840x1200", Text(queue[1].ColumnItem_7));
            // the waiting jobs start once the printing job has had its 45 min (06:55:12 + 45 min), one after the other
            Assert.Equal(new DateTime(2024, 5, 6, 7, 40, 12), queue[1].ColumnItem_12.JobDataValue);
            Assert.Equal(new DateTime(2024, 5, 6, 8, 10, 12), queue[3].ColumnItem_12.JobDataValue);
            Assert.Equal(Resources.PaperSizeText62 + Resources.PaperSizeTextHorizontal, Text(queue[2].ColumnItem_7));

            var hdd = Fetch(JobKindValue.IsJobsInHdd, DefineConstants.LengthUnitKind.Item_Inch);
            Assert.All(hdd, j => Assert.IsType<InHDDJobInformation>(j));
            // Inch sizes use two decimals in the current culture's format, so the expectation is
            // built with ToString("N2").
            Assert.Equal((24.02).ToString("N2") + "x" + (35.98).ToString("N2"), Text(hdd[0].ColumnItem_7));
            // 25 minutes over 2 copies is 12.5, and the expected value is the next whole minute.
            Assert.Equal(TimeSpan.FromMinutes(13), hdd[0].ColumnItem_11.JobDataValue);   // 25 min for 2 copies

            var history = Fetch(JobKindValue.IsJobsHistories);
            Assert.IsType<HistoryJobInformation>(history.Single());
            Assert.Equal("610x900", Text(history[0].ColumnItem_7));
            Assert.Equal(new TimeSpan(0, 19, 35), history[0].ColumnItem_13.JobDataValue);
            Assert.Equal((ushort)2, history[0].ColumnItem_9.JobDataValue);

            // a row the list let go of notifies no more
            var rows = new ObservableNotifiableCollection<AbstractJobInformation> { printing };
            var changed = new List<string>();
            rows.ItemPropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // Only this rename, made while the job is in the collection, is forwarded, and it
            // arrives under ColumnItem_2.
            printing.JobName = "banner 2";
            // Clear detaches the collection from the job, so the later rename reaches no handler.
            rows.Clear();
            printing.JobName = "banner 3";
            Assert.Equal(new[] { "ColumnItem_2" }, changed);
        }

        [Fact]
        public void RecordsCutShortOrWithABadValueAreRejectedWithoutStoppingTheOthers()
        {
            var printer = StandIn.Open();
            var manager = new JobManager();
            var answers = new List<bool>();
            manager.OnJobGotten += (s, e) => { };
            // The callback returns JobGottenCallBack's answer, so a rejected record answers false
            // and the enumeration still goes on.
            printer.EnumHistoryOfJobs(25, (data, size) => { answers.Add(manager.JobGottenCallBack(data, size)); return answers.Last(); }, () => false);
            Assert.Equal(new[] { false, true, false }, answers);

            // a record cut inside an item keeps what came before
            var cut = new JobInformationCreator(new byte[] { 0x05, 0x04, 0xE9, 0x03, 0x00, 0x00, 0x08, 0x06, 0x70 });
            // The cut record still yields the job id parsed before the cut.
            Assert.Equal(1001u, cut.CreateJobInformation(JobKindValue.IsJobsInQue, StandIn.PlotterDriver).JobId);
        }
    }
}
