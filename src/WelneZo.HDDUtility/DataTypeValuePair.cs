namespace WelneZo.HDDUtility
{
    /// <summary>
    /// Table of datatype and value.
    /// </summary>
    class DataTypeValuePair
    {
        /// <summary>
        /// Job info data type.
        /// </summary>
        public DefineConstants.JobDataType JobDataType { get; set; }

        /// <summary>
        /// Job info data value.
        /// </summary>
        public object JobDataValue { get; set; }

        /// <summary>
        /// Printer type.
        /// </summary>
        public string TargetPrinterModelName { get; set; }

        /// <summary>
        /// Myself.
        /// </summary>
        public DataTypeValuePair Mine { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public DataTypeValuePair()
        {
            // Unless reassigned, Mine refers to this same instance, so a binding path can reach
            // the whole pair as one value.
            Mine = this;
        }

        /// <summary>
        /// Optional info.
        /// </summary>
        public object OptionInfo { get; set; }
    }
}
