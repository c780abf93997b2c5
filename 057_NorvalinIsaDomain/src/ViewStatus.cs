using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// All settings that belong to the derived volume do not belong to the ViewStatus.
    /// The viewstatus only contains views, transfer functions, positions and the layout.
    /// </summary>
#pragma warning disable 618
    [Serializable]
    [XmlRoot("ViewStatus")]
    public class ViewStatus : ICloneable
    {
        public virtual View ActiveView
        {
            get { return _activeView; }
            set { _activeView = value; }
        }

        /// <summary>
        /// ID has no setter and is left out of XML; only code inside the class (Clone) sets it.
        /// </summary>
        [XmlIgnore]
        public virtual long ID
        {
            get { return _ID; }
        }

        [XmlIgnore]
        public virtual IList<View> Views
        {
            get { return _views; }
            set { _views = value; }
        }


        [XmlIgnore]
        public virtual IList<TransferFunction> TransferFunctions
        {
            get { return _transferFunctions; }
            set { _transferFunctions = value; }
        }

        /// <summary>
        /// for serializing to xml only
        /// </summary>
        /// 
        [XmlArray("Views")]
        public virtual View[] ViewsAsArray
        {
            // The XML serializer handles the interface list poorly, so Views travels through this
            // array. On read the setter copies the array into the existing Views list, which must
            // therefore be non-null.
            get { return CollectionUtils.ListToArray(Views); }
            set { CollectionUtils.CopyArrayToList(value, Views); }
        }

        public virtual Vector3d Position
        {
            get { return _position; }
            set { _position = value; }
        }


        public virtual Vector3d PositionPan
        {
            get { return _positionPan; }
            set { _positionPan = value; }
        }

        public virtual string Layout
        {
            get { return _layout; }
            set { _layout = value; }
        }

        

        /// <summary>
        /// Deep copy: views, transfer functions and the active view are cloned, so edits to the
        /// copy never reach this instance. PositionPan is copied into a new vector of its own,
        /// like Position.
        /// </summary>
        public virtual object Clone()
        {
            ViewStatus pViewStatus = new ViewStatus();

            pViewStatus._ID = _ID;
            pViewStatus._LastModified = _LastModified;
            pViewStatus.Layout = Layout;

            // A new vector is built from the components so the clone never shares the position
            // instance with this object.
            pViewStatus.Position = new Vector3d(Position.X, Position.Y, Position.Z);
            pViewStatus.PositionPan = new Vector3d(PositionPan.X, PositionPan.Y, PositionPan.Z);


            foreach (View item in Views)
            {
                View clone = item.Clone() as View;
                pViewStatus.Views.Add(clone);
            }

            foreach (TransferFunction item in TransferFunctions)
            {
                TransferFunction clone = item.Clone() as TransferFunction;
                pViewStatus.TransferFunctions.Add(clone);
            }



            // ActiveView is cloned on its own, so the clone's active view is a different object
            // from any entry in its Views list.
            if (ActiveView != null)
            {
                pViewStatus.ActiveView = ActiveView.Clone() as View;
            }

            return pViewStatus;
        }

        public override string ToString()
        {
            // Example output "Layout1::viewA pos=... pan=...". A null layout or active view prints
            // as empty text.
            return string.Format("{0}::{1} pos={2} pan={3}", Layout, ActiveView, Position, PositionPan);
        }

        #region Fields

        private Vector3d _positionPan = new Vector3d();
        private Vector3d _position = new Vector3d();
        private string _layout;
        DateTime _LastModified;
        long _ID;
        private View _activeView;
        /// <summary>
        /// The lists start empty and non-null so that Clone and ViewsAsArray can add to them
        /// directly.
        /// </summary>
        private IList<View> _views = new List<View>();
        private IList<TransferFunction> _transferFunctions = new List<TransferFunction>();
        #endregion
    }
#pragma warning restore 618
}
