/*
 * Serves catalogue queries with no per-user filtering. Each method calls the matching unfiltered
 * query on the ImplantDataLayer it is given, passing any productline ID, diameters or name
 * straight through. It returns the DataSet that query writes to its out parameter, unchanged. The
 * username argument is there to satisfy IImplantsProviderState but is never read. The class keeps
 * no fields, so one instance can serve any number of calls. ImplantsProvider installs it through
 * SetState(eAll).
 */
using System.Data;

namespace Implants
{
    class IPSAll : IImplantsProviderState
    {
        #region IImplantsProviderState Members

        public DataSet GetManufacturers(ImplantDataLayer datalayer, string szUsername)
        {
            // Starts as null, so the method returns whatever the data layer assigns, including
            // null, without putting an empty DataSet in its place.
            DataSet result = null;
            datalayer.GetAllManufacturers(out result);

            return result;
        } 

        public DataSet GetProductlines(ImplantDataLayer datalayer, string szUsername)
        {
            DataSet result = null;
             datalayer.GetAllProductlines(out result);

             return result;
        }

        public DataSet GetModels(ImplantDataLayer datalayer, string szUsername)
        {
            DataSet result = null;
            datalayer.GetAllModels(out result);
            return result;
        }

     
        public DataSet GetDiameterCombinations(ImplantDataLayer datalayer, string szUsername, int iProductlineID)
        {
            DataSet result = null;
            // The productline ID goes through as given. ImplantsProvider's parameterless overloads
            // reject a negative ID before calling, but its int overloads do not.
            datalayer.GetDiameterCombinations(iProductlineID, out result);
            return result;
        }

        public DataSet GetLengths(ImplantDataLayer datalayer, string szUsername, int iProductlineID)
        {
            DataSet result = null;
            datalayer.GetLengthsForProductline(iProductlineID, out result);
            return result;
        }

        public DataSet GetLengthsForDiameters(ImplantDataLayer datalayer, string szUsername, int iProductlineID, double dApDiam, double dOclDiam)
        {
            DataSet result = null;
            datalayer.GetLengths(iProductlineID, dApDiam, dOclDiam, out result);
            return result;
        }

        public DataSet GetProdcutlinesForManufacturer(ImplantDataLayer datalayer, string szUsername, string szManufacturerName)
        {
            DataSet result = null;
            datalayer.GetProductlinesForManufacturer(szManufacturerName, out result);
            return result;
        }

        public DataSet GetModelsForProductline(ImplantDataLayer datalayer, string szUsername, string szProductlineName)
        {
            DataSet result = null;
            datalayer.GetAllModelsForProductline(szProductlineName, out result);
            return result;
        }

        #endregion
    }
}
