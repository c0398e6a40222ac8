/*
 * Maps a finished job's fields into thirteen list columns: icon, name, status, user, host, tray,
 * used paper, paper type, printed pages and copies, start and end times, and elapsed time.
 * OnRelaytedPropertyChanged maps each base property name to the one slot that reads it, so the
 * view refreshes only that column.
 */
namespace WelneZo.HDDUtility
{
    /**
     * ジョブ履歴情報を保持するクラス
     * 印刷履歴情報
     */
    internal class HistoryJobInformation : AbstractJobInformation
    {
        #region InstanceMethods

        /// <summary>
        /// Each name maps to exactly one notification and then returns; the order of checks does
        /// not matter because the names are distinct. Unlisted names such as FrmdPaperSizeString,
        /// PageSumRequest, JobEntryTime or BeJobTime raise nothing for this class.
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
                this.OnPropertyChanged("ColumnItem_3");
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
            // Column 7 here reads FrmdPaperUseString, whereas the other two subclasses read
            // FrmdPaperSizeString in the same slot.
            if (propertyName == "FrmdPaperUseString")
            {
                this.OnPropertyChanged("ColumnItem_7");
                return;
            }
            if (propertyName == "PaperTypeString")
            {
                this.OnPropertyChanged("ColumnItem_8");
                return;
            }
            // The printed counts PageSum and PrintCpy drive columns 9 and 10 here, not the
            // requested counts.
            if (propertyName == "PageSum")
            {
                this.OnPropertyChanged("ColumnItem_9");
                return;
            }
            if (propertyName == "PrintCpy")
            {
                this.OnPropertyChanged("ColumnItem_10");
                return;
            }
            // Start and end times refresh their own columns only. ColumnItem_13 follows JobTime,
            // which changes only through its own setter.
            if (propertyName == "JobStrtTime")
            {
                this.OnPropertyChanged("ColumnItem_11");
                return;
            }
            if (propertyName == "JobEndTime")
            {
                this.OnPropertyChanged("ColumnItem_12");
                return;
            }
            if (propertyName == "JobTime")
            {
                this.OnPropertyChanged("ColumnItem_13");
                return;
            }
            // Replacing JobWarnInfo refreshes the warning data binding rather than a numbered
            // column.
            if (propertyName == "JobWarnInfo")
            {
                this.OnPropertyChanged("JobWarnninngDatas");
                return;
            }
        }
        #endregion InstanceMethods

        #region PublicProperties

        /// <summary>
        /// Each getter builds a new pair from the current field plus PrinterModelName, and the
        /// JobDataType tag marks what kind of value the pair holds.
        /// </summary>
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
                    JobDataType = DefineConstants.JobDataType.PaperUseData,
                    JobDataValue = this.FrmdPaperUseString,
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
        /// <summary>
        /// Passes the raw printed page number rather than a formatted string.
        /// </summary>
        public override DataTypeValuePair ColumnItem_9
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.PageNumData,
                    JobDataValue = this.PageSum,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        public override DataTypeValuePair ColumnItem_10
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.CopyNumData,
                    JobDataValue = this.PrintCpy,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        /// <summary>
        /// The nullable start time is passed as is, so the value is empty when no start time is
        /// set.
        /// </summary>
        public override DataTypeValuePair ColumnItem_11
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
        public override DataTypeValuePair ColumnItem_12
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.EndTimeData,
                    JobDataValue = this.JobEndTime,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        /// <summary>
        /// Shows JobTime as stored; it is not derived from the times in columns 11 and 12.
        /// </summary>
        public override DataTypeValuePair ColumnItem_13
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.JobTimeData,
                    JobDataValue = this.JobTime,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        #endregion PublicProperties
    }
}
