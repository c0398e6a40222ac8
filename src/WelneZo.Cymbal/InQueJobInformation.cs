/*
 * Adapts a queued print job to thirteen list columns. Each ColumnItem_N getter wraps one job field
 * in a DataTypeValuePair tagged with a data type and the printer model name.
 * OnRelaytedPropertyChanged turns a change in a job field into change notifications for the
 * columns that show it, so bound cells refresh. The job fields and OnPropertyChanged are inherited
 * from AbstractJobInformation.
 */
namespace WelneZo.Cymbal
{
    internal class InQueJobInformation : AbstractJobInformation
    {
        /// <summary>
        /// Takes the name of a changed job field and raises the column names that depend on it.
        /// Names are compared exactly and case-sensitively, and a name not listed here raises
        /// nothing. For example, "PaperTypeString" raises only ColumnItem_8, while "StatusString"
        /// raises both ColumnItem_3 and ColumnItem_13.
        /// </summary>
        public override void OnRelaytedPropertyChanged(string propertyName)
        {
            if (propertyName == "ImagePath")
            {
                OnPropertyChanged("ColumnItem_1");
            }
            else if (propertyName == "JobName")
            {
                OnPropertyChanged("ColumnItem_2");
            }
            else if (propertyName == "StatusString")
            {
                OnPropertyChanged("ColumnItem_3");
                // ColumnItem_13 also carries Status in OptionInfo, so a status change refreshes it
                // along with the status column.
                OnPropertyChanged("ColumnItem_13");
            }
            else if (propertyName == "UserName")
            {
                OnPropertyChanged("ColumnItem_4");
            }
            else if (propertyName == "HostName")
            {
                OnPropertyChanged("ColumnItem_5");
            }
            else if (propertyName == "PaperSrcString")
            {
                OnPropertyChanged("ColumnItem_6");
            }
            else if (propertyName == "FrmdPaperSizeString")
            {
                OnPropertyChanged("ColumnItem_7");
            }
            else if (propertyName == "PaperTypeString")
            {
                OnPropertyChanged("ColumnItem_8");
            }
            else if (propertyName == "PageSumRequest")
            {
                OnPropertyChanged("ColumnItem_9");
            }
            else if (propertyName == "PrintCpyRequest")
            {
                OnPropertyChanged("ColumnItem_10");
            }
            else if (propertyName == "JobEntryTime")
            {
                OnPropertyChanged("ColumnItem_11");
            }
            else if (propertyName == "JobStrtTime")
            {
                OnPropertyChanged("ColumnItem_12");
            }
            else if (propertyName == "BeJobTime")
            {
                // The elapsed-time column is refreshed both here and on status changes above.
                OnPropertyChanged("ColumnItem_13");
            }
            else if (propertyName == "JobWarnInfo")
            {
                // Warning data is not a numbered column; it is raised under its own property name.
                OnPropertyChanged("JobWarnninngDatas");
            }
        }

        /// <summary>
        /// Every getter builds a new pair on each read, so nothing is cached and each notification
        /// delivers the current field values.
        /// </summary>
        public override DataTypeValuePair ColumnItem_1
        {
            get
            {
                // TargetPrinterModelName is set on every column, so each pair carries the printer
                // model alongside its value.
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.IconData, JobDataValue = ImagePath, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_2
        {
            get
            {
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.JobNameData, JobDataValue = JobName, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_3
        {
            get
            {
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.JobStatusData, JobDataValue = StatusString, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_4
        {
            get
            {
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.UserNameData, JobDataValue = UserName, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_5
        {
            get
            {
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.HostNameData, JobDataValue = HostName, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_6
        {
            get
            {
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.PaperSrcData, JobDataValue = PaperSrcString, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_7
        {
            get
            {
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.PaperSizeData, JobDataValue = FrmdPaperSizeString, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_8
        {
            get
            {
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.PaperTypeData, JobDataValue = PaperTypeString, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_9
        {
            get
            {
                // The page and copy columns pass PageSumRequest and PrintCpyRequest, each tagged
                // with its own data type.
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.PageNumData, JobDataValue = PageSumRequest, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_10
        {
            get
            {
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.CopyNumData, JobDataValue = PrintCpyRequest, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_11
        {
            get
            {
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.EntryTimeData, JobDataValue = JobEntryTime, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_12
        {
            get
            {
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.StartTimeData, JobDataValue = JobStrtTime, TargetPrinterModelName = PrinterModelName };
            }
        }
        public override DataTypeValuePair ColumnItem_13
        {
            get
            {
                // This is the only pair that sets OptionInfo, giving the consumer the job's Status
                // together with BeJobTime.
                return new DataTypeValuePair() { JobDataType = DefineConstants.JobDataType.BeJobTimeData, JobDataValue = BeJobTime, TargetPrinterModelName = PrinterModelName, OptionInfo = Status };
            }
        }
    }
}
