/*
 * Finding holds one annotated point in a volume: text fields, a 3D position, a radius, slice
 * settings, a view status and a legacy timestamp. The Title, Region and Description setters
 * shorten over-long text through GlobalDefs and set a truncation flag, which is exposed but
 * excluded from XML serialization. Clone produces a deep copy that carries that flag across.
 */
using System;

using System.Xml.Serialization;

namespace Norvalin.Isa.Domain
{
    public class Finding : ICloneable
    {
        private long _ID;
        /// <summary>
        /// Slice thickness and interval start as NaN until they are assigned, so an unset value
        /// differs from 0.
        /// </summary>
        private double _sliceThickness = double.NaN;
        private double _sliceInterval = double.NaN;
        private int _findingId;
        private string _title;
        private string _region;
        private string _description;
        private double _radius;
        private int _viewStatusMask;
        private DateTime _timestamp;
        private Vector3d _position;
        private ViewStatus _viewStatus;
        private DateTime _LastModified;

        /// <summary>
        /// Set by any text setter that shortens its input and never cleared afterwards, so
        /// assigning a short value later leaves it true.
        /// </summary>
        private bool _textTruncated = false;
        private string _textTruncateLogs = null;
        [XmlIgnore]
        public virtual bool TextTruncated
        {
            get { return _textTruncated; }
        }
        [XmlIgnore]
        public virtual string TextTruncateLogs
        {
            get { return _textTruncateLogs; }
            set { _textTruncateLogs = value; }
        }

        public double SliceInterval
        {
            get { return _sliceInterval; }
            set { _sliceInterval = value; }
        }

        public double SliceThickness
        {
            get { return _sliceThickness; }
            set { _sliceThickness = value; }
        }
        /// <summary>
        /// identifies SIGNUM findings
        /// </summary>
        public virtual int FindingId
        {
            get { return _findingId; }
            set
            {
                _findingId = value;
            }
        }
        /// <summary>
        /// GALILEOS title
        /// </summary>
        public virtual string Title
        {
            get { return _title; }
            set
            {
                string normalized = value;
                // Null passes through untouched. A title longer than GlobalDefs.Length256 sets the
                // flag and is stored as GlobalDefs.GetLengthCheckedValue returns it; one of
                // exactly that length is stored as given, because the check is strictly greater.
                if (normalized != null && (normalized.Length > GlobalDefs.Length256))
                {
                    _textTruncated = true;
                    normalized = GlobalDefs.GetLengthCheckedValue(normalized, GlobalDefs.Length256);
                }
                _title = normalized;
            }
        }
        /// <summary>
        /// GALILEOS/SIGNUM anatomical region
        /// </summary>
        public virtual string Region
        {
            get { return _region; }
            set
            {
                string normalized = value;
                if (normalized != null && (normalized.Length > GlobalDefs.Length256))
                {
                    _textTruncated = true;
                    normalized = GlobalDefs.GetLengthCheckedValue(normalized, GlobalDefs.Length256);
                }
                _region = normalized;
            }
        }
        /// <summary>
        /// GALILEOS/SIGNUM body
        /// </summary>
        public virtual string Description
        {
            get { return _description; }
            set
            {
                string normalized = value;
                // Description is checked against GlobalDefs.Length4000 instead of Length256, with
                // the same strictly-greater rule.
                if (normalized != null && (normalized.Length > GlobalDefs.Length4000))
                {
                    _textTruncated = true;
                    normalized = GlobalDefs.GetLengthCheckedValue(normalized,GlobalDefs.Length4000);
                }
                _description = normalized;
            }
        }
        /// <summary>
        /// 3d position
        /// </summary>
        public virtual Vector3d Position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// GALILEOS/SIGNUM diameter of finding 
        /// </summary>
        public virtual double Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }
        /// <summary>
        /// view status which is only for transient transfer
        /// </summary>
        public virtual ViewStatus ViewStatus
        {
            get { return _viewStatus; }
            set { _viewStatus = value; }
        }
        /// <summary>
        /// View status mask - Deprecated
        /// </summary>
        public virtual int ViewStatusMask
        {
            get { return _viewStatusMask; }
            set { _viewStatusMask = value; }
        }
        /// <summary>
        /// SIGNUM timestamp - legacy
        /// </summary>
        public virtual DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public virtual object Clone()
        {
            Finding copy = new Finding();
            // The text setters run again here, but the source values have already passed the same
            // checks, so no further shortening happens.
            copy.Title = Title;
            copy.FindingId = FindingId;
            copy.Description = Description;
            // Position is rebuilt from its coordinates so the copy does not share the source's
            // vector.
            copy.Position = new Vector3d(this.Position.X, this.Position.Y, this.Position.Z);
            copy.Radius = Radius;
            copy.SliceInterval = this.SliceInterval;
            copy.SliceThickness = this.SliceThickness;
            copy.Region = Region;
            // The binary round trip keeps the DateTimeKind along with the value.
            copy.Timestamp = DateTime.FromBinary(this.Timestamp.ToBinary());

            copy.ViewStatusMask = this.ViewStatusMask;
            // A finding without a view status gives a clone without one.
            copy.ViewStatus = (ViewStatus == null) ? null : ViewStatus.Clone() as ViewStatus;
            // Assigned to the field directly because TextTruncated has no setter.
            copy._textTruncated = TextTruncated; // copy text truncation status as well
            copy.TextTruncateLogs = TextTruncateLogs;

            return copy;
        }

        public override string ToString()
        {
            // Example: title "Lesion" and region "mandible" give "Lesion <pos=…>
            // <regio=mandible>", with the position in Vector3d's own text form.
            return String.Format(
                "{0} <pos={1}> <regio={2}>",
                this.Title,
                this.Position,
                this.Region
            );
        }
    }
}
