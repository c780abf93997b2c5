/*
 * Base for CAD/CAM surface items. It gives each item a Guid Key that decides equality, a
 * modification time, a creation time, a source-info string and a built path to its mesh file. At
 * this level ToXmlString returns null and ConveySourceInfoToChildren does nothing, and subclasses
 * override both.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;


namespace Norvalin.Isa.Domain.CadCam
{
    public class CCSurfaceData
    {
        #region Fields

        private long _ID;
        protected DateTime _LastModified;

        [XmlIgnore]
        public virtual long ID
        {
            get { return _ID; }
        }

        public virtual DateTime LastModified
        {
            get { return _LastModified; }
        }

        public virtual void UpdateLastModified()
        {
            // Uses local time, the same clock that sets _Created.
            _LastModified = DateTime.Now;
        }

        /// <summary>
        /// The time when the item was created.
        /// </summary>
        protected DateTime _Created = DateTime.Now;


        /// <summary>
        /// Contains a Guid which identifies the item.
        /// </summary>
        public virtual System.Guid Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        /// <summary>
        /// Each instance gets a new Guid, and the public setter lets XmlSerializer restore a saved
        /// Key.
        /// </summary>
        private System.Guid _Key = Guid.NewGuid();

        public virtual string SurfaceDataSourceInfo
        {
            get { return _SurfaceDataSourceInfo; }
            set { _SurfaceDataSourceInfo = value; }
        }
        private string _SurfaceDataSourceInfo;

        public virtual void ConveySourceInfoToChildren()
        { }

        #endregion

        #region Path Prefix Handling

        [XmlIgnore]
        public virtual string AbsolutePathToData
        {
            get
            {
                // Returns null while no base path is set. Otherwise every read rebuilds the full
                // file path and may create its directory.
                if (_AbsolutePathToData == null)
                {
                    return null;
                }
                return BuildAbsobultePathToDataFile();
            }
            set
            {
                _AbsolutePathToData = value;
            }
        }
        protected string _AbsolutePathToData;

        /// <summary>
        /// Example: base "C:\data", source info "abc" and Reduced false give
        /// "C:\data\abc_ORI.mesh", and with Reduced true the name ends in "_RED.mesh". A null
        /// source info adds nothing to the path. The result's directory, including any folders
        /// inside the source info, is created if it is missing.
        /// </summary>
        protected virtual string BuildAbsobultePathToDataFile()
        {
            string szPath = _AbsolutePathToData;
            if (!szPath.EndsWith("\\"))
            {
                szPath += "\\";
            }
            szPath += _SurfaceDataSourceInfo;
            if (Reduced)
            {
                szPath += "_RED.mesh";
            }
            else
            {
                szPath += "_ORI.mesh";
            }
            FileInfo fi = new FileInfo(szPath);
            if (!Directory.Exists(fi.DirectoryName))
            {
                Directory.CreateDirectory(fi.DirectoryName);
            }
            return szPath;
        }

        #endregion

        #region Oberriden Member Functions

        /// <summary>
        /// Returns true when obj is any CCSurfaceData with the same Key. Null fails the is test and
        /// gives false. The CreateClone methods here make new Keys, so a clone does not equal its
        /// source.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
                return true;
            if (!(obj is CCSurfaceData))
                return false;
            CCSurfaceData objCCSurfData = (CCSurfaceData)obj;
            return Key == objCCSurfData.Key;
        }

        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }
        #endregion

        #region Xml-De/Serialization Functions

        public virtual string ToXmlString()
        {
            return null;
        }
        #endregion

        #region Surface Data

        [XmlIgnore]
        public virtual bool Reduced
        {
            get { return _Reduced; }
            set { _Reduced = value; }
        }
        private bool _Reduced;

         #endregion
   }
}
