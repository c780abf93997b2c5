/*
 * A measured segment between two Vector3d points, plus a Guid that is newly generated for each
 * instance and carried in the XML. ToGalileosXmlString builds a standalone DistanceMeasurement
 * element with an ID child followed by StartX, StartY, StartZ, EndX, EndY and EndZ children.
 * FromGalileosXml reads the same layout back into the existing Start and End objects.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace Norvalin.Isa.Domain
{
    public class DistanceMeasurement
    {
        #region member

        private long                           _ID;
        private DateTime                       _LastModified;    

        Vector3d                               _Start = new Vector3d();
        Vector3d                               _End   = new Vector3d();

        private Guid _DistanceMeasurementID = Guid.NewGuid ();
        #endregion

        #region properties

        [XmlIgnore()]
        public virtual long ID
        {
            get { return _ID; }
        }

        [XmlIgnore()]
        public virtual DateTime LastModified
        {
            get { return _LastModified; }
        }
        #endregion

        public virtual Vector3d Start
        {
            // A null assignment is replaced by a new origin vector, so this setter never stores
            // null and FromGalileosXml can call Start without a null check.
            set 
            {
                if ( value == null)
                {
                    _Start = new Vector3d ();
                }
                else
                {
                    _Start = value;
                }
            }

            get { return _Start; }
        }

        public virtual Vector3d End
        {
            set
            {
                if ( value == null)
                {
                    _End = new Vector3d ();
                }
                else
                {
                    _End = value;
                }
            }

            get { return _End; }
        }


        public virtual Guid DistanceMeasurementID
        {
            get { return _DistanceMeasurementID; }
            set { _DistanceMeasurementID = value; }
        }

        #region galileos xml storage
        /// <summary>
        /// Returns the root XmlElement, which stays owned by its own new XmlDocument. A caller must
        /// import it (for example with ImportNode) before appending it to another document.
        /// </summary>
        public virtual XmlNode ToGalileosXmlString()
        {
            XmlDocument xDocument = new XmlDocument ();

            XmlNode xDestroyNode = xDocument.CreateElement ( "DistanceMeasurement" );
            xDocument.AppendChild ( xDestroyNode );

            XmlElement xDestroyElm = xDocument.DocumentElement;

            XmlNode xNodeID = xDocument.CreateElement ( "ID" );
            xNodeID.InnerText = _DistanceMeasurementID.ToString ();
            xDestroyElm.AppendChild ( xNodeID );

            Start.AppendAsChildNodes ( xDocument, xDestroyElm, "Start" );
            End.AppendAsChildNodes ( xDocument, xDestroyElm, "End" );
           
            return xDestroyElm;
        }

        public virtual void FromGalileosXml ( XmlNode root )
        {
            if ( root == null )
            {
                return;
            }                                                

            // A missing ID node leaves the current Guid unchanged. An ID text that the Guid
            // constructor cannot parse is swallowed by the empty catch and also leaves it
            // unchanged.
            XmlNode xNode = root.SelectSingleNode ( "ID" );
            if ( xNode != null )
            {
                try
                {
                    Guid xDistanceMeasurementID = new Guid ( xNode.InnerText );

                    DistanceMeasurementID = xDistanceMeasurementID;
                }
                catch 
                {
                }
            }
                       
            // Missing or unparsable coordinate nodes keep their current values, so coordinates
            // absent from the XML retain whatever Start and End held before.
            Start.FillFromNodes ( root, "Start" );
            End.FillFromNodes ( root, "End" );
        }
        #endregion


    }
}
