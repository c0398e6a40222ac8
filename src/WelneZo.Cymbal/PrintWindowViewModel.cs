/*
 * Holds the state of a print-copies dialog: the selectable copy counts, the chosen count and
 * whether the dialog closed with OK. The constructor builds the list once, and the other
 * properties are plain fields set from outside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WelneZo.Cymbal
{
	class PrintWindowViewModel : INotifyPropertyChanged
	{
		const ushort MAX_PRINTCOPY_NUM = 99;

		#region Property_Changed

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			if (propertyName != null && this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		public PrintWindowViewModel()
		{
			NumOfPagesList = new List<UInt16>();

			// Fills the choices 1 through MAX_PRINTCOPY_NUM, giving 99 entries, and the loop ends
			// when i reaches 100.
			for (UInt16 i = 1; i <= MAX_PRINTCOPY_NUM; i++)
			{
				NumOfPagesList.Add(i);
			}
		}

		private List<UInt16> _numOfPages;

		public List<UInt16> NumOfPagesList
		{
			get { return _numOfPages; }
			set { _numOfPages = value; }
		}

		/// <summary>
		/// Defaults to one copy, the first entry of the list.
		/// </summary>
		private UInt16 isSelectedCopyNum = 1;

		public UInt16 IsSelectedCopyNum
		{
			get { return isSelectedCopyNum; }
			set { isSelectedCopyNum = value; }
		}

		private bool _isOkClose;

		public bool IsOkClose
		{
			get { return _isOkClose; }
			set { _isOkClose = value; }
		}
	}
}
