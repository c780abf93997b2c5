/*
 * Declares the queries that supply implant catalogue data as DataSets. Each takes a data layer and
 * a user name. Filters narrow from manufacturer to product line to model, and a product line ID
 * selects diameter combinations and lengths.
 */
using System;
using System.Data;

namespace Implants
{
    /// <summary>
    /// Provides the DataSet for the Implants.
    /// </summary>
    internal interface IImplantsProviderState
    {
        DataSet GetManufacturers(ImplantDataLayer datalayer, string szUsername);

        DataSet GetProductlines(ImplantDataLayer datalayer, string szUsername);

        DataSet GetModels(ImplantDataLayer datalayer, string szUsername);

        DataSet GetProdcutlinesForManufacturer(ImplantDataLayer datalayer, string szUsername, string szManufacturerName);

        DataSet GetModelsForProductline(ImplantDataLayer datalayer, string szUsername, string szProdcutlineName);

        DataSet GetDiameterCombinations(ImplantDataLayer datalayer, string szUsername, int iProductlineID);

        DataSet GetLengths(ImplantDataLayer datalayer, string szUsername, int iProductlineID);

        /// <summary>
        /// Takes a product line ID and one value for each of the two diameters.
        /// </summary>
        DataSet GetLengthsForDiameters(ImplantDataLayer datalayer, string szUsername, int iProductlineID, Double dApDiam, Double dOclDiam);
    }
}
