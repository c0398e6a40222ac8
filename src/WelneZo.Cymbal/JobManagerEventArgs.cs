using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelneZo.Cymbal
{
	#region JobGetEventArgs

	/// <summary>
	/// Job information acquisition event implementation class
	/// </summary>
	class JobGetEventArgs : EventArgs
	{
		/// <summary>
		/// acquired Job information
		/// </summary>
		public AbstractJobInformation JobInformationData
		{
			get;
			set;
		}
	}

	#endregion

	#region GettingStartEndEventArgs

	/// <summary>
	/// Job information acquisition start and end event implementation class
	/// </summary>
	class GettingStartEndEventArgs : EventArgs
	{
		/// <summary>
		/// IN_USE or NOT_IN_USE
		/// </summary>
		public bool IsCommandProccess
		{
			get;
			set;
		}

		/// <summary>
		/// Acquisition state
		/// </summary>
		public JobManagerEnumJobState State
		{ 
			get; 
			set; 
		}
	}

	#endregion

	#region JobOperationEventArgs

	/// <summary>
	/// Job operation execution event implementation class
	/// </summary>
	class JobOperationEventArgs : EventArgs
	{
		#region public method

		/// <summary>
		/// Job operation event start flag
		/// </summary>
		public bool IsEventStart
		{
			get;
			set;
		}

		/// <summary>
		/// executed Job operation
		/// </summary>
		public JobManagerProcessingState State
		{
			get;
			set;
		}
				
		/// <summary>
		/// Job ID list with successful operating
		/// </summary>
		public List<uint> SuccessedJobIDList
		{
			get
			{
				// Returns the stored instance itself, so items added through this getter change
				// the list every other reader of these args sees.
				return _successedJobIDList;
			}
			set
			{
				_successedJobIDList = value;
			}
		}

        /// <summary>
        /// Return code with operating execution is completed
        /// </summary>
        public int ReturnCode
        {
            get;
            set;
        }

		#endregion

		/// <summary>
		/// Starts as an empty list, so a handler that never assigns it reads zero IDs instead of
		/// null; the setter can still replace it with any list, null included.
		/// </summary>
		private List<uint> _successedJobIDList = new List<uint>();
	}

	#endregion
}
