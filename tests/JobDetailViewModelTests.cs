/*
 * Checks the rows that each job detail view model builds from one job: the kind of each row in
 * order, a sample of their values and the printer model they carry. A history job gets a fixed
 * list of rows, and then one ink-use row per ink only when its model is known. Saved jobs and
 * queued jobs each get their own fixed list. The queue case runs for statuses 2, 1 and 3, and each
 * status must yield the same rows.
 */
using System;
using System.Linq;
using Xunit;
using T = WelneZo.HDDUtility.DefineConstants.JobDataType;

namespace WelneZo.HDDUtility.Tests
{
    public class JobDetailViewModelTests
    {
        /// <summary>
        /// A fixed start time shared by the jobs, so that time-valued rows can be compared exactly.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 5, 6, 7, 8, 9);

        [Fact]
        public void HistoryJobRowsEndWithTheInkUseOfEachInkOfTheModel()
        {
            // InkUse11 is set, but the expected rows stop at InkUse10 for this model, so a value
            // beyond the model's inks must add no row.
            var job = new HistoryJobInformation
            {
                JobId = 7, Status = 4, StatusString = "Completed", JobName = "poster", UserName = "alice", HostName = "PC-01",
                PaperSrcString = "Roll Paper", FrmdPaperUseString = "840 x 1200 mm", PaperTypeString = "Plain Paper",
                PageSum = 1, PrintCpy = 2, JobStrtTime = Start, JobEndTime = Start.AddMinutes(30), JobTime = TimeSpan.FromMinutes(30),
                InkUse = 1234, InkUse1 = 100, InkUse10 = 1000, InkUse11 = 1100,
                PrinterModelName = "EPSON SC-P10000 Series",
            };

            var rows = new HistoryJobDetailInfoWindowViewModel(job).JobDetailDatas;

            // History rows have PaperUseData where saved and queued jobs have PaperSizeData, and
            // the ink-use total row follows the time rows.
            var expected = new[]
            {
                T.JobNameData, T.JobStatusData, T.UserNameData, T.HostNameData, T.PaperSrcData, T.PaperUseData, T.PaperTypeData,
                T.PageNumData, T.CopyNumData, T.StartTimeData, T.EndTimeData, T.JobTimeData, T.InkUseTotal,
                T.InkUse1, T.InkUse2, T.InkUse3, T.InkUse4, T.InkUse5, T.InkUse6, T.InkUse7, T.InkUse8, T.InkUse9, T.InkUse10,
            };
            // Comparing arrays checks the order of the rows, not just which kinds appear.
            Assert.Equal(expected, rows.Select(r => r.JobDataType).ToArray());
            Assert.All(rows, r => Assert.Equal("EPSON SC-P10000 Series", r.TargetPrinterModelName));
            Assert.Equal("840 x 1200 mm", rows[5].JobDataValue);
            // Row values come back boxed in their property's type, so the expectation is cast to
            // ushort, because a boxed int 1 would not equal a boxed ushort 1.
            Assert.Equal((ushort)1, rows[7].JobDataValue);
            Assert.Equal((ushort)2, rows[8].JobDataValue);
            Assert.Equal(TimeSpan.FromMinutes(30), rows[11].JobDataValue);
            Assert.Equal(1234u, rows[12].JobDataValue);
            Assert.Equal(100u, rows[13].JobDataValue);
            Assert.Equal(1000u, rows.Last().JobDataValue);
        }

        [Fact]
        public void HistoryJobOfAnUnknownModelHasNoRowPerInk()
        {
            // The factory gives no model information for this name, so nothing follows
            // InkUseTotal.
            var job = new HistoryJobInformation { JobId = 8, Status = 4, InkUse = 5, PrinterModelName = "EPSON SC-P800 Series" };

            var rows = new HistoryJobDetailInfoWindowViewModel(job).JobDetailDatas;

            Assert.Equal(T.InkUseTotal, rows.Last().JobDataType);
        }

        [Fact]
        public void SavedJobRowsFollowTheHddListWithTheTimePerCopy()
        {
            var job = new InHDDJobInformation
            {
                JobId = 3, Status = 1, StatusString = "Waiting", JobName = "map", PaperSrcString = "Auto",
                FrmdPaperSizeString = "A1", PaperTypeString = "Plain Paper", PageSumRequest = 4, PrintCpyRequest = 3,
                JobStrtTime = Start, BeJobTime = TimeSpan.FromMinutes(31), PrinterModelName = "EPSON SC-T7200 Series",
            };

            var rows = new SavedJobDetailInfoWindowViewModel(job).JobDetailDatas;

            // Saved jobs have no CopyNumData or EntryTimeData row, which puts the start time at
            // index 8.
            var expected = new[]
            {
                T.JobNameData, T.JobStatusData, T.UserNameData, T.HostNameData, T.PaperSrcData, T.PaperSizeData, T.PaperTypeData,
                T.PageNumData, T.StartTimeData, T.BeJobTimeData,
            };
            Assert.Equal(expected, rows.Select(r => r.JobDataType).ToArray());
            Assert.Equal("map", rows[0].JobDataValue);
            Assert.Equal((ushort)4, rows[7].JobDataValue);
            Assert.Equal(Start, rows[8].JobDataValue);
            // 31 minutes over 3 copies is about 10.3 minutes, and the row is expected to hold the
            // next whole minute, 11.
            Assert.Equal(TimeSpan.FromMinutes(11), rows[9].JobDataValue);
        }

        [Theory]
        [InlineData(2)]
        [InlineData(1)]
        [InlineData(3)]
        public void QueueJobRowsFollowTheQueueList(int status)
        {
            var job = new InQueJobInformation
            {
                JobId = 1001, Status = (ushort)status, JobName = "poster", UserName = "alice", HostName = "PC-01",
                PaperSrcString = "Roll Paper", FrmdPaperSizeString = "840 x 1200 mm", PaperTypeString = "Plain Paper",
                PageSumRequest = 1, PrintCpyRequest = 2, JobEntryTime = Start, JobStrtTime = Start.AddMinutes(1),
                BeJobTime = TimeSpan.FromMinutes(12), PrinterModelName = "EPSON SC-P6000 Series",
            };

            // Status 2 builds the printing view model, 1 builds the waiting one and 3 builds the
            // holding one.
            AbstractJobDetailInfoWindowViewModel viewModel =
                status == 2 ? new PrintingJobDetailInfoWindowViewModel(job)
                : status == 1 ? (AbstractJobDetailInfoWindowViewModel)new WaitingJobDetailInfoWindowViewModel(job)
                : new HoldingJobDetailInfoWindowViewModel(job);
            var rows = viewModel.JobDetailDatas;

            var expected = new[]
            {
                T.JobNameData, T.JobStatusData, T.UserNameData, T.HostNameData, T.PaperSrcData, T.PaperSizeData, T.PaperTypeData,
                T.PageNumData, T.CopyNumData, T.EntryTimeData, T.StartTimeData, T.BeJobTimeData,
            };
            Assert.Equal(expected, rows.Select(r => r.JobDataType).ToArray());
            Assert.Equal((ushort)2, rows[8].JobDataValue);
            Assert.Equal(Start, rows[9].JobDataValue);
            Assert.Equal(TimeSpan.FromMinutes(12), rows[11].JobDataValue);
            // The BeJobTime row also carries the job's status as OptionInfo.
            Assert.Equal((ushort)status, rows[11].OptionInfo);
        }
    }
}
