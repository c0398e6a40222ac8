/*
 * Backs the main window of a printer job monitor: it exposes job rows, toolbar commands, dialog
 * requests and option radio groups to WPF bindings, and keeps them in step with a JobManager and
 * the printer chosen through PrinterFactory. The constructor wires PrinterFactory change
 * notifications and JobManager events to private handlers, then starts the job timer. Those
 * handlers may run on any thread, so each method that touches the bound rows or command state
 * checks the captured UI dispatcher and either acts directly or re-posts itself. A job enumeration
 * either rebuilds the list from scratch or is buffered in a second collection and merged when it
 * ends. Job commands set a shared processing flag that disables most commands and printer
 * switching until the JobManager reports completion, and Dispose shares a lock with the
 * printer-change handler.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using WelneZo.Cymbal.Properties;

namespace WelneZo.Cymbal {
	/// <summary>
	/// メインウィンドウのViewModel
	/// </summary>
	internal class MainWindowViewModel : INotifyPropertyChanged, IDisposable
	{
		#region プロパティ変更通知インタフェースの実装
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// プロパティの変更を通知する
		/// </summary>
		/// <param name="propertyName">プロパティ名</param>
		private void OnPropertyChanged(string propertyName)
		{
			// A null name is dropped instead of raised; every caller here passes a literal
			// property name, so the check only matters for new callers.
			if ( propertyName != null ) {
				if ( this.PropertyChanged != null ) {
					this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}
		}
		#endregion
		#region クラスの寿命管理処理
		/// <summary>
		/// オブジェクトを破棄する。　Disposeメソッド
		/// </summary>
		public void Dispose()
		{

			// Marks a job command as in progress and printer switching as not allowed before
			// teardown, so CanClose and each job command check that reads the flag report false
			// from here on; off the UI thread this is only posted, not yet applied, when the next
			// lines run.
			changeCanExecCommand(false, false);
			// Each -= uses the delegate instance the constructor stored in a field; removing a
			// freshly built lambda would not match, and the job manager would keep calling into
			// this object.
			_jobManagerObj.OnGettingStartEnd -= _enumJobsStartEndHandler;
			_jobManagerObj.OnJobGeted -= _getJobinfoHandler;
			_jobManagerObj.OnJobGetedSpecifiedJobIDs -= _getJobinfoSpecifiedJobIDsHandler;
			_jobManagerObj.OnJobOperationEvent -= _jobCommandStartEndHandler;

			this._prnChgListener.OnPrinterChanged -= _printerChangeHandler;
			if ( this._prnChgListener != null ) {
				// The listener is taken out of the weak-event manager it was added to in the
				// constructor, then disposed and dropped so the printer-change handler cannot run
				// again through it.
				WeakEventTriggeredManager<PrinterFactory, PrinterChangeEventArgs>.RemoveListener(_prnChgListener);
				this._prnChgListener.Dispose();
				this._prnChgListener = null;
			}
			// The lock is shared with OnUpdatePrinter, so a printer switch cannot build or dispose
			// a status view model while this runs. The wait is 60000 ms, that is 60 s; if the lock
			// is not obtained in that time the block is skipped, leaving the status view model and
			// job manager undisposed and _isDisposed false.
			if ( Monitor.TryEnter(this._disposeLockObject, 60000) ) {
				try {
					if ( this._prnStatusVWModel != null ) {
						// The status view model is removed from the weak-event manager for the
						// printer type before it is disposed, matching the registration done in
						// OnUpdatePrinter.
						WeakEventTriggeredManager<Printer<TriggerTimer, EventArgs>, UpdatePrinterStatusEventArgs>.RemoveListener(_prnStatusVWModel);
						this._prnStatusVWModel.Dispose();
						this._prnStatusVWModel = null;
					}

					// After this the job manager field is null, which is why
					// ReflectUserSettingJobDisplayMax, ReflectUserSettingTimerSpan and
					// JobCommandOperationHandler test _jobManagerObj before using it.
					_jobManagerObj.Dispose();
					_jobManagerObj = null;
					// Set while holding the lock, so the Created branch of OnUpdatePrinter, which
					// reads this flag under the same lock, will not start a new status view model
					// or job fetch once teardown has run.
					this._isDisposed = true;
				}
				finally {
					Monitor.Exit(this._disposeLockObject);
				}
			}
		}
		#endregion

		#region InteractionRequest
		//--------------------------------------
		// InteractionRequest
		//--------------------------------------
		private InteractionRequest<Notification> showVersionViewRequest =
			new InteractionRequest<Notification>();

		private InteractionRequest<Notification> showJobDetailViewRequest
			= new InteractionRequest<Notification>();

		private InteractionRequest<Notification> showPrintViewRequest
			= new InteractionRequest<Notification>();

		private InteractionRequest<Confirmation> alertRequest
			= new InteractionRequest<Confirmation>();

		private InteractionRequest<Confirmation> errRequest
			= new InteractionRequest<Confirmation>();

		/// <summary>
		/// The view attaches to these requests, and Raise on them is how this view model opens
		/// dialogs without knowing any window type. Notification requests carry a child view model
		/// as Content; Confirmation requests carry a title and message and report Confirmed back
		/// through a callback.
		/// </summary>
		public InteractionRequest<Notification> ShowVersionViewRequest
		{
			get { return this.showVersionViewRequest; }
		}

		public InteractionRequest<Notification> ShowJobDetailViewRequest
		{
			get { return this.showJobDetailViewRequest; }
		}

		public InteractionRequest<Notification> ShowPrintViewRequest
		{
			get { return this.showPrintViewRequest; }
		}

		/// <summary>
		/// AlertRequest and ErrorRequest are exposed only as IInteractionRequest, so bindings can
		/// react to them but cannot raise them; alertRequest carries the delete and cancel prompts,
		/// errRequest carries the messages sent through RequestAlert.
		/// </summary>
		public IInteractionRequest AlertRequest
		{
			get { return this.alertRequest; }
		}

		public IInteractionRequest ErrorRequest
		{
			get { return this.errRequest; }
		}
		#endregion

		#region ICommand
		//-------------------------------
		// MainWindowViewModel - ICommand
		//-------------------------------

		#region Deleteコマンド
		private RelayCommand _deleteCommand;
		
		/// <summary>
		/// Deleteコマンドのカプセル化
		/// </summary>
		public ICommand DeleteCommand
		{
			get
			{
				if ( _deleteCommand == null ) {
					// The command is created on first access and cached, so all bindings share one
					// instance; its can-execute predicate goes through CanDelete, which also
					// switches the toolbar icon. The other commands below follow the same lazy
					// pattern.
					_deleteCommand = new RelayCommand(param => DeleteJob(), param => CanDelete);
				}
				return _deleteCommand;
			}
		}

		/// <summary>
		/// Deleteコマンドの中身
		/// </summary>
		public void DeleteJob()
		{
			/// 選択されているアイテムを削除する
			this.alertRequest.Raise(
				new Confirmation(){
					Title = Resources.DeleteButtonText,
					Content = Resources.ConfirmDelMessageText,
					},
				(n) => {
					// Runs when the confirmation closes; only an explicit Confirmed == true goes
					// on, so dismissing the prompt sends nothing to the job manager.
					if(n.Confirmed == true)
					{
						// The selection is read when the user confirms, not when the command
						// started, from a snapshot copy of the rows, so later changes to Jobinfos
						// do not alter the list handed to the job manager.
						List<AbstractJobInformation> currentJobinfos = this.Jobinfos.ToList().FindAll(e => e.IsItemSelected);
						this.JobManagerObj.DeleteJobCommandEvent(currentJobinfos);
					}
				}
			);
		}

		/// <summary>
		/// Deleteコマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanDelete
		{
			get
			{
				// The getter has a side effect: each time the command's can-execute is evaluated,
				// the bound icon path switches between the enabled and disabled image, so the icon
				// follows the latest evaluation. Print, Detail, Update, Hold, HoldCancel and
				// Cancel repeat this pattern with their own image pair.
				bool isEnable = IsEnableDeleteJobCommand();
				if ( isEnable == true ) {
					this.DeleteCommandIconPath = "/LFPHDDUtility;component/res/TLB_060.png";
				}
				else {
					this.DeleteCommandIconPath = "/LFPHDDUtility;component/res/TLB_061.png";
				}
				return isEnable;
			}
		}

		/// <summary>
		/// DeleteコマンドのアイコンのURIを保存するプロパティ
		/// </summary>
		private string _deleteCommandIconPath;
		/// <summary>
		/// DeleteコマンドのアイコンのURIを保存するプロパティの公開プロパティ
		/// </summary>
		public string DeleteCommandIconPath
		{
			get
			{
				return this._deleteCommandIconPath;
			}
			set
			{
				// There is no equality check, so each can-execute evaluation raises a change
				// notification for this path even when the image stays the same.
				this._deleteCommandIconPath = value;

				this.OnPropertyChanged("DeleteCommandIconPath");
			}
		}
		#endregion

		#region Printコマンド
		private RelayCommand _printCommand;

		/// <summary>
		/// Printコマンドのカプセル化
		/// </summary>
		public ICommand PrintCommand
		{
			get
			{
				if ( _printCommand == null ) {
					_printCommand = new RelayCommand(param => PrintJob(), param => CanPrint);
				}
				return _printCommand;
			}
		}

		/// <summary>
		/// Printコマンドの中身
		/// </summary>
		public void PrintJob()
		{
			/// 選択されているジョブを印刷する
			var printdlgViewModel = new PrintWindowViewModel();
			// No callback is passed; IsOkClose is read as soon as Raise returns, so a print
			// request goes out only if the dialog view model has set that flag by then.
			this.showPrintViewRequest.Raise(
				new Notification
				{
					Title = Resources.PrintWindowTitleText,
					Content = printdlgViewModel
				}
			);

			if ( printdlgViewModel.IsOkClose == true ) {
				// The copy count chosen in the dialog and the user name of the current process are
				// sent together with the selected rows.
				ushort copynum = printdlgViewModel.IsSelectedCopyNum;
				string userName = Environment.UserName;
				List<AbstractJobInformation> currentJobinfos = this.Jobinfos.ToList().FindAll(e => e.IsItemSelected);
				// Like the other job commands, this only hands the request to the job manager; the
				// outcome arrives later through JobCommandOperationHandler, which for printing
				// leaves the list unchanged.
				this.JobManagerObj.PrintJobCommandEvent(currentJobinfos, copynum, userName);
			}
		}

		/// <summary>
		/// Printコマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanPrint
		{
			get
			{
				bool isEnable = IsEnablePrintJobCommand();
				if ( isEnable == true ) {
					this.PrintCommandIconPath = "/LFPHDDUtility;component/res/TLB_020.png";
				}
				else {
					this.PrintCommandIconPath = "/LFPHDDUtility;component/res/TLB_021.png";
				}
				return isEnable;
			}
		}

		/// <summary>
		/// PrintコマンドのアイコンのURIを保存するプロパティ
		/// </summary>
		private string _printCommandIconPath;
		/// <summary>
		/// PrintコマンドのアイコンのURIを保存するプロパティの公開プロパティ
		/// </summary>
		public string PrintCommandIconPath
		{
			get
			{
				return this._printCommandIconPath;
			}
			set
			{
				this._printCommandIconPath = value;

				this.OnPropertyChanged("PrintCommandIconPath");
			}
		}
		#endregion 

		#region Detailコマンド
		private RelayCommand _getDetailCommand;

		/// <summary>
		/// Detailコマンドのカプセル化
		/// </summary>
		public ICommand GetDetailCommand
		{
			get
			{
				if ( _getDetailCommand == null ) {
					// Passing null makes GetJobDetailInformation look up the selected row itself;
					// the view can pass a row directly instead.
					_getDetailCommand = new RelayCommand(param => GetJobDetailInformation(null), param => CanGetJobDetailInformation);
				}
				return _getDetailCommand;
			}
		}

		/// <summary>
		/// Detailコマンドの中身
		/// 
		/// </summary>
		/// <param name="selectedItem">null 又は、画面上からのイベント時はここを参照する</param>
		public void GetJobDetailInformation(AbstractJobInformation selectedItem)
		{
			/// もしselectedItemが取得できなかったらここで取得する
			if ( selectedItem == null ) {
				// Find returns the first selected row in collection order, or null when nothing is
				// selected, in which case no dialog is raised.
				selectedItem = this.Jobinfos.ToList().Find(e => e.IsItemSelected);
			}
			if ( selectedItem != null ) {
				/// 選択されているロウを元に 

				var viewModel = CreateJobDeitailInformationViewModel(selectedItem);
				// The content view model can be null when CreateJobDeitailInformationViewModel
				// finds no matching job kind or status; it is raised as it is.
				this.showJobDetailViewRequest.Raise(
					new Notification
					{
						Title = Resources.DetailButtonText,
						Content = viewModel
					}
				);
			}
		}

		/// <summary>
		/// Detailコマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanGetJobDetailInformation
		{
			get
			{
				bool isEnable = IsEnableDetailJobCommand();
				if ( isEnable == true ) {
					this.DetailCommandIconPath = "/LFPHDDUtility;component/res/TBL_070.png";
				}
				else {
					this.DetailCommandIconPath = "/LFPHDDUtility;component/res/TBL_071.png";
				}
				return isEnable;
			}
		}

		/// <summary>
		/// DetailコマンドのアイコンのURIを保存するプロパティ
		/// </summary>
		private string _detailCommandIconPath;
		/// <summary>
		/// DetailコマンドのアイコンのURIを保存するプロパティの公開プロパティ
		/// </summary>
		public string DetailCommandIconPath
		{
			get
			{
				return this._detailCommandIconPath;
			}
			set
			{
				this._detailCommandIconPath = value;

				this.OnPropertyChanged("DetailCommandIconPath");
			}
		}
		#endregion

		#region Updateコマンド
		private RelayCommand _updateCommand;

		/// <summary>
		/// Updateコマンドのカプセル化
		/// </summary>
		public ICommand UpdateCommand
		{
			get
			{
				if ( _updateCommand == null ) {
					_updateCommand = new RelayCommand(param => UpdateJob(), param => CanUpdate);
				}
				return _updateCommand;
			}
		}

		/// <summary>
		/// Updateコマンドの中身
		/// </summary>
		public void UpdateJob()
		{
			/// ジョブ情報を更新する
			this.JobManagerObj.GetJobInformationOnCommandEvent(true);
		}

		/// <summary>
		/// Updateコマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanUpdate
		{
			get
			{
				bool isEnable = IsEnableUpdateJobCommand();
				if ( isEnable == true ) {
					this.UpdateCommandIconPath = "/LFPHDDUtility;component/res/TBL_080.png";
				}
				else {
					this.UpdateCommandIconPath = "/LFPHDDUtility;component/res/TBL_081.png";
				}
				return isEnable;
			}
		}

		/// <summary>
		/// UpdateコマンドのアイコンのURIを保存するプロパティ
		/// </summary>
		private string _updateCommandIconPath;
		/// <summary>
		/// UpdateコマンドのアイコンのURIを保存するプロパティの公開プロパティ
		/// </summary>
		public string UpdateCommandIconPath
		{
			get
			{
				return this._updateCommandIconPath;
			}
			set
			{
				this._updateCommandIconPath = value;

				this.OnPropertyChanged("UpdateCommandIconPath");
			}
		}
		#endregion

		#region Holdコマンド
		private RelayCommand _holdCommand;

		/// <summary>
		/// Holdコマンドのカプセル化
		/// </summary>
		public ICommand HoldCommand
		{
			get
			{
				if ( _holdCommand == null ) {
					_holdCommand = new RelayCommand(param => HoldJob(), param => CanHold);
				}
				return _holdCommand;
			}
		}

		/// <summary>
		/// Holdコマンドの中身
		/// </summary>
		public void HoldJob()
		{
			/// 選択されているジョブをホールド状態にする
			List<AbstractJobInformation> currentJobinfos = this.Jobinfos.ToList().FindAll(e => e.IsItemSelected);
			// Hold is sent for every selected row without a confirmation; when the job manager
			// reports the end, JobCommandOperationHandler asks it to refetch just the IDs that
			// succeeded.
			this.JobManagerObj.HoldJobCommandEvent(currentJobinfos);
		}

		/// <summary>
		/// Holdコマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanHold
		{
			get
			{
				bool isEnable = IsEnableHoldJobCommand();
				if ( isEnable == true ) {
					this.HoldCommandIconPath = "/LFPHDDUtility;component/res/TLB_030.png";
				}
				else {
					this.HoldCommandIconPath = "/LFPHDDUtility;component/res/TLB_031.png";
				}
				return isEnable;
			}
		}

		/// <summary>
		/// HoldコマンドのアイコンのURIを保存するプロパティ
		/// </summary>
		private string _holdCommandIconPath;
		/// <summary>
		/// HoldコマンドのアイコンのURIを保存するプロパティの公開プロパティ
		/// </summary>
		public string HoldCommandIconPath
		{
			get
			{
				return this._holdCommandIconPath;
			}
			set
			{
				this._holdCommandIconPath = value;

				this.OnPropertyChanged("HoldCommandIconPath");
			}
		}
		#endregion

		#region HoldCancelコマンド
		private RelayCommand _holdCancelCommand;

		/// <summary>
		/// HoldCancelコマンドのカプセル化
		/// </summary>
		public ICommand HoldCancelCommand
		{
			get
			{
				if ( _holdCancelCommand == null ) {
					_holdCancelCommand = new RelayCommand(param => HoldCancelJob(), param => CanHoldCancel);
				}
				return _holdCancelCommand;
			}
		}

		/// <summary>
		/// HoldCancelコマンドの中身
		/// </summary>
		public void HoldCancelJob()
		{
			/// 選択されているジョブのホールド状態を解除する
			List<AbstractJobInformation> currentJobinfos = this.Jobinfos.ToList().FindAll(e => e.IsItemSelected);
			// Same flow as hold: no confirmation, and the successful IDs are refetched by
			// JobCommandOperationHandler once the release ends.
			this.JobManagerObj.HoldJobCancelCommandEvent(currentJobinfos);
		}

		/// <summary>
		/// HoldCancelコマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanHoldCancel
		{
			get
			{
				bool isEnable = IsEnableHoldCancelJobCommand();
				if ( isEnable == true ) {
					this.HoldCancelCommandIconPath = "/LFPHDDUtility;component/res/TLB_040.png";
				}
				else {
					this.HoldCancelCommandIconPath = "/LFPHDDUtility;component/res/TLB_041.png";
				}
				return isEnable;
			}
		}

		/// <summary>
		/// HoldCancelコマンドのアイコンのURIを保存するプロパティ
		/// </summary>
		private string _holdCancelCommandIconPath;
		/// <summary>
		/// HoldCancelコマンドのアイコンのURIを保存するプロパティの公開プロパティ
		/// </summary>
		public string HoldCancelCommandIconPath
		{
			get
			{
				return this._holdCancelCommandIconPath;
			}
			set
			{
				this._holdCancelCommandIconPath = value;

				this.OnPropertyChanged("HoldCancelCommandIconPath");
			}
		}
		#endregion

		#region Cancelコマンド
		private RelayCommand _cancelCommand;

		/// <summary>
		/// Cancelコマンドのカプセル化
		/// </summary>
		public ICommand CancelCommand
		{
			get
			{
				if ( _cancelCommand == null ) {
					_cancelCommand = new RelayCommand(param => CancelJob(), param => CanCancel);
				}
				return _cancelCommand;
			}
		}

		/// <summary>
		/// Cancelコマンドの中身
		/// </summary>
		public void CancelJob()
		{
			// 確認後、選択されているジョブの取消を発行する 
			this.alertRequest.Raise(
				new Confirmation(){
					Title = Resources.JobCancelButtonText,
					Content = Resources.ConfirmCancelMessageText,
					},
				(n) => {
					if(n.Confirmed == true)
					{
						List<AbstractJobInformation> currentJobinfos = this.Jobinfos.ToList().FindAll(e => e.IsItemSelected);
						// When the cancel ends, JobCommandOperationHandler removes the
						// successfully cancelled IDs from the rows at once instead of waiting for
						// the next enumeration.
						this.JobManagerObj.JobCancelCommandEvent(currentJobinfos);
					}
				}
			);
		}

		/// <summary>
		/// Cancelコマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanCancel
		{
			get
			{
				bool isEnable = IsEnableCancelJobCommand();
				if ( isEnable == true ) {
					this.CancelCommandIconPath = "/LFPHDDUtility;component/res/TLB_050.png";
				}
				else {
					this.CancelCommandIconPath = "/LFPHDDUtility;component/res/TLB_051.png";
				}
				return isEnable;
			}
		}

		/// <summary>
		/// CancelコマンドのアイコンのURIを保存するプロパティ
		/// </summary>
		private string _cancelCommandIconPath;
		/// <summary>
		/// CancelコマンドのアイコンのURIを保存するプロパティの公開プロパティ
		/// </summary>
		public string CancelCommandIconPath
		{
			get
			{
				return this._cancelCommandIconPath;
			}
			set
			{
				this._cancelCommandIconPath = value;

				this.OnPropertyChanged("CancelCommandIconPath");
			}
		}
		#endregion

		#region バージョン情報ダイアログ表示コマンド
		private RelayCommand _versionCommand;

		/// <summary>
		/// バージョン情報ダイアログ表示コマンドのカプセル化
		/// </summary>
		public ICommand VersionCommand
		{
			get
			{
				if ( _versionCommand == null ) {
					_versionCommand = new RelayCommand(param => OpenVersionDlg(), param => CanOpenVersionDlg);
				}
				return _versionCommand;
			}
		}

		/// <summary>
		/// バージョン情報ダイアログを開く
		/// </summary>
		public void OpenVersionDlg()
		{
			var viewModel = new VersionInfoWindowViewModel();
			// The version view model is created fresh for each opening and handed to the view as
			// the notification content.
			this.showVersionViewRequest.Raise(
				new Notification
				{
					Title = Resources.VersionDialogTitleText,
					Content = viewModel
				}
			);
		}

		/// <summary>
		/// バージョン情報ダイアログ表示コマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanOpenVersionDlg
		{
			// Always enabled, even before a printer is selected and while a job command is
			// running.
			get { return true; }
		}
		#endregion

		#region ウィンドウクローズコマンドと関連
		private RelayCommand _closeCommand;
		
		/// <summary>
		/// ウィンドウクローズコマンドのカプセル化
		/// </summary>
		public ICommand CloseCommand
		{
			get
			{
				if ( _closeCommand == null ) {
					_closeCommand = new RelayCommand(param => OnRequestClose(), param => CanClose);
				}
				return _closeCommand;
			}

		}

		/// <summary>
		/// クローズ要求イベント
		/// </summary>
		public event EventHandler RequestClose;

		/// <summary>
		/// クローズ要求イベントを呼び出す
		/// </summary>
		private void OnRequestClose()
		{
			// The handler is copied into a local first, so an unsubscribe on another thread
			// between the null test and the call cannot leave a null delegate to invoke.
			EventHandler handler = this.RequestClose;
			if ( handler != null ) {
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// ウィンドウクローズコマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanClose
		{
			get
			{
				bool canCloseWindow = true;
				// Closing is blocked while the processing flag is set; changeCanExecCommand sets
				// it at a command's start, at the start of a printer teardown and in Dispose, and
				// clears it at a command's end or when a printer is created.
				if ( _nowProcessingJobCommand ) {
					canCloseWindow = false;
				}
				return canCloseWindow;
			}
		}
		#endregion

		#region プリンタステータス表示ビューモデルへのコマンド群
		private RelayCommand _launchSTMCommand;

		/// <summary>
		/// プリンタユーティリティ起動コマンド
		/// </summary>
		public ICommand LaunchSTMCommand
		{
			get
			{
				if ( _launchSTMCommand == null ) {
					_launchSTMCommand = new RelayCommand(param => LaunchSTM(), param => CanLaunchSTM);
				}
				return _launchSTMCommand;
			}
		}

		/// <summary>
		/// プリンタユーティリティ起動コマンドの本体
		/// </summary>
		public void LaunchSTM()
		{
			if ( PrinterFactory.Instance.PrinterObj != null ) {
				// A false return from the printer object is the only failure reported; the alert
				// goes through RequestAlert so it is shown on the UI thread.
				bool bRet = PrinterFactory.Instance.PrinterObj.LaunchSTM();
				if ( bRet == false ) {
					RequestAlert(Resources.ApplicationTitleText, Resources.Error_Text_LaunchSTM);
				}
			}
		}

		/// <summary>
		/// プリンタユーティリティ起動コマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanLaunchSTM
		{
			get
			{
				bool isCanLaunch = false;
				// Enabled only while a printer object exists, the factory reports Created, and the
				// printer returns a non-empty launch path; the path is fetched again on every
				// evaluation.
				if ( PrinterFactory.Instance.PrinterObj != null && PrinterFactory.Instance.ChangeState == PrinterChangeState.Created ) {
					string stmPath = PrinterFactory.Instance.PrinterObj.GetSTMPathString();
					if ( !string.IsNullOrEmpty(stmPath) ) {
						isCanLaunch = true;
					}
				}

				return isCanLaunch;
			}
		}

		private RelayCommand _launchWebUICommand;

		/// <summary>
		/// ブラウザ起動コマンド
		/// </summary>
		public ICommand LaunchWebUICommand
		{
			get
			{
				if ( _launchWebUICommand == null ) {
					_launchWebUICommand = new RelayCommand(param => LaunchWebUI(), param => CanLaunchWebUI);
				}
				return _launchWebUICommand;
			}
		}

		/// <summary>
		/// ブラウザ起動コマンドの本体
		/// </summary>
		public void LaunchWebUI()
		{
			if ( PrinterFactory.Instance.PrinterObj != null && !string.IsNullOrEmpty(PrinterFactory.Instance.PrinterObj.PrinterIPAdress) ) {
				string webUIpath = "http://" + PrinterFactory.Instance.PrinterObj.PrinterIPAdress;
				Process.Start(webUIpath);
			}
		}

		/// <summary>
		/// ブラウザ起動コマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanLaunchWebUI
		{
			get
			{
				bool isCanLaunch = false;
				// Same printer checks as the launch command above, plus a non-empty address, so
				// LaunchWebUI's own address check only matters when it is called directly.
				if ( PrinterFactory.Instance.PrinterObj != null && PrinterFactory.Instance.ChangeState == PrinterChangeState.Created && !string.IsNullOrEmpty(PrinterFactory.Instance.PrinterObj.PrinterIPAdress) ) {
					isCanLaunch = true;
				}

				return isCanLaunch;
			}
		}
		#endregion

		#region プリンタ状態監視タイマーの処理
		private RelayCommand _changeJobStatusWarnningCommand;

		/// <summary>
		/// プリンタ状態監視タイマー処理コマンド
		/// </summary>
		public ICommand ChangeJobStatusWarnningCommand
		{
			get
			{
				if ( _changeJobStatusWarnningCommand == null ) {
					_changeJobStatusWarnningCommand = new RelayCommand(param => ChangeJobStatusWarnning(), param => CanChangeJobStatusWarnning);
				}
				return _changeJobStatusWarnningCommand;
			}
		}

		/// <summary>
		/// プリンタ状態監視タイマー処理コマンド本体
		/// </summary>
		public void ChangeJobStatusWarnning()
		{
			// ジョブ状態を反映する 
			CommandManager.InvalidateRequerySuggested();
			// The requery above runs first so command states follow the newest selection. Example:
			// with exactly one row selected its JobWarnninngDatas become the bound warning data;
			// with zero or two selected rows the warning data are set to null.
			List<AbstractJobInformation> currentSelectjobInfos = this.Jobinfos.ToList().FindAll(e => e.IsItemSelected);
			if ( currentSelectjobInfos.Count == 1 ) {
				this.JobWarnninngCurrentDatas = currentSelectjobInfos[0].JobWarnninngDatas;
			}
			else {
				this.JobWarnninngCurrentDatas = null;
			}
		}

		/// <summary>
		/// プリンタ状態監視タイマー処理コマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanChangeJobStatusWarnning
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region 初期化の完了前にバインドを完了させる空処理
		
		private RelayCommand _noActionCommand;

		/// <summary>
		/// 初期化の完了前にバインドを完了させる空処理コマンド
		/// </summary>
		public ICommand NoActionCommand
		{
			get
			{
				if ( _noActionCommand == null ) {
					_noActionCommand = new RelayCommand(param => NoActionFunc(), param => CanNoActionFunc);
				}
				return _noActionCommand;
			}
		}

		/// <summary>
		/// 初期化の完了前にバインドを完了させる空処理コマンド本体
		/// </summary>
		public void NoActionFunc()
		{
			
		}

		/// <summary>
		/// 初期化の完了前にバインドを完了させる空処理コマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanNoActionFunc
		{
			get
			{
				// Always false, so a control bound to this command stays disabled and NoActionFunc
				// never runs through it.
				return false;
			}
		}

		#endregion

		#region プリンタ監視WebUi駆動用空処理

		private RelayCommand _intervalCommand;

		/// <summary>
		/// プリンタ監視WebUi駆動空処理コマンド
		/// </summary>
		public ICommand IntervalCommand
		{
			get
			{
				if ( _intervalCommand == null ) {
					// Executes the same empty body as NoActionCommand; only its can-execute
					// differs, turning true once a printer object exists in the Created state.
					_intervalCommand = new RelayCommand(param => NoActionFunc(), param => CanIntervalCommand);
				}
				return _intervalCommand;
			}
		}

		/// <summary>
		/// プリンタ監視WebUi駆動空処理コマンドの実行可、不可判断プロパティ
		/// </summary>
		private bool CanIntervalCommand
		{
			get
			{
				bool isCanInterval = false;
				if ( PrinterFactory.Instance.PrinterObj != null && PrinterFactory.Instance.ChangeState == PrinterChangeState.Created ) {
					isCanInterval = true;
				}
				return isCanInterval;
			}
		}

		#endregion
		#endregion

		#region フィールド
		/// <summary>
		/// プリンタ切り替えイベントの受け取りオブジェクト
		/// </summary>
		private PrinterChangeListener<PrinterFactory, PrinterChangeEventArgs> _prnChgListener;

		/// <summary>
		/// ジョブコマンド処理中かどうか
		/// </summary>
		private bool _nowProcessingJobCommand;

		/// <summary>
		/// 画面スレッドのディスパッチャー
		/// </summary>
		private Dispatcher _uiThreadDispatcher;

		/// <summary>
		/// ジョブ一覧コレクション変更開始、完了のイベントハンドラ
		/// </summary>
		private Action<object, GettingStartEndEventArgs> _enumJobsStartEndHandler;

		/// <summary>
		/// ジョブ全体取得のイベントハンドラ
		/// </summary>
		private Action<object, JobGetEventArgs> _getJobinfoHandler;

		/// <summary>
		/// ジョブ部分取得のイベントハンドラ
		/// </summary>
		private Action<object, JobGetEventArgs> _getJobinfoSpecifiedJobIDsHandler;

		/// <summary>
		/// ジョブコマンド処理開始、終了のイベントハンドラ
		/// </summary>
		private Action<object, JobOperationEventArgs> _jobCommandStartEndHandler;

		/// <summary>
		/// プリンタ切り替えのイベントハンドラ
		/// </summary>
		private Action<object, PrinterChangeEventArgs> _printerChangeHandler;

		/// <summary>
		/// ジョブ一覧のソース取得先と同期を取るオブジェクトの公開プロパティ
		/// </summary>
		public ICollectionView JobListView
		{
			get
			{
				// Bindings see the rows through this default view, so sorting applied to the view,
				// such as the custom sort that ResetJobListViewCustomSort clears, does not reorder
				// Jobinfos itself.
				return this.jobListSource.View;
			}
		}

		/// <summary>
		/// Its Source is pointed at _jobinfos in the constructor, before any job event can arrive.
		/// </summary>
		private CollectionViewSource jobListSource = new CollectionViewSource();

		/// <summary>
		/// ジョブ情報群のCollection型
		/// </summary>
		private ObservableNotifiableCollection<AbstractJobInformation> _jobinfos =
			new ObservableNotifiableCollection<AbstractJobInformation>();

		/// <summary>
		/// 印刷ジョブの更新用ワークフィールド
		/// </summary>
		private bool _isRefreshCollection = true;

		/// <summary>
		/// 印刷ジョブが更新中に格納されるフィールド
		/// </summary>
		private ObservableNotifiableCollection<AbstractJobInformation> _updateCollectionDataSrc
			= new ObservableNotifiableCollection<AbstractJobInformation>();

		/// <summary>
		/// ジョブ情報を編集するときに保存される、プリンタが待機に入る時間のフィールド
		/// </summary>
		private DateTime? _nextWaitingJobPrintStartTime = null;
		#endregion

		#region 表示要素用プロパティ
		/// <summary>
		/// ジョブ状態一覧更新ロックオブジェクト
		/// </summary>
		private object _jobInfosUpdateLockObject = new object();

		/// <summary>
		/// The rows the commands read and the handlers change; every handler in this class changes
		/// it only on the UI thread, re-posting through the dispatcher when called elsewhere.
		/// </summary>
		public ObservableNotifiableCollection<AbstractJobInformation> Jobinfos
		{
			get { return _jobinfos; }
			set { _jobinfos = value; }
		}

		/// <summary>
		/// プリンタステータス表示ビューへのインスタンスの親privateフィールド
		/// </summary>
		private PrinterStatusViewModel<Printer<TriggerTimer, EventArgs>, UpdatePrinterStatusEventArgs>
			_prnStatusVWModel;

		/// <summary>
		/// Typed as the interface so either the live status view model or the placeholder can be
		/// bound.
		/// </summary>
		public IHavePrinterStatusProperty PrnStatusVWModel
		{
			get
			{
				// With no status view model yet, a new placeholder instance is returned on each
				// read, so bindings always get an object to read from.
				if ( _prnStatusVWModel != null ) {
					return _prnStatusVWModel;
				}
				else {
					return new PrinterStatusWhenNoSelectPrinter();
				}
			}
			// The setter ignores its value and only raises the change notification, making
			// bindings read the getter again; OnUpdatePrinter assigns it right after building a
			// new status view model.
			set
			{
				//Dummy
				this.OnPropertyChanged("PrnStatusVWModel");
			}
		}

		/// <summary>
		/// プリンタ名リスト表示ビューへのインスタンスの親privateフィールド
		/// </summary>
		private PrinterListViewModel _prnListVWModel;

		/// <summary>
		/// プリンタ名リスト表示ビューへの公開プロパティ
		/// </summary>
		public PrinterListViewModel PrnListVWModel
		{
			get
			{
				return _prnListVWModel;
			}
			set
			{
				_prnListVWModel = value;
			}
		}

		/// <summary>
		/// 取得間隔「短め」選択状態を保存
		/// </summary>
		bool _getTimerSpanShort;

		public bool GetTimerSpanShort
		{
			get
			{
				return _getTimerSpanShort;
			}
			set
			{
				// Refuses to turn this option off when it is the only one on, so once any interval
				// option is set the group always keeps exactly one selected; at start all three
				// are false, so the first true assignment passes.
				if ( (_getTimerSpanShort == true) &&
					(value == false) &&
					(_getTimerSpanNomal == false) &&
					(_getTimerSpanLong == false) ) {
					// OFF禁止、ラジオボタンがグループのため 
					return;
				}

				// Example: Short is on and the view sets GetTimerSpanNomal true. Normal is stored,
				// then GetTimerSpanShort = false passes the guard because Normal is already on,
				// Short clears and notifies without storing anything, and
				// ReflectUserSettingTimerSpan runs once from the Normal setter.
				if ( _getTimerSpanShort != value ) {
					_getTimerSpanShort = value;
					// Only the option being turned on clears the others and stores the setting;
					// the cascaded false assignments just update their own flag and notify.
					if ( _getTimerSpanShort == true ) {
						GetTimerSpanNomal = false;
						GetTimerSpanLong = false;

						// 設定値更新 
						ReflectUserSettingTimerSpan();
					}

					this.OnPropertyChanged("GetTimerSpanShort");
				}
			}
		}

		/// <summary>
		/// 取得間隔「標準」選択状態を保存
		/// </summary>
		bool _getTimerSpanNomal;

		public bool GetTimerSpanNomal
		{
			get
			{
				return _getTimerSpanNomal;
			}
			set
			{
				if ( (_getTimerSpanNomal == true) &&
					(value == false) &&
					(_getTimerSpanShort == false) &&
					(_getTimerSpanLong == false) ) {
					// OFF禁止、ラジオボタンがグループのため 
					return;
				}

				if ( _getTimerSpanNomal != value ) {
					_getTimerSpanNomal = value;
					// Mirror of the Short setter: turning Normal on clears Short and Long, then
					// stores SpanKind.Default through ReflectUserSettingTimerSpan.
					if ( _getTimerSpanNomal == true ) {
						GetTimerSpanShort = false;
						GetTimerSpanLong = false;

						// 設定値更新 
						ReflectUserSettingTimerSpan();
					}

					this.OnPropertyChanged("GetTimerSpanNomal");
				}
			}
		}

		/// <summary>
		/// 取得間隔「長め」選択状態を保存
		/// </summary>
		bool _getTimerSpanLong;

		public bool GetTimerSpanLong
		{
			get
			{
				return _getTimerSpanLong;
			}
			set
			{
				if ( (_getTimerSpanLong == true) &&
					(value == false) &&
					(_getTimerSpanShort == false) &&
					(_getTimerSpanNomal == false) ) {
					// OFF禁止、ラジオボタンがグループのため 
					return;
				}

				if ( _getTimerSpanLong != value ) {
					_getTimerSpanLong = value;
					// Turning Long on clears Short and Normal, then stores SpanKind.Long and
					// pushes it to the job manager and PrinterFactory.
					if ( _getTimerSpanLong == true ) {
						GetTimerSpanShort = false;
						GetTimerSpanNomal = false;

						// 設定値更新 
						ReflectUserSettingTimerSpan();
					}

					this.OnPropertyChanged("GetTimerSpanLong");
				}
			}
		}

		/// <summary>
		/// 長さ単位「mm(ミリ)」選択状態を保存
		/// </summary>
		bool _lengthUnitKindMm;

		public bool LengthUnitKindMm
		{
			get
			{
				return _lengthUnitKindMm;
			}
			set
			{
				// Two-option group: clearing mm while inch is off is ignored, so one unit always
				// stays selected after the first assignment.
				if ( (_lengthUnitKindMm == true) &&
					(value == false) &&
					(_lengthUnitKindInch == false) ) {
					// OFF禁止、ラジオボタンがグループのため 
					return;
				}

				if ( _lengthUnitKindMm != value ) {
					// Example: with mm on, setting LengthUnitKindInch true stores true, sets
					// LengthUnitKindMm false (allowed since inch is on), then
					// ReflectUserSettingLengthUnit stores Item_Inch and rebuilds every row's paper
					// size text.
					_lengthUnitKindMm = value;
					if ( _lengthUnitKindMm == true ) {
						LengthUnitKindInch = false;

						// 設定値更新 
						ReflectUserSettingLengthUnit();
					}

					this.OnPropertyChanged("LengthUnitKindMm");
				}
			}
		}

		/// <summary>
		/// 長さ単位「インチ」選択状態を保存
		/// </summary>
		bool _lengthUnitKindInch;

		public bool LengthUnitKindInch
		{
			get
			{
				return _lengthUnitKindInch;
			}
			set
			{
				if ( (_lengthUnitKindInch == true) &&
					(value == false) &&
					(_lengthUnitKindMm == false) ) {
					// OFF禁止、ラジオボタンがグループのため 
					return;
				}

				if ( _lengthUnitKindInch != value ) {
					// Turning inch on clears mm first, so by the time ReflectUserSettingLengthUnit
					// reads the flags only inch is set.
					_lengthUnitKindInch = value;
					if ( _lengthUnitKindInch == true ) {
						LengthUnitKindMm = false;

						// 設定値更新 
						ReflectUserSettingLengthUnit();
					}

					this.OnPropertyChanged("LengthUnitKindInch");
				}
			}
		}

		/// <summary>
		/// ジョブ表示数「最大25件」選択状態を保存
		/// </summary>
		bool _jobDisplayMax25;

		public bool JobDisplayMax25
		{
			get
			{
				return _jobDisplayMax25;
			}
			set
			{
				// Same rule over five options: clearing the only selected count is ignored.
				if ( (_jobDisplayMax25 == true) &&
					(value == false) &&
					(_jobDisplayMax50 == false) &&
					(_jobDisplayMax100 == false) &&
					(_jobDisplayMax200 == false) &&
					(_jobDisplayMaxALL == false) ) {
					// OFF禁止、ラジオボタンがグループのため 
					return;
				}

				if ( _jobDisplayMax25 != value ) {
					_jobDisplayMax25 = value;
					// Turning one count on clears the other four through their setters, each
					// passing the guard because this flag is already true;
					// ReflectUserSettingJobDisplayMax then reads the flags and sends the new count
					// to the job manager.
					if ( _jobDisplayMax25 == true ) {
						JobDisplayMax50 = false;
						JobDisplayMax100 = false;
						JobDisplayMax200 = false;
						JobDisplayMaxALL = false;

						// 設定値更新 
						ReflectUserSettingJobDisplayMax();
					}

					this.OnPropertyChanged("JobDisplayMax25");
				}
			}
		}

		/// <summary>
		/// ジョブ表示数「最大50件」選択状態を保存
		/// </summary>
		bool _jobDisplayMax50;

		public bool JobDisplayMax50
		{
			get
			{
				return _jobDisplayMax50;
			}
			set
			{
				if ( (_jobDisplayMax50 == true) &&
					(value == false) &&
					(_jobDisplayMax25 == false) &&
					(_jobDisplayMax100 == false) &&
					(_jobDisplayMax200 == false) &&
					(_jobDisplayMaxALL == false) ) {
					// OFF禁止、ラジオボタンがグループのため 
					return;
				}

				if ( _jobDisplayMax50 != value ) {
					_jobDisplayMax50 = value;
					if ( _jobDisplayMax50 == true ) {
						JobDisplayMax25 = false;
						JobDisplayMax100 = false;
						JobDisplayMax200 = false;
						JobDisplayMaxALL = false;

						// 設定値更新 
						ReflectUserSettingJobDisplayMax();
					}

					this.OnPropertyChanged("JobDisplayMax50");
				}
			}
		}

		/// <summary>
		/// ジョブ表示数「最大100件」選択状態を保存
		/// </summary>
		bool _jobDisplayMax100;

		public bool JobDisplayMax100
		{
			get
			{
				return _jobDisplayMax100;
			}
			set
			{
				if ( (_jobDisplayMax100 == true) &&
					(value == false) &&
					(_jobDisplayMax50 == false) &&
					(_jobDisplayMax25 == false) &&
					(_jobDisplayMax200 == false) &&
					(_jobDisplayMaxALL == false) ) {
					// OFF禁止、ラジオボタンがグループのため 
					return;
				}

				if ( _jobDisplayMax100 != value ) {
					_jobDisplayMax100 = value;
					if ( _jobDisplayMax100 == true ) {
						JobDisplayMax50 = false;
						JobDisplayMax25 = false;
						JobDisplayMax200 = false;
						JobDisplayMaxALL = false;

						// 設定値更新 
						ReflectUserSettingJobDisplayMax();
					}

					this.OnPropertyChanged("JobDisplayMax100");
				}
			}
		}

		/// <summary>
		/// ジョブ表示数「最大200件」選択状態を保存
		/// </summary>
		bool _jobDisplayMax200;

		public bool JobDisplayMax200
		{
			get
			{
				return _jobDisplayMax200;
			}
			set
			{
				if ( (_jobDisplayMax200 == true) &&
					(value == false) &&
					(_jobDisplayMax50 == false) &&
					(_jobDisplayMax100 == false) &&
					(_jobDisplayMax25 == false) &&
					(_jobDisplayMaxALL == false) ) {
					// OFF禁止、ラジオボタンがグループのため 
					return;
				}

				if ( _jobDisplayMax200 != value ) {
					_jobDisplayMax200 = value;
					if ( _jobDisplayMax200 == true ) {
						JobDisplayMax50 = false;
						JobDisplayMax100 = false;
						JobDisplayMax25 = false;
						JobDisplayMaxALL = false;

						// 設定値更新 
						ReflectUserSettingJobDisplayMax();
					}

					this.OnPropertyChanged("JobDisplayMax200");
				}
			}
		}

		/// <summary>
		/// ジョブ表示数「全件」選択状態を保存
		/// </summary>
		bool _jobDisplayMaxALL;

		public bool JobDisplayMaxALL
		{
			get
			{
				return _jobDisplayMaxALL;
			}
			set
			{
				if ( (_jobDisplayMaxALL == true) &&
					(value == false) &&
					(_jobDisplayMax50 == false) &&
					(_jobDisplayMax100 == false) &&
					(_jobDisplayMax200 == false) &&
					(_jobDisplayMax25 == false) ) {
					// OFF禁止、ラジオボタンがグループのため 
					return;
				}

				if ( _jobDisplayMaxALL != value ) {
					_jobDisplayMaxALL = value;
					if ( _jobDisplayMaxALL == true ) {
						JobDisplayMax50 = false;
						JobDisplayMax100 = false;
						JobDisplayMax200 = false;
						JobDisplayMax25 = false;

						// 設定値更新 
						ReflectUserSettingJobDisplayMax();
					}

					this.OnPropertyChanged("JobDisplayMaxALL");
				}
			}
		}

		/// <summary>
		/// ジョブ種別画面用ビューモデルインスタンス privateフィールド
		/// </summary>
		private JobKindViewModel _jobKindVWModel;

		/// <summary>
		/// ジョブ種別画面用ビューモデルインスタンス 公開プロパティ
		/// </summary>
		public JobKindViewModel JobKindVWModel
		{
			get
			{
				return _jobKindVWModel;
			}
			set
			{
				_jobKindVWModel = value;
			}
		}


		/// <summary>
		/// ジョブ情報管理オブジェクト privateフィールド
		/// </summary>
		private JobManager _jobManagerObj;

		/// <summary>
		/// ジョブ情報管理オブジェクト 公開プロパティ
		/// </summary>
		public JobManager JobManagerObj
		{
			get
			{
				return _jobManagerObj;
			}
			set
			{
				// Replacing the manager here does not move the event subscriptions the constructor
				// made on the first one, and Dispose unsubscribes from whichever instance this
				// field holds then.
				_jobManagerObj = value;
			}
		}


		/// <summary>
		/// 選択ジョブの警告情報 privateフィールド
		/// </summary>
		private DataTypeValuePair _jobWarnninngCurrentDatas;

		public DataTypeValuePair JobWarnninngCurrentDatas
		{
			get
			{
				return _jobWarnninngCurrentDatas;
			}
			set
			{
				_jobWarnninngCurrentDatas = value;

				// Notifies on every assignment, including null, so ChangeJobStatusWarnning can
				// clear the warning panel.
				this.OnPropertyChanged("JobWarnninngCurrentDatas");
			}
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// メインウィンドウ用ビューモデルインスタンスを初期化する
		/// </summary>
		public MainWindowViewModel()
		{
			// １）画面スレッドのディスパッチャーを保存する 
			_uiThreadDispatcher = Application.Current.Dispatcher;
			// ２）プリンタ切り替えイベント受け受け人を作り接続する。 
			this._prnChgListener = new PrinterChangeListener<PrinterFactory, PrinterChangeEventArgs>(PrinterFactory.Instance);
			// The listener is added to the weak-event manager for PrinterFactory, then the handler
			// is attached; both steps are undone in Dispose.
			WeakEventTriggeredManager<PrinterFactory, PrinterChangeEventArgs>.AddListener(_prnChgListener);

			// The handler is kept in a field so Dispose can remove the same delegate instance.
			this._printerChangeHandler = (sender, info) => OnUpdatePrinter(sender, info);
			this._prnChgListener.OnPrinterChanged += _printerChangeHandler;
			// ３）ジョブ管理オブジェクトを作る 
			_jobManagerObj = new JobManager();
			// ４）ジョブ種別選択用ビューモデルオブジェクトを作る 
			this._jobKindVWModel = new JobKindViewModel(_jobManagerObj);
			// ５）ユーザー設定のアプリケーション設定、取得間隔を取得する
			LoadUserSettingTimerSpan();
			// ６）ユーザー設定のアプリケーション設定、長さ単位を取得する
			LoadUserSettingLengthUnit();
			// ７）ユーザー設定のアプリケーション設定、ジョブ表示数を取得する
			LoadUserSettingJobDisplayMax();
			// ８）プリンタ名リスト 表示用 ビューモデルオブジェクトを作る
			this._prnListVWModel = new PrinterListViewModel((int)ConvertUserSettingTimerSpanToSpanKind());
			// ９）ジョブ一覧のソース取得先と同期を取るオブジェクトに対象コレクションへの参照を読み込ませる
			this.jobListSource.Source = _jobinfos;
			// １０）ジョブ一覧コレクション変更完了のイベントハンドラを登録する
			_enumJobsStartEndHandler = (sender, info) => OnJobCollectionDataUpdate(sender, info);
			// Order matters here: the job manager exists before the settings loads so their
			// setters can push the interval and display count into it, the view source is set
			// before any rows arrive, and StartJobTimer is called last so no job event fires
			// before every handler is attached.
			_jobManagerObj.OnGettingStartEnd += this._enumJobsStartEndHandler;
			// １１）ジョブ全体取得のイベントハンドラを登録する
			_getJobinfoHandler = (sender, info) => UpdateJobCollectionData(sender, info);
			// Rows from a full enumeration go to UpdateJobCollectionData, which adds them directly
			// or buffers them depending on the last Starting event.
			_jobManagerObj.OnJobGeted += this._getJobinfoHandler;
			// １２）ジョブ部分取得のイベントハンドラを登録する
			_getJobinfoSpecifiedJobIDsHandler = (sender, info) => UpdateJobCollectionDataSpecifiedJobIDs(sender, info);
			// Rows from a refetch of chosen IDs go to UpdateJobCollectionDataSpecifiedJobIDs,
			// which only replaces rows already shown.
			_jobManagerObj.OnJobGetedSpecifiedJobIDs += this._getJobinfoSpecifiedJobIDsHandler;
			// １３）ジョブコマンド処理開始、終了のイベントハンドラを登録する
			this._jobCommandStartEndHandler = (sender, info) => JobCommandOperationHandler(sender, info);
			// Start and end of delete, cancel, hold, release and print commands arrive here and
			// drive the processing flag and the follow-up list changes.
			this._jobManagerObj.OnJobOperationEvent += _jobCommandStartEndHandler;
			// １４）ジョブ情報取得監視タイマーを起動する
			_jobManagerObj.StartJobTimer();
		}
		#endregion

		#region 公開操作系処理
		#region ユーザー設定　長さ単位の初期化
		/// <summary>
		/// ユーザー設定 長さ単位の初期化
		/// </summary>
		private void LoadUserSettingLengthUnit()
		{
			// The default comes from the application setting, formatted as invariant text and
			// parsed as the enum; Enum.Parse accepts any numeric string even when it names no
			// member, which the switch's default case then maps to mm.
			DefineConstants.LengthUnitKind defaultValue = (DefineConstants.LengthUnitKind)Enum.Parse(typeof(DefineConstants.LengthUnitKind), Settings.Default.IsLengthUnitMmDefault.ToString(CultureInfo.InvariantCulture));
			// Load時にユーザー設定が有効か取得する。
			DefineConstants.LengthUnitKind usrSetting;
			// The user value wins only when it parses and names a defined member. Example: a
			// stored 99 parses, but IsDefined is false, so the default is kept.
			if ( Enum.TryParse(Settings.Default.IsLengthUnitMmUser.ToString(CultureInfo.InvariantCulture), out usrSetting) == true && Enum.IsDefined(typeof(DefineConstants.LengthUnitKind), usrSetting) == true ) {
				defaultValue = usrSetting;
			}
			// プロパティに対してはsetterを用いること。
			switch ( defaultValue ) {
				// Assigning through the property, not the field, runs the group exclusion and
				// ReflectUserSettingLengthUnit, which writes the value back to the user setting
				// and starts the row text refresh.
				case DefineConstants.LengthUnitKind.Item_Mm:
					LengthUnitKindMm = true;
					break;
				case DefineConstants.LengthUnitKind.Item_Inch:
					LengthUnitKindInch = true;
					break;
				// Any value outside the two units falls back to mm.
				default:
					LengthUnitKindMm = true;
					break;
			}
		}
		#endregion

		#region ユーザー設定　取得間隔の初期化
		/// <summary>
		/// ユーザー設定 取得間隔の初期化
		/// </summary>
		private void LoadUserSettingTimerSpan()
		{
			// Same parse pattern as the length unit: the default is read first, and a user value
			// replaces it only when valid.
			DefineConstants.SpanKind defaultValue = (DefineConstants.SpanKind)Enum.Parse(typeof(DefineConstants.SpanKind), Settings.Default.JobGetIntervalDefault.ToString(CultureInfo.InvariantCulture));
			// Load時にユーザー設定が有効か取得する。
			DefineConstants.SpanKind usrSetting;
			// Example: a user value that names a defined SpanKind replaces the default; an
			// undefined number or unparsable text leaves the default in place.
			if ( Enum.TryParse(Settings.Default.JobGetIntervalUser.ToString(CultureInfo.InvariantCulture), out usrSetting) == true && Enum.IsDefined(typeof(DefineConstants.SpanKind), usrSetting) == true ) {
				defaultValue = usrSetting;
			}
			// プロパティに対してはsetterを用いること。
			switch ( defaultValue ) {
				// Setting the property also runs ReflectUserSettingTimerSpan, so the job manager
				// and PrinterFactory get the interval during construction.
				case DefineConstants.SpanKind.Short:
					GetTimerSpanShort = true;
					break;
				case DefineConstants.SpanKind.Default:
					GetTimerSpanNomal = true;
					break;
				case DefineConstants.SpanKind.Long:
					GetTimerSpanLong = true;
					break;
				// Values outside the three spans fall back to the normal interval.
				default:
					GetTimerSpanNomal = true;
					break;
			}
		}
		#endregion

		#region ユーザー設定　ジョブ表示数の初期化
		/// <summary>
		/// ユーザー設定 ジョブ表示数の初期化
		/// </summary>
		private void LoadUserSettingJobDisplayMax()
		{
			// Same parse pattern for the job count shown in the list.
			DefineConstants.DisplaySumKind defaultValue = (DefineConstants.DisplaySumKind)Enum.Parse(typeof(DefineConstants.DisplaySumKind), Settings.Default.JobDisplaySumDefault.ToString(CultureInfo.InvariantCulture));
			// Load時にユーザー設定が有効か取得する。
			DefineConstants.DisplaySumKind usrSetting;
			// A valid user value replaces the default; an invalid one leaves the default in place.
			if ( Enum.TryParse(Settings.Default.JobDisplaySumUser.ToString(CultureInfo.InvariantCulture), out usrSetting) == true && Enum.IsDefined(typeof(DefineConstants.DisplaySumKind), usrSetting) == true ) {
				defaultValue = usrSetting;
			}
			// プロパティに対してはsetterを用いること。
			switch ( defaultValue ) {
				case DefineConstants.DisplaySumKind.Item_25:
					JobDisplayMax25 = true;
					break;
				case DefineConstants.DisplaySumKind.Item_50:
					JobDisplayMax50 = true;
					break;
				case DefineConstants.DisplaySumKind.Item_100:
					JobDisplayMax100 = true;
					break;
				case DefineConstants.DisplaySumKind.Item_200:
					JobDisplayMax200 = true;
					break;
				case DefineConstants.DisplaySumKind.Item_All:
					JobDisplayMaxALL = true;
					break;
				// Values outside the five choices fall back to 25.
				default:
					JobDisplayMax25 = true;
					break;
			}
		}
		#endregion

		#region ユーザー設定　ジョブ状態更新シーケンス中の即時反映処理
		/// <summary>
		/// ユーザー設定 ジョブ表示数の即時反映処理
		/// </summary>
		private void ReflectUserSettingJobDisplayMax()
		{
			// The user setting stores the enum's integer value, which LoadUserSettingJobDisplayMax
			// parses back on the next start.
			DefineConstants.DisplaySumKind displayMax = ConvertUserSettingJobDisplayMaxToDisplaySumKind();

			// ユーザーセッティングの最新化
			Settings.Default.JobDisplaySumUser = (int)displayMax;

			// リスト計画中表示件数の直接更新
			if ( _jobManagerObj != null ) {
				// Null-checked because Dispose nulls the job manager.
				_jobManagerObj.CurJobDispSum = (int)displayMax;
			}
		}

		/// <summary>
		///ユーザー設定のジョブ表示数設定値のconvert
		/// </summary>
		/// <returns></returns>
		private DefineConstants.DisplaySumKind ConvertUserSettingJobDisplayMaxToDisplaySumKind()
		{
			// Flags are checked in the order 25, 50, 100, 200; if none is set the result is
			// Item_All, so an all-false state maps to All, not to the Item_25 start value.
			DefineConstants.DisplaySumKind val = DefineConstants.DisplaySumKind.Item_25;
			if ( _jobDisplayMax25 == true ) {
				val = DefineConstants.DisplaySumKind.Item_25;
			}
			else if ( _jobDisplayMax50 == true ) {
				val = DefineConstants.DisplaySumKind.Item_50;
			}
			else if ( _jobDisplayMax100 == true ) {
				val = DefineConstants.DisplaySumKind.Item_100;
			}
			else if ( _jobDisplayMax200 == true ) {
				val = DefineConstants.DisplaySumKind.Item_200;
			}
			else {
				val = DefineConstants.DisplaySumKind.Item_All;
			}

			return val;
		}
		#endregion

		#region ユーザー設定　ジョブ状態更新シーケンス中の即時反映処理
		/// <summary>
		/// ユーザー設定 長さ単位の即時反映処理
		/// </summary>
		private void ReflectUserSettingLengthUnit()
		{
			// The user setting gets the enum's integer value, then every row's paper size text is
			// rebuilt asynchronously.
			DefineConstants.LengthUnitKind newLengthUnit = ConvertUserSettingLengthUnitToLengthUnitKind();

			// ユーザーセッティングの最新化
			Settings.Default.IsLengthUnitMmUser = (int)newLengthUnit;

			// リスト用ペーパーサイズ文字列の更新
			OnLengthUnitChanged();
		}

		/// <summary>
		///ユーザー設定のUIの長さ単位設定値を長さ単位enumに変更
		/// </summary>
		/// <returns></returns>
		private DefineConstants.LengthUnitKind ConvertUserSettingLengthUnitToLengthUnitKind()
		{
			DefineConstants.LengthUnitKind val = DefineConstants.LengthUnitKind.Item_Mm;
			// Only the inch flag is tested; anything else, including both flags false, gives mm.
			if ( _lengthUnitKindInch == true ) {
				val = DefineConstants.LengthUnitKind.Item_Inch;
			}
			else {
				val = DefineConstants.LengthUnitKind.Item_Mm;
			}

			return val;
		}
		#endregion

		#region ユーザー設定　取得間隔の即時反映処理
		/// <summary>
		/// ユーザー設定 取得間隔の即時反映処理
		/// </summary>
		private void ReflectUserSettingTimerSpan()
		{
			// The same integer feeds three places, the user setting, the job manager's fetch
			// interval and PrinterFactory's status interval, so they stay aligned after each
			// switch.
			DefineConstants.SpanKind span = ConvertUserSettingTimerSpanToSpanKind();

			// ユーザーセッティングの最新化
			Settings.Default.JobGetIntervalUser = (int)span;

			// ジョブ管理オブジェクトの取得間隔即時反映
			if ( _jobManagerObj != null ) {
				// Null-checked because Dispose nulls the job manager; PrinterFactory is updated
				// either way.
				_jobManagerObj.CurJobGetSpan = (int)span;
			}
			// プリンタ監視UIの取得間隔反映
			PrinterFactory.Instance.ChangeStatusGetIntervalTime((int)span);
		}

		/// <summary>
		///ユーザー設定のUIの取得間隔設定値をUI取得間隔enumに変更
		/// </summary>
		/// <returns></returns>
		private DefineConstants.SpanKind ConvertUserSettingTimerSpanToSpanKind()
		{
			// Short wins over Long; Normal and the all-false state both give Default.
			DefineConstants.SpanKind span = DefineConstants.SpanKind.Default;
			if ( _getTimerSpanShort == true ) {
				span = DefineConstants.SpanKind.Short;
			}
			else if ( _getTimerSpanLong == true ) {
				span = DefineConstants.SpanKind.Long;
			}
			else {
				span = DefineConstants.SpanKind.Default;
			}

			return span;
		}
		#endregion

		#region 公開イベント系処理

		/// <summary>
		/// 情報表示単位の変更を通知する
		/// </summary>
		private void OnLengthUnitChanged()
		{
			Action del = LengthUnitChange;
			// The refresh starts on a thread-pool thread through the delegate's BeginInvoke, so
			// the setter returns at once; the delegate itself is passed as state so the callback
			// can call EndInvoke on it.
			del.BeginInvoke(LengthUnitChangeDelegateCallBack, del);
		}

		/// <summary>
		/// ジョブ情報表示形式指定変更通知の同期変換処理
		/// </summary>
		private void LengthUnitChange()
		{
			// Called from the thread pool, CheckAccess is false, so the method re-posts itself to
			// the UI dispatcher and the loop runs there in a later pass.
			if ( this._uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中なので、直接変更する 
				for ( int i = 0; i < Jobinfos.Count(); i++ ) {
					// Each row's paper size object gets the current unit, and its display string
					// is rebuilt from that object and the row's printer model name.
					Jobinfos[i].JobPaperSizeInfoObj.LengthUnitKind = ConvertUserSettingLengthUnitToLengthUnitKind();
					Jobinfos[i].FrmdPaperSizeString = JobInformationCreator.JobPaperSizeFormatedToString(Jobinfos[i].JobPaperSizeInfoObj, Jobinfos[i].PrinterModelName);
				}
			}
			else {
				// The lock only orders the posting with other handlers that post under it; the
				// posted work runs later without holding it.
				lock ( this._jobInfosUpdateLockObject ) {
					Action del = LengthUnitChange;
					_uiThreadDispatcher.BeginInvoke(del, DispatcherPriority.Normal);
				}
			}
		}

		/// <summary>
		/// 長さ単位変更の非同期処理の完了コールバック
		/// </summary>
		/// <remarks>
		/// 非同期終了ハンドラにて、デリゲートのEndInvoke()が呼ばれる
		/// </remarks>
		private void LengthUnitChangeDelegateCallBack(IAsyncResult ar)
		{
			// EndInvoke rethrows any exception from the thread-pool call; it is carried to the UI
			// thread at Send priority and thrown again there, wrapped with the original as inner
			// exception, so it surfaces on the UI thread instead of being lost on the pool thread.
			Action del = (Action)ar.AsyncState;
			try {
				del.EndInvoke(ar);
			}
			catch ( Exception err ) {
				Application.Current.Dispatcher.Invoke(
					new SendOrPostCallback((obj) => { throw new Exception(((Exception)obj).Message, ((Exception)obj)); })
					, DispatcherPriority.Send, new object[1] {err});
			}
		}

		/// <summary>
		/// ジョブ情報コマンド呼だし同期変換処理の本体
		/// </summary>
		private void JobCommandOperationHandler(object sender, JobOperationEventArgs info)
		{
			// コマンドの処理終了が来たら、動かしたコマンドは消す
			if ( info.IsEventStart == true ) {
				// コマンド開始通知の一部実行可、不可属性をOFFに
				changeCanExecCommand(false, false);
			}
			else {
				// エラー処理 
				string errTitle = this.GetCommandErrorTitleString(info.State);
				// At a command's start only the flags change. At its end, only Connection and
				// Parameter return codes show an alert titled with the command's name; other codes
				// pass silently. Example: a Deleting end with Connection shows the delete label as
				// title and the connection error text as message.
				switch ( info.ReturnCode ) {
					case construct.CYMBAL_Error.Connection:
						RequestAlert(errTitle, Resources.Error_Text_Connection);
						break;
					case construct.CYMBAL_Error.Parameter:
						RequestAlert(errTitle, Resources.Error_Text_JobOperation);
						break;
				}

				// コマンドの処理終了 通知の一部実行可、不可属性をONに。
				changeCanExecCommand(true, true);

				// Commands are re-enabled before the list is touched. Cancel and delete results
				// remove the successful IDs from the rows at once; hold and release results ask
				// the job manager to refetch just those IDs; print changes nothing here.
				switch ( info.State ) {
					// Cancel の場合のみ、cancel の結果が出るまで待つ 
					case JobManagerProcessingState.Canceling:
						DeleteJobInfos(info.SuccessedJobIDList);
						break;
					// Delete の場合、Delete の結果が出るまで待つ 
					case JobManagerProcessingState.Deleting:
						DeleteJobInfos(info.SuccessedJobIDList);
						break;
					case JobManagerProcessingState.HoldCanceling:
						if ( _jobManagerObj != null ) {
							_jobManagerObj.UpdateJobInformationSpecifiedJobIDs(info.SuccessedJobIDList);
						}
						break;
					case JobManagerProcessingState.Holding:
						if ( _jobManagerObj != null ) {
							_jobManagerObj.UpdateJobInformationSpecifiedJobIDs(info.SuccessedJobIDList);
						}
						break;
					case JobManagerProcessingState.Printing:
						break;
				}
			}
		}

		/// <summary>
		/// ジョブコマンド処理中のエラー表示文字列取得
		/// </summary>
		/// <param name="processKind">コマンドの種類</param>
		/// <returns>コマンド処理中のエラー表示文字列</returns>
		private string GetCommandErrorTitleString(JobManagerProcessingState processKind)
		{
			// States not listed keep the Unknown label.
			string titleText = Resources.UnknownText;
			switch ( processKind ) {
				case JobManagerProcessingState.Canceling:
					titleText = Resources.JobCancelButtonText;
					break;
				case JobManagerProcessingState.Deleting:
					titleText = Resources.DeleteButtonText;
					break;
				case JobManagerProcessingState.HoldCanceling:
					titleText = Resources.HoldCancelButtonText;
					break;
				case JobManagerProcessingState.Holding:
					titleText = Resources.HoldButtonText;
					break;
				case JobManagerProcessingState.Printing:
					titleText = Resources.PrintButtonText;
					break;
			}

			return titleText;
		}
		#endregion
		#endregion

		#region 公開イベント系処理
		/// <summary>
		/// UIスレッドで、各イベントの属性切り替えを行う通知メソッド
		/// </summary>
		/// <param name="isCanPrinterChange">実行可能コマンドが無効に変わる時はfalse,有効になるときはtrue</param>
		/// <param name="isCanJobCommand">実行可能コマンドが無効に変わる時はfalse,有効になるときはtrue</param>
		private void changeCanExecCommand(bool isCanJobCommand, bool isCanPrinterChange)
		{
			// On the UI thread the processing flag becomes the inverse of isCanJobCommand,
			// isCanPrinterChange goes to the printer list view model, and WPF is told to evaluate
			// every can-execute predicate again; elsewhere the method re-posts itself with both
			// values.
			if ( this._uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中なので、直接変更する 
				_nowProcessingJobCommand = !isCanJobCommand;
				this._prnListVWModel.IsChangablePrinter = isCanPrinterChange;
				CommandManager.InvalidateRequerySuggested();
			}
			else {
				// UI スレッドから依頼して、UI優先度(Normal)で受ける。 
				Action<bool, bool> del = changeCanExecCommand;
				// Posted without waiting, so the caller continues before the flag changes, and a
				// can-execute check on the UI thread sees the old value until this runs.
				_uiThreadDispatcher.BeginInvoke(del, DispatcherPriority.Normal, new object[] { isCanJobCommand, isCanPrinterChange });
			}
		}

		/// <summary>
		/// Shows an error through errRequest from any thread; off the UI thread it re-posts itself
		/// with the same title and message, and the empty callback ignores the user's answer.
		/// </summary>
		private void RequestAlert(string title, string message)
		{
			if ( _uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中なので、直接変更する 
				this.errRequest.Raise(
					new Confirmation()
					{
						Title = title,
						Content = message,
					},
					(n) => { return; }
				);
			}
			else {
				Action<string, string> del = RequestAlert;
				_uiThreadDispatcher.BeginInvoke(del, title, message);
			}
		}

		/// <summary>
		/// UIスレッドで、画面上のジョブ一覧表示のソート設定をリセットする
		/// </summary>
		private void ResetJobListViewCustomSort()
		{
			// Only a ListCollectionView has CustomSort, so for any other view type nothing is
			// reset; clearing it before a full refresh drops any custom comparer set on the view.
			if ( _uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中なので、直接変更する 
				ListCollectionView view = this.JobListView as ListCollectionView;
				if ( view != null ) {
					view.CustomSort = null;
				}
			}
			else {
				// UI スレッドから依頼して、UI優先度(Normal)で受ける。 
				Action del = ResetJobListViewCustomSort;
				_uiThreadDispatcher.BeginInvoke(del);
			}
		}

		/// <summary>
		/// ジョブ収集が開始、終了したときに発生するイベントのハンドラ
		/// </summary>
		/// <param name="sender">JobManager</param>
		/// <param name="info">取得済ジョブ数</param>
		private void OnJobCollectionDataUpdate(object sender, GettingStartEndEventArgs info)
		{
			if ( info != null ) {
				if ( info.State == JobManagerEnumJobState.Starting ) {
					// IsCommandProccess sets the mode for the whole enumeration: true rebuilds the
					// list (sort reset, rows cleared, then each row added as it arrives); false
					// leaves the visible rows in place and buffers arriving rows in
					// _updateCollectionDataSrc.
					_isRefreshCollection = info.IsCommandProccess;
					if ( _isRefreshCollection == true ) {
						ResetJobListViewCustomSort();
						ClearJobInfos(Jobinfos);
						InvalidateRequerySuggestedFromAnyThread();
					}
				}
				else if ( info.State == JobManagerEnumJobState.Ended ) {
					// 印刷ジョブが更新中に格納されたコレクションを反映して、終了処理。

					if ( _isRefreshCollection == false ) {
						// Incremental merge at the end: each buffered row updates its match or is
						// appended, then DeleteJobInfos removes visible rows whose JobId is not
						// buffered. Example: visible IDs 1, 2, 3 and buffered 2, 3, 4 end as 2, 3,
						// 4, with 2 and 3 updated in place.
						foreach ( AbstractJobInformation ji in this._updateCollectionDataSrc ) {
							UpdateJobInfos(ji);
						}
						DeleteJobInfos();
					}
					// The buffer is cleared after the merge and delete. Off the UI thread all
					// three are posted in this order at Normal priority, and the dispatcher runs
					// equal-priority posts in order, so the delete still sees the buffered rows.
					ClearJobInfos(this._updateCollectionDataSrc);
					// The carried next-waiting time is reset so the next enumeration starts from
					// null.
					_nextWaitingJobPrintStartTime = null;
				}
				else {
					// Any other state drops the buffered rows without merging them, leaving the
					// visible rows untouched here.
					this._updateCollectionDataSrc.Clear();
					_nextWaitingJobPrintStartTime = null;
				}
			}
		}
		#endregion

		#region 画面反映処理
		/// <summary>
		/// UIスレッドで、画面上の単一ジョブ一覧をクリアする
		/// </summary>
		private void ClearJobInfos(ObservableNotifiableCollection<AbstractJobInformation> targetJobinfos)
		{
			// Used both for the bound Jobinfos and for the buffer; the target is passed through to
			// the posted call so the same collection is cleared on the UI thread.
			if ( _uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中なので、直接変更する 
				targetJobinfos.Clear();
			}
			else {
				// UI スレッドから依頼して、UI優先度(Normal)で受ける。 
				lock ( this._jobInfosUpdateLockObject ) {
					Action<ObservableNotifiableCollection<AbstractJobInformation>> del = ClearJobInfos;
					_uiThreadDispatcher.BeginInvoke(del, DispatcherPriority.Normal, new object[1] { targetJobinfos });
				}
			}
		}

		/// <summary>
		/// UI thread上でのコマンド実行可、不可化処理
		/// </summary>
		private void InvalidateRequerySuggestedFromAnyThread()
		{
			// Off the UI thread the requery is posted, so every can-execute predicate is evaluated
			// on the UI thread.
			if ( _uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中なので、直接変更する 
				CommandManager.InvalidateRequerySuggested();
			}
			else {
				Action del = InvalidateRequerySuggestedFromAnyThread;
				_uiThreadDispatcher.BeginInvoke(del, DispatcherPriority.Normal);
			}
		}

		/// <summary>
		/// ジョブ情報取得イベントのハンドラ
		/// ジョブ一覧の単一ロウの変更通知が発生する
		/// </summary>
		/// <param name="sender">JobManager</param>
		/// <param name="info">単一ジョブ状態取得情報</param>
		private void UpdateJobCollectionData(object sender, JobGetEventArgs info)
		{
			AbstractJobInformation ji = info.JobInformationData;

			// The unit is set before EditJobInformationForDisplay so text built there uses the
			// current mm or inch choice.
			ji.JobPaperSizeInfoObj.LengthUnitKind = ConvertUserSettingLengthUnitToLengthUnitKind();

			// _nextWaitingJobPrintStartTime is passed by reference and carries a value from one
			// row to the next through a full enumeration; it is reset to null when an Ended or
			// other non-Starting state arrives.
			JobInformationCreator.EditJobInformationForDisplay(ref ji, ref _nextWaitingJobPrintStartTime, true);

			// Mode comes from the last Starting event: a full refresh adds the row to the visible
			// list, skipping duplicate JobIds; incremental mode appends it to the buffer on the
			// calling thread for the merge at Ended.
			if ( _isRefreshCollection == true ) {
				AddJobInfos(ji);
			}
			else {
				this._updateCollectionDataSrc.Add(ji);
			}
		}

		/// <summary>
		/// ジョブ情報取得イベントのハンドラ
		/// ジョブ一覧の単一ロウの変更通知が発生する
		/// </summary>
		/// <param name="sender">JobManager</param>
		/// <param name="info">単一ジョブ状態取得情報</param>
		private void UpdateJobCollectionDataSpecifiedJobIDs(object sender, JobGetEventArgs info)
		{
			AbstractJobInformation ji = info.JobInformationData;

			ji.JobPaperSizeInfoObj.LengthUnitKind = ConvertUserSettingLengthUnitToLengthUnitKind();

			// A fresh null time is used, so a partial refetch neither reads nor advances the value
			// carried through a full enumeration.
			DateTime? nextWaitingStartTime = null;
			JobInformationCreator.EditJobInformationForDisplay(ref ji, ref nextWaitingStartTime, false);

			// Partial results only replace existing rows; a row whose ID is no longer shown is not
			// added back.
			ReplaceJobinfos(ji);
		}

		/// <summary>
		/// UIスレッドで、画面上の単一ジョブ状態の置き換えを行う
		/// </summary>
		private void ReplaceJobinfos(AbstractJobInformation ji)
		{
			if ( _uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中なので、直接変更する 
				for ( int i = 0; i < Jobinfos.Count(); i++ ) {
					// CompareTo == 0 identifies the same job, and ReplaceJobinfosItemProperties
					// copies changed values into the existing object, so bindings and the row's
					// selection stay attached to it.
					if ( Jobinfos[i].CompareTo(ji) == 0 ) {
						// 置き換え処理 
						ReplaceJobinfosItemProperties(ji, i);
						break;
					}
				}
				// Refreshes command states and the selected row's warning data, since the replaced
				// row may be the selected one.
				this.ChangeJobStatusWarnning();
			}
			else {
				// UI スレッドから依頼して、UI優先度(Normal)で受ける。 
				lock ( this._jobInfosUpdateLockObject ) {
					Action<AbstractJobInformation> del = ReplaceJobinfos;
					_uiThreadDispatcher.BeginInvoke(del, DispatcherPriority.Normal, new object[1] { ji });
				}
			}
		}

		/// <summary>
		/// UIスレッドで、画面上の単一ジョブ一覧アイテムの追加を行う
		/// </summary>
		private void AddJobInfos(AbstractJobInformation ji)
		{
			// Rows are posted at Normal priority and the dispatcher runs equal-priority posts in
			// posting order, so rows appear in the order the job manager reported them.
			if ( _uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中なので、直接変更する 
				if ( !Jobinfos.ToList().Exists(e => e.JobId == ji.JobId) ) {
					// A row whose JobId is already shown is dropped, so a duplicate report during
					// one full refresh yields a single row.
					Jobinfos.Add(ji);
				}
			}
			else {
				// UI スレッドから依頼して、UI優先度(Normal)で受ける。 
				lock ( this._jobInfosUpdateLockObject ) {
					Action<AbstractJobInformation> del = AddJobInfos;
					_uiThreadDispatcher.BeginInvoke(del, DispatcherPriority.Normal, new object[1] { ji });
				}
			}

		}

		/// <summary>
		/// プリンタ情報変更イベントのハンドラ
		/// プリンタステータス表示ビューへのインスタンスを生成する
		/// </summary>
		/// <param name="sender">JobManager</param>
		/// <param name="info">選択プリンタ状態の変更通知情報</param>
		private void OnUpdatePrinter(object sender, PrinterChangeEventArgs info)
		{
			// DestroyStart tears down everything tied to the old printer and disables commands;
			// Created builds a new status view model, re-enables the job manager and fetches jobs,
			// then enables commands.
			switch ( info.ChangeState ) {
				// プリンタオブジェクトが破棄されるとき通知される
				case PrinterChangeState.DestroyStart:
					// コマンド実行可、不可属性をOFFに。
					this.changeCanExecCommand(false, false);
					// Under the dispose lock the job manager is told to stop and the status view
					// model is taken out of the weak-event manager and disposed, so this cannot
					// overlap Dispose doing the same.
					lock ( this._disposeLockObject ) {
						if ( this._jobManagerObj != null ) {
							// ジョブマネージャからも破棄イベントを流す。
							_jobManagerObj.DisableFunction();
						}

						if ( this._prnStatusVWModel != null ) {
							// プリンタステータス表示ビューへのイベント呼び出しを解除する 
							WeakEventTriggeredManager<Printer<TriggerTimer, EventArgs>, UpdatePrinterStatusEventArgs>.RemoveListener(_prnStatusVWModel);
							_prnStatusVWModel.Dispose();
						}
					}
					// 操作できないようにインスタンスを削除する。
					this.ClearJobInfos(Jobinfos);

					// Rows were cleared just above and commands are evaluated again so nothing
					// stays enabled for jobs of the printer being removed.
					InvalidateRequerySuggestedFromAnyThread();
					break;
				// プリンタオブジェクトが生成されたときに通知される
				case PrinterChangeState.Created:
					// プリンタステータス表示ビューへのインスタンスを生成する 
					lock ( this._disposeLockObject ) {
						// _isDisposed is read under the same lock Dispose holds, so once Dispose
						// has run no new status view model or job fetch starts.
						if ( _isDisposed == false ) {
							// The new status view model receives the UI dispatcher and the
							// factory's current printer object, and is registered with the
							// weak-event manager for that printer type.
							this._prnStatusVWModel = new PrinterStatusViewModel<Printer<TriggerTimer, EventArgs>, UpdatePrinterStatusEventArgs>(this._uiThreadDispatcher, PrinterFactory.Instance.PrinterObj);
							WeakEventTriggeredManager<Printer<TriggerTimer, EventArgs>, UpdatePrinterStatusEventArgs>.AddListener(this._prnStatusVWModel);
							// The assignment only triggers the dummy setter's notification, so the
							// view reads the getter and binds to the new instance.
							this.PrnStatusVWModel = this._prnStatusVWModel;

							// ジョブマネージャの機能を有効にし、ジョブ情報を取得する。
							if ( _jobManagerObj != null ) {
								_jobManagerObj.EnableFunction();
								// Passes true, as the Update command does; rows then arrive
								// through the handlers registered in the constructor.
								_jobManagerObj.GetJobInformationOnCommandEvent(true);
							}
						}
					}
					// 自動監視できるように、取扱コマンドをONにする。
					this.changeCanExecCommand(true, true);
					break;
				// プリンタオブジェクトの破棄が完了したときに通知される
				case PrinterChangeState.DestroyEnd:
					// DestroyEnd and any other state need no action here.
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Written inside _disposeLockObject in Dispose and read under it in OnUpdatePrinter.
		/// </summary>
		private bool _isDisposed = false;
		/// <summary>
		/// Lock shared by Dispose and OnUpdatePrinter; separate from _jobInfosUpdateLockObject,
		/// which only guards posting list updates.
		/// </summary>
		private object _disposeLockObject = new object();

		/// <summary>
		/// UIスレッドで、画面上の単一ジョブ一覧アイテムの更新を行う
		/// </summary>
		/// <remarks>
		/// 元アイテムと同じジョブIDのロウが見つからなければ新規アイテムとして追加
		/// 元プロパティにジョブ状態情報表示文字列組み込み済みアイテムを渡すこと
		/// </remarks>
		/// <param name="jobinfo">ジョブ状態情報</param>
		private void UpdateJobInfos(AbstractJobInformation jobinfo)
		{
			if ( _uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中なので、直接変更する 
				bool isHit = false;
				for ( int i = 0; i < Jobinfos.Count(); i++ ) {
					// Matched by CompareTo and updated in place; an unmatched row is appended at
					// the end, so a job new in this enumeration lands after the rows already
					// shown.
					if ( Jobinfos[i].CompareTo(jobinfo) == 0 ) {
						// ジョブのディープ更新 
						ReplaceJobinfosItemProperties(jobinfo, i);
						isHit = true;
						break;
					}
				}
				if ( isHit == false ) {
					//　見つからなかったら新規追加 
					Jobinfos.Add(jobinfo);
				}
				// Refreshes command states and the selected row's warning data after each merged
				// row.
				this.ChangeJobStatusWarnning();
			}
			else {
				// UI スレッドから依頼して、UI優先度(Normal)で受ける。 
				lock ( this._jobInfosUpdateLockObject ) {
					// Off the UI thread the paper size unit and text are set from the current
					// flags before posting, so a unit change made during the enumeration shows in
					// the merged row.
					jobinfo.JobPaperSizeInfoObj.LengthUnitKind = ConvertUserSettingLengthUnitToLengthUnitKind();
					jobinfo.FrmdPaperSizeString = JobInformationCreator.JobPaperSizeFormatedToString(jobinfo.JobPaperSizeInfoObj, jobinfo.PrinterModelName);
					Action<AbstractJobInformation> del = UpdateJobInfos;
					_uiThreadDispatcher.BeginInvoke(del, DispatcherPriority.Normal, new object[1] { jobinfo });
				}
			}
		}

		/// <summary>
		/// UIスレッドで、画面上の単一ジョブ一覧アイテムの削除を行う
		/// </summary>
		private void DeleteJobInfos()
		{
			if ( _uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中なので、直接変更する 
				List<AbstractJobInformation> forDelList = new List<AbstractJobInformation>();
				// Rows to remove are gathered first and removed in a second loop, because removing
				// from Jobinfos while enumerating it would break the enumeration.
				foreach ( AbstractJobInformation jiTrg in this.Jobinfos ) {
					// Each visible row is checked against a fresh copy of the buffer, so the work
					// grows with visible rows times buffered rows; an empty buffer removes every
					// visible row.
					if ( !this._updateCollectionDataSrc.ToList().Exists(e => e.JobId == jiTrg.JobId) ) {
						forDelList.Add(jiTrg);
					}
				}
				foreach ( AbstractJobInformation ji in forDelList ) {
					Jobinfos.Remove(ji);
				}
			}
			else {
				// UI スレッドから依頼して、UI優先度(Normal)で受ける。 
				lock ( this._jobInfosUpdateLockObject ) {
					Action del = DeleteJobInfos;
					_uiThreadDispatcher.BeginInvoke(del, DispatcherPriority.Normal);
				}
			}
		}

		/// <summary>
		/// UIスレッドで、画面上の単一ジョブ一覧アイテムの削除をジョブIDの指定で行う
		/// </summary>
		private void DeleteJobInfos(List<uint> targetJobIDList)
		{
			if ( _uiThreadDispatcher.CheckAccess() ) {
				// UI スレッド上で動作中 
				foreach ( uint delTrgJobId in targetJobIDList ) {
					// IDs with no visible row are skipped, and FirstOrDefault removes at most one
					// row per ID.
					AbstractJobInformation forDel = Jobinfos.ToList().FirstOrDefault(e => e.JobId == delTrgJobId);
					if ( forDel != null ) {
						Jobinfos.Remove(forDel);
					}
				}
			}
			else {
				// UI スレッドから依頼して、UI優先度(Normal)で受ける。 
				lock ( this._jobInfosUpdateLockObject ) {
					Action<List<uint>> del = DeleteJobInfos;
					_uiThreadDispatcher.BeginInvoke(del, DispatcherPriority.Normal, new object[1] { targetJobIDList });
				}
			}
		}

		/// <summary>
		/// ジョブ詳細ウィンドウ用ビューモデルの作成
		/// </summary>
		/// <param name="Item">ジョブ情報表示文字列生成元 a job info</param>
		private AbstractJobDetailInfoWindowViewModel CreateJobDeitailInformationViewModel(AbstractJobInformation Item)
		{
			// Model information is looked up from the row's printer model name and supplies the
			// status codes compared below.
			AbstractPrinterModelInformation prnMLInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(Item.PrinterModelName);
			AbstractJobDetailInfoWindowViewModel vwmodel = null;

			// Chosen by the job kind currently selected in JobKindVWModel, not by the row's own
			// type. History and HDD kinds map directly; queue rows pick printing, waiting or
			// holding by comparing Status with the model's codes.
			switch ( this.JobKindVWModel.CurrentJobKindValue ) {
				// 　印刷履歴
				case JobKindValue.IsJobsHistories:
					vwmodel = new HistoryJobDetailInfoWindowViewModel(Item);
					break;
				// 　HDD保存ジョブ
				case JobKindValue.IsJobsInHdd:
					vwmodel = new SavedJobDetailInfoWindowViewModel(Item);
					break;
				// 　印刷関連ジョブ
				case JobKindValue.IsJobsInQue:
					// 　印刷
					if ( Item.Status == prnMLInfo.JobStatusCodePrinting ) {
						vwmodel = new PrintingJobDetailInfoWindowViewModel(Item);
					}
					// 　印刷待ち
					else if ( Item.Status == prnMLInfo.JobStatusCodeWaiting ) {
						vwmodel = new WaitingJobDetailInfoWindowViewModel(Item);
					}
					// 　待機 
					else if ( Item.Status == prnMLInfo.JobStatusCodeHolding ) {
						vwmodel = new HoldingJobDetailInfoWindowViewModel(Item);
					}
					// A queue row whose status matches none of the three codes, or any other job
					// kind, leaves the result null.
					break;
				default:
					break;
			}

			return vwmodel;
		}
		#endregion

		#region 実行可、不可属性判定
		/// <summary>
		/// プリンタ印刷コマンドを実行可能か判定する
		/// </summary>
		/// <returns>実行の可否</returns>
		private bool IsEnablePrintJobCommand()
		{
			// Print and Delete share one rule: no command in progress, a printer in the Created
			// state, and at least one selected row of the HDD job type.
			if ( this._nowProcessingJobCommand == true ) {
				return false;
			}
			if ( (PrinterFactory.Instance.PrinterObj == null) ||
				(PrinterFactory.Instance.ChangeState != PrinterChangeState.Created) ) {
				return false;
			}
			List<AbstractJobInformation> checkJobinfos = this.Jobinfos.ToList();
			// Exists stops at the first match; an empty list or no selected HDD row gives false.
			// Example: one selected queue row plus one selected HDD row gives true.
			return checkJobinfos.Exists(e => {
											bool ischeck = false;
											if ( e.IsItemSelected && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInHDD ) {
												ischeck = true;
											}
											return ischeck;
										});
		}

		/// <summary>
		/// プリンタ削除コマンドを実行可能か判定する
		/// </summary>
		/// <returns>実行の可否</returns>
		private bool IsEnableDeleteJobCommand()
		{
			// Same test as IsEnablePrintJobCommand, so both buttons enable and disable together.
			if ( this._nowProcessingJobCommand == true ) {
				return false;
			}
			if ( (PrinterFactory.Instance.PrinterObj == null) ||
				(PrinterFactory.Instance.ChangeState != PrinterChangeState.Created) ) {
				return false;
			}
			List<AbstractJobInformation> checkJobinfos = this.Jobinfos.ToList();
			return checkJobinfos.Exists(e => {
											bool ischeck = false;
											if ( e.IsItemSelected && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInHDD ) {
												ischeck = true;
											}
											return ischeck;
										});
		}

		/// <summary>
		/// プリンタ詳細取得コマンドを実行可能か判定する
		/// </summary>
		/// <returns>実行の可否</returns>
		private bool IsEnableDetailJobCommand()
		{
			bool ischeck = false;
			// 選択されているジョブが1個の場合 
			List<AbstractJobInformation> currentJobinfos = this.Jobinfos.ToList().FindAll(e => e.IsItemSelected);
			// Only a single selected row enables Detail; there is no printer or processing check,
			// so it stays available while a command runs.
			if ( currentJobinfos.Count == 1 ) {
				ischeck = true;
			}
			return ischeck;
		}

		/// <summary>
		/// プリンタ更新コマンドを実行可能か判定する
		/// </summary>
		/// <returns>実行の可否</returns>
		private bool IsEnableUpdateJobCommand()
		{
			bool ischeck = false;
			if ( (PrinterFactory.Instance.PrinterObj == null) ||
				(PrinterFactory.Instance.ChangeState != PrinterChangeState.Created) ) {
				return false;
			}
			// Update needs a created printer, one of the three known job kinds and no command in
			// progress, but no selection.
			if ( (JobKindVWModel.CurrentJobKindValue == JobKindValue.IsJobsHistories) ||
				(JobKindVWModel.CurrentJobKindValue == JobKindValue.IsJobsInHdd) ||
				(JobKindVWModel.CurrentJobKindValue == JobKindValue.IsJobsInQue) ) {
				if ( this._nowProcessingJobCommand != true ) {
					ischeck = true;
				}
			}
			return ischeck;
		}

		/// <summary>
		/// プリンタホールドコマンドを実行可能か判定する
		/// </summary>
		/// <returns>実行の可否</returns>
		private bool IsEnableHoldJobCommand()
		{
			if ( this._nowProcessingJobCommand == true ) {
				return false;
			}
			if ( (PrinterFactory.Instance.PrinterObj == null) ||
				(PrinterFactory.Instance.ChangeState != PrinterChangeState.Created) ) {
				return false;
			}
			List<AbstractJobInformation> checkJobinfos = this.Jobinfos.ToList();
			// Model information is rebuilt from the current printer's driver name for every row
			// tested; hold needs a selected queue row whose Status equals the model's waiting
			// code.
			return checkJobinfos.Exists(e => {
											bool ischeck = false;
											AbstractPrinterModelInformation PrnMLInfo = null;
											if ( PrinterFactory.Instance != null ) {
												PrnMLInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(PrinterFactory.Instance.PrinterObj.DriverName);
											}
											if ( e.IsItemSelected && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInQue && PrnMLInfo != null && e.Status == PrnMLInfo.JobStatusCodeWaiting ) {
												ischeck = true;
											}
											return ischeck;
										});
		}

		/// <summary>
		/// プリンタホールド解消コマンドを実行可能か判定する
		/// </summary>
		/// <returns>実行の可否</returns>
		private bool IsEnableHoldCancelJobCommand()
		{
			if ( this._nowProcessingJobCommand == true ) {
				return false;
			}
			if ( (PrinterFactory.Instance.PrinterObj == null) ||
				(PrinterFactory.Instance.ChangeState != PrinterChangeState.Created) ) {
				return false;
			}
			List<AbstractJobInformation> checkJobinfos = this.Jobinfos.ToList();
			// Release mirrors hold, but the selected queue row must have the model's holding code.
			return checkJobinfos.Exists(e => {
											bool ischeck = false;
											AbstractPrinterModelInformation PrnMLInfo = null;
											if ( PrinterFactory.Instance != null ) {
												PrnMLInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(PrinterFactory.Instance.PrinterObj.DriverName);
											}
											if ( e.IsItemSelected && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInQue && PrnMLInfo != null && e.Status == PrnMLInfo.JobStatusCodeHolding ) {
												ischeck = true;
											}
											return ischeck;
										});
		}

		/// <summary>
		/// プリンタキャンセルコマンドを実行可能か判定する
		/// </summary>
		/// <returns>実行の可否</returns>
		private bool IsEnableCancelJobCommand()
		{
			if ( this._nowProcessingJobCommand == true ) {
				return false;
			}
			if ( (PrinterFactory.Instance.PrinterObj == null) ||
				(PrinterFactory.Instance.ChangeState != PrinterChangeState.Created) ) {
				return false;
			}
			List<AbstractJobInformation> checkJobinfos = this.Jobinfos.ToList();
			// Cancel needs any selected queue row, whatever its status.
			return checkJobinfos.Exists(e => {
											bool ischeck = false;
											if ( e.IsItemSelected && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInQue ) {
												ischeck = true;
											}
											return ischeck;
										});
		}
		#endregion

		/// <summary>
		/// Copies job data from src onto the row at the given index field by field, assigning only
		/// values that differ, so the bound object stays the same instance and unchanged properties
		/// are not reassigned. IsItemSelected is not among the copied members, so the user's
		/// selection survives the refresh.
		/// </summary>
		private void ReplaceJobinfosItemProperties(AbstractJobInformation src, int trgJobInfosIndex)
		{
			// An index at or past Count is ignored; callers pass an index found in the same
			// UI-thread pass.
			if ( Jobinfos.Count > trgJobInfosIndex ) {
				// プリンタ状態情報である PrnWmStatus 
				if ( (src.JobWarnInfo.ExcWarnningLower != Jobinfos[trgJobInfosIndex].JobWarnInfo.ExcWarnningLower) ||
					(src.JobWarnInfo.ExcWarnningUpper != Jobinfos[trgJobInfosIndex].JobWarnInfo.ExcWarnningUpper) ||
					(src.JobWarnInfo.HoldCauseLower != Jobinfos[trgJobInfosIndex].JobWarnInfo.HoldCauseLower) ||
					(src.JobWarnInfo.HoldCauseUpper != Jobinfos[trgJobInfosIndex].JobWarnInfo.HoldCauseUpper) ||
					(src.JobWarnInfo.Status != Jobinfos[trgJobInfosIndex].JobWarnInfo.Status )) {
					// The warning block is replaced as a whole, sharing src's object, when any of
					// its five compared fields differ.
					Jobinfos[trgJobInfosIndex].JobWarnInfo = src.JobWarnInfo;
				}
				// フィルタ置き換え番号 
				if ( src.NumInFilter != Jobinfos[trgJobInfosIndex].NumInFilter ) {
					Jobinfos[trgJobInfosIndex].NumInFilter = src.NumInFilter;
				}
				// ジョブID
				if ( src.JobId != Jobinfos[trgJobInfosIndex].JobId ) {
					// JobId and JobInfoType must already match, since the row was found by
					// CompareTo; a mismatch asserts in debug builds and throws
					// InvalidOperationException, with the fields copied before it already applied.
					Debug.Assert(false, "dont change job id");
					throw new InvalidOperationException();
				}
				// ジョブ名 
				if ( src.JobName != Jobinfos[trgJobInfosIndex].JobName ) {
					Jobinfos[trgJobInfosIndex].JobName = src.JobName;
				}
				// ジョブ状態
				if ( src.Status != Jobinfos[trgJobInfosIndex].Status ) {
					Jobinfos[trgJobInfosIndex].Status = src.Status;
				}
				// ジョブ状態文字列 
				if ( src.StatusString != Jobinfos[trgJobInfosIndex].StatusString ) {
					Jobinfos[trgJobInfosIndex].StatusString = src.StatusString;
				}
				// ユーザー名 
				if ( src.UserName != Jobinfos[trgJobInfosIndex].UserName ) {
					Jobinfos[trgJobInfosIndex].UserName = src.UserName;
				}
				// ホスト名 
				if ( src.HostName != Jobinfos[trgJobInfosIndex].HostName ) {
					Jobinfos[trgJobInfosIndex].HostName = src.HostName;
				}
				// 用紙トレイ絶対値 
				if ( src.PaperSrc != Jobinfos[trgJobInfosIndex].PaperSrc ) {
					Jobinfos[trgJobInfosIndex].PaperSrc = src.PaperSrc;
				}
				// 用紙トレイ文字列
				if ( src.PaperSrcString != Jobinfos[trgJobInfosIndex].PaperSrcString ) {
					Jobinfos[trgJobInfosIndex].PaperSrcString = src.PaperSrcString;
				}
				// ジョブ情報種別
				if ( src.JobInfoType != Jobinfos[trgJobInfosIndex].JobInfoType ) {
					// Second fixed field: the job information type never changes for a row; fields
					// copied above stay applied when this throws.
					Debug.Assert(false, "dont change job information type");
					throw new InvalidOperationException();
				}
				// メディア種類絶対値 
				if ( src.PaperType != Jobinfos[trgJobInfosIndex].PaperType ) {
					Jobinfos[trgJobInfosIndex].PaperType = src.PaperType;
				}
				// メディア種類文字列
				if ( src.PaperTypeString != Jobinfos[trgJobInfosIndex].PaperTypeString ) {
					Jobinfos[trgJobInfosIndex].PaperTypeString = src.PaperTypeString;
				}
				// 用紙サイズ絶対値 
				if ( src.FrmdPaperSize != Jobinfos[trgJobInfosIndex].FrmdPaperSize ) {
					Jobinfos[trgJobInfosIndex].FrmdPaperSize = src.FrmdPaperSize;
				}
				// 用紙サイズ文字列 
				if ( src.FrmdPaperSizeString != Jobinfos[trgJobInfosIndex].FrmdPaperSizeString ) {
					Jobinfos[trgJobInfosIndex].FrmdPaperSizeString = src.FrmdPaperSizeString;
				}
				// 全ページ数 
				if ( src.PageSum != Jobinfos[trgJobInfosIndex].PageSum ) {
					Jobinfos[trgJobInfosIndex].PageSum = src.PageSum;
				}
				// 印刷部数 
				if ( src.PrintCpy != Jobinfos[trgJobInfosIndex].PrintCpy ) {
					Jobinfos[trgJobInfosIndex].PrintCpy = src.PrintCpy;
				}
				// 要求全ページ数 
				if ( src.PageSumRequest != Jobinfos[trgJobInfosIndex].PageSumRequest ) {
					Jobinfos[trgJobInfosIndex].PageSumRequest = src.PageSumRequest;
				}
				// 要求印刷部数 
				if ( src.PrintCpyRequest != Jobinfos[trgJobInfosIndex].PrintCpyRequest ) {
					Jobinfos[trgJobInfosIndex].PrintCpyRequest = src.PrintCpyRequest;
				}
				// データ受信時間 		
				if ( !src.JobEntryTime.Equals(Jobinfos[trgJobInfosIndex].JobEntryTime) ) {
					Jobinfos[trgJobInfosIndex].JobEntryTime = src.JobEntryTime;
				}
				// 印刷開始時間 	
				if ( !src.JobStrtTime.Equals(Jobinfos[trgJobInfosIndex].JobStrtTime) ) {
					Jobinfos[trgJobInfosIndex].JobStrtTime = src.JobStrtTime;
				}
				// 印刷終了時間 	
				if ( !src.JobEndTime.Equals(Jobinfos[trgJobInfosIndex].JobEndTime) ) {
					Jobinfos[trgJobInfosIndex].JobEndTime = src.JobEndTime;
				}
				// 印刷処理時間 	
				if ( !src.JobTime.Equals(Jobinfos[trgJobInfosIndex].JobTime) ) {
					Jobinfos[trgJobInfosIndex].JobTime = src.JobTime;
				}
				// 備考欄用印刷処理時間 	
				if ( !src.BeJobTime.Equals(Jobinfos[trgJobInfosIndex].BeJobTime) ) {
					Jobinfos[trgJobInfosIndex].BeJobTime = src.BeJobTime;
				}
				// ４色およびOPTインク消費量 
				if ( src.InkUse != Jobinfos[trgJobInfosIndex].InkUse ) {
					Jobinfos[trgJobInfosIndex].InkUse = src.InkUse;
				}
				// インク消費量1 
				if ( src.InkUse1 != Jobinfos[trgJobInfosIndex].InkUse1 ) {
					Jobinfos[trgJobInfosIndex].InkUse1 = src.InkUse1;
				}
				// インク消費量2 
				if ( src.InkUse2 != Jobinfos[trgJobInfosIndex].InkUse2 ) {
					Jobinfos[trgJobInfosIndex].InkUse2 = src.InkUse2;
				}
				// インク消費量3 
				if ( src.InkUse3 != Jobinfos[trgJobInfosIndex].InkUse3 ) {
					Jobinfos[trgJobInfosIndex].InkUse3 = src.InkUse3;
				}
				// インク消費量4 
				if ( src.InkUse4 != Jobinfos[trgJobInfosIndex].InkUse4 ) {
					Jobinfos[trgJobInfosIndex].InkUse4 = src.InkUse4;
				}
				// インク消費量5 
				if ( src.InkUse5 != Jobinfos[trgJobInfosIndex].InkUse5 ) {
					Jobinfos[trgJobInfosIndex].InkUse5 = src.InkUse5;
				}
				// イメージパス 
				if ( src.ImagePath != Jobinfos[trgJobInfosIndex].ImagePath ) {
					Jobinfos[trgJobInfosIndex].ImagePath = src.ImagePath;
				}
				// 備考欄用用紙使用量(高さ) 
				if ( src.BePaperUseH != Jobinfos[trgJobInfosIndex].BePaperUseH ) {
					Jobinfos[trgJobInfosIndex].BePaperUseH = src.BePaperUseH;
				}
				// 備考欄用用紙使用量(幅) 
				if ( src.BePaperUseW != Jobinfos[trgJobInfosIndex].BePaperUseW ) {
					Jobinfos[trgJobInfosIndex].BePaperUseW = src.BePaperUseW;
				}
				// 用紙使用量(高さ) 
				if ( src.PaperUseH != Jobinfos[trgJobInfosIndex].PaperUseH ) {
					Jobinfos[trgJobInfosIndex].PaperUseH = src.PaperUseH;
				}
				// 用紙使用量(幅) 
				if ( src.PaperUseW != Jobinfos[trgJobInfosIndex].PaperUseW ) {
					Jobinfos[trgJobInfosIndex].PaperUseW = src.PaperUseW;
				}
				// 例外警告(下位) 
				if ( src.ExcWarnningLower != Jobinfos[trgJobInfosIndex].ExcWarnningLower ) {
					Jobinfos[trgJobInfosIndex].ExcWarnningLower = src.ExcWarnningLower;
				}
				// 例外警告(上位) 
				if ( src.ExcWarnningUpper != Jobinfos[trgJobInfosIndex].ExcWarnningUpper ) {
					Jobinfos[trgJobInfosIndex].ExcWarnningUpper = src.ExcWarnningUpper;
				}
				// ホールド原因(下位) 
				if ( src.HoldCauseLower != Jobinfos[trgJobInfosIndex].HoldCauseLower ) {
					Jobinfos[trgJobInfosIndex].HoldCauseLower = src.HoldCauseLower;
				}
				// ホールド原因(上位) 
				if ( src.HoldCauseUpper != Jobinfos[trgJobInfosIndex].HoldCauseUpper ) {
					Jobinfos[trgJobInfosIndex].HoldCauseUpper = src.HoldCauseUpper;
				}
				// ジョブ用紙情報のプロパティ群
				if ( (src.JobPaperSizeInfoObj.BePaperUseH != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.BePaperUseH) || 
					(src.JobPaperSizeInfoObj.BePaperUseW != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.BePaperUseW) ||
					(src.JobPaperSizeInfoObj.FrmdPaperSize != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.FrmdPaperSize) ||
					(src.JobPaperSizeInfoObj.PaperSrc != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.PaperSrc) ||
					(src.JobPaperSizeInfoObj.PaperUseH != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.PaperUseH) ||
					(src.JobPaperSizeInfoObj.PaperUseW != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.PaperUseW) ) {
					// The paper size object is replaced as a whole when any of six fields differ;
					// LengthUnitKind is not compared, so a unit difference alone keeps the row's
					// existing object.
					Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj = src.JobPaperSizeInfoObj;
				}
			}
		}
	}
}
