/*
 * Exercises Printer directly, outside PrinterFactory, against the printers StandIn points the
 * driver at. The tests cover job enumeration and its abort, and how hold, release, move, cancel,
 * delete and print change later enumerations of the same printer. They also cover the status reply
 * raised on a timer tick, network standby, and the status monitor, media and clock queries.
 * Finally they check the return codes for refused jobs, an unreachable printer and an unknown one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using Codes = WelneZo.HDDUtility.FujiXeroxDDSDK.CommandReturnCodes;

namespace WelneZo.HDDUtility.Tests
{
    public class PrinterTests
    {
        [Fact]
        public void JobsOfEachListReachTheCallbackAsRecords()
        {
            var printer = StandIn.Open();
            var records = new List<byte[]>();
            // Every record is accepted and the cancel check always says no, so the enumeration
            // runs to its end.
            Assert.Equal(Codes.CMDRC_NONE, printer.EnumJobsInQueue(25, (data, size) => { records.Add(data); return true; }, () => false));

            // the waiting job 1001 as the vendor's record format has it
            var expected = "05 04 E9 03 00 00 11 01 01 08 06 70 6F 73 74 65 72 0C 05 61 6C 69 63 65 0D 05 50 43 2D 30 31 "
                + "0F 02 02 00 10 02 01 00 16 02 1E 00 1A 06 18 05 06 07 08 09 1D 02 03 00 1E 01 00 27 04 48 03 B0 04 26 02 00 00";
            // BitConverter.ToString joins bytes with dashes, and swapping them for spaces matches
            // the expected text.
            Assert.Equal(expected, BitConverter.ToString(records[1]).Replace('-', ' '));
            Assert.Equal(new uint[] { 1000, 1001, 1002, 1003 }, StandIn.Jobs(printer, JobKindValue.IsJobsInQue).Ids());
            Assert.Equal(new uint[] { 900, 901 }, StandIn.Jobs(printer, JobKindValue.IsJobsInHdd).Ids());
            Assert.Equal(new uint[] { 880 }, StandIn.Jobs(printer, JobKindValue.IsJobsHistories).Ids());

            var stopped = 0;
            // Once the first record is handled, stopped is 1, the cancel check says yes, and the
            // enumeration ends with HDD_EXEC_ABORT before a second record.
            Assert.Equal(DefineConstants.HDD_EXEC_ABORT, printer.EnumJobsInQueue(25, (data, size) => { stopped++; return true; }, () => stopped == 1));
            Assert.Equal(1, stopped);
        }

        [Fact]
        public void EachJobOperationChangesTheNextEnumeration()
        {
            var printer = StandIn.Open();
            Func<JobKindValue, uint, AbstractJobInformation> job = (kind, id) => StandIn.Jobs(printer, kind).SingleOrDefault(j => j.JobId == id);

            Assert.Equal(Codes.CMDRC_NONE, printer.HoldJob(1001));
            // Holding a waiting job gives status 3, and releasing held job 1002 gives status 1.
            Assert.Equal(3, job(JobKindValue.IsJobsInQue, 1001).Status);
            Assert.Equal(Codes.CMDRC_NONE, printer.HoldCancelJob(1002));
            Assert.Equal(1, job(JobKindValue.IsJobsInQue, 1002).Status);
            Assert.Equal(Codes.CMDRC_NONE, printer.MoveToFirstJob(1003));
            // Moving 1003 first places it right behind the printing job 1000, which stays at the
            // head.
            Assert.Equal(new uint[] { 1000, 1003, 1001, 1002 }, StandIn.Jobs(printer, JobKindValue.IsJobsInQue).Ids());
            Assert.Equal(Codes.CMDRC_NONE, printer.CancelJob(1001));
            Assert.Null(job(JobKindValue.IsJobsInQue, 1001));
            // A cancelled job leaves the queue and shows up in the history with status 5.
            Assert.Equal(5, job(JobKindValue.IsJobsHistories, 1001).Status);
            Assert.Equal(Codes.CMDRC_NONE, printer.DeleteJob(901));
            Assert.Equal(new uint[] { 900 }, StandIn.Jobs(printer, JobKindValue.IsJobsInHdd).Ids());

            // priority printing: the printed HDD job is moved to first under its own id
            Assert.Equal(Codes.CMDRC_NONE, printer.PrintJob(900, 3, "dave"));
            Assert.Equal(Codes.CMDRC_NONE, printer.MoveToFirstJob(900));
            Assert.Equal(new uint[] { 1000, 900, 1003, 1002 }, StandIn.Jobs(printer, JobKindValue.IsJobsInQue).Ids());
            var copy = job(JobKindValue.IsJobsInQue, 900);
            // The queued copy keeps the HDD job's name, takes the user and copy count passed to
            // PrintJob, waits with status 1, and has a BeJobTime of 38 minutes.
            Assert.Equal(new object[] { "photo", "dave", (ushort)3, (ushort)1, TimeSpan.FromMinutes(38) },
                new object[] { copy.JobName, copy.UserName, copy.PrintCpyRequest, copy.Status, copy.BeJobTime });
            var fetched = new List<byte[]>();
            printer.GetJobInAllByJobID((data, size) => { fetched.Add(data); return true; }, copy.JobId);
            Assert.Single(fetched);
        }

        [Fact]
        public void StatusReplyArrivesAsUpdatePrinterStatusEventArgs()
        {
            var printer = StandIn.Open();
            var replies = new List<UpdatePrinterStatusEventArgs>();
            ((IHaveEventHandler<UpdatePrinterStatusEventArgs>)printer).EventTriggered += (s, e) => replies.Add(e);
            var cartridgesBefore = printer.CartridgeCodeList;

            // what the status timer's tick does
            Assert.True(printer.ReceiveWeakEvent(typeof(WeakEventTriggeredManager<TriggerTimer, EventArgs>), null, EventArgs.Empty));

            var reply = replies.Single();
            Assert.Equal(new object[] { 2, StandIn.PlotterDriver, "X3NK000123", "NA07B5", (byte)0x40 },
                new object[] { reply.Status, reply.ModelName, reply.Serial, reply.FwVersion, reply.DeviceInfo });
            Assert.Equal(new[] { 16, 32 }, reply.WarnningCode);
            Assert.Equal("127.0.0.1", printer.PrinterIPAdress);
            // the cartridges come as a new list: one read before the reply is not changed under its reader
            Assert.Equal(new ushort[] { 3, 7, 12 }, printer.CartridgeCodeList);
            Assert.Empty(cartridgesBefore);

            var offline = StandIn.Open("Annex T5000", "EPSON SC-T5000 Series");
            offline.GetPrinterStatusCode();
            // For the unreachable printer, the second status query returns -1.
            Assert.Equal(-1, offline.GetPrinterStatusCode());
        }

        [Fact]
        public void WakeUpBringsThePrinterOutOfNetworkStandby()
        {
            var printer = StandIn.Open("Studio T3000", "EPSON SC-T3000 Series");
            // This printer starts in network standby, and after WakeUpPrinter succeeds the check
            // reports it awake.
            Assert.True(printer.CheckNWStandby());
            Assert.True(printer.WakeUpPrinter());
            Assert.False(printer.CheckNWStandby());
        }

        [Fact]
        public void StatusMonitorMediaAndClockComeFromTheDriver()
        {
            var printer = StandIn.Open();
            Assert.Equal("/bin/true", printer.GetSTMPathString());
            Assert.True(printer.LaunchSTM());
            Assert.Equal(new DateTime(2024, 5, 6, 7, 15, 12), printer.GetPrinterCurrentTime());

            var media = default(MediaInformationStruct);
            // The struct is filled through ref, and the width is read from the first element of
            // mediaWidth.
            Assert.True(printer.GetMediaInformationSt(ref media));
            Assert.Equal(new byte[] { 1, 11, 0, 0 }, media.mediaID);
            Assert.Equal(13200, media.mediaWidth[0]);

            string name = null;
            // The media code resolves to the same name that the printing queue job shows in its
            // paper-type column.
            Assert.True(printer.GetMediaNameFromMediaInfo("PLPP260", ref name));
            Assert.Equal("Premium Luster Photo Paper (260)", name);
            Assert.False(StandIn.Open("Studio T3000", "EPSON SC-T3000 Series").LaunchSTM());
        }

        [Fact]
        public void RefusedJobsUnreachablePrintersAndUnknownPrinters()
        {
            var printer = StandIn.Open();
            // CMDRC_JOBBLOCK answers both an id found in no list and an operation the job's list
            // or state does not allow: holding the printing job, deleting a queue job, or printing
            // a queue job.
            Assert.Equal(Codes.CMDRC_JOBBLOCK, printer.HoldJob(4711));
            Assert.Equal(Codes.CMDRC_JOBBLOCK, printer.HoldJob(1000));
            Assert.Equal(Codes.CMDRC_JOBBLOCK, printer.DeleteJob(1001));
            Assert.Equal(Codes.CMDRC_JOBBLOCK, printer.PrintJob(1001, 1, "dave"));

            var offline = StandIn.Open("Annex T5000", "EPSON SC-T5000 Series");
            // An unreachable printer answers CMDRC_ERROR to job operations and enumerations alike.
            Assert.Equal(Codes.CMDRC_ERROR, offline.CancelJob(1000));
            Assert.Equal(Codes.CMDRC_ERROR, offline.EnumJobsInQueue(25, (d, s) => true, () => false));

            // A printer name absent from the printers list makes the constructor throw
            // FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => StandIn.Open("No Such Printer"));
        }
    }
}
