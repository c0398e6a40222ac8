/*
 * Maps a printer model name to its model-information object by exact string comparison against
 * three groups of model names, one group per concrete class. A name in no group, including null
 * since == against null is false, produces null, so callers must check the result. An
 * ArgumentException thrown while building the object also produces null; other exceptions
 * propagate to the caller.
 */
using System;

namespace WelneZo.HDDUtility
{
    static class PrinterModelInformationFactory
    {
        public static AbstractPrinterModelInformation CreatePrinterModelInformation(string modelName)
        {
            // Stays null when the name matches none of the three groups.
            AbstractPrinterModelInformation result = null;

            try
            {
                if (DefineConstants.PRINTERMODEL_OPERA24 == modelName
                  || DefineConstants.PRINTERMODEL_OPERA36 == modelName
                  || DefineConstants.PRINTERMODEL_OPERA44 == modelName
                  || DefineConstants.PRINTERMODEL_OPERA_AD24 == modelName
                  || DefineConstants.PRINTERMODEL_OPERA_AD36 == modelName
                  || DefineConstants.PRINTERMODEL_OPERA_AD44 == modelName
                  || DefineConstants.PRINTERMODEL_OPERA_MR36 == modelName
                  || DefineConstants.PRINTERMODEL_OPERA_MR44 == modelName
                  || DefineConstants.PRINTERMODEL_OPERA_AD24PS == modelName
                  || DefineConstants.PRINTERMODEL_OPERA_AD36PS == modelName
                  || DefineConstants.PRINTERMODEL_OPERA_AD44PS == modelName
                  || DefineConstants.PRINTERMODEL_OPERA_MR36PS == modelName
                  || DefineConstants.PRINTERMODEL_OPERA_MR44PS == modelName)
                {
                    // The model name is passed on, and the constructor uses it to decide how many
                    // maintenance boxes to register.
                    result = new OperaPrinterModelInformation(modelName);
                }
                else if (DefineConstants.PRINTERMODEL_LAFIN_24 == modelName
                  || DefineConstants.PRINTERMODEL_LAFIN_44 == modelName
                  || DefineConstants.PRINTERMODEL_LANDELL_24 == modelName
                  || DefineConstants.PRINTERMODEL_LANDELL_44 == modelName)
                {
                    result = new LandellPrinterModelInformation(modelName);
                }
                else if (DefineConstants.PRINTERMODEL_FUSION_44 == modelName
                  || DefineConstants.PRINTERMODEL_FUSION_64 == modelName
                  || DefineConstants.PRINTERMODEL_FUSION_44PS == modelName
                  || DefineConstants.PRINTERMODEL_FUSION_64PS == modelName)
                {
                    result = new FusionPrinterModelInformation(modelName);
                }
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is caught here; any other exception from a constructor
                // escapes the method.
                result = null;
            }

            // Either a fully constructed object or null; no partially built instance is ever
            // returned.
            return result;
        }
    }
}
