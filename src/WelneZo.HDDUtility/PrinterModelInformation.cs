/*
 * Per-model printer facts, exposed as properties. The abstract base supplies virtual defaults: job
 * status numbers 1–6, paper source codes, one roll, no move-to-first support, an empty
 * holding-warning map and a paper width unit of 1/360 inch. It leaves the ink and maintenance-box
 * name tables abstract. OperaPrinterModelInformation fills those tables in its constructor, and
 * NumOfSlots is derived from the ink table's count.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace WelneZo.HDDUtility
{
    abstract class AbstractPrinterModelInformation
    {
        protected string _modelName;

        public AbstractPrinterModelInformation(string modelName)
        {
            _modelName = modelName;
        }


        /// <summary>
        /// Defaults numbered 1–6 in workflow order; a subclass overrides a property only where its
        /// model reports a different number.
        /// </summary>
        public virtual int JobStatusCodeWaiting { get { return 1; } }
        public virtual int JobStatusCodePrinting { get { return 2; } }
        public virtual int JobStatusCodeHolding { get { return 3; } }
        public virtual int JobStatusCodeCompleted { get { return 4; } }
        public virtual int JobStatusCodeCanceled { get { return 5; } }
        public virtual int JobStatusCodeAborted { get { return 6; } }

        /// <summary>
        /// Codes do not follow name order: cut is 2, roll 3, second roll 4, automatic roll 5 and
        /// second cut 6.
        /// </summary>
        public virtual UInt16 PaperSrcRoll { get { return 3; } }
        public virtual UInt16 PaperSrcCut { get { return 2; } }
        public virtual UInt16 PaperSrcRoll_2 { get { return 4; } }
        public virtual UInt16 PaperSrcRollAuto { get { return 5; } }
        public virtual UInt16 PaperSrcCut_2 { get { return 6; } }

        // ロール数
        public virtual UInt16 NumOfRolls { get { return 1; } }
        // 先頭移動(優先印刷)に対応しているか
        public virtual bool IsSupportingMoveToFirst { get { return false; } }
        // インクスロット数
        public virtual UInt16 NumOfSlots { get { return (UInt16)InkNamesDictionary.Count; } }
        // 保留原因のビット位置と警告情報の対応
        public virtual Dictionary<int, DefineConstants.JobWarningInfoForHoldingJob> JobWarningInfoForHoldingJobDictionary
        {
            // A new empty dictionary is built on every read, so a caller may change the result
            // without affecting later reads.
            get { return new Dictionary<int, DefineConstants.JobWarningInfoForHoldingJob>(); }
        }
        // ステータス応答の用紙幅の単位(1/n inch)
        public virtual uint PaperWidthUnitForStatusReply { get { return 360; } }

        // インク情報
        public abstract Dictionary<int, string> InkNamesDictionary { get; }
        // メンテナンスボックス情報
        public abstract Dictionary<int, string> MenteBoxNamesDictionary { get; }
    }




    class OperaPrinterModelInformation : AbstractPrinterModelInformation
    {
        /// <summary>
        /// The table is built once per instance and returned as the same object on every read, so a
        /// caller's changes to it persist.
        /// </summary>
        private Dictionary<int, string> _inkNamesDictionary = new Dictionary<int, string>();
        public override Dictionary<int, string> InkNamesDictionary { get { return _inkNamesDictionary; } }

        private Dictionary<int, string> _menteBoxNamesDictionary = new Dictionary<int, string>();
        public override Dictionary<int, string> MenteBoxNamesDictionary { get { return _menteBoxNamesDictionary; } }

        public OperaPrinterModelInformation(string modelName)
            : base(modelName)
        {
            // Keys start at 1, so the five inks occupy keys 1–5 and NumOfSlots returns 5 for this
            // class. Resource strings are read when the object is constructed.
            _inkNamesDictionary.Add(1, Properties.Resources.InkName_C);
            _inkNamesDictionary.Add(2, Properties.Resources.InkName_Y);
            _inkNamesDictionary.Add(3, Properties.Resources.InkName_M);
            _inkNamesDictionary.Add(4, Properties.Resources.InkName_MK);
            _inkNamesDictionary.Add(5, Properties.Resources.InkName_PK);

            // Only an exact match with the first model name gets a single box, key 2, named by
            // MentenanceBoxName_0. Every other name, including the other Opera names the factory
            // passes here, gets two boxes keyed 1 and 2.
            if (_modelName == DefineConstants.PRINTERMODEL_OPERA24)
            {
                _menteBoxNamesDictionary.Add(2, Properties.Resources.MentenanceBoxName_0);
            }
            else
            {
                _menteBoxNamesDictionary.Add(1, Properties.Resources.MentenanceBoxName_1);
                _menteBoxNamesDictionary.Add(2, Properties.Resources.MentenanceBoxName_2);
            }
        }
    }
}
