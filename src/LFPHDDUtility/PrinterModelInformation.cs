using System;
using System.Collections.Generic;
using System.Resources;

namespace WelneZo.Cymbal
{
    abstract class AbstractPrinterModelInformation
    {
        protected string _modelName;

        public AbstractPrinterModelInformation(string modelName)
        {
            _modelName = modelName;
        }


        public virtual int JobStatusCodeWaiting { get { return 1; } }
        public virtual int JobStatusCodePrinting { get { return 2; } }
        public virtual int JobStatusCodeHolding { get { return 3; } }
        public virtual int JobStatusCodeCompleted { get { return 4; } }
        public virtual int JobStatusCodeCanceled { get { return 5; } }
        public virtual int JobStatusCodeAborted { get { return 6; } }

        public virtual UInt16 PaperSrcRoll { get { return 3; } }
        public virtual UInt16 PaperSrcCut { get { return 2; } }

        // インク情報
        public abstract Dictionary<int, string> InkNamesDictionary { get; }
        // メンテナンスボックス情報
        public abstract Dictionary<int, string> MenteBoxNamesDictionary { get; }
    }




    class OperaPrinterModelInformation : AbstractPrinterModelInformation
    {
        private Dictionary<int, string> _inkNamesDictionary = new Dictionary<int, string>();
        public override Dictionary<int, string> InkNamesDictionary { get { return _inkNamesDictionary; } }

        private Dictionary<int, string> _menteBoxNamesDictionary = new Dictionary<int, string>();
        public override Dictionary<int, string> MenteBoxNamesDictionary { get { return _menteBoxNamesDictionary; } }

        public OperaPrinterModelInformation(string modelName)
            : base(modelName)
        {
            _inkNamesDictionary.Add(1, Properties.Resources.InkName_C);
            _inkNamesDictionary.Add(2, Properties.Resources.InkName_Y);
            _inkNamesDictionary.Add(3, Properties.Resources.InkName_M);
            _inkNamesDictionary.Add(4, Properties.Resources.InkName_MK);
            _inkNamesDictionary.Add(5, Properties.Resources.InkName_PK);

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
