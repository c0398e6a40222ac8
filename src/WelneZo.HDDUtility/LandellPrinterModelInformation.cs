/*
 * Supplies fixed per-model data for a second printer family with the same members as the Fusion
 * class but different values: nine inks, nine slots, a warning map of indexes 0 to 17, and 360 as
 * the paper width unit. Properties return fields directly. Field initializers set the scalars and
 * the warning map, and the constructor fills the ink names and then picks the maintenance box
 * entries from the inherited _modelName after base(modelName) has run.
 */
using System.Collections.Generic;

namespace WelneZo.HDDUtility
{
	/// <summary>
	/// Gets or sets for a information that differ depends on each model 
	/// of given model name of landell printer.<br />
	/// For example, ink name, error/warning job, etc.<br />
	/// </summary>
	internal class LandellPrinterModelInformation : AbstractPrinterModelInformation
	{
		#region Public properties
		/// <summary>Gets the mapping between ink type and ink name.</summary>
		public override Dictionary<int, string> InkNamesDictionary
		{
			get { return _inkNamesDictionary; }
		}
		/// <summary>Gets the mapping between maintenance box type and name.</summary>
		public override Dictionary<int, string> MenteBoxNamesDictionary
		{
			get { return _menteBoxNamesDictionary; }
		}
		public override ushort NumOfRolls
		{
			get { return this.numOfRolls; }
		}
		public override bool IsSupportingMoveToFirst
		{
			get { return this.isSupportingMoveToFirst; }
		}
		public override ushort NumOfSlots
		{
			get { return _numOfSlots; }
		}
        public override Dictionary<int, DefineConstants.JobWarningInfoForHoldingJob> JobWarningInfoForHoldingJobDictionary 
        {
            get { return _jobWarningInfoForHoldingJobDictionary; }
        }
        public override uint PaperWidthUnitForStatusReply
        {
            get { return _paperWidthUnitForStatusReply; }
        }
        #endregion
        #region private variables
        /// <summary>Dictionary which has mapping between ink type and those names.</summary>
        private Dictionary<int, string> _inkNamesDictionary = new Dictionary<int, string>();
		/// <summary>Dictionary which has mapping between a mentenance box type and those names.</summary>
		private Dictionary<int, string> _menteBoxNamesDictionary = new Dictionary<int, string>();
		/// <summary>The number of rolls</summary>
		private ushort numOfRolls = 1;
		/// <summary>The flag whether it is support move to first</summary>
		private bool isSupportingMoveToFirst = true;
		/// <summary>
		/// Nine slots, one fewer than the Fusion family's ten.
		/// </summary>
		private ushort _numOfSlots = 9;
        /// <summary>
        /// Indexes mean different warnings per family: here 10 is MantenanceBoxLow1, while in the
        /// Fusion map 10 is InkLow10, so an index must be read with the map of the printer it came
        /// from. Keys 0 to 17 are contiguous; 0 is a manual hold, 1 to 9 are ink-low kinds, 10 and
        /// 11 are maintenance-box-low kinds, and 12 to 17 are paper and power kinds.
        /// </summary>
        private readonly Dictionary<int, DefineConstants.JobWarningInfoForHoldingJob> _jobWarningInfoForHoldingJobDictionary = new Dictionary<int, DefineConstants.JobWarningInfoForHoldingJob>()
        {
            {0, DefineConstants.JobWarningInfoForHoldingJob.ManualHold},
            {1, DefineConstants.JobWarningInfoForHoldingJob.InkLow1},
            {2, DefineConstants.JobWarningInfoForHoldingJob.InkLow2},
            {3, DefineConstants.JobWarningInfoForHoldingJob.InkLow3},
            {4, DefineConstants.JobWarningInfoForHoldingJob.InkLow4},
            {5, DefineConstants.JobWarningInfoForHoldingJob.InkLow5},
            {6, DefineConstants.JobWarningInfoForHoldingJob.InkLow6},
            {7, DefineConstants.JobWarningInfoForHoldingJob.InkLow7},
            {8, DefineConstants.JobWarningInfoForHoldingJob.InkLow8},
            {9, DefineConstants.JobWarningInfoForHoldingJob.InkLow9},
            {10, DefineConstants.JobWarningInfoForHoldingJob.MantenanceBoxLow1},
            {11, DefineConstants.JobWarningInfoForHoldingJob.MantenanceBoxLow2},
            {12, DefineConstants.JobWarningInfoForHoldingJob.PaperLow},
            {13, DefineConstants.JobWarningInfoForHoldingJob.PaperTypeDiff},
            {14, DefineConstants.JobWarningInfoForHoldingJob.PaperSrcDiff},
            {15, DefineConstants.JobWarningInfoForHoldingJob.PaperSizeDiff},
            {16, DefineConstants.JobWarningInfoForHoldingJob.PowerOff},
            {17, DefineConstants.JobWarningInfoForHoldingJob.PowerCutOff},
        };
        /// <summary>
        /// Readonly and set here, so every model of this family reports the same unit.
        /// </summary>
        private readonly uint _paperWidthUnitForStatusReply = 360;
		#endregion
        #region Constructor
        public LandellPrinterModelInformation(string modelName)
            : base(modelName)
        {
            // Key order differs from the Fusion family: key 1 names the InkName_C resource here
            // but InkName_VLM there, so an ink type number is only meaningful together with the
            // family. Keys 1 to 9 are each added once.
            _inkNamesDictionary.Add(1, WelneZo.HDDUtility.Properties.Resources.InkName_C);
			_inkNamesDictionary.Add(2, WelneZo.HDDUtility.Properties.Resources.InkName_Y);
			_inkNamesDictionary.Add(3, WelneZo.HDDUtility.Properties.Resources.InkName_LC);
			_inkNamesDictionary.Add(4, WelneZo.HDDUtility.Properties.Resources.InkName_MK);
			_inkNamesDictionary.Add(5, WelneZo.HDDUtility.Properties.Resources.InkName_PK);
			_inkNamesDictionary.Add(6, WelneZo.HDDUtility.Properties.Resources.InkName_VM);
			_inkNamesDictionary.Add(7, WelneZo.HDDUtility.Properties.Resources.InkName_LK);
			_inkNamesDictionary.Add(8, WelneZo.HDDUtility.Properties.Resources.InkName_LLK);
			_inkNamesDictionary.Add(9, WelneZo.HDDUtility.Properties.Resources.InkName_VLM);

			// The two 24 models get one entry under key 2, using the MentenanceBoxName_0 resource,
			// and no key 1, so a lookup of key 1 fails for them. Every other model name, including
			// null, gets keys 1 and 2.
			if (_modelName == DefineConstants.PRINTERMODEL_LAFIN_24 || _modelName == DefineConstants.PRINTERMODEL_LANDELL_24)
			{
				_menteBoxNamesDictionary.Add(2, WelneZo.HDDUtility.Properties.Resources.MentenanceBoxName_0);
			}
			else
			{
				_menteBoxNamesDictionary.Add(1, WelneZo.HDDUtility.Properties.Resources.MentenanceBoxName_1);
				_menteBoxNamesDictionary.Add(2, WelneZo.HDDUtility.Properties.Resources.MentenanceBoxName_2);
			}
        }
        #endregion
    }
}
