/*
 * Drives a job-list window for a selected printer: relay commands for print, delete, hold, release
 * hold, cancel, move to first, detail, refresh and launching tools, plus menu toggles for poll
 * interval, length unit and list size, and a bindable job collection. Job data arrives through
 * JobManager events that may be raised off the UI thread; every method that changes Jobinfos
 * checks the captured dispatcher and, when off that thread, posts itself with BeginInvoke, so the
 * collection itself is changed only on the UI thread. A refresh cycle runs Starting, then per-job
 * events, then Ended: a command cycle clears the list and appends jobs directly, while a polling
 * cycle collects jobs in _updateCollectionDataSrc and merges them at Ended. PrinterFactory change
 * events tear down and rebuild the printer status view-model and switch the job manager off and
 * on. _nowProcessingJobCommand, set through changeCanExecCommand around each job operation,
 * disables most commands while an operation runs.
 */
namespace WelneZo.HDDUtility
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using HDDUtility.Properties;
    using Microsoft.Practices.Prism.Interactivity;
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

    /// <summary>
    /// The view-model for the window.
    /// </summary>
    internal class MainWindowViewModel : INotifyPropertyChanged, IDisposable
    {
        #region Properties
        #region For PropertyChanged
        /// <summary>
        /// The propertychig event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies event raiser when a property is changed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // A null property name raises nothing, and with no subscribers nothing is raised.
            if (propertyName != null && PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion For PropertyChanged

        #region For IDisposable

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            // Sets the busy state first, so the job command predicates and CanClose report false
            // and the printer list is locked while teardown runs; when called off the UI thread
            // this state change is only posted and takes effect later.
            changeCanExecCommand(false, false);
            // Removing these subscriptions first stops further wakeup, job-cycle, job-operation
            // and printer-change events from reaching this instance through them while the objects
            // behind them are disposed below.
            OnDisplayWakeupDialogEvent -= _displayWakeupDialogEventHandler;
            _jobManagerObj.OnDisplayWakeupDialogEvent -= _displayWakeupDialogEventHandler;
            _jobManagerObj.OnEnumJobsStartEnd -= _enumJobsStartEndHandler;
            _jobManagerObj.OnJobGotten -= _getJobinfoHandler;
            _jobManagerObj.OnJobGottenSpecifiedJobID -= _getJobinfoSpecifiedJobIDsHandler;
            _jobManagerObj.OnJobOperationEvent -= _jobCommandStartEndHandler;
            _prnChgListener.OnPrinterChanged -= _printerChangeHandler;

            #region Dispose Objects
            // The printer change listener is taken out of the weak event manager before it is
            // disposed, and then dropped so the field no longer refers to a disposed object.
            if (_prnChgListener != null)
            {
                WeakEventTriggeredManager<PrinterFactory, PrinterChangeEventArgs>.RemoveListener(_prnChgListener);
                _prnChgListener.Dispose();
                _prnChgListener = null;
            }

            // The status view-model and job manager are disposed under _disposeLockObject, the
            // same lock ChangePrinterEventHandler holds while it destroys or creates the status
            // view-model, so a printer change cannot run halfway through this block. If the lock
            // is not obtained within DefineConstants.MAX_WAIT_TIME, the whole block is skipped:
            // those objects are not disposed and _isDisposed stays false.
            if (Monitor.TryEnter(_disposeLockObject, DefineConstants.MAX_WAIT_TIME))
            {
                try
                {
                    if (_prnStatusVWModel != null)
                    {
                        _prnStatusVWModel.OnChangePrinterStatusEvent -= _changePrinterStatusEventHandler;
                        WeakEventTriggeredManager<Printer<TriggerTimer, EventArgs>, UpdatePrinterStatusEventArgs>.RemoveListener(_prnStatusVWModel);
                        _prnStatusVWModel.Dispose();
                        _prnStatusVWModel = null;
                    }

                    _jobManagerObj.Dispose();
                    _jobManagerObj = null;

                    // _isDisposed is read by the Created branch of ChangePrinterEventHandler,
                    // which skips building a new status view-model once this is true.
                    _isDisposed = true;
                }
                finally
                {
                    // Exit runs in finally, so the lock is released even when one of the Dispose
                    // calls above throws.
                    Monitor.Exit(_disposeLockObject);
                }
            }
            #endregion Dispose Objects
        }
        #endregion For IDisposable

        #region For ShowViewRequest.
        /// <summary>
        /// show version view request.
        /// </summary>
        private InteractionRequest<Notification> showVersionViewRequest = new InteractionRequest<Notification>();

        /// <summary>
        /// Gets show version view request.
        /// </summary>
        public InteractionRequest<Notification> ShowVersionViewRequest
        {
            // The view binds interaction triggers to these request objects; OpenVersionDlg raises
            // this one with a VersionInfoWindowViewModel as the notification content.
            [DebuggerStepThrough]
            get
            {
                return this.showVersionViewRequest;
            }
        }

        /// <summary>
        /// show job detail view request.
        /// </summary>
        private InteractionRequest<Notification> showJobDetailViewRequest = new InteractionRequest<Notification>();

        /// <summary>
        /// Gets show job detail view request.
        /// </summary>
        public InteractionRequest<Notification> ShowJobDetailViewRequest
        {
            [DebuggerStepThrough]
            get
            {
                return this.showJobDetailViewRequest;
            }
        }

        /// <summary>
        /// show print view request.
        /// </summary>
        private InteractionRequest<Notification> showPrintViewRequest = new InteractionRequest<Notification>();

        /// <summary>
        /// Gets show print view request.
        /// </summary>
        public InteractionRequest<Notification> ShowPrintViewRequest
        {
            [DebuggerStepThrough]
            get
            {
                return this.showPrintViewRequest;
            }
        }
        #endregion For ShowViewRequest.

        #region For AlertRequest.
        /// <summary>
        /// alert show request.
        /// </summary>
        private InteractionRequest<Confirmation> alertRequest = new InteractionRequest<Confirmation>();

        /// <summary>
        /// Gets AlertRequest.
        /// </summary>
        public IInteractionRequest AlertRequest
        {
            // Raised with Confirmation objects by DeleteJob, CancelJob and
            // DisplayWakeupDialogEventHandler; their callbacks read Confirmed to decide whether
            // the action goes ahead.
            [DebuggerStepThrough]
            get { return this.alertRequest; }
        }

        /// <summary>
        /// error show request.
        /// </summary>
        private InteractionRequest<Confirmation> errRequest = new InteractionRequest<Confirmation>();

        /// <summary>
        /// Gets ErrorRequest.
        /// </summary>
        public IInteractionRequest ErrorRequest
        {
            // Raised only by RequestAlert, which carries job operation errors and the tool-launch
            // failure message; its callback ignores the result.
            [DebuggerStepThrough]
            get { return this.errRequest; }
        }
        #endregion For AlertRequest.

        #region For MoveToFirstCommand.
        /// <summary>
        /// move to first command instance.
        /// </summary>
        private RelayCommand _moveToFirstCommand;

        /// <summary>
        /// move to first command
        /// </summary>
        public ICommand MoveToFirstCommand
        {
            [DebuggerStepThrough]
            get
            {
                // The command is built on the first read and cached, wiring MoveToFirstJob as the
                // action and CanMoveToFirst as the can-execute predicate; the other command
                // properties below follow the same lazy pattern.
                if (_moveToFirstCommand == null)
                {
                    this._moveToFirstCommand = new RelayCommand(
                        param => this.MoveToFirstJob(),
                        param => this.CanMoveToFirst);
                }
                return this._moveToFirstCommand;
            }
        }

        /// <summary>
        /// invoke the command of move to first.
        /// </summary>
        private void MoveToFirstJob()
        {
            // When the printer reports Standby, the wakeup event is raised first; its handler
            // shows a confirmation and may call WakeUpPrinter. The status is then read a second
            // time, and the selected jobs are sent only if it no longer reads Standby, so a
            // declined or unfinished wakeup leaves the command doing nothing.
            if (_prnStatusVWModel.PrinterStatusEventArgs.Status == (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                DisplayWakeupDialogEventArgs e = new DisplayWakeupDialogEventArgs();
                OnDisplayWakeupDialogEvent(this, e);
            }

            // This is a fresh read of the status, not the value tested above, so the outcome of
            // the wakeup dialog decides whether the operation is sent.
            if (_prnStatusVWModel.PrinterStatusEventArgs.Status != (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                // The targets are the items whose own IsItemSelected flag is set; ToList takes a
                // snapshot of the collection before the filter runs.
                var jobinfoTrg = Jobinfos.ToList().FindAll(e => e.IsItemSelected);
                JobManagerObj.MoveToFirstCommandEvent(jobinfoTrg);
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanMoveToFirst
        {
            [DebuggerStepThrough]
            get
            {
                // Each can-execute query also swaps the toolbar icon between its enabled and
                // disabled image, so the icon follows the command state every time the predicate
                // is evaluated; the other Can... properties below do the same with their own
                // images.
                var res = this.IsEnableMoveToFirstJobCommand();
                if (res)
                {
                    this.MoveToFirstCommandIconPath = "/LFPHDDUtility;component/res/TLB_070.png";
                }
                else
                {
                    this.MoveToFirstCommandIconPath = "/LFPHDDUtility;component/res/TLB_071.png";
                }

                return res;
            }
        }

        /// <summary>
        /// move to first command icon path instance.
        /// </summary>
        private string _moveToFirstCommandIconPath;

        /// <summary>
        /// Gets or sets move to first command icon path.
        /// </summary>
        public string MoveToFirstCommandIconPath
        {
            [DebuggerStepThrough]
            get { return this._moveToFirstCommandIconPath; }
            [DebuggerStepThrough]
            set
            {
                // PropertyChanged is raised on every set, even when the path is unchanged, and
                // that happens on each can-execute query.
                _moveToFirstCommandIconPath = value;
                OnPropertyChanged("MoveToFirstCommandIconPath");
            }
        }

        /// <summary>
        /// check functon for move to first command.
        /// </summary>
        /// <returns>true if you can do job.</returns>
        private bool IsEnableMoveToFirstJobCommand()
        {
            // Three gates in order: no job operation running, a printer object whose factory state
            // is Created, and at least one selected job that qualifies for moving to first.
            if (this._nowProcessingJobCommand)
            {
                // now processimg job command.
                return false;
            }

            // Without a created printer, DriverName cannot be read in the predicate below, so this
            // gate has to come first.
            if (PrinterFactory.Instance.PrinterObj == null || PrinterFactory.Instance.ChangeState != PrinterChangeState.Created)
            {
                // no selected printer.
                return false;
            }

            List<AbstractJobInformation> jobinfos = Jobinfos.ToList();
            return jobinfos.Exists(
                 e =>
                 {
                     bool ret = false;
                     AbstractPrinterModelInformation info = null;
                     // Model information is built from the current printer's driver name once for
                     // each job that Exists checks, until a match is found.
                     if (PrinterFactory.Instance != null)
                     {
                         info = PrinterModelInformationFactory.CreatePrinterModelInformation(PrinterFactory.Instance.PrinterObj.DriverName);
                     }

                     // A job qualifies only if the model supports moving to first, the job is
                     // selected, it is a queue job and its status equals the model's waiting code.
                     // Example: with two selected queue jobs, one printing and one waiting, Exists
                     // returns true on the waiting one; if the model does not support the feature,
                     // neither qualifies and the command stays disabled.
                     if (info != null
                         && info.IsSupportingMoveToFirst
                         && e.IsItemSelected
                         && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInQue
                         && e.Status == info.JobStatusCodeWaiting)
                     {
                         ret = true;
                     }

                     return ret;
                 });
        }
        #endregion For MoveToFirstCommand.

        #region For DeleteCommand.
        /// <summary>
        /// delete command instance.
        /// </summary>
        private RelayCommand _deleteCommand;

        /// <summary>
        /// delete command
        /// </summary>
        public ICommand DeleteCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (this._deleteCommand == null)
                {
                    // Same lazy construction as MoveToFirstCommand, pairing DeleteJob with
                    // CanDelete.
                    this._deleteCommand = new RelayCommand(
                        param => this.DeleteJob(),
                        param => this.CanDelete);
                }
                return this._deleteCommand;
            }
        }

        /// <summary>
        /// invoke the command of delete.
        /// </summary>
        private void DeleteJob()
        {
            // Uses the same Standby wakeup gate as MoveToFirstJob, then asks for confirmation
            // before anything is sent.
            if (_prnStatusVWModel.PrinterStatusEventArgs.Status == (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                DisplayWakeupDialogEventArgs e = new DisplayWakeupDialogEventArgs();
                OnDisplayWakeupDialogEvent(this, e); 
            }

            // Only once the status no longer reads Standby is the confirmation shown; a Standby
            // printer gets the wakeup dialog and no delete prompt.
            if (_prnStatusVWModel.PrinterStatusEventArgs.Status != (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                // request alerte.
                this.alertRequest.Raise(
                    new Confirmation
                    { 
                        Title = HDDUtility.Properties.Resources.DeleteButtonText,
                        Content = HDDUtility.Properties.Resources.ConfirmDelMessageText
                    }, n =>
                    {
                        if (n.Confirmed)
                        {
                            // The selection is read inside the callback, when the user confirms.
                            // On success, the Deleting branch of
                            // JobCommandOperationStartEndHandler removes the rows whose IDs the
                            // job manager reports as successful.
                            var jobinfoTrg = Jobinfos.ToList().FindAll(e => e.IsItemSelected);
                            JobManagerObj.DeleteJobCommandEvent(jobinfoTrg);
                        }
                    });
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanDelete
        {
            [DebuggerStepThrough]
            get
            {
                // Delete is enabled by IsEnableDeleteJobCommand, which applies the same rule as
                // Print: at least one selected job stored on the disk.
                var res = this.IsEnableDeleteJobCommand();
                if (res)
                {
                    this.DeleteCommandIconPath = "/LFPHDDUtility;component/res/TLB_060.png";
                }
                else
                {
                    this.DeleteCommandIconPath = "/LFPHDDUtility;component/res/TLB_061.png";
                }

                return res;
            }
        }

        /// <summary>
        /// delete command icon path instance.
        /// </summary>
        private string _deleteCommandIconPath;

        /// <summary>
        /// Gets or sets delete command icon path.
        /// </summary>
        public string DeleteCommandIconPath
        {
            [DebuggerStepThrough]
            get { return this._deleteCommandIconPath; }
            [DebuggerStepThrough]
            set
            {
                _deleteCommandIconPath = value;
                OnPropertyChanged("DeleteCommandIconPath");
            }
        }
        #endregion For DeleteCommand.

        #region For PrintCommand.
        /// <summary>
        /// print command instance.
        /// </summary>
        private RelayCommand _printCommand;

        /// <summary>
        /// jobs to move to first when the print has ended.
        /// </summary>
        private List<AbstractJobInformation> _moveToFirstJobinfosAfterPrint;

        /// <summary>
        /// print command
        /// </summary>
        public ICommand PrintCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (_printCommand == null)
                {
                    this._printCommand = new RelayCommand(
                        param => this.PrintJob(),
                        param => this.CanPrint);
                }
                return this._printCommand;
            }
        }

        /// <summary>
        /// invoke the command of print.
        /// </summary>
        private void PrintJob()
        {
            // Uses the same Standby wakeup gate, then opens the print settings dialog for the
            // selected jobs and sends the print only when both the media query and the dialog
            // succeed.
            if (_prnStatusVWModel.PrinterStatusEventArgs.Status == (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                DisplayWakeupDialogEventArgs e = new DisplayWakeupDialogEventArgs();
                OnDisplayWakeupDialogEvent(this, e);
            }

            if (_prnStatusVWModel.PrinterStatusEventArgs.Status != (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                // The selection is captured before the dialog opens, so the jobs printed are those
                // selected when the command ran.
                var jobinfoTrg = Jobinfos.ToList().FindAll(e => e.IsItemSelected);

                MediaInformationStruct mediaInformationSt = default(MediaInformationStruct);
                // The current media information is read into the struct for the dialog; its
                // boolean result is kept and tested only after the dialog has been shown.
                bool ret = PrinterFactory.Instance.PrinterObj.GetMediaInformationSt(ref mediaInformationSt);

                // The dialog gets the media data, whether lengths should be shown in millimetres
                // (LengthUnitKindMm) and the target jobs; its IsOkClose is read as soon as Raise
                // returns.
                PrintWindowViewModel viewModel = new PrintWindowViewModel(mediaInformationSt, LengthUnitKindMm, jobinfoTrg);
                this.showPrintViewRequest.Raise(new Notification { Title = HDDUtility.Properties.Resources.PrintWindowTitleText, Content = viewModel });

                // Both conditions must hold: the dialog still opens when the media query failed,
                // but then no print is requested even if the user presses OK.
                if (ret && viewModel.IsOkClose)
                {
                    var copyNum = viewModel.IsSelectedCopyNum;
                    // The logon name of the user running this process is sent as the job's user
                    // name.
                    var userName = Environment.UserName;
                    var isMoveToPrimary = viewModel.IsSelectedPrimaryPrint;

                    // When printing as primary is chosen, the targets are remembered; the Printing
                    // branch of JobCommandOperationStartEndHandler moves those whose IDs succeeded
                    // to the front and clears this field. Example: print jobs 5 and 7 with this
                    // option on; if only 5 succeeds, only 5 is moved to first.
                    if (isMoveToPrimary)
                    {
                        // request move to first command.
                        _moveToFirstJobinfosAfterPrint = jobinfoTrg;
                    }

                    // request print command.
                    JobManagerObj.PrintJobCommandEvent(jobinfoTrg, copyNum, userName);
                }
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanPrint
        {
            [DebuggerStepThrough]
            get
            {
                // Print is enabled by IsEnablePrintJobCommand: no operation running, a created
                // printer, and at least one selected job stored on the disk.
                var res = this.IsEnablePrintJobCommand();
                if (res)
                {
                    this.PrintCommandIconPath = "/LFPHDDUtility;component/res/TLB_020.png";
                }
                else
                {
                    this.PrintCommandIconPath = "/LFPHDDUtility;component/res/TLB_021.png";
                }

                return res;
            }
        }

        /// <summary>
        /// print command icon path instance.
        /// </summary>
        private string _printCommandIconPath;

        /// <summary>
        /// Gets or sets print command icon path.
        /// </summary>
        public string PrintCommandIconPath
        {
            [DebuggerStepThrough]
            get { return this._printCommandIconPath; }
            [DebuggerStepThrough]
            set
            {
                _printCommandIconPath = value;
                OnPropertyChanged("PrintCommandIconPath");
            }
        }
        #endregion For PrintCommand.

        #region For GetDetailCommand.
        /// <summary>
        /// get detail command instance.
        /// </summary>
        private RelayCommand _getDetailCommand;

        /// <summary>
        /// get detail command
        /// </summary>
        public ICommand GetDetailCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (_getDetailCommand == null)
                {
                    this._getDetailCommand = new RelayCommand(
                        param => this.GetJobDetailInformation(null),
                        param => this.CanGetJobDetailInformation);
                }
                return this._getDetailCommand;
            }
        }

        /// <summary>
        /// shows the job detail view of the target item.
        /// </summary>
        /// <param name="selectedItem">target item.</param>
        public void GetJobDetailInformation(AbstractJobInformation selectedItem)
        {
            // GetDetailCommand passes null, which falls back to the first item flagged
            // IsItemSelected; a caller can also pass a specific item directly.
            if (selectedItem == null)
            {
                selectedItem = Jobinfos.ToList().Find(e => e.IsItemSelected);
            }

            // With no selected item, no dialog is shown.
            if (selectedItem != null)
            {
                // The detail view-model can come back null, for example for a queue job whose
                // status is not printing, waiting or holding; the dialog is still raised with that
                // null content.
                var viewModel = this.CreateJobDeitailInformationViewModel(selectedItem);
                this.showJobDetailViewRequest.Raise(new Notification { Title = HDDUtility.Properties.Resources.DetailButtonText, Content = viewModel });
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanGetJobDetailInformation
        {
            [DebuggerStepThrough]
            get
            {
                // Detail is enabled only when exactly one job is selected; it does not check the
                // printer state or the busy flag.
                var res = this.IsEnableDetailJobCommand();
                if (res)
                {
                    this.DetailCommandIconPath = "/LFPHDDUtility;component/res/TBL_070.png";
                }
                else
                {
                    this.DetailCommandIconPath = "/LFPHDDUtility;component/res/TBL_071.png";
                }

                return res;
            }
        }

        /// <summary>
        /// get detail command icon path instance.
        /// </summary>
        private string _detailCommandIconPath;

        /// <summary>
        /// Gets or sets get detail command icon path.
        /// </summary>
        public string DetailCommandIconPath
        {
            [DebuggerStepThrough]
            get { return this._detailCommandIconPath; }
            [DebuggerStepThrough]
            set
            {
                _detailCommandIconPath = value;
                OnPropertyChanged("DetailCommandIconPath");
            }
        }
        #endregion For GetDetailCommand.

        #region For UpdateCommand.
        /// <summary>
        /// update command instance.
        /// </summary>
        private RelayCommand _updateCommand;

        /// <summary>
        /// update command
        /// </summary>
        public ICommand UpdateCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (_updateCommand == null)
                {
                    this._updateCommand = new RelayCommand(
                        param => this.UpdateJob(),
                        param => this.CanUpdate);
                }
                return this._updateCommand;
            }
        }

        /// <summary>
        /// update list veiw.
        /// </summary>
        private void UpdateJob()
        {
            // A refresh is requested only while OnDisplayWakeupDialogEvent has a subscriber. The
            // constructor subscribes this class's own handler and Dispose removes it, so after
            // Dispose this does nothing.
            if (this.OnDisplayWakeupDialogEvent != null)
            {
                JobManagerObj.EnumJobInformationOnCommandEvent();
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanUpdate
        {
            [DebuggerStepThrough]
            get
            {
                // Refresh requires a created printer, a job kind tab of history, disk or queue,
                // and no operation running.
                var res = this.IsEnableUpdateJobCommand();
                if (res)
                {
                    this.UpdateCommandIconPath = "/LFPHDDUtility;component/res/TBL_080.png";
                }
                else
                {
                    this.UpdateCommandIconPath = "/LFPHDDUtility;component/res/TBL_081.png";
                }

                return res;
            }
        }

        /// <summary>
        /// update command icon path instance.
        /// </summary>
        private string _updateCommandIconPath;

        /// <summary>
        /// Gets or sets update command icon path.
        /// </summary>
        public string UpdateCommandIconPath
        {
            [DebuggerStepThrough]
            get { return this._updateCommandIconPath; }
            [DebuggerStepThrough]
            set
            {
                _updateCommandIconPath = value;
                OnPropertyChanged("UpdateCommandIconPath");
            }
        }
        #endregion For UpdateCommand.

        #region For HoldCommand.
        /// <summary>
        /// hold command instance.
        /// </summary>
        private RelayCommand _holdCommand;

        /// <summary>
        /// hold command
        /// </summary>
        public ICommand HoldCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (_holdCommand == null)
                {
                    this._holdCommand = new RelayCommand(
                        param => this.HoldJob(),
                        param => this.CanHold);
                }
                return this._holdCommand;
            }
        }

        /// <summary>
        /// invoke the command of hold.
        /// </summary>
        private void HoldJob()
        {
            // Uses the same Standby wakeup gate as MoveToFirstJob; the hold is sent for the
            // selected jobs once the status no longer reads Standby.
            if (_prnStatusVWModel.PrinterStatusEventArgs.Status == (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                DisplayWakeupDialogEventArgs e = new DisplayWakeupDialogEventArgs();
                OnDisplayWakeupDialogEvent(this, e);
            }

            if (_prnStatusVWModel.PrinterStatusEventArgs.Status != (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                // A successful hold triggers a re-read of just those job IDs in
                // JobCommandOperationStartEndHandler, so the rows are updated in place rather than
                // reloaded.
                var jobinfoTrg = Jobinfos.ToList().FindAll(e => e.IsItemSelected);
                JobManagerObj.HoldJobCommandEvent(jobinfoTrg);
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanHold
        {
            [DebuggerStepThrough]
            get
            {
                // Hold is enabled only for selected queue jobs in the model's waiting status.
                var res = this.IsEnableHoldJobCommand();
                if (res)
                {
                    this.HoldCommandIconPath = "/LFPHDDUtility;component/res/TLB_030.png";
                }
                else
                {
                    this.HoldCommandIconPath = "/LFPHDDUtility;component/res/TLB_031.png";
                }

                return res;
            }
        }

        /// <summary>
        /// hold command icon path instance.
        /// </summary>
        private string _holdCommandIconPath;

        /// <summary>
        /// Gets or sets hold command icon path.
        /// </summary>
        public string HoldCommandIconPath
        {
            [DebuggerStepThrough]
            get { return this._holdCommandIconPath; }
            [DebuggerStepThrough]
            set
            {
                _holdCommandIconPath = value;
                OnPropertyChanged("HoldCommandIconPath");
            }
        }
        #endregion For HoldCommand.

        #region For HoldCancelCommand.
        /// <summary>
        /// hold cancel command instance.
        /// </summary>
        private RelayCommand _holdCancelCommand;

        /// <summary>
        /// holdCancel command
        /// </summary>
        public ICommand HoldCancelCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (_holdCancelCommand == null)
                {
                    this._holdCancelCommand = new RelayCommand(
                        param => this.HoldCancelJob(),
                        param => this.CanHoldCancel);
                }
                return this._holdCancelCommand;
            }
        }

        /// <summary>
        /// invoke the command of holdCancel.
        /// </summary>
        private void HoldCancelJob()
        {
            // Uses the same Standby wakeup gate; releasing a hold is sent for the selected jobs
            // once the printer is awake.
            if (_prnStatusVWModel.PrinterStatusEventArgs.Status == (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                DisplayWakeupDialogEventArgs e = new DisplayWakeupDialogEventArgs();
                OnDisplayWakeupDialogEvent(this, e);
            }

            if (_prnStatusVWModel.PrinterStatusEventArgs.Status != (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                var jobinfoTrg = Jobinfos.ToList().FindAll(e => e.IsItemSelected);
                JobManagerObj.HoldJobCancelCommandEvent(jobinfoTrg);
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanHoldCancel
        {
            [DebuggerStepThrough]
            get
            {
                // Releasing a hold is enabled only for selected queue jobs in the model's holding
                // status.
                var res = this.IsEnableHoldCancelJobCommand();
                if (res)
                {
                    this.HoldCancelCommandIconPath = "/LFPHDDUtility;component/res/TLB_040.png";
                }
                else
                {
                    this.HoldCancelCommandIconPath = "/LFPHDDUtility;component/res/TLB_041.png";
                }

                return res;
            }
        }

        /// <summary>
        /// holdCancel command icon path instance.
        /// </summary>
        private string _holdCancelCommandIconPath;

        /// <summary>
        /// Gets or sets holdCancel command icon path.
        /// </summary>
        public string HoldCancelCommandIconPath
        {
            [DebuggerStepThrough]
            get { return this._holdCancelCommandIconPath; }
            [DebuggerStepThrough]
            set
            {
                _holdCancelCommandIconPath = value;
                OnPropertyChanged("HoldCancelCommandIconPath");
            }
        }
        #endregion For HoldCancelCommand.

        #region For CancelCommand.
        /// <summary>
        /// cancel command instance.
        /// </summary>
        private RelayCommand _cancelCommand;

        /// <summary>
        /// cancel command
        /// </summary>
        public ICommand CancelCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (_cancelCommand == null)
                {
                    this._cancelCommand = new RelayCommand(
                        param => this.CancelJob(),
                        param => this.CanCancel);
                }
                return this._cancelCommand;
            }
        }

        /// <summary>
        /// invoke the command of cancel.
        /// </summary>
        private void CancelJob()
        {
            // Uses the same Standby wakeup gate as the other job commands, then asks for
            // confirmation before the cancel is sent.
            if (_prnStatusVWModel.PrinterStatusEventArgs.Status == (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                DisplayWakeupDialogEventArgs e = new DisplayWakeupDialogEventArgs();
                OnDisplayWakeupDialogEvent(this, e); 
            }

            // As in DeleteJob, the selection is read inside the confirmation callback; successful
            // IDs are removed locally by the Canceling branch.
            if (_prnStatusVWModel.PrinterStatusEventArgs.Status != (int)DefineConstants.PrinterStatusCodes.Standby)
            {
                // request alerte.
                this.alertRequest.Raise(
                    new Confirmation
                    {
                        Title = HDDUtility.Properties.Resources.JobCancelButtonText,
                        Content = HDDUtility.Properties.Resources.ConfirmCancelMessageText
                    }, n =>
                    {
                        if (n.Confirmed)
                        {
                            var jobinfoTrg = Jobinfos.ToList().FindAll(e => e.IsItemSelected);
                            JobManagerObj.JobCancelCommandEvent(jobinfoTrg);
                        }
                    });
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanCancel
        {
            [DebuggerStepThrough]
            get
            {
                // Cancel is enabled for any selected queue job, whatever its status.
                var res = this.IsEnableCancelJobCommand();
                if (res)
                {
                    this.CancelCommandIconPath = "/LFPHDDUtility;component/res/TLB_050.png";
                }
                else
                {
                    this.CancelCommandIconPath = "/LFPHDDUtility;component/res/TLB_051.png";
                }

                return res;
            }
        }

        /// <summary>
        /// cancel command icon path instance.
        /// </summary>
        private string _cancelCommandIconPath;

        /// <summary>
        /// Gets or sets cancel command icon path.
        /// </summary>
        public string CancelCommandIconPath
        {
            [DebuggerStepThrough]
            get { return this._cancelCommandIconPath; }
            [DebuggerStepThrough]
            set
            {
                _cancelCommandIconPath = value;
                OnPropertyChanged("CancelCommandIconPath");
            }
        }
        #endregion For CancelCommand.

        #region For VersionCommand.
        /// <summary>
        /// version command instance.
        /// </summary>
        private RelayCommand _versionCommand;

        /// <summary>
        /// show version command
        /// </summary>
        public ICommand VersionCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (_versionCommand == null)
                {
                    this._versionCommand = new RelayCommand(
                        param => this.OpenVersionDlg(),
                        param => this.CanOpenVersionDlg);
                }
                return this._versionCommand;
            }
        }

        /// <summary>
        /// invoke the command of showversion.
        /// </summary>
        private void OpenVersionDlg()
        {
            // A new version view-model is created for each request.
            var viewModel = new VersionInfoWindowViewModel();
            this.showVersionViewRequest.Raise(new Notification { Title = HDDUtility.Properties.Resources.VersionDialogTitleText, Content = viewModel });
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanOpenVersionDlg
        {
            [DebuggerStepThrough]
            get
            {
                // Always true, so the version dialog is available with no printer and during a job
                // operation.
                return true;
            }
        }

        /// <summary>
        /// close command instance.
        /// </summary>
        private RelayCommand _closeCommand;

        /// <summary>
        /// close command
        /// </summary>
        public ICommand CloseCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (this._closeCommand == null)
                {
                    // The close action raises RequestClose for the view to handle; CanClose blocks
                    // it while an operation is running.
                    this._closeCommand = new RelayCommand(
                        param => this.OnRequestClose(),
                        param => this.CanClose);
                }
                return this._closeCommand;
            }
        }

        #region For Close

        /// <summary>
        /// The event handler that fires when RequestClose is raised.
        /// </summary>
        public event EventHandler RequestClose;

        /// <summary>
        /// Raises the RequestClose event.
        /// </summary>
        private void OnRequestClose()
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot make the call hit null.
            EventHandler handler = this.RequestClose;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanClose
        {
            [DebuggerStepThrough]
            get
            {
                // Closing through this command is blocked only while a job operation is running,
                // that is, between the start and end events of that operation.
                bool res = true;
                if (this._nowProcessingJobCommand)
                {
                    res = false;
                }
                return res;
            }
        }
        #endregion For Close
        #endregion For VersionCommand.

        #region For LaunchSTMCommand.
        /// <summary>
        /// launch stm command instance.
        /// </summary>
        private RelayCommand _launchSTMCommand;

        /// <summary>
        /// launch stm command
        /// </summary>
        public ICommand LaunchSTMCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (this._launchSTMCommand == null)
                {
                    this._launchSTMCommand = new RelayCommand(
                        param => this.LaunchSTM(),
                        param => this.CanLaunchSTM);
                }
                return this._launchSTMCommand;
            }
        }

        /// <summary>
        /// invoke the command of launchSTMCommand.
        /// </summary>
        private void LaunchSTM()
        {
            // A false result from LaunchSTM produces an error dialog titled with the application
            // name.
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                bool isSucceeded = PrinterFactory.Instance.PrinterObj.LaunchSTM();
                if (isSucceeded == false)
                {
                    RequestAlert(HDDUtility.Properties.Resources.ApplicationTitleText, HDDUtility.Properties.Resources.Error_Text_LaunchSTM);
                }
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanLaunchSTM
        {
            [DebuggerStepThrough]
            get
            {
                bool res = false;
                // Enabled only with a created printer that returns a non-empty STM path; the path
                // is fetched again on each can-execute query.
                if (PrinterFactory.Instance.PrinterObj != null && PrinterFactory.Instance.ChangeState == PrinterChangeState.Created)
                {
                    string pathString = PrinterFactory.Instance.PrinterObj.GetSTMPathString();
                    if (string.IsNullOrEmpty(pathString) == false)
                    {
                        res = true;
                    }
                }
                return res;
            }
        }
        #endregion For LaunchSTMCommand.

        #region For LaunchWebUICommand.
        /// <summary>
        /// launch web ui command instance.
        /// </summary>
        private RelayCommand _launchWebUICommand;

        /// <summary>
        /// launch web ui command
        /// </summary>
        public ICommand LaunchWebUICommand
        {
            [DebuggerStepThrough]
            get
            {
                if (this._launchWebUICommand == null)
                {
                    this._launchWebUICommand = new RelayCommand(
                        param => this.LaunchWebUI(),
                        param => this.CanLaunchWebUI);
                }
                return this._launchWebUICommand;
            }
        }

        /// <summary>
        /// invoke the command of launchWebUICommand.
        /// </summary>
        private void LaunchWebUI()
        {
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                // The address is prefixed with the http scheme and passed to Process.Start, which
                // opens the resulting URL with the system's default handler; an empty address does
                // nothing.
                string ipAdress = PrinterFactory.Instance.PrinterObj.PrinterIPAdress;
                if (string.IsNullOrEmpty(ipAdress) == false)
                {
                    string pageUri = "http://" + ipAdress;
                    Process.Start(pageUri); 
                }
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanLaunchWebUI
        {
            [DebuggerStepThrough]
            get
            {
                bool res = false;
                // Enabled only while a created printer reports a non-empty address, the same
                // condition LaunchWebUI checks before starting the browser.
                if (PrinterFactory.Instance.PrinterObj != null && PrinterFactory.Instance.ChangeState == PrinterChangeState.Created)
                {
                    if (string.IsNullOrEmpty(PrinterFactory.Instance.PrinterObj.PrinterIPAdress) == false)
                    {
                        res = true;
                    }
                }
                return res;
            }
        }
        #endregion For LaunchWebUICommand.

        #region For ChangeJobInfoSelectionEventCommand.
        /// <summary>
        /// change job info selection event command instance.
        /// </summary>
        private RelayCommand _changeJobInfoSelectionEventCommand;

        /// <summary>
        /// change job info selection event command.
        /// ジョブに選択状態が変化した際のイベント。
        /// </summary>
        public ICommand ChangeJobInfoSelectionEventCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (this._changeJobInfoSelectionEventCommand == null)
                {
                    this._changeJobInfoSelectionEventCommand = new RelayCommand(
                        param => this.ChangeJobInfoSelectionEventHandler(),
                        param => this.CanChangeJobInfoSelectionEventHandler);
                }
                return this._changeJobInfoSelectionEventCommand;
            }
        }

        /// <summary>
        /// invoke the command of ChangeJobInfoSelectionEventCommand.
        /// ジョブに選択状態が変化した際のイベントハンドラ。
        /// </summary>
        private void ChangeJobInfoSelectionEventHandler()
        {
            // A selection change does not itself alter any command's state, so a requery is forced
            // to re-run every can-execute predicate and refresh the toolbar icons; the warning
            // panel then follows the new selection.
            CommandManager.InvalidateRequerySuggested();

            ChangeJobStatusWarnning();
        }

        /// <summary>
        /// ジョブの警告ステータスを変更する。
        /// </summary>
        private void ChangeJobStatusWarnning()
        {
            // The warning shown depends only on how many jobs are selected, taken from a snapshot
            // of Jobinfos.
            var jobinfoTrg = Jobinfos.ToList().FindAll(e => e.IsItemSelected);

            // Exactly one selected job shows that job's warning data; zero or several selected
            // jobs clear it to null.
            if (jobinfoTrg.Count == 1)
            {
                // シングル選択
                this.JobWarnninngCurrentDatas = jobinfoTrg[0].JobWarnninngDatas;
            }
            else
            {
                // 複数選択
                this.JobWarnninngCurrentDatas = null;
            }
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanChangeJobInfoSelectionEventHandler
        {
            [DebuggerStepThrough]
            get
            {
                return true;
            }
        }
        #endregion For ChangeJobInfoSelectionEventCommand.

        #region For NoActionCommand.
        /// <summary>
        /// no action command instance.
        /// </summary>
        private RelayCommand _noActionCommand;

        /// <summary>
        /// no action command
        /// </summary>
        public ICommand NoActionCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (this._noActionCommand == null)
                {
                    // The can-execute predicate returns false, so this command is never executable
                    // and NoActionFunc is not reached through it.
                    this._noActionCommand = new RelayCommand(
                        param => this.NoActionFunc(),
                        param => this.CanNoActionFunc);
                }
                return this._noActionCommand;
            }
        }

        /// <summary>
        /// no action command.
        /// </summary>
        public void NoActionFunc()
        {
            // nop.
        }

        /// <summary>
        /// The condition of can exec command.
        /// </summary>
        private bool CanNoActionFunc
        {
            [DebuggerStepThrough]
            get
            {
                // A constant false keeps any control bound to NoActionCommand disabled.
                return false;
            }
        }
        #endregion For NoActionCommand.

        #region For IntervalCommand.
        /// <summary>
        /// interval command instance.
        /// </summary>
        private RelayCommand _intervalCommand;

        /// <summary>
        /// intervalCommand
        /// </summary>
        public ICommand IntervalCommand
        {
            [DebuggerStepThrough]
            get
            {
                if (this._intervalCommand == null)
                {
                    // The action is NoActionFunc, so executing it does nothing; only its
                    // can-execute state has an effect.
                    this._intervalCommand = new RelayCommand(
                        param => this.NoActionFunc(),
                        param => this.CanIntervalCommand);
                }
                return this._intervalCommand;
            }
        }

        /// <summary>
        /// True only while a printer object exists and the factory state is Created; a control
        /// bound to IntervalCommand is enabled and disabled with the printer.
        /// </summary>
        private bool CanIntervalCommand
        {
            [DebuggerStepThrough]
            get
            {
                bool res = false;
                if (PrinterFactory.Instance.PrinterObj != null && PrinterFactory.Instance.ChangeState == PrinterChangeState.Created)
                {
                    res = true;
                }
                return res;
            }
        }
        #endregion For IntervalCommand.

        #region ItemSource

        /// <summary>
        /// job list souce instance.
        /// </summary>
        private CollectionViewSource jobListSource = new CollectionViewSource();

        /// <summary>
        /// joblistViewの参照として層を挟んだものだが、事実上JobinfoのView参照。
        /// </summary>
        public ICollectionView JobListView
        {
            // The view over jobListSource, whose Source the constructor sets to _jobinfos;
            // ResetJobListViewCustomSort casts it to ListCollectionView to drop custom sorting.
            [DebuggerStepThrough]
            get { return this.jobListSource.View; }
        }

        /// <summary>
        /// Job informations instance.
        /// </summary>
        private ObservableNotifiableCollection<AbstractJobInformation> _jobinfos = new ObservableNotifiableCollection<AbstractJobInformation>();

        /// <summary>
        /// Gets or sets Job informations.
        /// </summary>
        public ObservableNotifiableCollection<AbstractJobInformation> Jobinfos
        {
            // Every add, remove, clear and in-place update of this collection happens on the UI
            // thread through the dispatcher checks in the methods below.
            [DebuggerStepThrough]
            get { return this._jobinfos; }
            [DebuggerStepThrough]
            set
            {
                _jobinfos = value;
            }
        }

        #endregion ItemSource

        #region For displaying

        /// <summary>
        /// for displaying printer status.
        /// </summary>
        private PrinterStatusViewModel<Printer<TriggerTimer, EventArgs>, UpdatePrinterStatusEventArgs> _prnStatusVWModel;

        /// <summary>
        /// Gets or sets printer status.
        /// </summary>
        public IHavePrinterStatusProperty PrnStatusVWModel
        {
            // Until a printer has been created, _prnStatusVWModel is null and a new
            // PrinterStatusWhenNoSelectPrinter is returned on each read.
            [DebuggerStepThrough]
            get
            {
                if (this._prnStatusVWModel != null)
                {
                    return this._prnStatusVWModel;
                }
                else
                {
                    return new PrinterStatusWhenNoSelectPrinter();
                }
            }
            // The setter ignores the assigned value and only raises PropertyChanged; the Created
            // branch of ChangePrinterEventHandler sets the field first and then assigns this
            // property to make bindings read the getter again.
            set
            {
                OnPropertyChanged("PrnStatusVWModel");
            }
        }

        /// <summary>
        /// for displaying printerlist .
        /// </summary>
        private PrinterListViewModel _prnListVWModel;

        /// <summary>
        /// Gets or sets printer change.
        /// </summary>
        public PrinterListViewModel PrnListVWModel
        {
            [DebuggerStepThrough]
            get { return this._prnListVWModel; }
            [DebuggerStepThrough]
            set
            {
                _prnListVWModel = value;
            }
        }
        #endregion For displaying
        #region For Menu

        /// <summary>
        /// Short Kind Interval of get job information instance.
        /// </summary>
        private bool _getTimerSpanShort = false;

        /// <summary>
        /// Gets or sets a value indicating whether  Short Kind Interval of get job information.
        /// 印刷ジョブ情報取得間隔設定（短）のメニュー
        /// </summary>
        public bool GetTimerSpanShort
        {
            [DebuggerStepThrough]
            get { return this._getTimerSpanShort; }
            [DebuggerStepThrough]
            set
            {
                // The three interval properties form a radio group. Turning off the only checked
                // item is refused, so one stays selected. Example: Short true and the others
                // false; setting Short to false returns here and Short stays true.
                if ((!value) && this._getTimerSpanShort && !this._getTimerSpanNomal && !this._getTimerSpanLong)
                {
                    return;
                }

                // An unchanged value returns without side effects, which also stops the sibling
                // setters below from looping back into this one.
                if (this._getTimerSpanShort != value)
                {
                    // The field is set before the siblings are cleared. Each sibling's guard then
                    // sees this item checked and lets itself be cleared; otherwise it would see
                    // nothing else checked and refuse.
                    this._getTimerSpanShort = value;
                    if (this._getTimerSpanShort)
                    {
                        this.GetTimerSpanNomal = false;
                        this.GetTimerSpanLong = false;
                        // The choice is persisted only on the transition to true, after the
                        // siblings are cleared, so ConvertUserSettingTimerSpanToSpanKind sees a
                        // single checked item.
                        ReflectUserSettingTimerSpan();
                    }
                    OnPropertyChanged("GetTimerSpanShort");
                }
            }
        }

        /// <summary>
        /// Default Kind Interval of get job information instance.
        /// </summary>
        private bool _getTimerSpanNomal = false;

        /// <summary>
        /// Gets or sets a value indicating whether Default Kind Interval of get job information.
        /// 印刷ジョブ情報取得間隔設定（中）のメニュー。
        /// </summary>
        public bool GetTimerSpanNomal
        {
            [DebuggerStepThrough]
            get { return this._getTimerSpanNomal; }
            [DebuggerStepThrough]
            set
            {
                // Same radio-group rule as GetTimerSpanShort: setting Nomal true clears Short and
                // Long and persists the choice, while turning off the only checked item is
                // refused.
                if ((!value) && this._getTimerSpanNomal && !this._getTimerSpanShort && !this._getTimerSpanLong)
                {
                    return;
                }

                if (this._getTimerSpanNomal != value)
                {
                    this._getTimerSpanNomal = value;
                    if (this._getTimerSpanNomal)
                    {
                        this.GetTimerSpanShort = false;
                        this.GetTimerSpanLong = false;
                        ReflectUserSettingTimerSpan();
                    }
                    OnPropertyChanged("GetTimerSpanNomal");
                }
            }
        }

        /// <summary>
        /// Long Kind Interval of get job information instance.
        /// </summary>
        private bool _getTimerSpanLong = false;

        /// <summary>
        /// Gets or sets a value indicating whether Long Kind Interval of get job information.
        /// 印刷ジョブ情報取得間隔設定（長）のメニュー。
        /// </summary>
        public bool GetTimerSpanLong
        {
            [DebuggerStepThrough]
            get { return this._getTimerSpanLong; }
            [DebuggerStepThrough]
            set
            {
                // Same radio-group rule for the long interval; setting it true clears Short and
                // Nomal before ReflectUserSettingTimerSpan runs.
                if ((!value) && this._getTimerSpanLong && !this._getTimerSpanShort && !this._getTimerSpanNomal)
                {
                    return;
                }

                if (this._getTimerSpanLong != value)
                {
                    this._getTimerSpanLong = value;
                    if (this._getTimerSpanLong)
                    {
                        this.GetTimerSpanShort = false;
                        this.GetTimerSpanNomal = false;
                        ReflectUserSettingTimerSpan();
                    }
                    OnPropertyChanged("GetTimerSpanLong");
                }
            }
        }

        /// <summary>
        /// The ind of Length Unit Kind is Mm instance.
        /// </summary>
        private bool _lengthUnitKindMm = false;

        /// <summary>
        /// Gets or sets a value indicating whether the ind of Length Unit Kind is Mm.
        /// 単位を「mm」で表示のメニュー。
        /// </summary>
        public bool LengthUnitKindMm
        {
            [DebuggerStepThrough]
            get { return this._lengthUnitKindMm; }
            [DebuggerStepThrough]
            set
            {
                // Millimetre and inch form a two-item radio group with the same refusal rule; the
                // true transition triggers ReflectUserSettingLengthUnit, which reformats every
                // displayed paper size.
                if ((!value) && this._lengthUnitKindMm && !this._lengthUnitKindInch)
                {
                    return;
                }

                if (this._lengthUnitKindMm != value)
                {
                    this._lengthUnitKindMm = value;
                    if (this._lengthUnitKindMm)
                    {
                        this.LengthUnitKindInch = false;
                        ReflectUserSettingLengthUnit();
                    }
                    OnPropertyChanged("LengthUnitKindMm");
                }
            }
        }

        /// <summary>
        /// The Ind of Length Uni Kind is Inhc instance.
        /// </summary>
        private bool _lengthUnitKindInch = false;

        /// <summary>
        /// Gets or sets a value indicating whether The Ind of Length Uni Kind is Inhc.
        /// 単位を「inch」で表示のメニュー。
        /// </summary>
        public bool LengthUnitKindInch
        {
            [DebuggerStepThrough]
            get { return this._lengthUnitKindInch; }
            [DebuggerStepThrough]
            set
            {
                // Mirror of LengthUnitKindMm: setting inch true clears millimetre first, then
                // persists the unit and reformats the list.
                if ((!value) && this._lengthUnitKindInch && !this._lengthUnitKindMm)
                {
                    return;
                }

                if (this._lengthUnitKindInch != value)
                {
                    this._lengthUnitKindInch = value;
                    if (this._lengthUnitKindInch)
                    {
                        this.LengthUnitKindMm = false;
                        ReflectUserSettingLengthUnit();
                    }
                    OnPropertyChanged("LengthUnitKindInch");
                }
            }
        }

        /// <summary>
        /// The Job display max of 25Job instance.
        /// </summary>
        private bool _jobDisplayMax25 = false;

        /// <summary>
        /// Gets or sets a value indicating whether The Job display max of 25Job.
        /// 25件表示のメニュー。
        /// </summary>
        public bool JobDisplayMax25
        {
            [DebuggerStepThrough]
            get { return this._jobDisplayMax25; }
            [DebuggerStepThrough]
            set
            {
                // The five list-size properties form a radio group with the same refusal rule;
                // only the checked item's true transition calls ReflectUserSettingJobDisplayMax.
                if ((!value) && this._jobDisplayMax25 && !this._jobDisplayMax50 && !this._jobDisplayMax100 && !this._jobDisplayMax200 && !this._jobDisplayMaxALL)
                {
                    return;
                }

                if (this._jobDisplayMax25 != value)
                {
                    // As in the interval group, the field is set before the other four are cleared
                    // so each of their guards lets the clear through.
                    this._jobDisplayMax25 = value;
                    if (this._jobDisplayMax25)
                    {
                        this.JobDisplayMax50 = false;
                        this.JobDisplayMax100 = false;
                        this.JobDisplayMax200 = false;
                        this.JobDisplayMaxALL = false;
                        ReflectUserSettingJobDisplayMax();
                    }
                    OnPropertyChanged("JobDisplayMax25");
                }
            }
        }

        /// <summary>
        /// The Job display max of 50Job instance.
        /// </summary>
        private bool _jobDisplayMax50 = false;

        /// <summary>
        /// Gets or sets a value indicating whether The Job display max of 50Job.
        /// 50件表示のメニュー。
        /// </summary>
        public bool JobDisplayMax50
        {
            [DebuggerStepThrough]
            get { return this._jobDisplayMax50; }
            [DebuggerStepThrough]
            set
            {
                if ((!value) && this._jobDisplayMax50 && !this._jobDisplayMax25 && !this._jobDisplayMax100 && !this._jobDisplayMax200 && !this._jobDisplayMaxALL)
                {
                    return;
                }

                if (this._jobDisplayMax50 != value)
                {
                    this._jobDisplayMax50 = value;
                    if (this._jobDisplayMax50)
                    {
                        this.JobDisplayMax25 = false;
                        this.JobDisplayMax100 = false;
                        this.JobDisplayMax200 = false;
                        this.JobDisplayMaxALL = false;
                        ReflectUserSettingJobDisplayMax();
                    }

                    OnPropertyChanged("JobDisplayMax50");
                }
            }
        }

        /// <summary>
        /// The Job display max of 100Job instance.
        /// </summary>
        private bool _jobDisplayMax100 = false;

        /// <summary>
        /// Gets or sets a value indicating whether The Job display max of 100Job.
        /// 100件表示のメニュー。
        /// </summary>
        public bool JobDisplayMax100
        {
            [DebuggerStepThrough]
            get { return this._jobDisplayMax100; }
            [DebuggerStepThrough]
            set
            {
                if ((!value) && this._jobDisplayMax100 && !this._jobDisplayMax50 && !this._jobDisplayMax25 && !this._jobDisplayMax200 && !this._jobDisplayMaxALL)
                {
                    return;
                }

                if (this._jobDisplayMax100 != value)
                {
                    this._jobDisplayMax100 = value;
                    if (this._jobDisplayMax100)
                    {
                        this.JobDisplayMax50 = false;
                        this.JobDisplayMax25 = false;
                        this.JobDisplayMax200 = false;
                        this.JobDisplayMaxALL = false;
                        ReflectUserSettingJobDisplayMax();
                    }
                    OnPropertyChanged("JobDisplayMax100");
                }
            }
        }

        /// <summary>
        /// The Job display max of 200Job instance.
        /// </summary>
        private bool _jobDisplayMax200 = false;

        /// <summary>
        /// Gets or sets a value indicating whether the Job display max of 200Job.
        /// 200件表示のメニュー。
        /// </summary>
        public bool JobDisplayMax200
        {
            [DebuggerStepThrough]
            get { return this._jobDisplayMax200; }
            [DebuggerStepThrough]
            set
            {
                if ((!value) && this._jobDisplayMax200 && !this._jobDisplayMax50 && !this._jobDisplayMax100 && !this._jobDisplayMax25 && !this._jobDisplayMaxALL)
                {
                    return;
                }

                if (this._jobDisplayMax200 != value)
                {
                    this._jobDisplayMax200 = value;
                    if (this._jobDisplayMax200)
                    {
                        this.JobDisplayMax50 = false;
                        this.JobDisplayMax100 = false;
                        this.JobDisplayMax25 = false;
                        this.JobDisplayMaxALL = false;
                        ReflectUserSettingJobDisplayMax();
                    }
                    OnPropertyChanged("JobDisplayMax200");
                }
            }
        }

        /// <summary>
        /// The ALL job display max instance.
        /// </summary>
        private bool _jobDisplayMaxALL = false;

        /// <summary>
        /// Gets or sets a value indicating whether the ALL job display max.
        /// No limit.
        /// すべてのデータ表示のメニュー。
        /// </summary>
        public bool JobDisplayMaxALL
        {
            [DebuggerStepThrough]
            get { return this._jobDisplayMaxALL; }
            [DebuggerStepThrough]
            set
            {
                // Same rule for the no-limit option: turning it off while it is the only checked
                // size is refused.
                if ((!value) && this._jobDisplayMaxALL && !this._jobDisplayMax50 && !this._jobDisplayMax100 && !this._jobDisplayMax200 && !this._jobDisplayMax25)
                {
                    return;
                }

                if (this._jobDisplayMaxALL != value)
                {
                    this._jobDisplayMaxALL = value;
                    if (this._jobDisplayMaxALL)
                    {
                        this.JobDisplayMax50 = false;
                        this.JobDisplayMax100 = false;
                        this.JobDisplayMax200 = false;
                        this.JobDisplayMax25 = false;
                        ReflectUserSettingJobDisplayMax();
                    }
                    OnPropertyChanged("JobDisplayMaxALL");
                }
            }
        }
        #endregion For Menu

        #region For JobKind Modelview part
        /// <summary>
        /// job kind view model instance.
        /// </summary>
        private JobKindViewModel _jobKindVWModel;

        /// <summary>
        /// Gets or sets jobkind view model.
        /// </summary>
        public JobKindViewModel JobKindVWModel
        {
            [DebuggerStepThrough]
            get { return this._jobKindVWModel; }
            [DebuggerStepThrough]
            set
            {
                _jobKindVWModel = value;
            }
        }
        #endregion For JobKind Modelview part
        #region JobManagerProperty

        /// <summary>
        /// job manager object instance.
        /// </summary>
        private JobManager _jobManagerObj;

        /// <summary>
        /// Gets or sets job manager object.
        /// </summary>
        public JobManager JobManagerObj
        {
            [DebuggerStepThrough]
            get
            {
                return this._jobManagerObj;
            }
            [DebuggerStepThrough]
            set
            {
                this._jobManagerObj = value;
            }
        }

        #endregion JobManagerProperty

        /// <summary>
        /// for joblist warnnning status string.
        /// </summary>
        private DataTypeValuePair _jobWarnninngCurrentDatas;

        /// <summary>
        /// Gets or sets for joblist warnnning status string.
        /// </summary>
        public DataTypeValuePair JobWarnninngCurrentDatas
        {
            [DebuggerStepThrough]
            get { return this._jobWarnninngCurrentDatas; }
            [DebuggerStepThrough]
            set
            {
                // Set by ChangeJobStatusWarnning to one job's warning data or to null;
                // PropertyChanged is raised on every set.
                this._jobWarnninngCurrentDatas = value;
                OnPropertyChanged("JobWarnninngCurrentDatas");
            }
        }

        #endregion Properties

        #region localValue
        /// <summary>
        /// listener of printer change.
        /// </summary>
        private PrinterChangeListener<PrinterFactory, PrinterChangeEventArgs> _prnChgListener;

        /// <summary>
        /// to know to is enable function.
        /// </summary>
        private bool _nowProcessingJobCommand;

        /// <summary>
        /// to know to caller thread.
        /// </summary>
        private Dispatcher _uiThreadDispatcher;

        /// <summary>
        /// 印刷ジョブ一覧更新開始時の情報を格納、更新終了時に再利用するのでデリゲート再生成はスキップ出来るようにフィールドに置く
        /// </summary>
        private EventHandler<GettingStartEndEventArgs> _enumJobsStartEndHandler;

        /// <summary>
        /// for registing update event.
        /// </summary>
        private EventHandler<JobGetEventArgs> _getJobinfoHandler;

        /// <summary>
        /// for registing get job information event.
        /// </summary>
        private EventHandler<JobGetEventArgs> _getJobinfoSpecifiedJobIDsHandler;

        /// <summary>
        /// for registing command execute event.
        /// </summary>
        private EventHandler<JobOperationEventArgs> _jobCommandStartEndHandler;

        /// <summary>
        /// to know whether this object is disposed.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// for registing printer status change event.
        /// </summary>
        private EventHandler<ChangePrinterStatusEventArgs> _changePrinterStatusEventHandler;

        /// <summary>
        /// 書く印刷ジョブ情報を更新中かどうかを保持。
        /// </summary>
        private bool _isRefreshCollection = true;

        /// <summary>
        /// 書く印刷ジョブ情報を更新したイベントを保持する。
        /// </summary>
        private ObservableNotifiableCollection<AbstractJobInformation> _updateCollectionDataSrc = new ObservableNotifiableCollection<AbstractJobInformation>();

        /// <summary>
        /// valid wait time instance.
        /// </summary>
        private DateTime? _nextWaitingJobPrintStartTime = null;

        /// <summary>
        /// for registing get displaying PrinterChangeListener.
        /// </summary>
        private EventHandler<PrinterChangeEventArgs> _printerChangeHandler;

        /// <summary>
        /// 印刷ジョブ一覧更新のロック用オブジェクト。
        /// </summary>
        private object _jobInfosUpdateLockObject = new object();

        /// <summary>
        /// 印刷マネージャクラスのDispose処理前に、イベント取扱中に印刷ジョブ一覧が更新されない様にするためのロック用オブジェクト。
        /// </summary>
        private object _disposeLockObject = new object();
        #endregion localValue

        #region Method

        /// <summary>
        /// create new instance
        /// </summary>
        public MainWindowViewModel()
        {
            // The application's dispatcher is kept for all the CheckAccess and BeginInvoke calls
            // that route job-list and command-state updates onto the UI thread.
            _uiThreadDispatcher = Application.Current.Dispatcher;
            // The listener watches the printer factory singleton; the weak event manager
            // registration below connects it to the factory's change events.
            _prnChgListener = new PrinterChangeListener<PrinterFactory, PrinterChangeEventArgs>(PrinterFactory.Instance);
            _changePrinterStatusEventHandler = new EventHandler<ChangePrinterStatusEventArgs>(ChangePrinterStatusEventHandler);

            // Registering through the weak event manager and then attaching
            // ChangePrinterEventHandler to the listener's event routes printer changes to this
            // instance; Dispose undoes both steps.
            WeakEventTriggeredManager<PrinterFactory, PrinterChangeEventArgs>.AddListener(_prnChgListener);
            _printerChangeHandler = new EventHandler<PrinterChangeEventArgs>(ChangePrinterEventHandler);
            _prnChgListener.OnPrinterChanged += _printerChangeHandler;

            // The job kind view-model shares this JobManager instance; its CurrentJobKindValue
            // later decides which detail view-model is built and whether refresh is enabled.
            _jobManagerObj = new JobManager();
            _jobKindVWModel = new JobKindViewModel(_jobManagerObj);

            // The settings are loaded after the job manager exists because each load sets a menu
            // property whose Reflect method pushes the value into the job manager when it is
            // non-null; the interval load also calls the printer factory's
            // ChangeStatusGetIntervalTime.
            LoadUserSettingTimerSpan();          
            LoadUserSettingLengthUnit();
            LoadUserSettingJobDisplayMax();

            // The printer list view-model receives the interval just loaded, as the integer value
            // of its SpanKind.
            _prnListVWModel = new PrinterListViewModel((int)ConvertUserSettingTimerSpanToSpanKind());
            // Binds the collection view to the job list; ResetJobListViewCustomSort later works
            // through this view.
            jobListSource.Source = _jobinfos;

            // The handlers are kept in fields so Dispose can remove the same delegate instances it
            // added here.
            _enumJobsStartEndHandler = new EventHandler<GettingStartEndEventArgs>(JobCollectionDataUpdateStartEndHandler);
            _getJobinfoHandler = new EventHandler<JobGetEventArgs>(UpdateJobCollectionDataHandler);
            _getJobinfoSpecifiedJobIDsHandler = new EventHandler<JobGetEventArgs>(UpdateJobCollectionDataSpecifiedJobIDHandler);
            _jobCommandStartEndHandler = new EventHandler<JobOperationEventArgs>(JobCommandOperationStartEndHandler);
            _displayWakeupDialogEventHandler = new EventHandler<DisplayWakeupDialogEventArgs>(DisplayWakeupDialogEventHandler);

            // JobManager events feed the refresh cycle (start/end, per-job results, per-ID
            // results) and the operation start/end flow handled below.
            _jobManagerObj.OnEnumJobsStartEnd += _enumJobsStartEndHandler;
            _jobManagerObj.OnJobGotten += _getJobinfoHandler;
            _jobManagerObj.OnJobGottenSpecifiedJobID += _getJobinfoSpecifiedJobIDsHandler;
            _jobManagerObj.OnJobOperationEvent += _jobCommandStartEndHandler;
            _jobManagerObj.OnDisplayWakeupDialogEvent += _displayWakeupDialogEventHandler;
            // This instance subscribes to its own wakeup event, so the job actions that raise
            // OnDisplayWakeupDialogEvent and the job manager's own wakeup event both reach
            // DisplayWakeupDialogEventHandler.
            OnDisplayWakeupDialogEvent += _displayWakeupDialogEventHandler;

            // Job polling starts only after every handler is attached, so events raised from the
            // first poll have subscribers.
            _jobManagerObj.StartJobTimer();
        }

        /// <summary>
        /// ステータス更新イベントをポーリングに関連付ける。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="info">event args.</param>
        private void ChangePrinterStatusEventHandler(object sender, ChangePrinterStatusEventArgs info)
        {
            // The printer status view-model decides whether job polling should run: DoPolling true
            // enables the job manager's functions, false disables them.
            if (info.DoPolling)
            {
                _jobManagerObj.EnableFunction();
            }
            else
            {
                _jobManagerObj.DisableFunction();
            }
        }
        /// <summary>
        /// for registing wakeup dialog event.
        /// </summary>
        private EventHandler<DisplayWakeupDialogEventArgs> _displayWakeupDialogEventHandler;

        /// <summary>
        /// 省電力モードからの復帰処理理用のイベントハンドラ。
        /// </summary>
        public event EventHandler<DisplayWakeupDialogEventArgs> OnDisplayWakeupDialogEvent;

        /// <summary>
        /// 省電力モードからの復帰のダイアログを表示する。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="info">event args.</param>
        private void DisplayWakeupDialogEventHandler(object sender, DisplayWakeupDialogEventArgs info)
        {
            // Shows the wakeup confirmation unless the printer status reports a read error;
            // confirming calls WakeUpPrinter on the current printer from the dialog callback.
            var isNWStandbyCanceled = false;

            // With no status arguments yet, the GetErr check is skipped and the dialog is shown.
            if (this._prnStatusVWModel.PrinterStatusEventArgs != null)
            {
                DefineConstants.PrinterStatusCodes psCode = (DefineConstants.PrinterStatusCodes)this._prnStatusVWModel.PrinterStatusEventArgs.Status;
                if (psCode == DefineConstants.PrinterStatusCodes.GetErr)
                {
                    // ステータス取得エラーの場合
                    return;
                }
            }

            // ダイアログを表示
            this.alertRequest.Raise(
                new Confirmation
                {
                    Title = HDDUtility.Properties.Resources.WakeConfirmTitleText,
                    Content = HDDUtility.Properties.Resources.WakeConfirmText
                }, n =>
                {
                    // Only a confirmed dialog wakes the printer; a declined one leaves the status
                    // as Standby, so the calling action then sends nothing.
                    if (n.Confirmed)
                    {
                        // プリンタをスリープから復帰。
                        isNWStandbyCanceled = PrinterFactory.Instance.PrinterObj.WakeUpPrinter();
                    }
                });
        }

        /// <summary>
        /// load to user setting in joblist count after load.
        /// </summary>
        private void LoadUserSettingJobDisplayMax()
        {
            // The default setting is parsed with Enum.Parse, which throws if its text is neither a
            // name nor a number of DisplaySumKind; invariant culture keeps the number text free of
            // culture formatting.
            var defaultValue = (DefineConstants.DisplaySumKind)Enum.Parse(typeof(DefineConstants.DisplaySumKind), Properties.Settings.Default.JobDisplaySumDefault.ToString(System.Globalization.CultureInfo.InvariantCulture));
            DefineConstants.DisplaySumKind kind;
            // The user value must both parse and be a defined member. Example: a stored 999 parses
            // as a number but IsDefined is false, so the default is kept.
            if (Enum.TryParse<DefineConstants.DisplaySumKind>(Properties.Settings.Default.JobDisplaySumUser.ToString(System.Globalization.CultureInfo.InvariantCulture), out kind)
                && Enum.IsDefined(typeof(DefineConstants.DisplaySumKind), kind))
            {
                defaultValue = kind;
            }

            // Setting the chosen property true clears the others through the radio-group setters
            // and persists the choice back through ReflectUserSettingJobDisplayMax.
            switch (defaultValue)
            {
                case DefineConstants.DisplaySumKind.Item_25:
                    this.JobDisplayMax25 = true;
                    break;
                case DefineConstants.DisplaySumKind.Item_50:
                    this.JobDisplayMax50 = true;
                    break;
                case DefineConstants.DisplaySumKind.Item_100:
                    this.JobDisplayMax100 = true;
                    break;
                case DefineConstants.DisplaySumKind.Item_200:
                    this.JobDisplayMax200 = true;
                    break;
                case DefineConstants.DisplaySumKind.Item_All:
                    this.JobDisplayMaxALL = true;
                    break;
                // An undefined default value ends up showing 25 jobs.
                default:
                    this.JobDisplayMax25 = true;
                    break;
            }
        }

        /// <summary>
        /// reflect to user
        /// setting in joblist count after load.
        /// </summary>
        private void ReflectUserSettingJobDisplayMax()
        {
            // The chosen size goes to the user settings and, once the job manager exists, to its
            // CurJobDispSum, both as the enum's integer value narrowed to ushort.
            var userValue = ConvertUserSettingJobDisplayMaxToDisplaySumKind();
            Properties.Settings.Default.JobDisplaySumUser = (ushort)userValue;

            if (this._jobManagerObj != null)
            {
                this._jobManagerObj.CurJobDispSum = (ushort)userValue;
            }
        }

        /// <summary>
        /// convert DisplaySumKind from jobdispmax setting.
        /// </summary>
        /// <returns>DisplaySumKind</returns>
        private DefineConstants.DisplaySumKind ConvertUserSettingJobDisplayMaxToDisplaySumKind()
        {
            // Checks 25, 50, 100 and 200 in that order and falls through to All otherwise, so with
            // no item checked the result is All, not the initial Item_25.
            var userKind = DefineConstants.DisplaySumKind.Item_25;

            if (this._jobDisplayMax25)
            {
                userKind = DefineConstants.DisplaySumKind.Item_25;
            }
            else if (this._jobDisplayMax50)
            {
                userKind = DefineConstants.DisplaySumKind.Item_50;
            }
            else if (this._jobDisplayMax100)
            {
                userKind = DefineConstants.DisplaySumKind.Item_100;
            }
            else if (this._jobDisplayMax200)
            {
                userKind = DefineConstants.DisplaySumKind.Item_200;
            }
            else
            {
                userKind = DefineConstants.DisplaySumKind.Item_All;
            }

            return userKind;
        }

        /// <summary>
        /// load to user setting in lengthunit to joblist after load.
        /// </summary>
        private void LoadUserSettingLengthUnit()
        {
            // Same default-then-user parsing as the list-size load; a stored user value that is
            // unparsable or not a defined LengthUnitKind keeps the default.
            DefineConstants.LengthUnitKind defaultValue = (DefineConstants.LengthUnitKind)Enum.Parse(typeof(DefineConstants.LengthUnitKind), Properties.Settings.Default.IsLengthUnitMmDefault.ToString(System.Globalization.CultureInfo.InvariantCulture));
            DefineConstants.LengthUnitKind kind;
            if (Enum.TryParse<DefineConstants.LengthUnitKind>(Properties.Settings.Default.IsLengthUnitMmUser.ToString(System.Globalization.CultureInfo.InvariantCulture), out kind)
                && Enum.IsDefined(typeof(DefineConstants.LengthUnitKind), kind))
            {
                defaultValue = kind;
            }

            // An undefined default falls back to millimetres; setting either property triggers the
            // reformat through ReflectUserSettingLengthUnit.
            switch (defaultValue)
            {
                case DefineConstants.LengthUnitKind.Item_Mm:
                    this.LengthUnitKindMm = true;
                    break;
                case DefineConstants.LengthUnitKind.Item_Inch:
                    this.LengthUnitKindInch = true;
                    break;
                default:
                    this.LengthUnitKindMm = true;
                    break;
            }
        }

        /// <summary>
        /// reflect to user setting in lengthunit to joblist after load.
        /// </summary>
        private void ReflectUserSettingLengthUnit()
        {
            var userKind = ConvertUserSettingLengthUnitToLengthUnitKind();
            // The unit is stored as an int in the user settings before the list is reformatted.
            Properties.Settings.Default.IsLengthUnitMmUser = (int)userKind;
            OnLengthUnitChanged();
        }

        /// <summary>
        /// convert LengthUnitKind from joblengthunit setting.
        /// </summary>
        /// <returns>LengthUnitKind</returns>
        private DefineConstants.LengthUnitKind ConvertUserSettingLengthUnitToLengthUnitKind()
        {
            // Inch is returned only when the inch flag is set; otherwise, including when neither
            // flag is set, the result is millimetres.
            var userKind = DefineConstants.LengthUnitKind.Item_Mm;

            if (this._lengthUnitKindInch)
            {
                userKind = DefineConstants.LengthUnitKind.Item_Inch;
            }
            else
            {
                userKind = DefineConstants.LengthUnitKind.Item_Mm;
            }

            return userKind;
        }

        /// <summary>
        /// load to user setting in timer span after load.
        /// </summary>
        private void LoadUserSettingTimerSpan()
        {
            // Same default-then-user parsing for the poll interval; an undefined default selects
            // the normal interval.
            DefineConstants.SpanKind defaultValue = (DefineConstants.SpanKind)Enum.Parse(typeof(DefineConstants.SpanKind), Properties.Settings.Default.JobGetIntervalDefault.ToString(System.Globalization.CultureInfo.InvariantCulture));
            DefineConstants.SpanKind kind;
            if (Enum.TryParse<DefineConstants.SpanKind>(Properties.Settings.Default.JobGetIntervalUser.ToString(System.Globalization.CultureInfo.InvariantCulture), out kind)
                && Enum.IsDefined(typeof(DefineConstants.SpanKind), kind))
            {
                defaultValue = kind;
            }

            switch (defaultValue)
            {
                case DefineConstants.SpanKind.Short:
                    this.GetTimerSpanShort = true;
                    break;
                case DefineConstants.SpanKind.Default:
                    this.GetTimerSpanNomal = true;
                    break;
                case DefineConstants.SpanKind.Long:
                    this.GetTimerSpanLong = true;
                    break;
                default:
                    this.GetTimerSpanNomal = true;
                    break;
            }
        }

        /// <summary>
        /// reflect to user setting in timer span after load.
        /// </summary>
        private void ReflectUserSettingTimerSpan()
        {
            // Converts the checked interval item into a SpanKind and sends its integer value to
            // three places below.
            var userKind = ConvertUserSettingTimerSpanToSpanKind();
            Properties.Settings.Default.JobGetIntervalUser = (int)userKind;

            if (this._jobManagerObj != null)
            {
                // The job manager's poll span is updated only once it exists; during construction
                // it already does.
                this._jobManagerObj.CurJobGetSpan = (int)userKind;
            }

            // The printer factory's status polling interval is set from the same value, so job
            // polling and status polling change together.
            PrinterFactory.Instance.ChangeStatusGetIntervalTime((int)userKind);
        }

        /// <summary>
        /// convert span kind from joblgettimer setting.
        /// </summary>
        /// <returns>SpanKind</returns>
        private DefineConstants.SpanKind ConvertUserSettingTimerSpanToSpanKind()
        {
            // Short is checked before Long; with neither set, including when nothing is checked,
            // the result is Default.
            DefineConstants.SpanKind userKind = DefineConstants.SpanKind.Default;

            if (this._getTimerSpanShort)
            {
                userKind = DefineConstants.SpanKind.Short;
            }
            else if (this._getTimerSpanLong)
            {
                userKind = DefineConstants.SpanKind.Long;
            }
            else
            {
                userKind = DefineConstants.SpanKind.Default;
            }

            return userKind;
        }

        /// <summary>
        /// set value from settings to jobinfos length unit.
        /// </summary>
        private void OnLengthUnitChanged()
        {
            // The reformat starts on a thread-pool thread through the delegate's BeginInvoke;
            // there LengthUnitChange finds itself off the UI thread and posts itself to the
            // dispatcher, so the rows change later on the UI thread.
            var dlgt = new Action(this.LengthUnitChange);
            // The delegate itself is passed as async state so the callback can call EndInvoke on
            // it and see any exception.
            dlgt.BeginInvoke(new AsyncCallback(LengthUnitChangeDelegateCallBack), dlgt);
        }

        /// <summary>
        /// データ項目変換処理を実行するコールバック。
        /// </summary>
        private void LengthUnitChange()
        {
            int i;
            // On the UI thread every row gets the current unit and a rebuilt paper size string;
            // Count() is evaluated on each pass over the live collection.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                for (i = 0; i < this.Jobinfos.Count(); i++)
                {
                    // プロパティの値が種別を示す時に例外が発生しないように、ユーザ設定を反映させてから、書式を変換
                    this.Jobinfos[i].JobPaperSizeInfoObj.LengthUnitKind = ConvertUserSettingLengthUnitToLengthUnitKind();
                    this.Jobinfos[i].FrmdPaperSizeString = JobInformationCreator.JobPaperSizeFormatedToString(this.Jobinfos[i].JobPaperSizeInfoObj, this.Jobinfos[i].PrinterModelName);
                }

                return;
            }
            else
            {
                // The lock covers only the posting of the call; the reformat itself runs later on
                // the UI thread without it.
                lock (this._jobInfosUpdateLockObject)
                {
                    Action dlgt = new Action(this.LengthUnitChange);
                    this._uiThreadDispatcher.BeginInvoke(dlgt, DispatcherPriority.Normal);
                    return;
                }
            }
        }

        /// <summary>
        /// 設定追加が終わった後に実行するスレッドを呼出したときのコールバック。
        /// </summary>
        /// <param name="ar">非同期メソッドの結果を非同期操作が完了した後に受け取る。</param>
        private void LengthUnitChangeDelegateCallBack(IAsyncResult ar)
        {
            // EndInvoke rethrows any exception raised by the thread-pool run of LengthUnitChange.
            var dlgt = (Action)ar.AsyncState;
            try
            {
                dlgt.EndInvoke(ar);
            }
            catch (Exception e)
            {
                // The caught exception is rethrown, wrapped with the same message, inside a
                // synchronous Send-priority Invoke on the application's dispatcher, so it is
                // raised on the UI thread.
                Application.Current.Dispatcher.Invoke(
                    new SendOrPostCallback(
                    obj =>
                    {
                        Exception ee = (Exception)obj;
                        throw new Exception(ee.Message, ee);
                    }),
                    DispatcherPriority.Send,
                    e);
            }
        }

        /// <summary>
        /// Jobコマンド動作開始終了イベント受信ハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="info">コマンドメソッド実行結果</param>
        private void JobCommandOperationStartEndHandler(object sender, JobOperationEventArgs info)
        {
            // At the start of an operation, job commands and printer changes are both disabled. At
            // its end, a connection or operation error is shown, both are enabled again, and the
            // list is patched according to which operation finished.
            if (info.IsEventStart)
            {
                // This is the busy state that CanClose and the job command predicates read; the
                // end branch below clears it.
                changeCanExecCommand(false, false);
            }
            else
            {
                // エラーダイアログ表示
                string msgTtl = GetCommandErrorTitleString(info.State);
                // Only the connection and job operation error codes produce a dialog; any other
                // return code shows nothing.
                switch (info.ReturnCode)
                {
                    case (int)JobManagerJobMethodReturnCode.ConnectError:
                        {
                            RequestAlert(msgTtl, HDDUtility.Properties.Resources.Error_Text_Connection);
                            break;
                        }
                    case (int)JobManagerJobMethodReturnCode.JobOperationError:
                        {
                            RequestAlert(msgTtl, HDDUtility.Properties.Resources.Error_Text_JobOperation);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

                // Commands and printer changes are enabled again whatever the return code,
                // including after an error.
                changeCanExecCommand(true, true);

                // 印刷ジョブ操作
                switch (info.State)
                {
                    // Cancel and delete remove only the IDs reported as successful from the local
                    // list, without re-reading the printer.
                    case JobManagerProcessingState.Canceling:
                        {
                            DeleteJobInfos(info.SuccessedJobIDList);
                            break;
                        }
                    case JobManagerProcessingState.Deleting:
                        {
                            DeleteJobInfos(info.SuccessedJobIDList);
                            break;
                        }
                    case JobManagerProcessingState.HoldCanceling:
                        {
                            if (this._jobManagerObj != null)
                            {
                                // Hold and release re-read only the affected IDs; the results
                                // arrive through UpdateJobCollectionDataSpecifiedJobIDHandler,
                                // which replaces matching rows in place.
                                this._jobManagerObj.EnumJobInformationSpecifiedJobID(info.SuccessedJobIDList);
                            }

                            break;
                        }
                    case JobManagerProcessingState.Holding:
                        {
                            if (this._jobManagerObj != null)
                            {
                                this._jobManagerObj.EnumJobInformationSpecifiedJobID(info.SuccessedJobIDList);
                            }

                            break;
                        }
                    case JobManagerProcessingState.Moving:
                        {
                            if (this._jobManagerObj != null)
                            {
                                this._jobManagerObj.EnumJobInformationSpecifiedJobID(info.SuccessedJobIDList);
                                // Moving re-reads the moved IDs and also calls UpdateJob, which
                                // asks for a full list refresh while the wakeup event still has a
                                // subscriber.
                                this.UpdateJob();
                            }

                            break;
                        }
                    case JobManagerProcessingState.Printing:
                        {
                            // Keeps only the remembered print targets whose IDs succeeded and
                            // clears the field whether or not any did, so the move to first runs
                            // at most once per print. With the option off the field is null and
                            // nothing moves.
                            var printed = _moveToFirstJobinfosAfterPrint == null ? null
                                : _moveToFirstJobinfosAfterPrint.FindAll(e => info.SuccessedJobIDList.Contains(e.JobId));
                            _moveToFirstJobinfosAfterPrint = null;
                            if (printed != null && printed.Count > 0 && this._jobManagerObj != null)
                            {
                                this._jobManagerObj.MoveToFirstCommandEvent(printed);
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// ジョブ操作エラー表示メッセージのタイトル文字列を取得する。
        /// </summary>
        /// <param name="processKind">過去に印刷した場合処理中した印刷ジョブ処理コマンドの種別</param>
        /// <returns>処理コマンド名に対応する文字列</returns>
        private string GetCommandErrorTitleString(JobManagerProcessingState processKind)
        {
            // None and any state not listed keep the Unknown title.
            string ret = HDDUtility.Properties.Resources.UnknownText;

            switch (processKind)
            {
                case JobManagerProcessingState.Canceling:
                    {
                        ret = HDDUtility.Properties.Resources.JobCancelButtonText;
                        break;
                    }
                case JobManagerProcessingState.Deleting:
                    {
                        ret = HDDUtility.Properties.Resources.DeleteButtonText;
                        break;
                    }
                case JobManagerProcessingState.HoldCanceling:
                    {
                        ret = HDDUtility.Properties.Resources.HoldCancelButtonText;
                        break;
                    }
                case JobManagerProcessingState.Holding:
                    {
                        ret = HDDUtility.Properties.Resources.HoldButtonText;
                        break;
                    }
                case JobManagerProcessingState.Printing:
                    {
                        ret = HDDUtility.Properties.Resources.PrintButtonText;
                        break;
                    }
                case JobManagerProcessingState.Moving:
                    {
                        ret = HDDUtility.Properties.Resources.MoveToFirstButtonText;
                        break;
                    }
                case JobManagerProcessingState.None:
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// change command state.
        /// </summary>
        /// <param name="isCanJobCommand">true if is can exec command.</param>
        /// <param name="isCanPrinterChange">true if is can exec printer change.</param>
        private void changeCanExecCommand(bool isCanJobCommand, bool isCanPrinterChange)
        {
            // isCanJobCommand is stored inverted in _nowProcessingJobCommand, which the move,
            // delete, print, hold, release, cancel, refresh and close predicates read;
            // isCanPrinterChange goes to the printer list. Example: (false, false) at an
            // operation's start sets busy and locks printer selection.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                this._nowProcessingJobCommand = !isCanJobCommand;
                this._prnListVWModel.IsChangablePrinter = isCanPrinterChange;
                CommandManager.InvalidateRequerySuggested();
            }
            else
            {
                // Off the UI thread the same call is posted and this returns at once, so the new
                // state applies only when the dispatcher runs it.
                Action<bool, bool> dlgt = new Action<bool, bool>(this.changeCanExecCommand);
                this._uiThreadDispatcher.BeginInvoke(dlgt, DispatcherPriority.Normal, isCanJobCommand, isCanPrinterChange);
            }
        }

        /// <summary>
        /// for local request alert.
        /// </summary>
        /// <param name="title">title</param>
        /// <param name="message">message</param>
        private void RequestAlert(string title, string message)
        {
            // Shows the message as an error dialog on the UI thread; the callback ignores the
            // result.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                // 現状エラーのみなので、requestがalertでも問題ない。
                this.errRequest.Raise(
                new Confirmation
                {
                    Title = title,
                    Content = message
                },
                n => { return; });
            }
            else
            {
                // Off the UI thread the call is posted with default priority and this returns
                // before the dialog appears.
                Action<string, string> dlgt = new Action<string, string>(this.RequestAlert);
                this._uiThreadDispatcher.BeginInvoke(dlgt, title, message);
            }
        }

        /// <summary>
        /// リストビューのカスタムソートを解除する。
        /// </summary>
        private void ResetJobListViewCustomSort()
        {
            // Clearing CustomSort returns the view to the collection's order; when the view is not
            // a ListCollectionView nothing changes.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                ListCollectionView lcv = this.JobListView as ListCollectionView;

                if (lcv != null)
                {
                    lcv.CustomSort = null;
                }
            }
            else
            {
                Action dlgt = new Action(this.ResetJobListViewCustomSort);
                this._uiThreadDispatcher.BeginInvoke(dlgt);
            }
        }

        /// <summary>
        /// 印刷ジョブ情報取得開始終了。。
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="info">イベントデータ</param>
        private void JobCollectionDataUpdateStartEndHandler(object sender, GettingStartEndEventArgs info)
        {
            // A null argument is ignored. Example for a polling cycle: visible jobs 1, 2, 3 and
            // delivered jobs 2, 3, 4; at Ended, 2 and 3 are updated in place, 4 is appended and 1
            // is removed because it is missing from the batch.
            if (info != null)
            {
                if (info.State == JobManagerEnumJobState.Starting)
                {
                    // 印刷ジョブ情報取得開始
                    this._isRefreshCollection = info.IsCommandProccess;

                    // _isRefreshCollection is set from IsCommandProccess; when true, the per-job
                    // handler appends straight to the list instead of collecting a batch, so the
                    // list is emptied here first.
                    if (this._isRefreshCollection)
                    {
                        // 印刷ジョブ情報更新処理をする場所に来たので、ソートを無効にして、画面に表示されている印刷ジョブ情報の全てをクリアする。
                        ResetJobListViewCustomSort();
                        ClearJobInfos(this.Jobinfos);

                        // 最新の状態にコマンドを更新する。
                        InvalidateRequerySuggestedFromAnyThread();
                    }
                }
                else if (info.State == JobManagerEnumJobState.Ended)
                {
                    // 印刷ジョブ情報取得終了

                    // コマンド処理中なら、更新はクリアしかしないので、コマンド処理中でないときだけ、情報を更新する。
                    if (!this._isRefreshCollection)
                    {
                        // 印刷ジョブ情報を画面に送り込む。
                        foreach (AbstractJobInformation it in this._updateCollectionDataSrc)
                        {
                            // Each batched job is merged in: a matching row gets its changed
                            // fields, an unmatched job is appended.
                            UpdateJobInfos(it);
                        }

                        // 印刷ジョブ更新から漏れた印刷ジョブ情報を削除する。
                        DeleteJobInfos();
                    }

                    // 印刷ジョブの更新リスエストを破棄する。
                    ClearJobInfos(this._updateCollectionDataSrc);

                    // The batch is cleared through ClearJobInfos, which posts when off the UI
                    // thread, so the clear is queued behind the posted DeleteJobInfos that still
                    // reads the batch. The carried wait time is reset for the next cycle.
                    this._nextWaitingJobPrintStartTime = null;
                }
                else
                {
                    // Any other state drops the collected batch directly and resets the carried
                    // time, leaving the visible list as it is.
                    this._updateCollectionDataSrc.Clear();

                    this._nextWaitingJobPrintStartTime = null;
                }
            }
        }

        /// <summary>
        ///  印刷ジョブ情報をクリアする。
        /// </summary>
        /// <param name="targetJobinfos">印刷ジョブ情報一覧</param>
        private void ClearJobInfos(ObservableNotifiableCollection<AbstractJobInformation> targetJobinfos)
        {
            // On the UI thread the collection is cleared now; otherwise the clear is posted and
            // happens later.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                targetJobinfos.Clear();
                return;
            }
            else
            {
                // The lock covers only posting the call; the clear runs later on the UI thread.
                lock (this._jobInfosUpdateLockObject)
                {
                    Action<ObservableNotifiableCollection<AbstractJobInformation>> dlgt = new Action<ObservableNotifiableCollection<AbstractJobInformation>>(this.ClearJobInfos);
                    this._uiThreadDispatcher.BeginInvoke(dlgt, DispatcherPriority.Normal, targetJobinfos);
                }
            }
        }

        /// <summary>
        /// 任意のスレッドから、コマンドの実行可否を再評価させる。
        /// </summary>
        private void InvalidateRequerySuggestedFromAnyThread()
        {
            // Lets worker-thread handlers force every command's can-execute predicate, and with it
            // each toolbar icon, to be evaluated again.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                CommandManager.InvalidateRequerySuggested();
            }
            else
            {
                Action dlgt = new Action(this.InvalidateRequerySuggestedFromAnyThread);
                this._uiThreadDispatcher.BeginInvoke(dlgt, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// 印刷ジョブ情報の取得時に印刷ジョブ一覧を更新する。
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="info">イベントデータ</param>
        private void UpdateJobCollectionDataHandler(object sender, JobGetEventArgs info)
        {
            // The current unit is set on the job before EditJobInformationForDisplay formats it;
            // this runs on whichever thread raised the event.
            AbstractJobInformation it = info.JobInformationData;
            it.JobPaperSizeInfoObj.LengthUnitKind = ConvertUserSettingLengthUnitToLengthUnitKind();
            // _nextWaitingJobPrintStartTime is passed by reference and is reset at the end of each
            // cycle, so its value carries from job to job within one cycle.
            JobInformationCreator.EditJobInformationForDisplay(ref it, ref this._nextWaitingJobPrintStartTime, true);
            // A command cycle appends the job straight to the list (posted if needed); a polling
            // cycle collects it in the batch for the Ended branch to merge.
            if (this._isRefreshCollection)
            {
                this.AddJobInfos(it);
            }
            else
            {
                // Batched jobs are not shown until Ended merges them.
                this._updateCollectionDataSrc.Add(it);
            }
        }

        /// <summary>
        /// 指定した印刷ジョブ情報の取得時に印刷ジョブ一覧を更新する。
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="info">イベントデータ</param>
        private void UpdateJobCollectionDataSpecifiedJobIDHandler(object sender, JobGetEventArgs info)
        {
            // Handles results of the per-ID re-reads that follow hold, release and move
            // operations.
            AbstractJobInformation it = info.JobInformationData;
            it.JobPaperSizeInfoObj.LengthUnitKind = ConvertUserSettingLengthUnitToLengthUnitKind();
            // A local null time and false are used instead of the cycle's shared field, so a
            // single-job re-read does not change the running wait-time value of a refresh cycle.
            DateTime? nextWaitingJobPrintStartTime = null;
            JobInformationCreator.EditJobInformationForDisplay(ref it, ref nextWaitingJobPrintStartTime, false);
            // The job replaces a matching row only; a job that is not already listed is not added.
            this.ReplaceJobinfos(it);
        }

        /// <summary>
        /// 印刷ジョブ一覧の更新に伴い、更新後の印刷ジョブ一覧の内容に合わせた状態のデータ一覧に更新する。
        /// </summary>
        /// <param name="jobInfo">指定印刷ジョブ情報</param>
        private void ReplaceJobinfos(AbstractJobInformation jobInfo)
        {
            // Finds the first row for which CompareTo returns 0 and copies the changed fields into
            // it; with no match nothing changes. The warning panel is refreshed either way.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                int i;
                for (i = 0; i < this.Jobinfos.Count(); i++)
                {
                    // Matching uses CompareTo, but ReplaceJobinfosItemProperties throws if the
                    // matched row's JobId differs.
                    if (this.Jobinfos[i].CompareTo(jobInfo) == 0)
                    {
                        ReplaceJobinfosItemProperties(jobInfo, i);
                        break;
                    }
                }

                // Refreshing the warning here keeps the panel in step when the selected job's
                // warning data changed.
                this.ChangeJobStatusWarnning();
                return;
            }
            else
            {
                lock (this._jobInfosUpdateLockObject)
                {
                    Action<AbstractJobInformation> dlgt = new Action<AbstractJobInformation>(this.ReplaceJobinfos);
                    this._uiThreadDispatcher.BeginInvoke(dlgt, DispatcherPriority.Normal, jobInfo);
                    return;
                }
            }
        }

        /// <summary>
        /// 印刷ジョブ一覧の更新に伴い、更新後の印刷ジョブ一覧の内容に合わせた状態のデータ一覧に変更を追加する。
        /// </summary>
        /// <param name="jobInfo">印刷ジョブ情報</param>
        private void AddJobInfos(AbstractJobInformation jobInfo)
        {
            if (this._uiThreadDispatcher.CheckAccess())
            {
                // An ID already present is not added again, so a job reported twice in one command
                // cycle appears once.
                if (!this.Jobinfos.ToList().Exists(e => e.JobId == jobInfo.JobId))
                {
                    this.Jobinfos.Add(jobInfo);
                }
            }
            else
            {
                lock (this._jobInfosUpdateLockObject)
                {
                    Action<AbstractJobInformation> dlgt = new Action<AbstractJobInformation>(this.AddJobInfos);
                    this._uiThreadDispatcher.BeginInvoke(dlgt, DispatcherPriority.Normal, jobInfo);
                }
            }
        }

        /// <summary>
        /// 印刷を行うプリンタの変更を検知する。
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="info">イベントデータ</param>
        private void ChangePrinterEventHandler(object sender, PrinterChangeEventArgs info)
        {
            // DestroyStart stops everything that depends on the old printer; Created rebuilds the
            // status view-model and job polling for the new one. Other states are ignored.
            switch (info.ChangeState)
            {
                case PrinterChangeState.DestroyStart:
                    {
                        // Commands and printer selection are disabled until the Created branch
                        // enables them again.
                        changeCanExecCommand(false, false);

                        // プリンター情報に関する処理を停止させる
                        lock (_disposeLockObject)
                        {
                            // Under _disposeLockObject, shared with Dispose, job polling is
                            // switched off before the status view-model is detached from the weak
                            // event manager and disposed.
                            if (this._jobManagerObj != null)
                            {
                                this._jobManagerObj.DisableFunction();
                            }

                            // The field is not cleared here; the Created branch replaces it with a
                            // new instance.
                            if (this._prnStatusVWModel != null)
                            {
                                this._prnStatusVWModel.OnChangePrinterStatusEvent -= this._changePrinterStatusEventHandler;
                                WeakEventTriggeredManager<Printer<TriggerTimer, EventArgs>, UpdatePrinterStatusEventArgs>.RemoveListener(this._prnStatusVWModel);
                                this._prnStatusVWModel.Dispose();
                            }
                        }

                        // 印刷ジョブ一覧の内部情報をクリア
                        ClearJobInfos(this.Jobinfos);

                        // 印刷ジョブコマンドの実行可不可を再確認させる
                        InvalidateRequerySuggestedFromAnyThread();
                        break;
                    }

                // Under the same lock, and only if Dispose has not completed, a status view-model
                // is built for the printer the factory now holds, hooked to the polling switch and
                // the weak event manager, and job polling is restarted.
                case PrinterChangeState.Created:
                    {
                        // プリンター関連情報更新後の処理
                        lock (this._disposeLockObject)
                        {
                            // Once Dispose has set _isDisposed, no new status view-model or
                            // polling is started.
                            if (!this._isDisposed)
                            {
                                // The status view-model gets the UI dispatcher and the factory's
                                // current printer object.
                                this._prnStatusVWModel = new PrinterStatusViewModel<Printer<TriggerTimer, EventArgs>, UpdatePrinterStatusEventArgs>(this._uiThreadDispatcher, PrinterFactory.Instance.PrinterObj);
                                this._prnStatusVWModel.OnChangePrinterStatusEvent += this._changePrinterStatusEventHandler;
                                WeakEventTriggeredManager<Printer<TriggerTimer, EventArgs>, UpdatePrinterStatusEventArgs>.AddListener(this._prnStatusVWModel);
                                // Assigning the property only raises PropertyChanged, since its
                                // setter ignores the value, so bindings re-read the new field.
                                this.PrnStatusVWModel = _prnStatusVWModel;

                                if (this._jobManagerObj != null)
                                {
                                    this._jobManagerObj.EnableFunction();
                                    // After polling is enabled, the job list is requested for the
                                    // new printer through the same call UpdateJob uses.
                                    this._jobManagerObj.EnumJobInformationOnCommandEvent();
                                }
                            }
                        }

                        // Commands and printer selection are enabled after the lock is released;
                        // this call runs even when Dispose has already completed.
                        changeCanExecCommand(true, true);

                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// 印刷ジョブ一覧に入っているジョブ情報の購読イベント。変更を反映し、ボトルネックが発生しないようにする。
        /// </summary>
        /// <param name="jobinfo">印刷ジョブ情報</param>
        private void UpdateJobInfos(AbstractJobInformation jobinfo)
        {
            // On the UI thread a matching row is updated in place or the job is appended; off it,
            // the paper size string is built on the calling thread first and the call is posted.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                bool updateFinished = false;

                // The first row for which CompareTo returns 0 is treated as the same job.
                for (int i = 0; i < this.Jobinfos.Count(); i++)
                {
                    if (this.Jobinfos[i].CompareTo(jobinfo) == 0)
                    {
                        ReplaceJobinfosItemProperties(jobinfo, i);
                        updateFinished = true;
                        break;
                    }
                }

                // A job with no matching row is appended at the end.
                if (!updateFinished)
                {
                    this.Jobinfos.Add(jobinfo);
                }

                this.ChangeJobStatusWarnning();
            }
            else
            {
                // The lock covers formatting and posting; the merge itself runs later on the UI
                // thread.
                lock (this._jobInfosUpdateLockObject)
                {
                    // プロパティの値が種別を示す時に例外が発生しないように、ユーザ設定を反映させてから、書式を変換
                    jobinfo.JobPaperSizeInfoObj.LengthUnitKind = ConvertUserSettingLengthUnitToLengthUnitKind();
                    jobinfo.FrmdPaperSizeString = JobInformationCreator.JobPaperSizeFormatedToString(jobinfo.JobPaperSizeInfoObj, jobinfo.PrinterModelName);
                    Action<AbstractJobInformation> dlgt = new Action<AbstractJobInformation>(this.UpdateJobInfos);
                    this._uiThreadDispatcher.BeginInvoke(dlgt, DispatcherPriority.Normal, jobinfo);
                }
            }

            return;
        }

        /// <summary>
        /// 印刷ジョブ一覧を削除する。
        /// </summary>
        private void DeleteJobInfos()
        {
            // Removes every row whose JobId is absent from the batch in _updateCollectionDataSrc;
            // an empty batch removes every row.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                List<AbstractJobInformation> deleteJobInfoList = new List<AbstractJobInformation>();

                // Rows to remove are collected first and removed after the loop, because removing
                // from Jobinfos while a foreach enumerates it would break the enumeration.
                foreach (var jiTrg in this.Jobinfos)
                {
                    if (!this._updateCollectionDataSrc.ToList().Exists(e => e.JobId == jiTrg.JobId))
                    {
                        deleteJobInfoList.Add(jiTrg);
                    }
                }

                // Each removal raises its own collection change.
                foreach (var jobinfo in deleteJobInfoList)
                {
                    Jobinfos.Remove(jobinfo);
                }
            }
            else
            {
                lock (this._jobInfosUpdateLockObject)
                {
                    Action dlgt = new Action(this.DeleteJobInfos);
                    this._uiThreadDispatcher.BeginInvoke(dlgt, DispatcherPriority.Normal);
                }
            }
        }


        /// <summary>
        /// 印刷ジョブ一覧を指定したジョブIDのジョブ情報削除する。
        /// </summary>
        /// <param name="targetJobIDList">削除対象ジョブID一覧</param>
        private void DeleteJobInfos(List<uint> targetJobIDList)
        {
            // Removes at most one row per listed ID, the first with that JobId; IDs not in the
            // list are ignored.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                AbstractJobInformation deletetarget = null;

                foreach (var delTrgJobId in targetJobIDList)
                {
                    // FirstOrDefault returns null for an ID that is not present, and the null
                    // check below skips it.
                    deletetarget = this.Jobinfos.FirstOrDefault(e => e.JobId == delTrgJobId);

                    if (deletetarget != null)
                    {
                        Jobinfos.Remove(deletetarget);
                    }
                }
            }
            else
            {
                lock (this._jobInfosUpdateLockObject)
                {
                    Action<List<uint>> dlgt = new Action<List<uint>>(this.DeleteJobInfos);
                    this._uiThreadDispatcher.BeginInvoke(dlgt, DispatcherPriority.Normal, targetJobIDList);
                }
            }
        }

        /// <summary>
        /// 指定したジョブ詳細情報の作成
        /// </summary>
        /// <param name="Item"> AbstractJobInformation構造体</param>
        /// <returns>対象となるジョブ状態の</returns>
        private AbstractJobDetailInfoWindowViewModel CreateJobDeitailInformationViewModel(AbstractJobInformation Item)
        {
            // Model information comes from the job's own printer model name; the current job kind
            // tab then chooses which detail view-model is built.
            var printerModelInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(Item.PrinterModelName);
            AbstractJobDetailInfoWindowViewModel ret = null;

            // History and disk jobs always get their fixed detail type; queue jobs depend on their
            // status code.
            switch (JobKindVWModel.CurrentJobKindValue)
            {
                case JobKindValue.IsJobsHistories:
                    ret = new HistoryJobDetailInfoWindowViewModel(Item);
                    break;

                case JobKindValue.IsJobsInHdd:
                    ret = new SavedJobDetailInfoWindowViewModel(Item);
                    break;

                case JobKindValue.IsJobsInQue:
                    // Printing, waiting and holding each get their own view-model; any other
                    // status returns null.
                    if (Item.Status == printerModelInfo.JobStatusCodePrinting)
                    {
                        ret = new PrintingJobDetailInfoWindowViewModel(Item);
                    }
                    else if (Item.Status == printerModelInfo.JobStatusCodeWaiting)
                    {
                        ret = new WaitingJobDetailInfoWindowViewModel(Item);
                    }
                    else if (Item.Status == printerModelInfo.JobStatusCodeHolding)
                    {
                        ret = new HoldingJobDetailInfoWindowViewModel(Item);
                    }

                    break;

                case JobKindValue.IsNoSelected:
                    break;
                default:
                    break;
            }

            // Null is returned when no tab is selected or no queue status matched.
            return ret;
        }

        /// <summary>
        /// 印刷コマンドを実行確認する。
        /// </summary>
        /// <returns>true if you can exec command.</returns>
        private bool IsEnablePrintJobCommand()
        {
            // Printing requires no operation running, a created printer, and at least one selected
            // job stored on the disk.
            if (this._nowProcessingJobCommand)
            {
                // now processimg job command.
                return false;
            }

            if (PrinterFactory.Instance.PrinterObj == null || PrinterFactory.Instance.ChangeState != PrinterChangeState.Created)
            {
                // no selected printer.
                return false;
            }

            List<AbstractJobInformation> jobinfos = this.Jobinfos.ToList();
            return jobinfos.Exists(
                 e =>
                 {
                     bool ret = false;
                     // Any single selected disk job enables the command, even when other selected
                     // jobs are queue jobs.
                     if (e.IsItemSelected && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInHDD)
                     {
                         ret = true;
                     }

                     return ret;
                 });
        }

        /// <summary>
        /// 削除コマンドを実行確認する。
        /// </summary>
        /// <returns>true if you can exec command.</returns>
        private bool IsEnableDeleteJobCommand()
        {
            // Delete uses exactly the same test as print: at least one selected disk job.
            if (this._nowProcessingJobCommand)
            {
                // now processimg job command.
                return false;
            }

            if (PrinterFactory.Instance.PrinterObj == null || PrinterFactory.Instance.ChangeState != PrinterChangeState.Created)
            {
                // no selected printer.
                return false;
            }

            List<AbstractJobInformation> jobinfos = this.Jobinfos.ToList();
            return jobinfos.Exists(
                 e =>
                 {
                     bool ret = false;
                     if (e.IsItemSelected && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInHDD)
                     {
                         ret = true;
                     }

                     return ret;
                 });
        }

        /// <summary>
        /// 詳細コマンドを実行確認する。
        /// </summary>
        /// <returns>true if you can exec command.</returns>
        private bool IsEnableDetailJobCommand()
        {
            // True only when exactly one job is selected; zero or several selected disable the
            // detail command.
            return this.Jobinfos.ToList().FindAll(e => e.IsItemSelected).Count == 1;
        }

        /// <summary>
        ///  指定した情報一覧更新コマンドを実行するかを判別。
        /// </summary>
        /// <returns>情報一覧更新コマンドを実行するかどうか</returns>
        private bool IsEnableUpdateJobCommand()
        {
            // Refresh requires a created printer and a history, disk or queue tab; IsNoSelected
            // and any other value keep it disabled.
            bool enable = false;
            JobKindValue jobKind = this.JobKindVWModel.CurrentJobKindValue;

            if (PrinterFactory.Instance.PrinterObj != null && PrinterFactory.Instance.ChangeState == PrinterChangeState.Created)
            {
                // The busy flag is checked inside the printer test, so a running operation
                // disables refresh as well.
                if ((jobKind == JobKindValue.IsJobsHistories || jobKind == JobKindValue.IsJobsInHdd || jobKind == JobKindValue.IsJobsInQue) && !this._nowProcessingJobCommand)
                {
                    enable = true;
                }
            }

            return enable;
        }

        /// <summary>
        /// 一時停止コマンドを実行確認する。
        /// </summary>
        /// <returns>true if you can exec command.</returns>
        private bool IsEnableHoldJobCommand()
        {
            // Hold is enabled by any selected queue job whose status equals the model's waiting
            // code; unlike move to first, no model support flag is checked.
            if (this._nowProcessingJobCommand)
            {
                // now processimg job command.
                return false;
            }

            if (PrinterFactory.Instance.PrinterObj == null || PrinterFactory.Instance.ChangeState != PrinterChangeState.Created)
            {
                // no selected printer.
                return false;
            }

            List<AbstractJobInformation> jobinfos = this.Jobinfos.ToList();
            return jobinfos.Exists(
                 e =>
                 {
                     bool ret = false;
                     AbstractPrinterModelInformation info = null;
                     if (PrinterFactory.Instance != null)
                     {
                         info = PrinterModelInformationFactory.CreatePrinterModelInformation(PrinterFactory.Instance.PrinterObj.DriverName);
                     }

                     // Model information comes from the current printer's driver name, rebuilt for
                     // each job checked.
                     if (e.IsItemSelected && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInQue && info != null && e.Status == info.JobStatusCodeWaiting)
                     {
                         ret = true;
                     }

                     return ret;
                 });
        }

        /// <summary>
        /// 一時停止取消コマンドを実行確認する。
        /// </summary>
        /// <returns>true if you can exec command.</returns>
        private bool IsEnableHoldCancelJobCommand()
        {
            // Release is enabled by any selected queue job in the model's holding status.
            if (this._nowProcessingJobCommand)
            {
                // now processimg job command.
                return false;
            }

            if (PrinterFactory.Instance.PrinterObj == null || PrinterFactory.Instance.ChangeState != PrinterChangeState.Created)
            {
                // no selected printer.
                return false;
            }

            List<AbstractJobInformation> jobinfos = this.Jobinfos.ToList();
            return jobinfos.Exists(
                 e =>
                 {
                     bool ret = false;
                     AbstractPrinterModelInformation info = null;
                     if (PrinterFactory.Instance != null)
                     {
                         info = PrinterModelInformationFactory.CreatePrinterModelInformation(PrinterFactory.Instance.PrinterObj.DriverName);
                     }

                     // Example: two selected queue jobs, one held and one waiting: the held one
                     // enables release and the waiting one enables hold, so both commands are
                     // enabled.
                     if (e.IsItemSelected && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInQue && info != null && e.Status == info.JobStatusCodeHolding)
                     {
                         ret = true;
                     }

                     return ret;
                 });
        }

        /// <summary>
        /// 取消コマンドを実行確認する。
        /// </summary>
        /// <returns>true if you can exec command.</returns>
        private bool IsEnableCancelJobCommand()
        {
            // Cancel requires only a selected queue job; the job's status is not checked.
            if (this._nowProcessingJobCommand)
            {
                // now processimg job command.
                return false;
            }

            if (PrinterFactory.Instance.PrinterObj == null || PrinterFactory.Instance.ChangeState != PrinterChangeState.Created)
            {
                // no selected printer.
                return false;
            }

            List<AbstractJobInformation> jobinfos = this.Jobinfos.ToList();
            return jobinfos.Exists(
                 e =>
                 {
                     bool ret = false;
                     // Disk and history jobs never enable cancel, since only the queue type
                     // qualifies.
                     if (e.IsItemSelected && e.JobInfoType == DefineConstants.JobInformationType.JobInfoTypeInQue)
                     {
                         ret = true;
                     }

                     return ret;
                 });
        }

        /// <summary>
        /// Copy from jobInfo to the item of Jobinfos.
        /// </summary>
        /// <param name="srcJobInfo">コピー元</param>
        /// <param name="trgJobInfosIndex">コピー先ItemのIndex</param>
        private void ReplaceJobinfosItemProperties(AbstractJobInformation srcJobInfo, int trgJobInfosIndex)
        {
            // An index outside the list does nothing. Each property is written only when it
            // differs, so unchanged rows raise no change notifications.
            if (this.Jobinfos.Count > trgJobInfosIndex)
            {
                // The warning object is compared on four fields and replaced as a whole object
                // when any of them differs.
                if (srcJobInfo.JobWarnInfo.ExcWarnningLower != Jobinfos[trgJobInfosIndex].JobWarnInfo.ExcWarnningLower
                    || srcJobInfo.JobWarnInfo.ExcWarnningUpper != Jobinfos[trgJobInfosIndex].JobWarnInfo.ExcWarnningUpper
                    || srcJobInfo.JobWarnInfo.HoldCause != Jobinfos[trgJobInfosIndex].JobWarnInfo.HoldCause
                    || srcJobInfo.JobWarnInfo.Status != Jobinfos[trgJobInfosIndex].JobWarnInfo.Status)
                {
                    Jobinfos[trgJobInfosIndex].JobWarnInfo = srcJobInfo.JobWarnInfo;
                }

                if (srcJobInfo.NumInFilter != Jobinfos[trgJobInfosIndex].NumInFilter)
                {
                    Jobinfos[trgJobInfosIndex].NumInFilter = srcJobInfo.NumInFilter;
                }

                // A JobId mismatch throws InvalidOperationException; the warning info and
                // NumInFilter written above keep their new values when that happens.
                if (srcJobInfo.JobId != Jobinfos[trgJobInfosIndex].JobId)
                {
                    throw new InvalidOperationException();
                }

                if (srcJobInfo.JobName != Jobinfos[trgJobInfosIndex].JobName)
                {
                    Jobinfos[trgJobInfosIndex].JobName = srcJobInfo.JobName;
                }

                if (srcJobInfo.Status != Jobinfos[trgJobInfosIndex].Status)
                {
                    Jobinfos[trgJobInfosIndex].Status = srcJobInfo.Status;
                }

                if (srcJobInfo.StatusString != Jobinfos[trgJobInfosIndex].StatusString)
                {
                    Jobinfos[trgJobInfosIndex].StatusString = srcJobInfo.StatusString;
                }

                if (srcJobInfo.UserName != Jobinfos[trgJobInfosIndex].UserName)
                {
                    Jobinfos[trgJobInfosIndex].UserName = srcJobInfo.UserName;
                }

                if (srcJobInfo.HostName != Jobinfos[trgJobInfosIndex].HostName)
                {
                    Jobinfos[trgJobInfosIndex].HostName = srcJobInfo.HostName;
                }

                if (srcJobInfo.PaperSrc != Jobinfos[trgJobInfosIndex].PaperSrc)
                {
                    Jobinfos[trgJobInfosIndex].PaperSrc = srcJobInfo.PaperSrc;
                }

                if (srcJobInfo.PaperSrcString != Jobinfos[trgJobInfosIndex].PaperSrcString)
                {
                    Jobinfos[trgJobInfosIndex].PaperSrcString = srcJobInfo.PaperSrcString;
                }

                if (srcJobInfo.JobInfoType != Jobinfos[trgJobInfosIndex].JobInfoType)
                {
                    Jobinfos[trgJobInfosIndex].JobInfoType = srcJobInfo.JobInfoType;
                }

                if (srcJobInfo.PaperType != Jobinfos[trgJobInfosIndex].PaperType)
                {
                    Jobinfos[trgJobInfosIndex].PaperType = srcJobInfo.PaperType;
                }

                if (srcJobInfo.PaperTypeString != Jobinfos[trgJobInfosIndex].PaperTypeString)
                {
                    Jobinfos[trgJobInfosIndex].PaperTypeString = srcJobInfo.PaperTypeString;
                }

                if (srcJobInfo.FrmdPaperSize != Jobinfos[trgJobInfosIndex].FrmdPaperSize)
                {
                    Jobinfos[trgJobInfosIndex].FrmdPaperSize = srcJobInfo.FrmdPaperSize;
                }

                if (srcJobInfo.FrmdPaperSizeString != Jobinfos[trgJobInfosIndex].FrmdPaperSizeString)
                {
                    Jobinfos[trgJobInfosIndex].FrmdPaperSizeString = srcJobInfo.FrmdPaperSizeString;
                }

                if (srcJobInfo.FrmdPaperUseString != Jobinfos[trgJobInfosIndex].FrmdPaperUseString)
                {
                    Jobinfos[trgJobInfosIndex].FrmdPaperUseString = srcJobInfo.FrmdPaperUseString;
                }

                if (srcJobInfo.PageSum != Jobinfos[trgJobInfosIndex].PageSum)
                {
                    Jobinfos[trgJobInfosIndex].PageSum = srcJobInfo.PageSum;
                }

                if (srcJobInfo.PrintCpy != Jobinfos[trgJobInfosIndex].PrintCpy)
                {
                    Jobinfos[trgJobInfosIndex].PrintCpy = srcJobInfo.PrintCpy;
                }

                if (srcJobInfo.PageSumRequest != Jobinfos[trgJobInfosIndex].PageSumRequest)
                {
                    Jobinfos[trgJobInfosIndex].PageSumRequest = srcJobInfo.PageSumRequest;
                }

                if (srcJobInfo.PrintCpyRequest != Jobinfos[trgJobInfosIndex].PrintCpyRequest)
                {
                    Jobinfos[trgJobInfosIndex].PrintCpyRequest = srcJobInfo.PrintCpyRequest;
                }

                // Equals is used for the time fields, so a change in any one of them is copied.
                if (!srcJobInfo.JobEntryTime.Equals(Jobinfos[trgJobInfosIndex].JobEntryTime))
                {
                    Jobinfos[trgJobInfosIndex].JobEntryTime = srcJobInfo.JobEntryTime;
                }

                if (!srcJobInfo.JobStrtTime.Equals(Jobinfos[trgJobInfosIndex].JobStrtTime))
                {
                    Jobinfos[trgJobInfosIndex].JobStrtTime = srcJobInfo.JobStrtTime;
                }

                if (!srcJobInfo.JobEndTime.Equals(Jobinfos[trgJobInfosIndex].JobEndTime))
                {
                    Jobinfos[trgJobInfosIndex].JobEndTime = srcJobInfo.JobEndTime;
                }

                if (!srcJobInfo.JobTime.Equals(Jobinfos[trgJobInfosIndex].JobTime))
                {
                    Jobinfos[trgJobInfosIndex].JobTime = srcJobInfo.JobTime;
                }

                if (!srcJobInfo.BeJobTime.Equals(Jobinfos[trgJobInfosIndex].BeJobTime))
                {
                    Jobinfos[trgJobInfosIndex].BeJobTime = srcJobInfo.BeJobTime;
                }

                if (srcJobInfo.InkUse != Jobinfos[trgJobInfosIndex].InkUse)
                {
                    Jobinfos[trgJobInfosIndex].InkUse = srcJobInfo.InkUse;
                }

                if (srcJobInfo.InkUse1 != Jobinfos[trgJobInfosIndex].InkUse1)
                {
                    Jobinfos[trgJobInfosIndex].InkUse1 = srcJobInfo.InkUse1;
                }

                if (srcJobInfo.InkUse2 != Jobinfos[trgJobInfosIndex].InkUse2)
                {
                    Jobinfos[trgJobInfosIndex].InkUse2 = srcJobInfo.InkUse2;
                }

                if (srcJobInfo.InkUse3 != Jobinfos[trgJobInfosIndex].InkUse3)
                {
                    Jobinfos[trgJobInfosIndex].InkUse3 = srcJobInfo.InkUse3;
                }

                if (srcJobInfo.InkUse4 != Jobinfos[trgJobInfosIndex].InkUse4)
                {
                    Jobinfos[trgJobInfosIndex].InkUse4 = srcJobInfo.InkUse4;
                }

                if (srcJobInfo.InkUse5 != Jobinfos[trgJobInfosIndex].InkUse5)
                {
                    Jobinfos[trgJobInfosIndex].InkUse5 = srcJobInfo.InkUse5;
                }

                if (srcJobInfo.InkUse6 != Jobinfos[trgJobInfosIndex].InkUse6)
                {
                    Jobinfos[trgJobInfosIndex].InkUse6 = srcJobInfo.InkUse6;
                }

                if (srcJobInfo.InkUse7 != Jobinfos[trgJobInfosIndex].InkUse7)
                {
                    Jobinfos[trgJobInfosIndex].InkUse7 = srcJobInfo.InkUse7;
                }

                if (srcJobInfo.InkUse8 != Jobinfos[trgJobInfosIndex].InkUse8)
                {
                    Jobinfos[trgJobInfosIndex].InkUse8 = srcJobInfo.InkUse8;
                }

                if (srcJobInfo.InkUse9 != Jobinfos[trgJobInfosIndex].InkUse9)
                {
                    Jobinfos[trgJobInfosIndex].InkUse9 = srcJobInfo.InkUse9;
                }

                if (srcJobInfo.InkUse10 != Jobinfos[trgJobInfosIndex].InkUse10)
                {
                    Jobinfos[trgJobInfosIndex].InkUse10 = srcJobInfo.InkUse10;
                }

                if (srcJobInfo.InkUse11 != Jobinfos[trgJobInfosIndex].InkUse11)
                {
                    Jobinfos[trgJobInfosIndex].InkUse11 = srcJobInfo.InkUse11;
                }

                if (srcJobInfo.ImagePath != Jobinfos[trgJobInfosIndex].ImagePath)
                {
                    Jobinfos[trgJobInfosIndex].ImagePath = srcJobInfo.ImagePath;
                }

                if (srcJobInfo.BePaperUseH != Jobinfos[trgJobInfosIndex].BePaperUseH)
                {
                    Jobinfos[trgJobInfosIndex].BePaperUseH = srcJobInfo.BePaperUseH;
                }

                if (srcJobInfo.BePaperUseW != Jobinfos[trgJobInfosIndex].BePaperUseW)
                {
                    Jobinfos[trgJobInfosIndex].BePaperUseW = srcJobInfo.BePaperUseW;
                }

                if (srcJobInfo.PaperUseH != Jobinfos[trgJobInfosIndex].PaperUseH)
                {
                    Jobinfos[trgJobInfosIndex].PaperUseH = srcJobInfo.PaperUseH;
                }

                if (srcJobInfo.PaperUseW != Jobinfos[trgJobInfosIndex].PaperUseW)
                {
                    Jobinfos[trgJobInfosIndex].PaperUseW = srcJobInfo.PaperUseW;
                }

                if (srcJobInfo.ExcWarnningLower != Jobinfos[trgJobInfosIndex].ExcWarnningLower)
                {
                    Jobinfos[trgJobInfosIndex].ExcWarnningLower = srcJobInfo.ExcWarnningLower;
                }

                if (srcJobInfo.ExcWarnningUpper != Jobinfos[trgJobInfosIndex].ExcWarnningUpper)
                {
                    Jobinfos[trgJobInfosIndex].ExcWarnningUpper = srcJobInfo.ExcWarnningUpper;
                }

                if (srcJobInfo.HoldCause != Jobinfos[trgJobInfosIndex].HoldCause)
                {
                    Jobinfos[trgJobInfosIndex].HoldCause = srcJobInfo.HoldCause;
                }

                // The paper size object is compared on six fields and replaced whole when any
                // differs; its LengthUnitKind is not among them, so a unit difference alone does
                // not replace it.
                if (srcJobInfo.JobPaperSizeInfoObj.BePaperUseH != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.BePaperUseH
                    || srcJobInfo.JobPaperSizeInfoObj.BePaperUseW != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.BePaperUseW
                    || srcJobInfo.JobPaperSizeInfoObj.FrmdPaperSize != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.FrmdPaperSize
                    || srcJobInfo.JobPaperSizeInfoObj.PaperSrc != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.PaperSrc
                    || srcJobInfo.JobPaperSizeInfoObj.PaperUseH != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.PaperUseH
                    || srcJobInfo.JobPaperSizeInfoObj.PaperUseW != Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj.PaperUseW)
                {
                    Jobinfos[trgJobInfosIndex].JobPaperSizeInfoObj = srcJobInfo.JobPaperSizeInfoObj;
                }
            }
        }
        #endregion Method
    }
}
