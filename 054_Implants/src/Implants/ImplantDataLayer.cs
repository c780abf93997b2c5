/*
 * Reads and writes an implant catalogue (manufacturers, product lines, models, sleeves, abutments,
 * reference bodies and markers) and per-user favourite product lines, using ADO.NET interfaces
 * that DBAccessFabric supplies for the configured database type. Each query is assembled as SQL
 * text: text values pass through EscapeSqlString and decimals are formatted in a fixed culture.
 * SelectQuery then fills a new DataSet and returns the row count. One connection field, m_dbCon,
 * is shared by all methods, and most operations open it through OpenConnection and close it when
 * they finish. A nested call that closes it therefore also ends the caller's connection, which is
 * why IsProductlineFavorite takes a flag to leave it open. The favourite writers first make sure
 * the user row exists, then insert, update or delete rows in RelationFavoriteProductline; the two
 * manufacturer-wide writers do this inside a transaction. Failures are rethrown as
 * ImplantsException with a short prefix.
 */
using System;
using System.Data;
using System.Globalization;

using norvaLin.HiPlan.Implants;
using norvalin.Utilities.DBAccess;
using norvaLin.Utilities.Logging;

namespace Implants
{
	/// <summary>
	/// Holds no open connection between public calls in the normal case; query methods open the
	/// shared connection themselves, so callers need not call OpenConnection first.
	/// </summary>
	public class ImplantDataLayer
	{
		/// <summary>
		/// Passed to every DBAccessFabric call, so the connection, command and adapter objects all
		/// belong to the same provider.
		/// </summary>
		string m_szDatabaseType;
		/// <summary>
		/// Kept as adjusted by the constructor and handed to m_dbCon only when OpenConnection first
		/// creates it.
		/// </summary>
		string m_szConnectionString;
		/// <summary>
		/// Null until the first OpenConnection, then reused for the life of the object; catch
		/// blocks elsewhere call Close on it directly.
		/// </summary>
		IDbConnection m_dbCon;

		/// <summary>
		/// May be null when the logger could not be created; GetProductlinesInternal checks for
		/// that before writing debug output.
		/// </summary>
		Logger m_Logger;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="szDatabaseType"></param>
		/// <param name="szConnectionString"></param>
		public ImplantDataLayer(string szDatabaseType, string szConnectionString)
		{
			// Only the OLE DB type and the Jet stand-in on PostgreSQL are accepted. Any other type
			// throws before a connection string is stored, so no object is ever built without one.
			if(DBAccessFabric.szTypeOleDb==szDatabaseType || DBAccessFabric.szTypeJetOnPostgreSql==szDatabaseType)
			{
				m_szDatabaseType = szDatabaseType;
				// The check is case-insensitive, so a caller's own setting is kept. For example,
				// "...;Data Source=a.mdb;" becomes "...;Data Source=a.mdb; OLE DB Services=-1;",
				// while a string that already contains "OLE DB SERVICES=" is left as is.
				if (!szConnectionString.ToLower().Contains("ole db services="))
				{
					szConnectionString += " OLE DB Services=-1;";
				}

				m_szConnectionString = szConnectionString;
			}
			else
			{
				throw new ArgumentException("Unknown database type: " + szDatabaseType, "szDatabaseType"); 
			}

			// A logger failure is swallowed so that logging problems never stop construction;
			// afterwards the field is simply null.
			try
			{
				m_Logger = new Logger("HiPlan.ImplantsDB");
				m_Logger.Debug("ImplantDataLayer object created");            
			}
			catch
			{
				m_Logger = null;
			}
		}

		/// <summary>
		/// open database connection
		/// </summary>
		public void OpenConnection()
		{
			// Runs in three steps: create the connection once, open it if it is not open, then
			// confirm the state. Any exception, including the one raised here for a connection
			// that is still not open, is rethrown as a new ImplantsException that carries only the
			// message.
			try
			{
				// Creating the object only when the field is null keeps one connection per
				// instance, which later calls reopen rather than replace.
				if(null==m_dbCon)
				{
					m_dbCon = DBAccessFabric.GetConnectionObject(m_szDatabaseType);
					m_dbCon.ConnectionString = m_szConnectionString;
				}

				if(null!=m_dbCon && System.Data.ConnectionState.Open!=m_dbCon.State)
				{
					m_dbCon.Open();
				}

				// Open can return without the state becoming Open, so the state is checked again
				// before callers rely on it.
				if(null==m_dbCon || System.Data.ConnectionState.Open!=m_dbCon.State)
				{
					throw new ImplantsException("cannot open database connection");
				}
			}
			catch(Exception ex)
			{
				throw new ImplantsException(ex.Message);
			}
		}

		/// <summary>
		/// close database connection
		/// </summary>
		public void CloseConnection()
		{
			// Only an open connection is closed, and exceptions from Close are swallowed so that
			// calling this as cleanup never throws.
			if(null!=m_dbCon && System.Data.ConnectionState.Open==m_dbCon.State)
			{
				try
				{
					m_dbCon.Close();
				}
				catch(Exception){}
			}
		}

		/// <summary>
		/// return all manufacturers
		/// </summary>
		/// <param name="ds">Dataset to fill</param>
		/// <returns>0 : no validation sets found</returns>
		public Int32 GetAllManufacturers(out DataSet ds)
		{
			// The result is the Fill row count, so 0 means the table has no rows; ds is still a
			// filled, empty DataSet in that case.
			Int32 nResult = 0;
			try
			{
				string szSelect = "SELECT * FROM manufacturer ORDER BY Name";
				nResult = SelectQuery(szSelect,out ds);
			}
			catch(Exception ex)
			{
				throw new ImplantsException("Cannot get manufacturers: " + ex.Message);
			}
			return nResult;
		}
		
		/// <summary>
		/// return all Productline
		/// </summary>
		/// <param name="ds">Dataset to fill</param>
		/// <returns>0 : no validation sets found</returns>
		public Int32 GetAllProductlines(out DataSet ds)
		{
			// An empty clause makes GetProductlinesInternal add no condition beyond the
			// manufacturer join.
			return GetProductlinesInternal("", out ds);
		}


		/// <summary>
		/// return productline
		/// </summary>
		/// <param name="szManuPLine">Manufacturer + ' - ' + Productline to filter by (Dataset to fill)</param>
		/// <param name="ds">Dataset to fill</param>
		/// <returns>0 : no validation sets found</returns>
		public Int32 GetProductline(string szManuPLine, out DataSet ds)
		{
			// Matches on the concatenated text of manufacturer and product line names: a
			// manufacturer named M with a product line P matches the argument "M - P". The join
			// condition repeats the one already in the base query.
			string szWhereClause = " p.manufacturerID_FK=m.ID AND m.Name + ' - ' + p.Name = '";
			szWhereClause+= EscapeSqlString(szManuPLine);
			szWhereClause+= "' ";

			return GetProductlinesInternal(szWhereClause, out ds);
		}

		/// <summary>
		/// return productline based on ID
		/// </summary>
		/// <param name="iID">ID of the productline</param>
		/// <param name="ds">Dataset to fill</param>
		/// <returns>0 : no validation sets found</returns>
		public Int32 GetProductline(int iID, out DataSet ds)
		{
			// The integer is formatted directly into the SQL, so no quoting or escaping is needed.
			string szWhereClause = " p.ID = ";
			szWhereClause+= iID.ToString();
			szWhereClause+= " ";

			return GetProductlinesInternal(szWhereClause, out ds);
		}

		/// <summary>
		/// return all Productline
		/// </summary>
		/// <param name="szManufacturername">productlines to find</param>
		/// <param name="ds">Dataset to fill</param>
		/// <returns>0 : no validation sets found</returns>
		public Int32 GetProductlinesForManufacturer(string szManufacturername, out DataSet ds)
		{
			// No leading space is needed because GetProductlinesInternal inserts " AND " before
			// the clause.
			string szWhereClause = "m.Name = '" +EscapeSqlString(szManufacturername) +"'";

			return GetProductlinesInternal(szWhereClause, out ds);
		}
		
		/// <summary>
		/// return all models
		/// </summary>
		/// <param name="ds">Dataset to fill</param>
		/// <returns>0 : no models found</returns>
		public Int32 GetAllModels(out DataSet ds)
		{
			// Passing an empty clause returns every model joined with its product line and
			// manufacturer.
			return GetModelsInternal("", out ds);
		}

		/// <summary>
		/// return all models for productline name
		/// </summary>
		/// <param name="szProductlinename">productline name</param>
		/// <param name="ds">Dataset to fill</param>
		/// <returns>0 : no models found</returns>
		public Int32 GetAllModelsForProductline(string szProductlinename, out DataSet ds)
		{
			// Filters by product line name only, so equally named lines of different manufacturers
			// all contribute models.
			string szWhereClause = " p.Name = '" +EscapeSqlString(szProductlinename) +"' ";
			return GetModelsInternal(szWhereClause, out ds);
		}

		/// <summary>
		/// return models for productline
		/// </summary>
		/// <param name="iProductlineID">productline ID</param>
		/// <param name="ds">Dataset to fill</param>
		/// <returns>0 : no models found</returns>
		public Int32 GetAllModelsForProductline(int iProductlineID, out DataSet ds)
		{
			// The numeric overload compares p.ID, so it selects exactly one product line.
			string szWhereClause = " p.ID = " +iProductlineID.ToString();
			return GetModelsInternal(szWhereClause, out ds);
		}

		/// <summary>
		/// return models for manufacturerID
		/// </summary>
		/// <param name="szManufacturername">manufacturer name</param>
		/// <param name="ds">Dataset to fill</param>
		/// <returns>0 : no models found</returns>
		public Int32 GetAllModelsForManufacturer(string szManufacturername, out DataSet ds)
		{
			// Escaped name text is compared with m.Name; a name absent from the table yields 0
			// rows rather than an error.
			string szWhereClause = " m.Name = '" + EscapeSqlString(szManufacturername) + "' ";
			return GetModelsInternal(szWhereClause, out ds);
		}

		/// <summary>
		/// return models for manufacturer
		/// </summary>
		/// <param name="iManufacturerID">manufacturer ID</param>
		/// <param name="ds">Dataset to fill</param>
		/// <returns>0 : no models found</returns>
		public Int32 GetAllModelsForManufacturer(int iManufacturerID, out DataSet ds)
		{
			// The ID is formatted as an integer, so the clause has no quotes.
			string szWhereClause = " m.ID = " + iManufacturerID.ToString();
			return GetModelsInternal(szWhereClause, out ds);
		}
		
		/// <summary>
		/// return DiameterCombinations for productline 
		/// </summary>
		/// <param name="iProductlineID">ProductlineID</param>
		/// <param name="ds">Dataset to fill</param> 
		/// <returns>0 : no models found</returns>
		public Int32 GetDiameterCombinations(int iProductlineID, out DataSet ds)
		{
			Int32 nResult = 0;
			try
			{   
				// DISTINCT collapses models that share both diameters, leaving one row per
				// apical/occlusal pair, sorted by occlusal first.
				string szSelect = "SELECT DISTINCT ApicalDiameter, OcclusalDiameter FROM Model ";
                   szSelect = szSelect + "WHERE ProductlineID_FK=" + iProductlineID.ToString();
				szSelect += " ORDER BY OcclusalDiameter, ApicalDiameter ";
				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get diameter combinations: "  + ex.Message);
			}
			return nResult;
		}

		/// <summary>
		/// return all DiameterCombinations for productline 
		/// </summary>
		/// <param name="iProductlineID">ProductlineID</param>
		/// <param name="ds">Dataset to fill</param> 
		/// <returns>0 : no models found</returns>
		public Int32 GetDiameterLengthCombinations(int iProductlineID, out DataSet ds)
		{
			Int32 nResult = 0;
			try
			{
				// The same as GetDiameterCombinations, but with Length added, so each distinct
				// diameter pair and length triple appears once.
				string szSelect = "SELECT DISTINCT ApicalDiameter, OcclusalDiameter, Length FROM Model ";
				szSelect = szSelect + "WHERE ProductlineID_FK=" + iProductlineID.ToString();
				szSelect += " ORDER BY OcclusalDiameter, ApicalDiameter, Length ";
				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get diameter/length combinations: "  + ex.Message);
			}

			return nResult;
		}

		/// <summary>
		/// return Lengths for productline and diameter combination
		/// </summary>
		/// <param name="iProductlineID">ProductlineID</param>
		/// <param name="dApDiam">Apical Diameter</param> 
		/// <param name="dOclDiam">Occlusal Diameter</param> 
		/// <param name="ds">Dataset to fill</param> 
		/// <returns>0 : no models found</returns>
		public Int32 GetLengths(int iProductlineID, double dApDiam, double dOclDiam, out DataSet ds)
		{
			Int32 nResult = 0;
			try
			{
				// Without DISTINCT, a length appears once for every model with that diameter pair.
				string szSelect = "SELECT Length FROM Model AS o";
				szSelect+= " WHERE o.ProductlineID_FK="+iProductlineID.ToString();         
				// en-US fixes the decimal point, so 4.1 becomes "4.1" even where the current
				// culture would write "4,1". The SQL then compares the diameters for exact
				// equality.
				System.Globalization.CultureInfo ci = new CultureInfo("en-US");
				szSelect+= " AND o.OcclusalDiameter="+ dOclDiam.ToString(ci.NumberFormat);
				szSelect+= " AND o.ApicalDiameter="+ dApDiam.ToString(ci.NumberFormat);
				szSelect += " ORDER BY Length";
				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get diameter/length combinations: "  + ex.Message);
			}
			return nResult;
		}

		/// <summary>
		/// return Lengths for productline
		/// </summary>
		/// <param name="iProductlineID">ProductlineID</param>
		/// <param name="ds">Dataset to fill</param> 
		/// <returns>0 : no models found</returns>
		public Int32 GetLengthsForProductline(int iProductlineID, out DataSet ds)
		{
			Int32 nResult = 0;
			try
			{   
				// DISTINCT gives each length once per product line, whatever the diameters.
				string szSelect = "SELECT DISTINCT Length FROM Model AS o";
			    szSelect+= " WHERE o.ProductlineID_FK="+iProductlineID.ToString();
				szSelect += " ORDER BY Length ";
				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get lengths for productline : "  + ex.Message);
			}
			return nResult;
		}

		/// <summary>
		/// return all favorite Models
		/// </summary>
		/// <param name="szUsername">UserName</param>
		/// <param name="ds">Dataset to fill</param> 
		/// <returns>0 : no models found</returns>
		public Int32 GetFavoriteModels(out DataSet ds, string szUsername)
		{
			Int32 nResult = 0;
			try
			{
                // Reaches models through the user's favourite relations: user by name, relation
                // rows for that user, their product lines, and then the models and manufacturers
                // of those lines. LocalPath joins DataFolder, a backslash and PolyMeshPath, so "D"
                // and "x.stl" give "D\x.stl".
                string szSelect = "SELECT o.*, p.Name AS Productline, p.ShortName As ProductlineShortname, m.Name AS Manufacturer, m.DataFolder + '\\' + o.PolyMeshPath as LocalPath, m.ShortName As manufacturerShortname";
				szSelect += " FROM Model AS o, userlogin AS u, RelationFavoriteProductline AS rel, productline AS p, manufacturer AS m"; 
				szSelect += " WHERE u.Name='" + EscapeSqlString(szUsername);
				szSelect += "'  AND rel.UserLoginID_FK=u.ID AND rel.ProductlineID_FK = p.ID AND o.productlineID_FK=p.ID AND p.ManufacturerID_FK = m.ID "; 
				szSelect += " ORDER BY m.Name, p.Name, o.Name ";
				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get lengths for productline : "  + ex.Message);
			}
			return nResult;
		}

		/// <summary>
		/// return all favorite Models
		/// </summary>
		/// <param name="szUsername">UserName</param>
		/// <param name="szProductlineName">szProductlineName</param>
		/// <param name="ds">Dataset to fill</param> 
		/// <returns>0 : no models found</returns>
		public Int32 GetFavoriteModelsForProductline(out DataSet ds, string szUsername, string szProductlineName)
		{
			Int32 nResult = 0;
			try
			{
				// Same joins as GetFavoriteModels but with different aliases (ProductlineName,
				// ManufacturerName), so code reading the result must use these column names.
				string szSelect = "SELECT o.*, p.Name AS ProductlineName, p.Shortname As ProductlineShortname, m.Name AS ManufacturerName, m.DataFolder + '\\' + o.PolyMeshPath as LocalPath, m.ShortName As manufacturerShortname ";
				szSelect   += " FROM Model AS o, userlogin AS u, RelationFavoriteProductline AS rel, productline AS p, manufacturer AS m"; 
				szSelect   += " WHERE u.Name='" + EscapeSqlString(szUsername);
				szSelect   += "'  AND rel.UserLoginID_FK=u.ID AND rel.ProductlineID_FK = p.ID AND o.productlineID_FK=p.ID AND p.ManufacturerID_FK = m.ID "; 
				szSelect   += " AND p.Name = '" +EscapeSqlString(szProductlineName)+ "' ";
				szSelect   += " ORDER BY m.Name, p.Name, o.Name ";
				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get lengths for productline : "  + ex.Message);
			}
			return nResult;
		}

		/// <summary>
		/// return favorite Productlines for every user
		/// </summary>
		/// <param name="szUsername"></param>
		/// <param name="ds"></param> 
		/// <returns>0 : no models found</returns>
		public Int32 GetFavoriteProductlines(out DataSet ds, string szUsername)
		{
			Int32 nResult = 0;
			try
			{
                // Ordered by the relation's OrderDef, which is the per-user order that
                // SetProductlineAsFavorite stores.
                string szSelect = "SELECT p.ID As ID, p.Name AS Name, p.Shortname As Shortname, m.Name AS Manufacturer";
				szSelect += " FROM userlogin AS u, RelationFavoriteProductline AS rel, productline AS p, manufacturer AS m";
				szSelect += " WHERE u.Name='" + EscapeSqlString(szUsername);
				szSelect += "'  AND rel.UserLoginID_FK=u.ID AND rel.ProductlineID_FK = p.ID AND p.ManufacturerID_FK = m.ID ";
				szSelect += " ORDER BY rel.OrderDef ";
				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get lengths for productline : "  + ex.Message);
			}
			return nResult;
		}



		/// <summary>
		/// return favorite Productlines for a certain Manufacturer
		/// </summary>
		/// <param name="szUsername"></param>
		/// <param name="ds"></param> 
		/// <returns>0 : no models found</returns>
		public Int32 GetFavoriteProductlinesForManufacturer(out DataSet ds, string szUsername, string szManufacturerName)
		{
			Int32 nResult = 0;
			try
			{
				// Unlike GetFavoriteProductlines, this returns OrderDef as a column and omits the
				// manufacturer name, since every row shares the one requested.
				string szSelect = "SELECT p.ID As ID, p.Name AS Name, p.Shortname As Shortname, rel.OrderDef";
				szSelect += " FROM userlogin AS u, RelationFavoriteProductline AS rel, productline AS p, manufacturer AS m";
				szSelect += " WHERE u.Name='" + EscapeSqlString(szUsername);
				szSelect += "'  AND rel.UserLoginID_FK=u.ID AND rel.ProductlineID_FK = p.ID AND p.ManufacturerID_FK = m.ID ";
                szSelect += "And m.Name='" + EscapeSqlString(szManufacturerName) + "'";
                szSelect += " ORDER BY rel.OrderDef ";
				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get lengths for productline : "  + ex.Message);
			}
			return nResult;
		}

		/// <summary>
		/// return favorite Manufacturers for a certain user
		/// </summary>
		/// <param name="szUsername"></param>
		/// <param name="ds"></param> 
		/// <returns>0 : no models found</returns>
		public Int32 GetFavoriteManufacturers(out DataSet ds, string szUsername)
		{
			Int32 nResult = 0;
			try
			{
				// GROUP BY collapses the favourite product lines into one row per manufacturer
				// that has at least one of them; no ORDER BY is given.
				string szSelect = "SELECT m.ID, m.Name, m.ShortName";
				szSelect += " FROM RelationFavoriteProductline AS rel, Productline AS p, manufacturer AS m, UserLogin As u";
				szSelect += " WHERE rel.ProductlineID_FK=p.ID And p.manufacturerID_FK=m.ID AND u.ID=rel.UserLoginID_FK and u.Name='" + EscapeSqlString(szUsername);
                szSelect += "' GROUP BY m.ID, m.Name, m.Shortname";
				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get lengths for productline : "  + ex.Message);
			}
			return nResult;
		}





		/// <summary>
		/// DiameterCombinations for a Productline that are favorites of a certain user
		/// </summary>
		/// <param name="out ds"></param>
		/// <param name="iProductlineID"></param>
		/// <param name="szUsername"></param>
		/// <returns></returns>
		public Int32 GetDiameterCombinationFavorites(int iProductlineID, string szUsername, out DataSet ds)
		{
			Int32 nResult = 0;
			// When the product line is not a favourite, the method returns 0 with ds left null,
			// not an empty DataSet.
			ds = null;
			try
			{
				// Passing true closes the connection after the check; GetDiameterCombinations
				// reopens it through SelectQuery.
				if(this.IsProductlineFavorite(iProductlineID, szUsername, true))
				{
					nResult = this.GetDiameterCombinations(iProductlineID, out ds);
				}
			}
			catch(Exception ex)
			{
				throw new ImplantsException("cannot get favorite diameter combinations: "  + ex.Message);
			}
			return nResult;
		}

		/// <summary>
		/// Lengths for a Productline that are favorites of a certain user
		/// </summary>
		/// <param name="out ds"></param>
		/// <param name="iProductlineID"></param>
		/// <param name="szUsername"></param>
		/// <returns></returns>
		public Int32 GetLengthsFavorites(int iProductlineID, string szUsername, out DataSet ds)
		{
			Int32 nResult = 0;
			try
			{
				string sziProdID = iProductlineID.ToString();
				// The join through RelationFavoriteProductline yields rows only when the user has
				// the product line as a favourite; otherwise the DataSet is empty.
				string szSelect =  "SELECT DISTINCT o.Length FROM Model AS o, RelationFavoriteProductline AS rel, UserLogin AS u ";
				szSelect +=  " WHERE o.ProductlineID_FK=" + sziProdID;
				szSelect +=  " AND o.ProductlineID_FK=rel.ProductlineID_FK AND rel.UserLoginID_FK=u.ID AND u.Name='";
				szSelect +=  EscapeSqlString(szUsername) + "' ORDER BY o.Length";

				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get favorite lengths: "  + ex.Message);
			}
			return nResult;
		}

		/// <summary>
		/// Like the other overload, but adds both diameter filters in en-US format and omits
		/// DISTINCT, so a length repeats for each matching model.
		/// </summary>
		public Int32 GetLengthsFavorites(int iProductlineID, string szUsername, double dApDiam, double dOclDiam, out DataSet ds)
		{
			Int32 nResult = 0;
			try
			{
				System.Globalization.CultureInfo ci = new CultureInfo("en-US");
				string szSelect =  "SELECT o.Length FROM Model AS o, RelationFavoriteProductline AS rel, UserLogin AS u ";
				string szSelectAdd  = " WHERE o.ProductlineID_FK=" + iProductlineID.ToString();
				szSelectAdd += " AND o.OcclusalDiameter="+ dOclDiam.ToString(ci.NumberFormat);
				szSelectAdd += " AND o.ApicalDiameter="+ dApDiam.ToString(ci.NumberFormat);
				szSelectAdd += " AND o.ProductlineID_FK=rel.ProductlineID_FK AND rel.UserLoginID_FK=u.ID AND u.Name='" ;
				szSelectAdd += EscapeSqlString(szUsername) + "' ORDER BY o.Length";
				szSelect += szSelectAdd;
				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get favorite lengths: "  + ex.Message);
			}
			return nResult;
		}

		/// <summary>
		/// Opens the connection and returns true when at least one UserLogin row has the escaped
		/// name. The connection is closed on success, so callers that need it afterwards must
		/// reopen it.
		/// </summary>
		public bool IsUserInDB(string szName)
		{
			bool bReturn = false;
			try
			{
				// make sure database is open
				this.OpenConnection();
				string szQuery = "SELECT COUNT(*) FROM UserLogin WHERE Name='";
				szQuery = szQuery + EscapeSqlString(szName) + "'";

				IDbCommand selectCommand  = DBAccessFabric.GetCommandObject(m_szDatabaseType, m_dbCon);
				selectCommand.CommandText = szQuery;

				// Jet returns COUNT(*) as an Int32, PostgreSQL as an Int64.
				int nUserCount = Convert.ToInt32(selectCommand.ExecuteScalar());
				if(nUserCount>0) bReturn = true;
				m_dbCon.Close();
			}
			catch(ArgumentException ex)
			{
				m_dbCon.Close();
				throw new ImplantsException("Cannot count Users: " +  ex.Message);
			}

			return bReturn;
		}

		/// <summary>
		/// Inserts the name, then reads the ID back by name on the same command. When several rows
		/// share the name, ExecuteScalar returns the ID from the first row the database yields.
		/// </summary>
		public Int32 InsertUser(string szName)
		{
			Int32 iUserID = -1;
			try
			{
				// make sure database is open
				this.OpenConnection();
				string szQuery = "INSERT INTO UserLogin(Name) ";
				szQuery = szQuery + "VALUES('" + EscapeSqlString(szName) + "')";

				IDbCommand insertCommand  = DBAccessFabric.GetCommandObject(m_szDatabaseType, m_dbCon);
				insertCommand.CommandText = szQuery;
				insertCommand.ExecuteNonQuery();
			    
				insertCommand.CommandText="SELECT ID FROM UserLogin WHERE Name='" + EscapeSqlString(szName) + "'";
				// The unboxing cast succeeds only when the provider returns the ID as an Int32.
				iUserID = (int)insertCommand.ExecuteScalar();

				m_dbCon.Close();
			}
			catch(Exception ex)
			{
				m_dbCon.Close();
				throw new ImplantsException("Cannot get default Settings: " +  ex.Message);
			}


			return iUserID;
		}

		/// <summary>
		/// Stores a favourite with its order: inserts the relation when it is missing and otherwise
		/// updates OrderDef. IsUserInDB and InsertUser each close the connection, so it is reopened
		/// afterwards.
		/// </summary>
		public void SetProductlineAsFavorite(int iProductlineID, string szUsername, int iOrder)
		{
			IDbTransaction dbTrans =null;
			try
			{
				// make sure user exists
				if(!this.IsUserInDB(szUsername))
				{
					this.InsertUser(szUsername);
				}

				this.OpenConnection();

				IDbCommand insertCommand  = DBAccessFabric.GetCommandObject(m_szDatabaseType, m_dbCon);

				// check if Productline is set as favorite for user


				if(!this.IsProductlineFavorite(iProductlineID, szUsername, false))
				{
					int iUserID = this.GetUserID(szUsername);

					string szInsert = "INSERT INTO RelationFavoriteProductline (UserLoginID_FK, ProductlineID_FK, OrderDef) VALUES(";
					szInsert += iUserID.ToString() + ", " + iProductlineID.ToString() + ", " + iOrder.ToString() + ")";
					insertCommand.CommandText = szInsert;

				}
				else
				{
                    int iUserID = this.GetUserID(szUsername);

					string szUpdate = "UPDATE RelationFavoriteProductline Set OrderDef = ";
					szUpdate += iOrder.ToString() + " WHERE UserLoginID_FK = " + iUserID.ToString();
					szUpdate += " AND ProductlineID_FK = " + iProductlineID.ToString();
					insertCommand.CommandText = szUpdate;
				}

				// Runs whichever statement the branch above placed in CommandText, so exactly one
				// insert or update is issued.
				insertCommand.ExecuteNonQuery();
				m_dbCon.Close();

			}
			catch(Exception ex)
			{
				if(null!=dbTrans) dbTrans.Rollback();
				m_dbCon.Close();
				throw new ImplantsException("cannot set productline as favorite: "  + ex.Message);
			}
		}

		/// <summary>
		/// Replaces the user's favourites for one manufacturer. The existing relations for that
		/// manufacturer's product lines are deleted, and one relation is inserted per product line,
		/// taking the product line's own OrderDef as the starting order. The delete and the insert
		/// share one transaction, so a failure rolls both back.
		/// </summary>
		public void SetManufacturerAsFavorite(int iManufacturerID, string szUsername)
		{
			IDbTransaction dbTrans = null;
			try
			{
				// make sure user exists
				if(!this.IsUserInDB(szUsername))
				{
					this.InsertUser(szUsername);
				}

				this.OpenConnection();

				// The ID is read before BeginTransaction, so this lookup runs outside the
				// transaction.
				int iUserID = this.GetUserID(szUsername);

				// SELECT Productline of the Manufacturer -> INSERT INTO RelationFavoriteProductline
				dbTrans = m_dbCon.BeginTransaction();

				IDbCommand insertCommand  = DBAccessFabric.GetCommandObject(m_szDatabaseType, m_dbCon);

				this.DeleteFavoriteProductlineRelationsForManufacturer(szUsername, iManufacturerID, dbTrans);

				// Without a column list, the selected values fill the table's columns by position,
				// so their order here must follow the table's column order; the AS names do not
				// steer the mapping.
				insertCommand.CommandText = "INSERT INTO RelationFavoriteProductline ";
				insertCommand.CommandText += " SELECT p.ID AS ProductlineID_FK, ";
                insertCommand.CommandText += iUserID.ToString() + " AS UserLoginID_FK";
                insertCommand.CommandText += ", p.OrderDef AS OrderDef ";
				insertCommand.CommandText += " FROM Productline p ";
				insertCommand.CommandText += " WHERE p.ManufacturerID_FK=";
				insertCommand.CommandText += iManufacturerID.ToString();

				// ADO.NET providers refuse to run a command on a connection with a pending
				// transaction unless the command is enlisted in it.
				insertCommand.Transaction=dbTrans;

                insertCommand.ExecuteNonQuery();

				dbTrans.Commit();
				m_dbCon.Close();

			}
			catch(Exception ex)
			{
				if(null!=dbTrans) dbTrans.Rollback();
				m_dbCon.Close();
				throw new ImplantsException("cannot set manufacturer as favorite: "  + ex.Message);
			}
		}

		/// <summary>
		/// Removes one favourite. It does nothing when the user is unknown or the relation is
		/// missing, but it still closes the connection it opened.
		/// </summary>
		public void RevokeFavoriteProductline(int iProductlineID, string szUsername)
		{
			try
			{
				// if there exists no user with szUsername, theres nothing to revoke
				if(this.IsUserInDB(szUsername))
				{
					this.OpenConnection();

					// if the relation doesn't exist, theres nothing to revoke
					if(this.IsProductlineFavorite(iProductlineID, szUsername, false))
					{
						int iUserID = this.GetUserID(szUsername);

						String szDelete = "DELETE from RelationFavoriteProductline rel ";
						szDelete += " WHERE rel.UserLoginID_FK = " + iUserID.ToString();
						szDelete += " AND rel.ProductlineID_FK = " + iProductlineID.ToString();

						IDbCommand deleteCommand  = DBAccessFabric.GetCommandObject(m_szDatabaseType, m_dbCon);

						deleteCommand.CommandText = szDelete;

						deleteCommand.ExecuteNonQuery();
					}

					m_dbCon.Close();
				}
			}
			catch(Exception ex)
			{
				m_dbCon.Close();
				throw new ImplantsException("cannot revoke favorite productline: "  + ex.Message);
			}
		}

		/// <summary>
		/// Deletes, in one transaction, every favourite relation of the user whose product line
		/// belongs to the given manufacturer. An unknown user leads to no database change and no
		/// transaction.
		/// </summary>
		public void RevokeFavoriteManufacturer(int iManufacturerID, string szUsername)
		{
			IDbTransaction dbTrans = null;
			try
			{
				// if there exists no user with szUsername, theres nothing to revoke
				if(this.IsUserInDB(szUsername))
				{
					this.OpenConnection();
					// SELECT Productline of the Manufacturer -> DELETE FROM RelationFavoriteProductline WHERE ProductlineID_FK = selected Productline
					dbTrans = m_dbCon.BeginTransaction();

					this.DeleteFavoriteProductlineRelationsForManufacturer(szUsername, iManufacturerID, dbTrans);

					dbTrans.Commit();
					m_dbCon.Close();
				}
			}
			catch(Exception ex)
			{
				if(null!=dbTrans) dbTrans.Rollback();
				m_dbCon.Close();
				throw new ImplantsException("cannot set productline as favorite: "  + ex.Message);
			}
		}

		/// <summary>
		/// determines if Productline with iProductlineID is favorite of user szUsername
		/// </summary>
		/// <param name="out ds"></param>
		/// <param name="iProductlineID"></param>
		/// <param name="szUsername"></param>
		/// <returns></returns>
		public bool IsProductlineFavorite(int iProductlineID, string szUsername, bool bCloseConnection)
		{
			// Counts the relation rows that link the named user to the product line. With
			// bCloseConnection false, the connection stays open on both success and failure so
			// that the caller can keep issuing commands on it.
			bool bReturn = false;
			try
			{
				this.OpenConnection();

				string szQuery = "SELECT COUNT(*) FROM RelationFavoriteProductline rel, UserLogin u ";
				szQuery += " WHERE u.Name='";
				szQuery += EscapeSqlString(szUsername);
				szQuery += "' AND u.ID = rel.UserLoginID_FK AND rel.ProductlineID_FK=";
				szQuery += iProductlineID.ToString();

				IDbCommand selectCommand  = DBAccessFabric.GetCommandObject(m_szDatabaseType, m_dbCon);
				selectCommand.CommandText = szQuery;

				object intResult = selectCommand.ExecuteScalar();

				// COUNT(*) is an Int32 on Jet and an Int64 on PostgreSQL, as in IsUserInDB.
				int intDBStatus = Convert.ToInt32(intResult);
				if(intDBStatus > 0)
				{
					bReturn = true;
				}
				if(true==bCloseConnection)
				{
					m_dbCon.Close();
				}
			}
			catch(Exception ex)
			{
				if(true==bCloseConnection)
				{
					m_dbCon.Close();
				}
				throw new ImplantsException("cannot determine if productline is favorite: "  + ex.Message);
			}

			return bReturn;
		}

		/// <summary>
		/// Returns the one model with the given ID, with the same extra columns as
		/// GetModelsInternal; a missing ID gives 0 rows.
		/// </summary>
		public Int32 GetModel(int iModelID, out DataSet ds)
		{
			Int32 nResult = 0;
			try
			{
				System.Globalization.CultureInfo ci = new CultureInfo("en-US");
                   string szSelect = "SELECT DISTINCT o.*, p.Name as productline, p.Shortname As ProductlineShortname, m.Name As manufacturer, m.DataFolder + '\\' + o.PolyMeshPath as LocalPath , m.ShortName As manufacturerShortname";
				szSelect += " FROM Model o, productline p, manufacturer m ";
				szSelect = szSelect + " WHERE o.ID ="+ iModelID.ToString();
				szSelect += " AND  o.productlineID_FK = p.ID AND p.manufacturerID_FK=m.ID ";

				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get model with ID " + iModelID + "from database: "  + ex.Message);
			}

			return nResult;
		}

        //Sleeve related functions
        public int GetSleeveModelsCount(int implantModelId)
        {
            // Fills the SqlResources template with the model ID and reads the first column of the
            // first row as a count; with no row the count is 0.
            string sqlString = string.Format(SqlResources.SQL_IsSomeImplantSleeveAvailable, implantModelId);
            int count = ExecuteCountQuery(sqlString);
            return count;
        }
			
        public int GetSleeveModels(string manufacturerShortname, string sleeveSystem, int implantID, out DataSet ds)
        {
            // The text arguments are escaped before formatting, and the integer ID is inserted as
            // is, in template order {0}, {1}, {2}.
            string sqlString = string.Format(SqlResources.SQL_CompatibleSleevesForImplant, EscapeSqlString(manufacturerShortname), EscapeSqlString(sleeveSystem), implantID);
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAllSleeveModels(string manufacturerShortname, string sleeveSystem, out DataSet ds)
        {
            string sqlString = string.Format(SqlResources.SQL_AllSleeveModelsForSleeveSystem, EscapeSqlString(manufacturerShortname), EscapeSqlString(sleeveSystem));
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAllImplantSleeveModelsOnly(string manufacturerShortname, string sleeveSystem, out DataSet ds)
        {
            string sqlString = string.Format(SqlResources.SQL_AllImplantSleeveModelsOnly, EscapeSqlString(manufacturerShortname), EscapeSqlString(sleeveSystem));
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public bool IsChairsideCompatible(string manufacturerShortname, string sleeveSystem)
        {
            // Returns true when the count query's first value is greater than zero.
            string sqlString = string.Format(SqlResources.SQL_IsChairsideCompatible, EscapeSqlString(manufacturerShortname), EscapeSqlString(sleeveSystem));
            int affectedRows = ExecuteCountQuery(sqlString);

            return affectedRows > 0;
        }

        /// <summary>
        /// Joins the IDs with OR: {3, 7} gives "c.SleeveModelID_FK = 3 OR c.SleeveModelID_FK = 7".
        /// An empty array gives "1 = 1", which matches every row.
        /// </summary>
        private string GetConditionForPositions(int implantID, params int[] sleeveIDs)
        {
            string condition;
            if (sleeveIDs.Length > 0)
			{
                int index = 0;
                // first sleeve
                int sleeveID = sleeveIDs[index++];
                condition = string.Format("c.SleeveModelID_FK = {0}", sleeveID);

                for (; index < sleeveIDs.Length; index++)
                {
                    sleeveID = sleeveIDs[index];
                    condition += string.Format(" OR c.SleeveModelID_FK = {0}", sleeveID);
                }
            }
			else
			{
                // if no sleeves are defined, accept all (but should not be necessary in all cases)
                condition = "1 = 1";
			}

            return condition;
        }

        /// <summary>
        /// Same pattern on m.ID: {5} gives "m.ID = 5". The text has no surrounding parentheses, so
        /// where it sits beside other conditions, the template decides the grouping.
        /// </summary>
        private string GetAllImplantConditionForPositions(params int[] sleeveIDs)
        {
            string condition;
            if (sleeveIDs.Length > 0)
            {
                int index = 0;
                // first sleeve
                int sleeveID = sleeveIDs[index++];
                condition = string.Format("m.ID = {0}", sleeveID);

                for (; index < sleeveIDs.Length; index++)
                {
                    sleeveID = sleeveIDs[index];
                    condition += string.Format(" OR m.ID = {0}", sleeveID);
                }
            }
            else
            {
                // if no sleeves are defined, accept all (but should not be necessary in all cases)
                condition = "1 = 1";
            }

            return condition;
        }

        /// <summary>
        /// Tries the predefined positions for the implant and sleeve first and falls back to the
        /// length-based lookup only when that returns no rows.
        /// </summary>
        public int GetAllowedSleevePositions(out DataSet ds, int implantID, int sleeveID)
        {
            string sqlString = string.Format(SqlResources.SQL_PositionsForImplantAndSleeves, implantID, sleeveID);
            int result = ExecuteSelectQuery(sqlString, out ds);

            // result is empty if no predefined coupling for this implant
            // ---> use implant length to get allowed positions for this implant and the given sleeves
            // this function will return an empty set again if the implant id/length is not available
            if (result < 1)
			{
                ds = null;
                result = GetSleevePositionsByLength(out ds, implantID, sleeveID);
			}

            return result;
        }

        /// <summary>
        /// Reads the implant's Length and returns 0 with a null DataSet when the model does not
        /// exist. The DB value is turned into text in the current culture, parsed back with that
        /// same culture, and then written in invariant form: 11.5 may become "11,5", then 11.5
        /// again, then "11.5". A NULL Length gives an empty string, and double.Parse then throws a
        /// FormatException that is not wrapped.
        /// </summary>
        public int GetSleevePositionsByLength(out DataSet ds, int implantID, int sleeveID)
        {
            DataSet implantDataset = null;
            string sqlString = "SELECT Length FROM Model WHERE ID = " + implantID;
            ExecuteSelectQuery(sqlString, out implantDataset);

            DataTable implantTable = implantDataset.Tables[0];
            if (implantTable.Rows.Count < 1)
			{
                ds = null;
                return 0;
			}

            string lengthString = implantTable.Rows[0][0].ToString();
            double length = double.Parse(lengthString, CultureInfo.CurrentCulture);
        
            sqlString = string.Format(SqlResources.SQL_SleevePositionForImplantLength, sleeveID, length.ToString(CultureInfo.InvariantCulture));

            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAllSleevePositions(out DataSet ds, string systemName)
        {
            // The system name is escaped before it goes into the template.
            string sqlString = string.Format(SqlResources.SQL_AllPositionsForSleeveSystem, EscapeSqlString(systemName)); 
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAllImplantSleevePositionsOnly(out DataSet ds, params int[] sleeveIDs)
        {
            // An empty array returns 0 with a null DataSet without querying, so the "1 = 1" branch
            // of the condition builder is never reached from here.
            if (sleeveIDs.Length == 0)
            {
                ds = null;
                return 0;
            }

            string condition = GetAllImplantConditionForPositions(sleeveIDs);

            string sqlString = string.Format(SqlResources.SQL_AllImplantSleevePositionsOnly, condition);
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAllowedSleeveSystems(out DataSet ds, int implantID)
        {
            string sqlString = string.Format(SqlResources.SQL_ManufacturerAndSleeveSystemForImplant, implantID);
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAllImplantSleeveSystems(out DataSet ds)
        {
            // string.Format with no arguments still processes braces, so doubled braces in the
            // template are reduced to single ones.
            string sqlString = string.Format(SqlResources.SQL_ManufacturerAndSleeveSystemForAllImplantSleeves);
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAllSomeImplantSleeveSystems(out DataSet ds)
        {
            string sqlString = string.Format(SqlResources.SQL_ManufacturerAndSleeveSystemForSomeImplantSleeves);
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAllReferenceBodies(out DataSet ds)
        {
            // Used directly without string.Format, so braces in this template are passed through
            // unchanged.
            string sqlString = SqlResources.SQL_AllReferenceBodies;
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAllReferenceMarkers(out DataSet ds)
        {
            string sqlString = SqlResources.SQL_AllMarkers;
            return ExecuteSelectQuery(sqlString, out ds);
        }

        /// <summary>
        /// The implant model ID fills placeholder {0}; the result lists abutment product lines
        /// together with their manufacturer.
        /// </summary>
        public int GetAbutmentProductLines(int implantModelId, out DataSet ds)
        {
            string sqlString = string.Format(SqlResources.SQL_AbutmentProductLineNamesWithManufacturer, implantModelId);
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAbutmentModelsCount(int implantModelId)
        {
            string sqlQuery = string.Format(SqlResources.SQL_CountAbutmentModelsForImplantModel, implantModelId);
            return ExecuteCountQuery(sqlQuery);
        }

        /// <summary>
        /// Takes the first column of the first row. An int is used directly; any other type is
        /// parsed from its text, so an Int64 count of 5 becomes "5" and then 5. When there are no
        /// rows the count is 0.
        /// </summary>
        private int ExecuteCountQuery(string sqlQuery)
        {
            int count = 0;
            DataSet ds;
            int result = this.ExecuteSelectQuery(sqlQuery, out ds);
            if (result > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                object variable = row[0];
                if (variable is int)
                {
                    count = (int)variable;
                }
                else
                {
                    count = int.Parse(variable.ToString());
                }
            }
            return count;
        }

        /// <summary>
        /// Reads the abutment's angle, collar height, post height, emergence diameter and product
        /// line, then looks for exact matches for the implant. When none are found, a second
        /// template is tried that leaves the diameter out. An unknown abutment ID returns 0 with a
        /// null dataset.
        /// </summary>
        public int GetCompatibleAbutmentModels(int implantModelId, int abutmentModelId, out DataSet dataset)
        {
            string sqlStatement = string.Format("SELECT Angle, CollarHeight, PostHeight, EmergenceDiameter, ProductlineID_FK FROM AbutmentModel WHERE ID = {0};", abutmentModelId);

            DataSet ds = null;
            int result = this.ExecuteSelectQuery(sqlStatement, out ds);
            if (result > 0 && null != ds && ds.Tables.Count > 0)
            {
                DataTable table = ds.Tables[0];
                DataRow row = table.Rows[0];

                // The reads below depend on the column order of the SELECT above; reordering those
                // columns changes which value fills which placeholder.
                int modelColumnNumber = 0;

                var angle = GetNullChecked(row[modelColumnNumber++]);
                var collarHeight = GetNullChecked(row[modelColumnNumber++]);
                var postHeight = GetNullChecked(row[modelColumnNumber++]);
                var diameter = GetNullChecked(row[modelColumnNumber++]);
                var productlineId = GetNullChecked(row[modelColumnNumber++]);

                // try to find an exact match
                sqlStatement = string.Format(SqlResources.SQL_CompatibleAbutmentsForImplantAndAbutment,
                    implantModelId, productlineId, angle, collarHeight, postHeight, diameter);
                result = ExecuteSelectQuery(sqlStatement, out dataset);
                if (result > 0)
                {
                    return result;
                }

                // The first attempt's empty DataSet is discarded before the relaxed query refills
                // dataset.
                dataset = null;
                sqlStatement = string.Format(SqlResources.SQL_CompatibleAbutmentsForImplantAndAbutment2,
                    implantModelId, productlineId, angle, collarHeight, postHeight);
                result = ExecuteSelectQuery(sqlStatement, out dataset);
                return result;
            }
            else
            {
                dataset = null;
                return 0;
            }
        }

        /// <summary>
        /// Turns a value into SQL text. DBNull, whose ToString is empty, becomes the unquoted
        /// literal null; double and float use the invariant culture, so 12.5 becomes "12.5". Any
        /// other type is returned unchanged and later formatted by string.Format in the current
        /// culture.
        /// </summary>
        private object GetNullChecked(object obj)
        {
            if(string.IsNullOrEmpty(obj.ToString()))
            {
                return "null";
            }

            if(obj is double)
            {
                return ((double) obj).ToString(CultureInfo.InvariantCulture);
            }

            if (obj is float)
            {
                return ((float)obj).ToString(CultureInfo.InvariantCulture);
            }

            return obj;
        }

        public int GetAbutmentAngulationList(int implantModelId, string manufacturerName, string abutmentProductLineName, out DataSet ds)
        {
            // The manufacturer and product line names are escaped; the model ID goes into {0}
            // unquoted.
            string sqlString = string.Format(SqlResources.SQL_AbutmentAngulationListForProductline, implantModelId, EscapeSqlString(manufacturerName), EscapeSqlString(abutmentProductLineName));
            return ExecuteSelectQuery(sqlString, out ds);
        }

        public int GetAbutmentModels(int implantModelId, string manufacturerShortName, string abutmentProductLineName, double angle, out DataSet ds)
        {
            // The angle passes through GetNullChecked so that it reaches the SQL with a decimal
            // point in any culture.
            string sqlString = string.Format(SqlResources.SQL_AbutmentModelsForProductlineNameAndAngulation, 
                implantModelId, EscapeSqlString(manufacturerShortName), EscapeSqlString(abutmentProductLineName),
                GetNullChecked(angle));
            return ExecuteSelectQuery(sqlString, out ds);
        }
        
        /// <summary>
        /// Adds the full SQL text to the message and keeps the original exception as the inner
        /// exception, unlike the older query methods, which keep only the message.
        /// </summary>
        private int ExecuteSelectQuery(string sqlQuery, out DataSet ds)
        {
            int result = 0;
            try
            {
                result = SelectQuery(sqlQuery, out ds);
            }
            catch (Exception ex)
            {
                string message = string.Format("Can't execute query; Reason= {0}. SQL-Query= {1}", ex.Message, sqlQuery);
                throw new ImplantsException(message, ex);
            }
            return result;
        }

        /// <summary>
        /// Appends the caller's clause after the fixed manufacturer join with " AND "; an empty
        /// clause adds nothing. Rows are sorted by manufacturer name and then OrderDef, and the
        /// final SQL is logged at debug level when a logger exists.
        /// </summary>
        private Int32 GetProductlinesInternal(string szWhereClause, out DataSet ds)
		{
			Int32 nResult = 0;
			try
			{
				string szSelect = "SELECT p.*, m.Name As manufacturer FROM productline p, manufacturer m where p.manufacturerID_FK=m.ID";
				    
				if (szWhereClause.Length>0)
				{
					szSelect += " AND ";
					szSelect += szWhereClause;
				}
				szSelect += " ORDER BY m.Name, OrderDef ASC ";

				if (null != m_Logger)
				{
					m_Logger.Debug(szSelect);
				}

				nResult = SelectQuery(szSelect,out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get productline: "  + ex.Message);
			}
		
			return nResult;
		}


		/// <summary>
		/// Builds the shared model query with product line and manufacturer columns and LocalPath,
		/// appends the optional clause after " AND ", and sorts by manufacturer, product line and
		/// model name.
		/// </summary>
		private Int32 GetModelsInternal(string szWhereClause, out DataSet ds)
		{
			Int32 nResult = 0;

			try
			{
                string szSelect = "SELECT o.*, p.Name as productline, p.Shortname As ProductlineShortname, m.Name as manufacturer, m.DataFolder + '\\' + o.PolyMeshPath as LocalPath  , m.ShortName As manufacturerShortname";
				szSelect += " FROM Model o, productline p, manufacturer m ";
				szSelect += " WHERE o.productlineID_FK = p.ID AND p.manufacturerID_FK=m.ID ";

				if (szWhereClause.Length>0)
				{
					szSelect += " AND ";
					szSelect += szWhereClause;
				}
				szSelect += " ORDER BY m.Name, p.Name, o.Name ";

				nResult = SelectQuery(szSelect, out ds);
			}
			catch (Exception ex)
			{
				throw new ImplantsException("cannot get implants: "  + ex.Message);
			}
		
			return nResult;
		}

		/// <summary>
		/// Every read goes through here: open the shared connection, fill a new DataSet through a
		/// provider-specific adapter, and close the connection on both the success and the failure
		/// path. Fill returns the number of rows added, which becomes the method's result, and the
		/// rows land in ds.Tables[0].
		/// </summary>
		private Int32 SelectQuery(string szSelect, out DataSet ds)
		{
			Int32 nResult = 0;
			try
			{
				// make sure database is open
				this.OpenConnection();

				ds = new DataSet();
				IDbDataAdapter dbAdapter=DBAccessFabric.GetDataAdapterObject(m_szDatabaseType, m_dbCon,szSelect);
				nResult = dbAdapter.Fill(ds);

				Int32 nCountTables =  ds.Tables.Count;

				m_dbCon.Close();
			}
			catch (Exception ex)
			{
				m_dbCon.Close();
				throw new ImplantsException("cannot get implants: "  + ex.Message);
			}

			return nResult;
		}

		/// <summary>
		/// Uses m_dbCon as it stands and neither opens nor closes it, so it must run while a caller
		/// holds the connection open. The unboxing cast needs an Int32 ID.
		/// </summary>
		private int GetUserID(string szUsername)
		{
			IDbCommand selectCommand  = DBAccessFabric.GetCommandObject(m_szDatabaseType, m_dbCon);

			selectCommand.CommandText="SELECT ID FROM UserLogin WHERE Name='"+ EscapeSqlString(szUsername) +"'";

			int iUserID = (int)selectCommand.ExecuteScalar();

			return iUserID;
		}

		/// <summary>
		/// deletes all favorite Productline relations of a certain manufacturer and for a certain user
		/// </summary>
		/// <param name="szUsername"></param>
		/// <param name="iManufacturerID"></param>
		private void DeleteFavoriteProductlineRelationsForManufacturer(string szUsername, int iManufacturerID, IDbTransaction dbTrans)
		{
			IDbCommand insertCommand  = DBAccessFabric.GetCommandObject(m_szDatabaseType, m_dbCon);

			insertCommand.CommandText = "DELETE FROM RelationFavoriteProductline rel ";
			insertCommand.CommandText += " WHERE rel.ID in (SELECT rel2.ID FROM RelationFavoriteProductline rel2, UserLogin u, productline p";
			insertCommand.CommandText += " WHERE  u.name='" + EscapeSqlString(szUsername);
			insertCommand.CommandText += "'  AND u.ID=rel2.UserLoginID_FK AND rel2.ProductlineId_FK = p.ID AND p.manufacturerID_FK=";
			insertCommand.CommandText += iManufacturerID.ToString() + ")";

			insertCommand.Transaction = dbTrans;

			insertCommand.ExecuteNonQuery();																					
		}

		/// <summary>
		/// doubles single quotes so a value can be placed inside an SQL string literal
		/// </summary>
		/// <param name="szValue"></param>
		/// <returns></returns>
		private static string EscapeSqlString(string szValue)
		{
			// Each ' becomes '', so a'b becomes a''b and stays one literal inside quotes; a null
			// value is returned as null.
			return null == szValue ? null : szValue.Replace("'", "''");
		}

    }
}
