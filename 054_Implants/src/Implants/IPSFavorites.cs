/*
 * Serves the same queries as the unfiltered state, but restricted to one user's favorites. Every
 * method first rejects a null or empty username with an ArgumentException, so no request reaches
 * the data layer without a user. It then passes the username, together with any productline ID,
 * diameters or name, to the matching favorites query. It returns the DataSet written to the out
 * parameter. The class holds no fields; ImplantsProvider creates it in SetState(eFavorites), which
 * its constructor selects by default after reading the current Windows user.
 */
using System;
using System.Data;

namespace Implants
{
    class IPSFavorites : IImplantsProviderState
    {
        #region IImplantsProviderState Members

        public DataSet GetManufacturers(ImplantDataLayer datalayer, string szUsername)
        {
            // Only null and "" are rejected. A username made only of spaces passes and reaches the
            // data layer as it is.
            if ((null == szUsername) || (szUsername.Length == 0))
            {
                throw new ArgumentException("Cannot get favorite manufacturers. Username is empty.");
            }

            DataSet result = null;
            // In these user-wide calls the out parameter comes before the username. The
            // productline-scoped calls further down take it last, after the ID and username.
            datalayer.GetFavoriteManufacturers(out result, szUsername);
            return result;
        }

        public DataSet GetProductlines(ImplantDataLayer datalayer, string szUsername)
        {
            if ((null == szUsername) || (szUsername.Length == 0))
            {
                throw new ArgumentException("Cannot get favorite productlines. Username is empty.");
            }

            DataSet result = null;
            datalayer.GetFavoriteProductlines(out result, szUsername);
            return result;
        }

        public DataSet GetModels(ImplantDataLayer datalayer, string szUsername)
        {
            if ((null == szUsername) || (szUsername.Length == 0))
            {
                throw new ArgumentException("Cannot get favorite models. Username is empty.");
            }

            DataSet result = null;
            datalayer.GetFavoriteModels(out result, szUsername);
            return result;
        }
        
        public DataSet GetDiameterCombinations(ImplantDataLayer datalayer, string szUsername, int iProductlineID)
        {
            if ((null == szUsername) || (szUsername.Length == 0))
            {
                throw new ArgumentException("Cannot get diameter combinations for favorite models of prodcutline. Username is empty.");
            }

            DataSet result = null;
            // Only the username is validated here; the productline ID is forwarded without any
            // range check.
            datalayer.GetDiameterCombinationFavorites(iProductlineID, szUsername, out result);
            return result;

        }

        public DataSet GetLengths(ImplantDataLayer datalayer, string szUsername, int iProductlineID)
        {
            if ((null == szUsername) || (szUsername.Length == 0))
            {
                throw new ArgumentException("Cannot get diameter combinations for favorite models of prodcutline. Username is empty.");
            }
            DataSet result = null;
            // This three-argument call and the five-argument one in GetLengthsForDiameters go to
            // two overloads of GetLengthsFavorites, told apart by the pair of diameters.
            datalayer.GetLengthsFavorites(iProductlineID, szUsername, out result);
            return result;
        }

        public DataSet GetLengthsForDiameters(ImplantDataLayer datalayer, string szUsername, int iProductlineID, double dApDiam, double dOclDiam)
        {
            if ((null == szUsername) || (szUsername.Length == 0))
            {
                throw new ArgumentException("Cannot get lengths for diameter combinations of favorite models of prodcutline. Username is empty.");
            }
            DataSet result = null;
            // Both diameter values are forwarded exactly as received, after the productline ID and
            // username and before the out parameter.
            datalayer.GetLengthsFavorites(iProductlineID, szUsername, dApDiam, dOclDiam, out result);
            return result;
        }

        public DataSet GetProdcutlinesForManufacturer(ImplantDataLayer datalayer, string szUsername, string szManufacturerName)
        {
            if ((null == szUsername) || (szUsername.Length == 0))
            {
                throw new ArgumentException("Cannot get favorite productlines for manufacturer. Username is empty.");
            }
            
            DataSet result = null;
            // The manufacturer name is passed on without validation. A null or empty name reaches
            // the data layer unchanged.
            datalayer.GetFavoriteProductlinesForManufacturer(out result, szUsername, szManufacturerName);
            return result;
        }

        public DataSet GetModelsForProductline(ImplantDataLayer datalayer, string szUsername, string szProductlineName)
        {
            if ((null == szUsername) || (szUsername.Length == 0))
            {
                throw new ArgumentException("Cannot get favorite models for productline. Username is empty.");
            }
            DataSet result = null;
            // Same pattern as the manufacturer variant: the out parameter comes first, then the
            // username, then the productline name.
            datalayer.GetFavoriteModelsForProductline(out result, szUsername, szProductlineName);
            return result;
        }

        #endregion
    }
}
