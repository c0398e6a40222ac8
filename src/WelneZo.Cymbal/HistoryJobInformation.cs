/*
 * Job row model for the print history list, derived from AbstractJobInformation. Its thirteen
 * ColumnItem properties each pair one job field with a JobDataType tag and the printer model name,
 * so one generic cell renderer can interpret any column. OnRelaytedPropertyChanged takes the name
 * of a changed job field and raises change notification for the matching column, so bound cells
 * re-read it. The mapping in that method and the getters below must agree on which field lives in
 * which column number.
 */
using System.Windows;
using WelneZo.PrintDataSetHelper;

namespace WelneZo.Cymbal
{
    /// <summary>
    /// 印刷履歴ジョブに関する情報を扱うクラス
    /// </summary>
    internal class HistoryJobInformation : AbstractJobInformation
    {
        /// <summary>
        /// Names are compared exactly and case-sensitively. A name not listed, such as
        /// PrinterModelName, raises nothing, so a change to the model name alone does not refresh
        /// any column even though every column carries it.
        /// </summary>
        public override void OnRelaytedPropertyChanged(string propertyName)
        {
            if (propertyName == @"ImagePath")
            {
                // Each branch names the column whose getter reads that field. Renumbering a column
                // means changing both the branch here and the getter.
                this.OnPropertyChanged(@"ColumnItem_1");
            }
            else if (propertyName == @"JobName")
            {
                this.OnPropertyChanged(@"ColumnItem_2");
            }
            else if (propertyName == @"StatusString")
            {
                this.OnPropertyChanged(@"ColumnItem_3");
            }
            else if (propertyName == @"UserName")
            {
                this.OnPropertyChanged(@"ColumnItem_4");
            }
            else if (propertyName == @"HostName")
            {
                this.OnPropertyChanged(@"ColumnItem_5");
            }
            else if (propertyName == @"PaperSrcString")
            {
                this.OnPropertyChanged(@"ColumnItem_6");
            }
            else if (propertyName == @"FrmdPaperSizeString")
            {
                this.OnPropertyChanged(@"ColumnItem_7");
            }
            else if (propertyName == @"PaperTypeString")
            {
                this.OnPropertyChanged(@"ColumnItem_8");
            }
            else if (propertyName == @"PageSumRequest")
            {
                this.OnPropertyChanged(@"ColumnItem_9");
            }
            else if (propertyName == @"PrintCpyRequest")
            {
                this.OnPropertyChanged(@"ColumnItem_10");
            }
            else if (propertyName == @"JobStrtTime")
            {
                this.OnPropertyChanged(@"ColumnItem_11");
            }
            else if (propertyName == @"JobEndTime")
            {
                this.OnPropertyChanged(@"ColumnItem_12");
            }
            else if (propertyName == @"JobTime")
            {
                // The history list shows JobTime in column 13, whereas InHDDJobInformation puts
                // BeJobTime there.
                this.OnPropertyChanged(@"ColumnItem_13");
            }
            else if (propertyName == @"JobWarnInfo")
            {
                // Warning info is relayed to JobWarnninngDatas rather than a numbered column. The
                // string must match that property name exactly, spelling included, for the
                // notification to reach its bindings.
                this.OnPropertyChanged(@"JobWarnninngDatas");
            }
        }

        /// <summary>
        /// Each getter builds a new DataTypeValuePair on every read, so the pair always reflects
        /// current field values and no instance is shared between reads. The JobDataType tag tells
        /// the consumer how to interpret JobDataValue.
        /// </summary>
        public override DataTypeValuePair ColumnItem_1
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.IconData, JobDataValue = this.ImagePath, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_2
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.JobNameData, JobDataValue = this.JobName, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_3
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.JobStatusData, JobDataValue = this.StatusString, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_4
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.UserNameData, JobDataValue = this.UserName, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_5
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.HostNameData, JobDataValue = this.HostName, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_6
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.PaperSrcData, JobDataValue = this.PaperSrcString, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_7
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.PaperSizeData, JobDataValue = this.FrmdPaperSizeString, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_8
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.PaperTypeData, JobDataValue = this.PaperTypeString, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_9
        {
            // Column 9 carries PageSumRequest under the PageNumData tag, and column 10 carries
            // PrintCpyRequest under CopyNumData. The field names and tags differ, so keep each
            // pair together when editing.
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.PageNumData, JobDataValue = this.PageSumRequest, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_10
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.CopyNumData, JobDataValue = this.PrintCpyRequest, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_11
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.StartTimeData, JobDataValue = this.JobStrtTime, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_12
        {
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.EndTimeData, JobDataValue = this.JobEndTime, TargetPrinterModelName = this.PrinterModelName }; }
        }

        public override DataTypeValuePair ColumnItem_13
        {
            // Column 13 leaves OptionInfo unset, whereas the storage row passes Status there.
            get { return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.JobTimeData, JobDataValue = this.JobTime, TargetPrinterModelName = this.PrinterModelName }; }
        }
    }
}
