/*
 * Keeps default settings per registered object, and per-user settings, in one XML file under a
 * hiVisSettings root element. OpenConnection loads the whole file into m_xmlDoc, which every query
 * and edit then works on, so it must run first. CloseConnection writes the tree back over the same
 * file, so changes exist only in memory until it is called. Read methods build XPath paths, with
 * each caller value quoted by XPathLiteral, and copy the matching setting elements into new
 * DataTables in the caller's DataSet. Insert methods store each value as element text plus a type
 * attribute, and SetTypedValue parses that text back on reading.
 */
using System;
using System.Data;
using System.Xml;

namespace SettingsProvider
{
    /// <summary>
    /// Treats the file named by the connection string as the whole store: one open loads it and one
    /// close saves it.
    /// </summary>
    public class SettingsDataLayerXML : ISettingsDataLayer
    {
        /// <summary>
        /// Null until OpenConnection runs, so any query or edit called before it fails with a
        /// NullReferenceException.
        /// </summary>
        private XmlDocument     m_xmlDoc;
        /// <summary>
        /// Used both as the load path and as the save path, so CloseConnection overwrites the file
        /// that was read.
        /// </summary>
        private String      m_szFilename;


        // ---------------------------------------------------
        public SettingsDataLayerXML(String szConnectionstring)
        {
            // Only the path is kept here; the file is not opened until OpenConnection.
            m_szFilename    = szConnectionstring;
        }

        
        // ---------------------------------------------------
        public void OpenConnection()
        {
			XmlTextReader       reader;

            reader              = new XmlTextReader( m_szFilename );
            // With no resolver on the reader or the document, external DTDs and entities named in
            // the file are not fetched while loading.
            reader.XmlResolver  = null;
            m_xmlDoc            = new XmlDocument();
            m_xmlDoc.XmlResolver = null;
			// Loads the whole file into memory. A missing file or malformed XML throws here and
			// leaves m_xmlDoc holding an empty document.
			m_xmlDoc.Load(reader);
            reader.Close();
        }


        // ---------------------------------------------------
        public void CloseConnection()
        {
            XmlTextWriter       writer;

            // Creating the writer truncates the file before anything is written, and the output is
            // UTF-8 with indentation.
            writer              = new XmlTextWriter( m_szFilename, System.Text.Encoding.UTF8 );
            writer.Formatting   = Formatting.Indented;
            // Writes the in-memory tree as it stands, including every insert, update and delete
            // since OpenConnection.
            m_xmlDoc.WriteTo( writer );
            writer.Flush();
            writer.Close();
        }


        /// <summary>
        /// Gets the default settings for a given registered object
        /// </summary>
        /// <param name="szRegisteredObject">Name of the registered object</param>
        /// <param name="dataSet">DataSet object where the data are copied to. Type is DataSet because multiple queries may be possible.</param>
        /// <returns>Returns the number of default settings for the registered object.</returns>
        public int GetDefaultSettings(String szRegisteredObject, DataSet dataSet)
        {
            String          szName;
            String          szType;
            String          szValue;
            int             iNumberOfSettings   = 0;

            String          szXPath;
            XmlNodeList     wholeNodeList;
            XmlNode         xmlNodeAttribute;
            XmlNode         xmlNodeSetting;
            DataRow         row;

            // Settings
            szXPath             = "/hiVisSettings/hiVisDefaultSettings/registeredObjects/registeredObject[@name=";
            // The object name goes in through XPathLiteral, so quotes inside it cannot end the
            // string literal.
            szXPath            += XPathLiteral( szRegisteredObject );
            szXPath            += "]/setting";
            wholeNodeList       = m_xmlDoc.SelectNodes(szXPath);
            // Clear empties the rows of every table already in the DataSet but keeps the tables. A
            // table already named DefaultSettings would make the Tables.Add below throw.
            dataSet.Clear();

            DataTable settings                          = new DataTable( "DefaultSettings" );
            settings.Columns.Add( "ID",         typeof(int) );
            settings.Columns.Add( "RegObjID",   typeof(int) );
            settings.Columns.Add( "Name",       typeof(string) );
            settings.Columns.Add( "Type",       typeof(string) );
            // Only one of the four value columns gets a value per row, chosen by the type
            // attribute. ID and RegObjID are never filled and stay DBNull.
            settings.Columns.Add( "valueBool",  typeof(bool) );
            settings.Columns.Add( "valueInt",   typeof(int) );
            settings.Columns.Add( "valueDouble",typeof(double) );
            settings.Columns.Add( "valueString",typeof(string) );
            dataSet.Tables.Add( settings );
            
            // The return value is the number of setting elements matched, which is also the number
            // of rows added. An unknown object name gives 0 and an empty table.
            iNumberOfSettings                           = wholeNodeList.Count;
            for (int i = 0; i < iNumberOfSettings; i++)
            {
                szValue                                 = null;
                xmlNodeSetting                          = wholeNodeList[i];
                xmlNodeAttribute                        = xmlNodeSetting.SelectSingleNode("@name");
                // A setting element without a name or type attribute makes SelectSingleNode return
                // null, and the Value read throws.
                szName                                  = xmlNodeAttribute.Value;

                xmlNodeAttribute                        = xmlNodeSetting.SelectSingleNode("@type");
                szType                                  = xmlNodeAttribute.Value;
                // Only settings whose type is "string" carry their text into valueString. A bool,
                // int or double setting fills its typed column instead (see SetTypedValue).
                if (szType == "string")
                {
                    szValue                             = xmlNodeSetting.InnerText;
                }
                
                // An empty object array adds a row with every column DBNull, so columns not set
                // below keep DBNull.
                row                                     = settings.Rows.Add( new object[]{} );
                row["Name"]                             = szName;
                row["Type"]                             = szType;
                row["valueString"]                      = szValue;
                // For example, a setting of type int with text 42 sets valueInt to 42. Any type
                // other than bool, int, double or string leaves all four value columns DBNull.
                SetTypedValue( row, "value", szType, xmlNodeSetting.InnerText );
            }

            return iNumberOfSettings;
        }


        /// <summary>
        /// Gets the user settings for a given registered object
        /// </summary>
        /// <param name="szUser">Name of the user</param>
        /// <param name="szRegisteredObject">Name of the registered object</param>
        /// <param name="dataSet">DataSet object where the data are copied to. Type is DataSet because multiple queries may be possible.</param>
        /// <returns>Returns the number of user settings for the registered object.</returns>
        public int GetUserSettings(String szUser, String szRegisteredObject, DataSet dataSet)
        {
            String          szName;
            String          szType;
            String          szValue;
            int             iNumberOfSettings   = 0;

            String          szXPath;
            XmlNodeList     wholeNodeList;
            XmlNode         xmlNodeAttribute;
            XmlNode         xmlNodeSetting;
            DataRow         row;

            // Settings
            szXPath             = "/hiVisSettings/hiVisUserSettings/user[@name=";
            szXPath            += XPathLiteral( szUser );
            szXPath            += "]/registeredObjects/registeredObject[@name=";
            szXPath            += XPathLiteral( szRegisteredObject );
            szXPath            += "]/setting";
            wholeNodeList       = m_xmlDoc.SelectNodes( szXPath );
            dataSet.Clear();

            // The table name is the same as in GetDefaultSettings, so both results cannot sit in
            // one DataSet.
            DataTable settings                          = new DataTable( "DefaultSettings" );
            settings.Columns.Add( "ID",         typeof(int) );
            settings.Columns.Add( "RegObjID",   typeof(int) );
            settings.Columns.Add( "Name",       typeof(string) );
            settings.Columns.Add( "Type",       typeof(string) );
            settings.Columns.Add( "valueBool",  typeof(bool) );
            settings.Columns.Add( "valueInt",   typeof(int) );
            settings.Columns.Add( "valueDouble",typeof(double) );
            settings.Columns.Add( "valueString",typeof(string) );
            // The Rel columns and the default value columns are never filled here and stay DBNull.
            settings.Columns.Add( "RelID",              typeof(int) );
            settings.Columns.Add( "RelUserID",          typeof(int) );
            settings.Columns.Add( "RelSettingID",       typeof(int) );
            settings.Columns.Add( "UserValueBool",      typeof(bool) );
            settings.Columns.Add( "UserValueInt",       typeof(int) );
            settings.Columns.Add( "UserValueDouble",    typeof(double) );
            settings.Columns.Add( "UserValueString",    typeof(string) );
            dataSet.Tables.Add( settings );

            iNumberOfSettings                           = wholeNodeList.Count;
            // Looping on wholeNodeList.Count gives the same bound as iNumberOfSettings, since the
            // document is not changed during the loop.
            for (int i = 0; i < wholeNodeList.Count; i++)
            {
                szValue                                 = null;
                xmlNodeSetting                          = wholeNodeList[i];
                xmlNodeAttribute                        = xmlNodeSetting.SelectSingleNode("@name");
                szName                                  = xmlNodeAttribute.Value;

                xmlNodeAttribute                        = xmlNodeSetting.SelectSingleNode("@type");
                szType                                  = xmlNodeAttribute.Value;
                if (szType == "string")
                {
                    szValue                             = xmlNodeSetting.InnerText;
                }
                
                row                                     = settings.Rows.Add( new object[]{} );
                row["Name"]                             = szName;
                row["Type"]                             = szType;
                // The text goes into UserValueString, or a typed user column. The default value
                // columns stay DBNull.
                row["UserValueString"]                  = szValue;
                // Writes into UserValueBool, UserValueInt or UserValueDouble, in the same way as
                // the default read.
                SetTypedValue( row, "UserValue", szType, xmlNodeSetting.InnerText );
            }

            return iNumberOfSettings;
        }

        
        /// <summary>
        /// Get the user
        /// </summary>
        /// <param name="dataSet">DataSet object where the data are copied to. Type is DataSet because multiple queries may be possible.</param>
        /// <param name="szName">Name of the user</param>
        /// <returns>Returns the number of returned rows.</returns>
        public int GetUser(DataSet dataSet, String szName)
        {
            String          szName2;
            int             iCount;

            String          szXPath;
            XmlNodeList     wholeNodeList;
            XmlNode         xmlNodeAttribute;
            XmlNode         xmlNodeSetting;
            DataRow         row;

            // Settings
            szXPath             = "/hiVisSettings/hiVisUserSettings/user[@name=";
            szXPath            += XPathLiteral( szName );
            szXPath            += "]";
            // Users with the same name are not merged: each matching user element gives its own
            // row.
            wholeNodeList       = m_xmlDoc.SelectNodes( szXPath );

            // A result of 0 means no user of that name exists.
            iCount              = wholeNodeList.Count;
            
            DataTable user                              = new DataTable( "User" );
            user.Columns.Add( "ID",             typeof(int) );
            user.Columns.Add( "Name",           typeof(string) );
            // The DataSet is not cleared here, unlike the settings readers, and an existing User
            // table makes Add throw.
            dataSet.Tables.Add( user );

            for (int i = 0; i < wholeNodeList.Count; i++)
            {
                szName2                             = null;
                xmlNodeSetting                      = wholeNodeList[i];
                xmlNodeAttribute                    = xmlNodeSetting.SelectSingleNode("@name");
                szName2                             = xmlNodeAttribute.Value;

                row                                 = user.Rows.Add( new object[]{} );
                // Only Name is copied; ID stays DBNull.
                row["Name"]                         = szName2;
            }

            return iCount;
        }


        public int InsertUser( String szUser )
        {
            XmlNode         xmlNodeUsers    = null;
            XmlNode         xmlNode;
            XmlElement      xmlElement;
            XmlElement      xmlElement1;
            String          szXPath;

            szXPath                         = "/hiVisSettings/hiVisUserSettings";
            xmlNodeUsers                    = m_xmlDoc.SelectSingleNode( szXPath );
            
            // The hiVisUserSettings container is created on first use, but the hiVisSettings root
            // must already exist.
            if (xmlNodeUsers == null )
            {
                szXPath                     = "/hiVisSettings";
                xmlNode                     = m_xmlDoc.SelectSingleNode( szXPath );
                if (xmlNode == null)
                {
                    throw new Exception( "File " + m_szFilename + " has wrong format. Node hiVisSettings is missing." );
                }
                xmlNodeUsers                = m_xmlDoc.CreateElement( "hiVisUserSettings" );
                xmlNode.AppendChild( xmlNodeUsers );
            }

            // The name is not checked against existing users, so calling twice with one name adds
            // two user elements.
            xmlElement                      = m_xmlDoc.CreateElement( "user" );
            xmlElement.SetAttribute( "name", szUser );
            xmlNodeUsers.AppendChild( xmlElement );

            // The empty registeredObjects child is required later, because
            // InsertUserSettingInternal throws when a user has none.
            xmlElement1                     = m_xmlDoc.CreateElement( "registeredObjects" );
            xmlElement.AppendChild( xmlElement1 );

            // No ID exists in the XML store, so the result is always -1.
            return -1;
        }

        public bool HasUserSetting( String szUsername, String szRegisteredObject, String szSettingName )
        {
            bool            bFound          = false;
            String          szXPath;
            XmlNode         xmlNode;

            szXPath         = "/hiVisSettings/hiVisUserSettings/user[@name=";
            szXPath        += XPathLiteral( szUsername );
            szXPath        += "]";
            szXPath        += "/registeredObjects/registeredObject[@name=";
            szXPath        += XPathLiteral( szRegisteredObject );
            szXPath        += "]/setting[@name=";
            szXPath        += XPathLiteral( szSettingName );
            szXPath        += "]";

            // Only the existence of a match matters here; the first match in document order is
            // enough.
            xmlNode     = m_xmlDoc.SelectSingleNode( szXPath );
            if (xmlNode != null)
            {
                bFound  = true;
            }

            return bFound;
        }

        public void UpdateUserSetting( String szUsername, String szRegisteredObject, String szSettingName, String szSettingValue )
        {
            // Only the element text changes; the type attribute stays as it was, so the new text
            // has to parse as that type when read back.
            UpdateUserSettingsInternal( szUsername, szRegisteredObject, szSettingName, szSettingValue );
        }

        public void UpdateUserSetting( String szUsername, String szRegisteredObject, String szSettingName, bool bSettingValue )
        {
            // bool.ToString gives True or False, which bool.Parse in SetTypedValue reads back.
            UpdateUserSettingsInternal( szUsername, szRegisteredObject, szSettingName, bSettingValue.ToString() );
        }

        public void UpdateUserSetting( String szUsername, String szRegisteredObject, String szSettingName, int iSettingValue )
        {
            UpdateUserSettingsInternal( szUsername, szRegisteredObject, szSettingName, iSettingValue.ToString() );
        }

        public void UpdateUserSetting( String szUsername, String szRegisteredObject, String szSettingName, double dSettingValue )
        {
            // The double is written in the current culture and read back by double.Parse in the
            // same culture. Under a culture that uses a comma as decimal separator, 1.5 is stored
            // as 1,5.
            UpdateUserSettingsInternal( szUsername, szRegisteredObject, szSettingName, dSettingValue.ToString() );
        }

        public void InsertUserSetting( String szUsername, String szRegisteredObject, String szSettingName, String szSettingValue )
        {
            // The type names passed here are the same strings that SetTypedValue and the read
            // methods test for.
            this.InsertUserSettingInternal( szUsername, szRegisteredObject, szSettingName, szSettingValue, "string" );
        }

        public void InsertUserSetting( String szUsername, String szRegisteredObject, String szSettingName, bool bSettingValue )
        {
            this.InsertUserSettingInternal( szUsername, szRegisteredObject, szSettingName, bSettingValue.ToString(), "bool" );
        }

        public void InsertUserSetting( String szUsername, String szRegisteredObject, String szSettingName, int iSettingValue )
        {
            // No check for an existing setting of the same name is made, so a second insert adds a
            // duplicate element.
            this.InsertUserSettingInternal( szUsername, szRegisteredObject, szSettingName, iSettingValue.ToString(), "int" );
        }

        public void InsertUserSetting( String szUsername, String szRegisteredObject, String szSettingName, double dSettingValue )
        {
            this.InsertUserSettingInternal( szUsername, szRegisteredObject, szSettingName, dSettingValue.ToString(), "double" );
        }


        /// <summary>
        /// True when the registered object has a default setting of this name.
        /// </summary>
        public bool HasDefaultSetting( String szRegisteredObject, String szSettingName )
        {
            String          szXPath;

            szXPath         = "/hiVisSettings/hiVisDefaultSettings/registeredObjects/registeredObject[@name=";
            szXPath        += XPathLiteral( szRegisteredObject );
            szXPath        += "]/setting[@name=";
            szXPath        += XPathLiteral( szSettingName );
            szXPath        += "]";

            // A missing registered object and a missing setting both give false.
            return m_xmlDoc.SelectSingleNode( szXPath ) != null;
        }

        /// <summary>
        /// Removes every setting element of this name for the user and registered object.
        /// </summary>
        public void DeleteUserSetting( String szUsername, String szRegisteredObject, String szSettingName )
        {
            String          szXPath;

            szXPath         = "/hiVisSettings/hiVisUserSettings/user[@name=";
            szXPath        += XPathLiteral( szUsername );
            szXPath        += "]/registeredObjects/registeredObject[@name=";
            szXPath        += XPathLiteral( szRegisteredObject );
            szXPath        += "]/setting[@name=";
            szXPath        += XPathLiteral( szSettingName );
            szXPath        += "]";

            // When duplicate settings of one name exist, all of them are removed, whereas an
            // update changes only the first.
            RemoveNodes( szXPath );
        }

        /// <summary>
        /// Removes the user's registeredObject element of this name with all its settings.
        /// </summary>
        public void DeleteUserSettings( String szUsername, String szRegisteredObject )
        {
            String          szXPath;

            szXPath         = "/hiVisSettings/hiVisUserSettings/user[@name=";
            szXPath        += XPathLiteral( szUsername );
            szXPath        += "]/registeredObjects/registeredObject[@name=";
            szXPath        += XPathLiteral( szRegisteredObject );
            szXPath        += "]";

            // The user element and its registeredObjects container remain, so inserts for this
            // user still work.
            RemoveNodes( szXPath );
        }


        // -------- Internal Methods -----------------------

        private void RemoveNodes( String szXPath )
        {
            // Nodes are matched against the current in-memory tree, so removals show in later
            // queries but reach the file only through CloseConnection.
            XmlNodeList     wholeNodeList   = m_xmlDoc.SelectNodes( szXPath );
            // Count reads the whole list before the first node leaves the document.
            for (int i = wholeNodeList.Count - 1; i >= 0; i--)
            {
                // Every match lies below the root element, so ParentNode is never null here. With
                // three matches, the nodes at indexes 2, 1 and 0 are removed in that order.
                wholeNodeList[i].ParentNode.RemoveChild( wholeNodeList[i] );
            }
        }

        /// <summary>
        /// Puts the text of a bool, int or double setting into its typed column (szPrefix + "Bool",
        /// "Int" or "Double"), read back as the insert and update methods write it.
        /// </summary>
        private static void SetTypedValue( DataRow row, String szPrefix, String szType, String szText )
        {
            if (szType == "bool")
            {
                // bool.Parse ignores case and surrounding white space, so both True and true are
                // accepted. Any other text throws a FormatException that stops the whole read.
                row[szPrefix + "Bool"]      = bool.Parse( szText );
            }
            else if (szType == "int")
            {
                // int.Parse uses the current culture, and text outside the int range throws an
                // OverflowException.
                row[szPrefix + "Int"]       = int.Parse( szText );
            }
            else if (szType == "double")
            {
                row[szPrefix + "Double"]    = double.Parse( szText );
            }
        }

        /// <summary>
        /// All four public update overloads come here after turning the value into text.
        /// </summary>
        private void UpdateUserSettingsInternal( String szUsername, String szRegisteredObject, String szSettingName, String szSettingValue )
        {
            String          szXPath;
            XmlNode         xmlNode;

            szXPath         = "/hiVisSettings/hiVisUserSettings/user[@name=";
            szXPath        += XPathLiteral( szUsername );
            szXPath        += "]";
            szXPath        += "/registeredObjects/registeredObject[@name=";
            szXPath        += XPathLiteral( szRegisteredObject );
            szXPath        += "]/setting[@name=";
            szXPath        += XPathLiteral( szSettingName );
            szXPath        += "]";

            // When duplicate settings share one name, only the first in document order is changed.
            xmlNode         = m_xmlDoc.SelectSingleNode( szXPath );
            if (xmlNode == null)
            {
                // A missing user, registered object or setting all end up here; no element is
                // created in place of the missing one.
                throw new Exception("User setting " + szUsername + "/" + szRegisteredObject + "/" + szSettingName + " not found.");
            }
            // Assigning InnerText replaces all child nodes of the setting with one text node.
            xmlNode.InnerText   = szSettingValue;
        }


        private void InsertUserSettingInternal( String szUsername, String szRegisteredObject, String szSettingName, String szSettingValue, String szSettingType )
        {
            XmlElement      xmlElement;
            String          szXPath;

            szXPath                 = "/hiVisSettings/hiVisUserSettings/user[@name=";
            szXPath                += XPathLiteral( szUsername );
            // The user must already exist with a registeredObjects child, as InsertUser creates
            // it.
            szXPath                += "]/registeredObjects";
            XmlNode         xmlNodeRegisteredObjects = m_xmlDoc.SelectSingleNode( szXPath );
            
            if (xmlNodeRegisteredObjects == null )
            {
                throw new Exception("Registered Objects for user " + szUsername + " not found.");
            }

            // This path is relative, so it searches only the direct children of this user's
            // registeredObjects element.
            szXPath                 = "registeredObject[@name=";
            szXPath                += XPathLiteral( szRegisteredObject );
            szXPath                += "]";
            XmlNode xmlNodeRegO     = xmlNodeRegisteredObjects.SelectSingleNode( szXPath );

            if (xmlNodeRegO == null )
            {
                // A registered object the user has no settings for yet is created here, so callers
                // do not need a separate step for it.
                xmlElement                  = m_xmlDoc.CreateElement( "registeredObject" );
                xmlElement.SetAttribute( "name", szRegisteredObject );
                xmlNodeRegisteredObjects.AppendChild( xmlElement );
                xmlNodeRegO                 = xmlElement;
            }

            XmlElement xmlElementSetting    = m_xmlDoc.CreateElement( "setting" );
            xmlElementSetting.SetAttribute( "name", szSettingName );
            xmlElementSetting.SetAttribute( "type", szSettingType );
            // InnerText escapes markup characters, so a value such as a<b is stored as text and
            // not parsed as XML.
            xmlElementSetting.InnerText     = szSettingValue;
            xmlNodeRegO.AppendChild( xmlElementSetting );
        }


        /// <summary>
        /// Returns the value as an XPath string literal, including its quotes.
        /// </summary>
        private static String XPathLiteral( String szValue )
        {
            // A null value matches only attributes whose value is empty.
            if (szValue == null)
            {
                return "''";
            }
            // XPath 1.0 string literals have no escape character, so the code picks a quote that
            // does not occur in the value.
            if (szValue.IndexOf('\'') < 0)
            {
                return "'" + szValue + "'";
            }
            if (szValue.IndexOf('"') < 0)
            {
                // For example, O'Brien is returned as "O'Brien" inside double quotes.
                return "\"" + szValue + "\"";
            }
            // When both quote kinds occur, each apostrophe is split out into its own double-quoted
            // part. For example, a'b"c gives concat('a',"'",'b"c').
            return "concat('" + szValue.Replace("'", "',\"'\",'") + "')";
        }
    }
}
