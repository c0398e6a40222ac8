using System;

namespace WelneZo.Cymbal
{
    static class PrinterModelInformationFactory
    {
        public static AbstractPrinterModelInformation CreatePrinterModelInformation(string modelName)
        {
            AbstractPrinterModelInformation result = null;

            try
            {
                if (DefineConstants.PRINTERMODEL_OPERA24 == modelName
                  || DefineConstants.PRINTERMODEL_OPERA36 == modelName
                  || DefineConstants.PRINTERMODEL_OPERA44 == modelName)
                {
                    result = new OperaPrinterModelInformation(modelName);
                }
            }
            catch (ArgumentException)
            {
                result = null;
            }

            return result;
        }
    }
}
