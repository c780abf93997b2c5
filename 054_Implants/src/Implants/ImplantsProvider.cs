/*
 * Turns implant catalogue, abutment, sleeve and reference-body queries into XML strings or string
 * lists. An ImplantDataLayer built in the constructor does the database work. Catalogue queries go
 * through a swappable IImplantsProviderState that chooses favorites-only or unfiltered results;
 * each result's DataSet and first table are renamed so WriteXml yields a root named after the
 * collection with one element per row. Abutment and sleeve methods skip the state and call the
 * data layer directly, taking "manufacturer - productline" strings that SplitManufacturerString
 * breaks apart. The username, state and current productline ID are shared by all calls and may
 * change between them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;
using System.Security.Principal;
using System.IO;
using System.Globalization;

namespace Implants
{
    public class ImplantsProvider
  {
      #region members

      /// <summary>
      /// The strategy the catalogue queries consult. SetState replaces it as a whole; it is never
      /// null after construction, because SetState either assigns a state or throws.
      /// </summary>
      IImplantsProviderState m_state;
      /// <summary>
      /// The user name passed to the state and to the favorite setters. It is filled from the
      /// Windows identity when UseCurrentUser is set to true; otherwise it holds whatever Username
      /// last received, possibly null.
      /// </summary>
      string m_szUsername;
      ImplantDataLayer m_dataLayer;
      /// <summary>
      /// The Username setter clears this flag, so assigning a name by hand always turns automatic
      /// detection off.
      /// </summary>
      private bool m_bUseCurrentUser;
      /// <summary>
      /// if enabled, the ImplantsProvider will try to determine the current windows user.
      /// </summary>
      public bool UseCurrentUser
      {
          get { return m_bUseCurrentUser; }
          set 
          {
              m_bUseCurrentUser = value;
              if (m_bUseCurrentUser)
              {
                  WindowsIdentity user = WindowsIdentity.GetCurrent();
                  m_szUsername = user.Name;
              }
              else
              {
                  // Goes through the Username setter, which nulls the name and leaves the flag
                  // false. After this, queries in the favorites state throw ArgumentException
                  // until a name is assigned.
                  Username = null;
              }
          }
      }

      /// <summary>
      /// if you want to provide an individual windows-username, assign it to this property
      /// </summary>
      public string Username
      {
          get { return m_szUsername; }
          set 
          { 
              m_szUsername = value;
              m_bUseCurrentUser = false;
          }
      }

      /// <summary>
      /// -1 means "not set". The parameterless productline overloads throw ImplantsException for
      /// any negative value but accept 0.
      /// </summary>
      int m_iCurrentProductlineID=-1;
      public int CurrentProductlineID
      {
          get { return m_iCurrentProductlineID; }
          set { m_iCurrentProductlineID = value; }
      }

      #endregion //members

      #region construction / destruction

      /// <summary>
      /// Order matters here. The data layer must exist before any query runs, and selecting the
      /// favorites state together with the current Windows user lets the first query return that
      /// user's favorites with no further setup.
      /// </summary>
      public ImplantsProvider(string szDatabaseType, string szConnectionstring)
      {
          m_dataLayer = new ImplantDataLayer(szDatabaseType, szConnectionstring);
          
          SetState(EImplantsProviderStates.eFavorites); //state -> favorites
          
          this.UseCurrentUser = true;
          
          return;
      }

      #endregion //construction / destruction

      #region methods

      public void SetState(EImplantsProviderStates iState)
      {
          // Each call builds a fresh state object. Both state types keep no fields, so switching
          // back and forth loses nothing.
          EImplantsProviderStates iUseState = iState;

          switch (iUseState)
          {
              case EImplantsProviderStates.eAll:
                  m_state = new IPSAll();
                  break;
              case EImplantsProviderStates.eFavorites:
                  m_state = new IPSFavorites();
                  break;
              // Any value outside the two members lands here. That includes
              // default(EImplantsProviderStates), which is 0 because the enum starts at 1.
              default:
                  throw new ArgumentException("unknown state");
          }
      }

      public void CloseConnection()
      {
          m_dataLayer.CloseConnection();
      }

      public string GetAllManufacturers()
      {
          // In the favorites state this throws ArgumentException when no username is set.
          DataSet ds = m_state.GetManufacturers(m_dataLayer, m_szUsername);
          // WriteXml uses DataSetName as the root element and TableName for each row's element, so
          // the output reads <Manufacturers><Manufacturer>...</Manufacturer>...</Manufacturers>.
          ds.DataSetName = "Manufacturers";
          // Only the first table is renamed, so the state must return a DataSet holding at least
          // one table.
          DataTable tab = ds.Tables[0];
          tab.TableName = "Manufacturer";

          StringWriter stringwriter = new StringWriter();
          ds.WriteXml(stringwriter);
          string szReturn = stringwriter.ToString();

          return szReturn;

      }

      public string GetAllProductlines()
      {
          DataSet ds = m_state.GetProductlines(m_dataLayer, m_szUsername);
          ds.DataSetName = "Productlines";
          DataTable tab = ds.Tables[0];
          tab.TableName = "Productline";

          StringWriter stringwriter = new StringWriter();
          ds.WriteXml(stringwriter);
          string szReturn = stringwriter.ToString();

          return szReturn;
      }

      public string GetAllModels()
      {
          DataSet ds = m_state.GetModels(m_dataLayer, m_szUsername);
          ds.DataSetName = "Models";
          DataTable tab = ds.Tables[0];
          tab.TableName = "Model";

          StringWriter stringwriter = new StringWriter();
          ds.WriteXml(stringwriter);
          string szReturn = stringwriter.ToString();

          return szReturn;
      }
      
      public string GetModel(int iModelID)
      {
          DataSet result = null;
          // Bypasses the state, so a model is fetched by ID whether or not it is a favorite. The
          // output uses the same Models/Model element names as GetAllModels.
          m_dataLayer.GetModel(iModelID, out result);
          result.DataSetName = "Models";
          DataTable tab = result.Tables[0];
          tab.TableName = "Model";

          StringWriter stringwriter = new StringWriter();
          result.WriteXml(stringwriter);
          string szReturn = stringwriter.ToString();
          
          return szReturn;
      }

      public string GetDiameterCombinationsForProductline()
      {
          // Guards against the -1 default. The int overload has no such check and forwards any ID
          // to the state.
          if (m_iCurrentProductlineID < 0)
          {
              throw new ImplantsException("Current productline is not set. Either set property CurrentProductline or use method with parameter");
          }
          return GetDiameterCombinationsForProductline(m_iCurrentProductlineID);
      }
      
      public string GetDiameterCombinationsForProductline(int iProductlineID)
      {
          DataSet result = m_state.GetDiameterCombinations(m_dataLayer, m_szUsername, iProductlineID);
          // Unlike the other catalogue methods, this one accepts a null DataSet from the state and
          // returns null instead of an XML string.
          if (result != null)
          {
              result.DataSetName = "DiameterCombinations";
              DataTable tab = result.Tables[0];
              tab.TableName = "DiameterCombinations";

              StringWriter stringwriter = new StringWriter();
              result.WriteXml(stringwriter);
              string szReturn = stringwriter.ToString();

              return szReturn;
          }
          return null;
      }

      public string GetLengthsForProductline()
      {
          if (m_iCurrentProductlineID < 0)
          {
              throw new ImplantsException("Current productline is not set. Either set property CurrentProductline or use method with parameter");
          }
          return GetLengthsForProductline(m_iCurrentProductlineID);
      }

      public string GetLengthsForProductline(int iProductlineID)
      {
          DataSet result = m_state.GetLengths(m_dataLayer, m_szUsername, iProductlineID);
          // Both lengths methods use the Lengths/Length element names, so callers can parse either
          // result the same way.
          result.DataSetName = "Lengths";
          DataTable tab = result.Tables[0];
          tab.TableName = "Length";

          StringWriter stringwriter = new StringWriter();
          result.WriteXml(stringwriter);
          string szReturn = stringwriter.ToString();

          return szReturn;
      }

      public string GetLengthsForDiametersInProductline(double dApDiam, double dOclDiam)
      {
          if (m_iCurrentProductlineID < 0)
          {
              throw new ImplantsException("Current productline is not set. Either set property CurrentProductline or use method with parameter");
          }

          return GetLengthsForDiametersInProductline(m_iCurrentProductlineID, dApDiam, dOclDiam);
      }

      public string GetLengthsForDiametersInProductline(int iProductlineID, double dApDiam, double dOclDiam)
      {
          // Same state dispatch as GetLengthsForProductline. Both diameter values are forwarded
          // unchanged, with no validation here.
          DataSet result = m_state.GetLengthsForDiameters(m_dataLayer, m_szUsername, iProductlineID, dApDiam, dOclDiam);
          result.DataSetName = "Lengths";
          DataTable tab = result.Tables[0];
          tab.TableName = "Length";

          StringWriter stringwriter = new StringWriter();
          result.WriteXml(stringwriter);
          string szReturn = stringwriter.ToString();

          return szReturn;
      }

      public void SetFavoriteManufacturer(int iManufacturerID, bool bIsFavorite)
      {
          // Uses the provider's current username. If it is null or empty, the overload below
          // throws ArgumentException.
          SetFavoriteManufacturer(iManufacturerID, bIsFavorite, m_szUsername);
      }

 
      public void SetFavoriteManufacturer(int iManufacturerID, bool bIsFavorite, string szUsername)
      {
          if ((null == szUsername) || (szUsername.Length == 0))
          {
              throw new ArgumentException("username is empty: ");
          }
          
          // true adds the favorite and false revokes it. Nothing here checks whether the
          // manufacturer already has that status.
          if (bIsFavorite)
          {
              m_dataLayer.SetManufacturerAsFavorite(iManufacturerID, szUsername);
          }
          else
          {
              m_dataLayer.RevokeFavoriteManufacturer(iManufacturerID, szUsername);
          }
      }

      public void SetFavoriteProductline(int iProductlineID, bool bIsFavorite, int iOrderNo)
      {
          SetFavoriteProductline(iProductlineID, bIsFavorite, m_szUsername, iOrderNo);
      }


      public void SetFavoriteProductline(int iProductlineID, bool bIsFavorite, string szUsername, int iOrderNo)
      {
          if ((null == szUsername) || (szUsername.Length == 0))
          {
              throw new ArgumentException("username is empty: ");
          }

          // iOrderNo only matters when marking a favorite; a revoke ignores it.
          if (bIsFavorite)
          {
              m_dataLayer.SetProductlineAsFavorite(iProductlineID, szUsername, iOrderNo);
          }
          else
          {
              m_dataLayer.RevokeFavoriteProductline(iProductlineID, szUsername);
          }
      }

      public string GetProductlinesForManufacturer(string szManufacturerName)
      {
          // Goes through the state like the other catalogue queries. In the favorites state the
          // username must be set, or ArgumentException is thrown.
          DataSet result = m_state.GetProdcutlinesForManufacturer(m_dataLayer, m_szUsername, szManufacturerName);
          result.DataSetName = "Productlines";
          DataTable tab = result.Tables[0];
          tab.TableName = "Productline";

          StringWriter stringwriter = new StringWriter();
          result.WriteXml(stringwriter);
          string szReturn = stringwriter.ToString();

          return szReturn;
      }

      /// <summary>
      /// Gets a list of abutment productlines.
      /// </summary>
      /// <param name="implantModelId"></param>
      /// <returns></returns>
      public IList<string> GetAbutmentProductLines(int implantModelId)
      {
          DataSet ds = null;
          this.m_dataLayer.GetAbutmentProductLines(implantModelId, out ds);


          // Joins columns 0 and 1 of each row with " - ". A row ("Acme", "Line A") becomes "Acme -
          // Line A", the form that GetAbutmentAngulationList and GetAbutmentModels split apart
          // again.
          IList<string> manufacturerPLines = GetJoinedRows(ds, 0, new int[] { 0, 1 }, " - ");
          return manufacturerPLines;
      }

      /// <summary>
      /// Extracts the specified columns to a list
      /// with one value - composed of the column values and delimited
      /// by the specifyed separator-string - for each row - on all rows.
      /// </summary>
      /// <param name="ds"></param>
      /// <param name="tableIndex">The index of the table which holds the row data.</param>
      /// <param name="colIndexes">Ordered collection of columns which will be joined. 
      /// The collection must be sorted, but each column may ocurr only once.</param>
      /// <param name="separator"></param>
      /// <returns></returns>
      protected IList<string> GetJoinedRows(DataSet ds, int tableIndex, int[] colIndexes, string separator)
      {
          // The table index and every column index are checked before any row is read. A bad index
          // fails with ArgumentOutOfRangeException before any list is built.
          if(ds.Tables.Count <= tableIndex)
          {
              throw new ArgumentOutOfRangeException(
                  string.Format("The specified table-index '{0}' is out of range.", tableIndex));
          }
          DataTable table = ds.Tables[tableIndex];

          int numCols = table.Columns.Count;
          int tmp;
          for (tmp = 0; tmp < colIndexes.Length; tmp++)
          {
              int colIndex = colIndexes[tmp];
              if (numCols <= colIndex)
              {
                  throw new ArgumentOutOfRangeException(
                      string.Format("The specified column '{0}' is out of range in the specified table {1}", colIndex, tableIndex));
              }
          }


          IList<string> list = new List<string>();
          StringBuilder rowData = new StringBuilder();
          foreach(DataRow row in table.Rows)
          {
              // The builder is reused across rows and emptied here, so each list entry holds only
              // its own row's values.
              rowData.Remove(0, rowData.Length);
              tmp = 0;
              {
                  // The first value is appended without a separator, so colIndexes needs at least
                  // one entry. With {0, 1} and " - ", a row ("A", "B") first gives "A", then the
                  // loop adds " - B", giving "A - B".
                  int column = colIndexes[tmp++];
                  // DBNull prints as an empty string, so a missing value still leaves its
                  // separator in place, for example "A - ".
                  rowData.Append(row[column].ToString());
              }
              while (tmp < colIndexes.Length)
              {
                  rowData.Append(separator);
                  int column = colIndexes[tmp++];
                  rowData.Append(row[column].ToString());
              }
              // Adds one entry per row, in table order; an empty table gives an empty list.
              list.Add(rowData.ToString());
          }
          return list;
      }

      protected string[] SplitManufacturerString(string abutmentProductLine)
      {
          // Splits at the first " - " separator, or at the first hyphen when there is none; the
          // productline part keeps any further hyphens.
          if (string.IsNullOrEmpty(abutmentProductLine) || !abutmentProductLine.Contains("-"))
          {
              throw new ArgumentException("Invalid/mis-formatted abutment productline");
          }
          // For "Acme - Line A" this gives sepPos 4 and, after trimming, ["Acme", "Line A"].
          int sepPos = abutmentProductLine.IndexOf(" - ", StringComparison.Ordinal);
          int sepLen = 3;
          if (sepPos < 0)
          {
              sepPos = abutmentProductLine.IndexOf('-');
              sepLen = 1;
          }
          string[] result = new string[2];
          result[0] = abutmentProductLine.Substring(0, sepPos).Trim();
          result[1] = abutmentProductLine.Substring(sepPos + sepLen).Trim();
          return result;
      }

      public bool IsAnyCompatibleAbutmentAvailable(int implantModelId)
      {
          // Any count above zero counts as available.
          int count = GetAbutmentModelsCount(implantModelId);
          return count > 0;
      }

      public int GetAbutmentModelsCount(int implantModelId)
      {
          return this.m_dataLayer.GetAbutmentModelsCount(implantModelId);
      }

      public string GetCompatibleAbutmentModels(int implantModelId, int abutmentModelId)
      {
          string xml = "";
          DataSet ds;
          // XML is produced only when the data layer reports rows. Otherwise the method returns an
          // empty string, not an empty <AbutmentModels/> element.
          int count = m_dataLayer.GetCompatibleAbutmentModels(implantModelId, abutmentModelId, out ds);
          if (count > 0)
          {
              xml = DatasetTableToAbutmentModelsXml(ref ds);
          }
          return xml;
      }

      /// <summary>
      /// Gets the available angulations for an implant and a abutment productline.
      /// </summary>
      /// <param name="implantModelId"></param>
      /// <param name="abutmentProductLine">The abutment manufacturer + ' - ' + productline</param>
      /// <returns></returns>
      public IList<double> GetAbutmentAngulationList(int implantModelId, string abutmentProductLine)
      {
          // Throws ArgumentException before any database call when the string contains no hyphen.
          string[] manufacturerPLine = SplitManufacturerString(abutmentProductLine);
          string abutmentManufacturer = manufacturerPLine[0].Trim();
          string abutmentPLine = manufacturerPLine[1].Trim();
          DataSet ds = null;
          this.m_dataLayer.GetAbutmentAngulationList(implantModelId, abutmentManufacturer, abutmentPLine, out ds);

          IList<double> angulations = new List<double>();
          // A null DataSet, or one without tables, yields an empty list rather than an exception.
          if (ds != null && ds.Tables.Count > 0)
          {
              double angle;
              DataTable angulationTable = ds.Tables[0];
              foreach (DataRow row in angulationTable.Rows)
              {
                  // Parsing with the current culture matches ToString, which also formats a double
                  // with the current culture. A value such as 22.5 therefore survives the round
                  // trip even where the decimal separator is a comma.
                  angle = double.Parse(row[0].ToString(),
                      CultureInfo.CurrentCulture);
                  angulations.Add(angle);
              }
          }

          return angulations;
      }


      /// <summary>
      /// Gets the abutment models for a given angulation in XML format.
      /// </summary>
      /// <param name="implantModelId"></param>
      /// <param name="abutmentProductLine">The abutment manufacturer + ' - ' + productline</param>
      /// <param name="angle"></param>
      /// <returns></returns>
      public string GetAbutmentModels(int implantModelId, string abutmentProductLine, double angle)
      {
          DataSet ds = null;
          string[] manufacturerPLine = SplitManufacturerString(abutmentProductLine);
          string abutmentManufacturer = manufacturerPLine[0].Trim();
          string abutmentPLine = manufacturerPLine[1].Trim();
          this.m_dataLayer.GetAbutmentModels(implantModelId,abutmentManufacturer,abutmentPLine,angle, out ds);

          // Unlike GetCompatibleAbutmentModels, this always converts, so a null DataSet comes back
          // as <AbutmentModels/>.
          string xml = DatasetTableToAbutmentModelsXml(ref ds);
          return xml;
      }

      private string DatasetTableToAbutmentModelsXml(ref DataSet ds)
      {
          return DatasetTableToXml(ref ds, "AbutmentModels", 0, "AbutmentModel");
      }

      internal string DatasetTableToXml(ref DataSet ds, string dsName, int tableIndex, string tableName)
      {
          // A null DataSet becomes an empty root element such as "<SleeveModels/>", so callers
          // still receive XML they can parse.
          if (ds == null)
          {
              return string.Format("<{0}/>", dsName);
          }
          // Renames the caller's DataSet in place and leaves its rows intact. Callers such as
          // GetAllSleeveModelsForSleeveSystem can therefore still read ds.Tables[0] after
          // conversion.
          ds.DataSetName = dsName;

          DataTable table = ds.Tables[0];
          table.TableName = tableName;

          StringWriter stringwriter = new StringWriter();

          ds.WriteXml(stringwriter);
          string xml = stringwriter.ToString();
          stringwriter.Close();
          stringwriter.Dispose();

          return xml;
      }

      public string GetModelsForProdcutline(string szProductlineName)
      {
          DataSet result = m_state.GetModelsForProductline(m_dataLayer, m_szUsername, szProductlineName);
          result.DataSetName = "Models";
          DataTable tab = result.Tables[0];
          tab.TableName = "Model";

          StringWriter stringwriter = new StringWriter();
          result.WriteXml(stringwriter);
          string szReturn = stringwriter.ToString();

          return szReturn;
      }

      public string GetProductline(string szManuPLine)
      {
          DataSet result = null;
          // The string overload looks the productline up by the given string and the int overload
          // by ID. Both emit a Productline root with Productline row elements, and both bypass the
          // state.
          m_dataLayer.GetProductline(szManuPLine, out result);
          result.DataSetName = "Productline";
          DataTable tab = result.Tables[0];
          tab.TableName = "Productline";

          StringWriter stringwriter = new StringWriter();
          result.WriteXml(stringwriter);
          string szReturn = stringwriter.ToString();

          return szReturn;
      }

      public string GetProductline(int iID)
      {
          DataSet result = null;
          m_dataLayer.GetProductline(iID, out result);
          result.DataSetName = "Productline";
          DataTable tab = result.Tables[0];
          tab.TableName = "Productline";

          StringWriter stringwriter = new StringWriter();
          result.WriteXml(stringwriter);
          string szReturn = stringwriter.ToString();

          return szReturn;
      }


      #region hal etblock


      /// <summary>
      /// Gets the manufacturer and productline compiled (via delimeter) by implantId.
      /// </summary>
      /// <param name="implantID"></param>
      /// <returns></returns>
      public IList<string> GetAllowedSleeveSystems(int implantID)
      {
          DataSet ds = null;
          this.m_dataLayer.GetAllowedSleeveSystems(out ds, implantID);
          // Each entry is the text of the first column of one result row, in row order.
          return GetStringListFromDataSet(ds);
      }

      private IList<string> GetStringListFromDataSet(DataSet ds)
      {
          IList<string> dsList = new List<string>();
          // Reads only column 0 of the first table, converting each value with ToString. The
          // DataSet must be non-null and hold at least one table.
          DataTable table = ds.Tables[0];
          foreach (DataRow row in table.Rows)
          {
              dsList.Add(row[0].ToString());
          }
          return dsList;
      }

      public IList<string> GetAllImplantSleeveSystems()
      {
          DataSet ds = null;
          m_dataLayer.GetAllImplantSleeveSystems(out ds);
          return GetStringListFromDataSet(ds);
      }

      public IList<string> GetAllSomeImplantSleeveSystems()
      {
          DataSet ds = null;
          m_dataLayer.GetAllSomeImplantSleeveSystems(out ds);
          return GetStringListFromDataSet(ds);
      }

      /// <summary>
      /// Gets the allowed, compatible sleeve models for a given implant ID only.
      /// </summary>
      /// <param name="manufacturer"></param>
      /// <param name="sleeveSystem"></param>
      /// <param name="implantID"></param>
      /// <param name="positionsXml"></param>
      /// <returns></returns>
      private string GetAllowedSleeveModelsOnly(string manufacturer, string sleeveSystem, int implantID, out string positionsXml)
      {
          DataSet ds = null;
          int count = m_dataLayer.GetSleeveModels(manufacturer, sleeveSystem, implantID, out ds);
              string sleeveModelsXml = DatasetTableToXml(ref ds, "SleeveModels", 0, "SleeveModel");

              positionsXml = "";
              // IDs come from the ID column of the models just fetched. Each ID triggers its own
              // positions query for this implant, and only non-empty results are merged into
              // positionsXml, which starts as an empty string.
              int[] sleeveIds = ExtractSleeveModelIDs(ds.Tables[0]);
              foreach (int sleeveId in sleeveIds)
              {
                  ds = null;
                  count = this.m_dataLayer.GetAllowedSleevePositions(out ds, implantID, sleeveId);
                  if (count > 0)
                  {
                      string posXml = DatasetTableToXml(ref ds, "Positions", 0, "Position");
                      // Gives the positions gathered so far, the new positions, the node path and
                      // the root name to XmlUtils.JoinNodes, and keeps its result as the running
                      // total.
                      positionsXml = XmlUtils.JoinNodes(positionsXml, posXml,
                          "/Positions/Position", "Positions");
                  }
              }
              return sleeveModelsXml;
      }

      /// <summary>
      /// Gets the allowed, compatible sleeve models for a given implant ID
      /// together with the sleeve models for all implants
      /// </summary>
      /// <param name="manufacturerSleeveSystem"></param>
      /// <param name="implantID"></param>
      /// <param name="positionsXml"></param>
      /// <returns></returns>
      public string GetAllowedSleeveModels(string manufacturerSleeveSystem, int implantID, out string positionsXml)
      {
          // A zero or negative implant ID means no particular implant, so only the sleeve models
          // valid for all implants are returned.
          if (implantID <= 0)
          {
              return GetAllImplantSleeveModelsOnly(manufacturerSleeveSystem, out positionsXml);
          }

          DataSet ds = null;
          string[] manuSleeveSystem = SplitManufacturerString(manufacturerSleeveSystem);
          m_dataLayer.GetSleeveModels(
              manuSleeveSystem[0], manuSleeveSystem[1], implantID, out ds);

          // The implant-specific models and positions are passed as the first argument to the
          // JoinNodes calls below, and the all-implant results as the second. Both therefore end
          // up in one SleeveModels string and one Positions string.
          string sleeveModelsXml = GetAllowedSleeveModelsOnly(manuSleeveSystem[0], manuSleeveSystem[1], implantID, out positionsXml);

          string nextPositions = null;
          string nextSleeveModelsXml = GetAllImplantSleeveModelsOnly(manufacturerSleeveSystem,
              out nextPositions);
          sleeveModelsXml = XmlUtils.JoinNodes(sleeveModelsXml, nextSleeveModelsXml,
              "/SleeveModels/SleeveModel", "SleeveModels");

          positionsXml = XmlUtils.JoinNodes(positionsXml, nextPositions,
              "/Positions/Position", "Positions");

          return sleeveModelsXml;

      }

      protected int[] ExtractSleeveModelIDs(DataTable table)
      {
          int count = table.Rows.Count;
          // The array keeps row order, so ids[i] belongs to table.Rows[i]. Each row needs an ID
          // column whose text parses as an int.
          int[] ids = new int[count];
          for (int tmp = 0; tmp < table.Rows.Count; tmp++)
          {
              DataRow row = table.Rows[tmp];
              ids[tmp] = int.Parse(row["ID"].ToString());
          }
          return ids;
      }

      public string GetAllSleeveModelsForSleeveSystem(string manufacturerSleeveSystem, out string positionsXml)
      {
          DataSet ds = null;

          string[] manuSleeveSystem = SplitManufacturerString(manufacturerSleeveSystem);

          m_dataLayer.GetAllSleeveModels(manuSleeveSystem[0], manuSleeveSystem[1], out ds);

          string sleeveModelsXml = DatasetTableToXml(ref ds, "SleeveModels", 0, "SleeveModel");

          DataSet positionsDs = null;
          // The positions query receives only the productline part of the split string, while the
          // models query above takes both parts.
          m_dataLayer.GetAllSleevePositions(out positionsDs, manuSleeveSystem[1]);

          positionsXml = DatasetTableToXml(ref positionsDs, "Positions", 0, "Position");

          DataSet implantPositionsDs = null;
          DataTable table = ds.Tables[0];
          int[] sleeveIds = ExtractSleeveModelIDs(table);
          // Positions valid for all implants are looked up for exactly the model IDs just read.
          // They are then joined onto the sleeve-system positions.
          m_dataLayer.GetAllImplantSleevePositionsOnly(out implantPositionsDs, sleeveIds);

          positionsXml = XmlUtils.JoinNodes(positionsXml, DatasetTableToXml(ref implantPositionsDs, "Positions", 0, "Position"),
              "/Positions/Position", "Positions");

          return sleeveModelsXml;

      }

      /// <summary>
      /// Gets the sleeve models for all implants of a sleeve system
      /// </summary>
      /// <param name="manufacturerSleeveSystem"></param>
      /// <param name="positionsXml"></param>
      /// <returns></returns>
      public string GetAllImplantSleeveModelsOnly(string manufacturerSleeveSystem, out string positionsXml)
      {
          DataSet ds = null;
          string[] manuSleeveSystem = SplitManufacturerString(manufacturerSleeveSystem);
          m_dataLayer.GetAllImplantSleeveModelsOnly(manuSleeveSystem[0], manuSleeveSystem[1], out ds);

          string sleeveModelsXml = DatasetTableToXml(ref ds, "SleeveModels", 0, "SleeveModel");

          // ds still holds the models after conversion, so its first table supplies the IDs.
          // Clearing ds afterwards lets the positions query fill it anew.
          DataTable dt = ds.Tables[0];
          int[] sleeveIds = ExtractSleeveModelIDs(dt);
          ds = null;
          m_dataLayer.GetAllImplantSleevePositionsOnly(out ds, sleeveIds);

          positionsXml = DatasetTableToXml(ref ds, "Positions", 0, "Position");

          return sleeveModelsXml;
      }


      public bool IsSomeImplantSleevesAvailable(int implantID)
      {
          // Any count above zero means at least one compatible sleeve model exists for this
          // implant.
          int count = m_dataLayer.GetSleeveModelsCount(implantID);
          bool isAnyCompatibleAvailable = count > 0;
          return isAnyCompatibleAvailable;
      }

      public string GetAllowedSleevePositions(int implantID, int sleeveID)
      {
          DataSet ds = null;
          m_dataLayer.GetAllowedSleevePositions(out ds, implantID, sleeveID);
          // Returns "<Positions/>" when the data layer leaves the DataSet null.
          string xml = DatasetTableToXml(ref ds, "Positions", 0, "Position");
          return xml;
      }
      #region hal etblock reference bodies and marker positions

      
      public string GetAllReferenceBodies()
      {
          string xml = "";

          string xmlRefBodies = GetAllReferenceBodiesXML();
          string xmlMarkers = GetAllReferenceMarkersXML();
          // Bodies and markers are fetched as two separate documents. They are merged so that each
          // ReferenceBodyModel carries its own MarkerPositions list.
          xml = this.InjectMarkersToReferenceBodies(xmlRefBodies, xmlMarkers);

          return xml;
      }


      private string InjectMarkersToReferenceBodies(string xmlRefbodies, string xmlMarkers)
      {
          IDictionary<string, XmlNode> indexRefbodiesById = new Dictionary<string, XmlNode>();

          XmlDocument doc = new XmlDocument();
          // With a null resolver, LoadXml does not resolve external DTDs or entities.
          doc.XmlResolver = null;
          doc.LoadXml(xmlRefbodies);
          XmlNodeList nodeList = doc.SelectNodes("/ReferenceBodyModels/ReferenceBodyModel");
          XmlNode node;
          string id;
          for (int i = 0; i < nodeList.Count; i++)
          {
              node = nodeList.Item(i);
              id = node["ID"].InnerText;
              // Assigning through the indexer means a repeated ID keeps the last node seen instead
              // of throwing.
              indexRefbodiesById[id] = node;
          }

          XmlNode refBody;
          XmlNode impactedMarkerPositions;
          nodeList = XmlUtils.GetNodelist(xmlMarkers, "/MarkerPositions/MarkerPosition");
          for (int i = 0; i < nodeList.Count; i++)
          {
              node = nodeList.Item(i);
              id = node["RefBodyID"].InnerText;
              // Markers whose RefBodyID matches no body are dropped.
              if (indexRefbodiesById.ContainsKey(id))
              {
                  refBody = indexRefbodiesById[id];

                  impactedMarkerPositions = refBody["MarkerPositions"];
                  // The MarkerPositions container is created on a body's first matching marker, so
                  // bodies without markers get no such element.
                  if (impactedMarkerPositions == null)
                  {
                      impactedMarkerPositions = doc.CreateElement("MarkerPositions");
                      refBody.AppendChild(impactedMarkerPositions);
                  }

                  // The marker belongs to a different XmlDocument and must be imported before it
                  // can be appended here. The deep import copies its children too.
                  XmlNode nextNode = doc.ImportNode(node, true);
                  AdjustMarkerPositionComponent(doc, nextNode);
                  // RefBodyID is removed because nesting the marker under its body already records
                  // the link.
                  nextNode.RemoveChild((XmlElement)nextNode["RefBodyID"]);
                  impactedMarkerPositions.AppendChild(nextNode);

              }
          }

          return doc.OuterXml;
      }

      private void AdjustMarkerPositionComponent(XmlDocument doc, XmlNode markerNode)
      {
          string[] components = new string[]
          {"X", "Y", "Z"};

          // A marker without a Position element is left unchanged.
          XmlNode positionNode = markerNode["Position"];
          if (positionNode != null)
          {
              string positionData = positionNode.InnerText;
              // Clears the old text so the original string does not stay next to the new X, Y and
              // Z children.
              positionNode.InnerText = null;
              // Text such as "(1.5, 2, -3)" becomes "1.5", " 2", " -3", which turn into
              // <X>1.5</X><Y>2</Y><Z>-3</Z> after trimming. At least three comma-separated values
              // are needed; any beyond the third are dropped.
              string[] nextComponents = positionData.Replace("(", "").Replace(")", "").Trim().Split(',');
              for (int i = 0; i < components.Length; i++)
              {
                  string component = components[i];
                  XmlNode nextNode = doc.CreateElement(component);
                  nextNode.InnerText = nextComponents[i].Trim();
                  positionNode.AppendChild(nextNode);
              }
          }
      }
      
      private string GetAllReferenceBodiesXML()
      {
          string xml = "";
          DataSet ds;
          int count = m_dataLayer.GetAllReferenceBodies(out ds);
          // With no rows the method returns an empty string rather than an empty root element. The
          // markers method below behaves the same way.
          if (count > 0)
          {
              xml = DatasetTableToXml(ref ds, "ReferenceBodyModels", 0, "ReferenceBodyModel");
          }
          return xml;
      }


      private string GetAllReferenceMarkersXML()
      {
          string xml = "";
          DataSet ds;
          int count = m_dataLayer.GetAllReferenceMarkers(out ds);
          if (count > 0)
          {
              xml = DatasetTableToXml(ref ds, "MarkerPositions", 0, "MarkerPosition");
          }
          return xml;
      }

      #endregion //hal etblock reference bodies and marker positions


      public bool IsChairsideCompatible(string manufacturerSleeveSystem)
      {
          // Uses the same splitting as the other sleeve methods, so the string must contain a
          // hyphen or ArgumentException is thrown.
          string[] manuSleeveSystem = SplitManufacturerString(manufacturerSleeveSystem);
          bool isChairsideSleeveSystem = this.m_dataLayer.IsChairsideCompatible(manuSleeveSystem[0], manuSleeveSystem[1]);
          return isChairsideSleeveSystem;
      }

     #endregion //hal etblock

      public enum EImplantsProviderStates
      {
          /// <summary>
          /// The constructor selects this state. Because numbering starts at 1, the value 0 is not
          /// a member and SetState rejects it.
          /// </summary>
          eFavorites=1, 
          eAll=2
      }
      #endregion //methods
  }
}
