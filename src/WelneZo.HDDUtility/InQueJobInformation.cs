/*
 * Maps a job's fields into thirteen list columns: icon, name, status, user, host, tray, paper
 * size, paper type, requested pages and copies, entry time, start time, and the total time
 * BeJobTime. OnRelaytedPropertyChanged maps each base property name to the columns that read it.
 * StatusString refreshes both the status column and column 13, because column 13 carries Status as
 * OptionInfo. Every name listed there has a matching column.
 */
namespace WelneZo.HDDUtility
{
    /**
     * ジョブ情報を保持するクラス
     * キュー内ジョブ情報
     */
    internal class InQueJobInformation : AbstractJobInformation
    {

        #region InstanceMethods
        /// <summary>
        /// Unlisted names, including PageSum, PrintCpy, JobEndTime, JobTime and FrmdPaperUseString,
        /// raise nothing because no column here reads them.
        /// </summary>
        public override void OnRelaytedPropertyChanged(string propertyName)
        {
            if (propertyName == "ImagePath")
            {
                this.OnPropertyChanged("ColumnItem_1");
                return;
            }
            if (propertyName == "JobName")
            {
                this.OnPropertyChanged("ColumnItem_2");
                return;
            }
            if (propertyName == "StatusString")
            {
                // Column 13 also carries Status, which raises nothing when set. Set Status before
                // StatusString so both columns read the new code.
                this.OnPropertyChanged("ColumnItem_3");
                this.OnPropertyChanged("ColumnItem_13");
                return;
            }
            if (propertyName == "UserName")
            {
                this.OnPropertyChanged("ColumnItem_4");
                return;
            }
            if (propertyName == "HostName")
            {
                this.OnPropertyChanged("ColumnItem_5");
                return;
            }
            if (propertyName == "PaperSrcString")
            {
                this.OnPropertyChanged("ColumnItem_6");
                return;
            }
            if (propertyName == "FrmdPaperSizeString")
            {
                this.OnPropertyChanged("ColumnItem_7");
                return;
            }
            if (propertyName == "PaperTypeString")
            {
                this.OnPropertyChanged("ColumnItem_8");
                return;
            }
            if (propertyName == "PageSumRequest")
            {
                this.OnPropertyChanged("ColumnItem_9");
                return;
            }
            // The copy count drives column 10 only. Column 13 shows BeJobTime undivided, so the
            // copy count does not change it.
            if (propertyName == "PrintCpyRequest")
            {
                this.OnPropertyChanged("ColumnItem_10");
                return;
            }
            // This is the only subclass that displays JobEntryTime.
            if (propertyName == "JobEntryTime")
            {
                this.OnPropertyChanged("ColumnItem_11");
                return;
            }
            if (propertyName == "JobStrtTime")
            {
                this.OnPropertyChanged("ColumnItem_12");
                return;
            }
            // BeJobTime refreshes column 13, the total time for all copies.
            if (propertyName == "BeJobTime")
            {
                this.OnPropertyChanged("ColumnItem_13");
                return;
            }
            if (propertyName == "JobWarnInfo")
            {
                this.OnPropertyChanged("JobWarnninngDatas");
                return;
            }
        }
        #endregion InstanceMethods

        #region PublicProperties

        public override DataTypeValuePair ColumnItem_1
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.IconData,
                    JobDataValue = this.ImagePath,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        public override DataTypeValuePair ColumnItem_2
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.JobNameData,
                    JobDataValue = this.JobName,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        public override DataTypeValuePair ColumnItem_3
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.JobStatusData,
                    JobDataValue = this.StatusString,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        public override DataTypeValuePair ColumnItem_4
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.UserNameData,
                    JobDataValue = this.UserName,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        public override DataTypeValuePair ColumnItem_5
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.HostNameData,
                    JobDataValue = this.HostName,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        public override DataTypeValuePair ColumnItem_6
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.PaperSrcData,
                    JobDataValue = this.PaperSrcString,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        public override DataTypeValuePair ColumnItem_7
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.PaperSizeData,
                    JobDataValue = this.FrmdPaperSizeString,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        public override DataTypeValuePair ColumnItem_8
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.PaperTypeData,
                    JobDataValue = this.PaperTypeString,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        public override DataTypeValuePair ColumnItem_9
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.PageNumData,
                    JobDataValue = this.PageSumRequest,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        /// <summary>
        /// Requested copies, not printed copies.
        /// </summary>
        public override DataTypeValuePair ColumnItem_10
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.CopyNumData,
                    JobDataValue = this.PrintCpyRequest,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        /// <summary>
        /// The nullable entry time is passed as is, so the value is empty until an entry time is
        /// set.
        /// </summary>
        public override DataTypeValuePair ColumnItem_11
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.EntryTimeData,
                    JobDataValue = this.JobEntryTime,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        /// <summary>
        /// The nullable start time is passed as is, so the value is empty until a start time is
        /// set.
        /// </summary>
        public override DataTypeValuePair ColumnItem_12
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.StartTimeData,
                    JobDataValue = this.JobStrtTime,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        /// <summary>
        /// Shows the total BeJobTime rather than the per-copy value used by InHDDJobInformation,
        /// with the raw Status passed as OptionInfo. The value is null when BeJobTime is unset.
        /// </summary>
        public override DataTypeValuePair ColumnItem_13
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.BeJobTimeData,
                    JobDataValue = this.BeJobTime,
                    TargetPrinterModelName = this.PrinterModelName,
                    OptionInfo = this.Status
                };
            }
        }
        #endregion PublicProperties
    }
}
