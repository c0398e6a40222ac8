/*
 * Enumerations for job manager server state, the kind of job list shown, per-job processing state,
 * and job operation result codes.
 */
using System.Windows;
using System.Windows.Controls;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// ジョブ管理サーバーの状態
    /// </summary>
    internal enum JobManagerEnumJobState
    {
        Idle = 0,
        Starting = 1,
        Ended = 2,
        AbnormalEnded = 3
    };

    internal enum JobKindValue
    {
        IsNoSelected = 0,           //0
        IsJobsInQue,                //1
        IsJobsInHdd,                //2
        IsJobsHistories             //3

    }

    internal enum JobManagerProcessingState
    {
        /// <summary>
        /// None is -1, which keeps it apart from Idle and the other non-negative states.
        /// </summary>
        None = -1,
        Idle = 0,
        Printing = 1,
        Holding = 2,
        HoldCanceling = 3,
        Canceling = 4,
        Deleting = 5,
        Moving = 6
    };

    /// <summary>
    /// ジョブ操作の結果コード
    /// </summary>
    internal enum JobManagerJobMethodReturnCode
    {
        /// <summary>
        /// These members take their values from the SDK's command return codes, so an SDK result
        /// can be cast straight to this enum.
        /// </summary>
        ConnectError = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR,
        JobOperationError = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_JOBBLOCK,
    }
}
