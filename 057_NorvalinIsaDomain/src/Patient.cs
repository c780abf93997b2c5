using System.Collections.Generic;
using System.Xml.Serialization;

namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// A patient with his volume scans. A scan is added here before its Owner is set.
    /// </summary>
    public class Patient : PatientBase
    {
        private IList<VolumeScan> _VolumeScans = new List<VolumeScan>();

        [XmlIgnore]
        public virtual IList<VolumeScan> VolumeScans
        {
            get { return _VolumeScans; }
        }
    }
}
