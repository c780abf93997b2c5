namespace norvaLin.DataController
{
    /// <summary>Possible Ceph scan modes.</summary>
    public enum CephType
    {
        /// <summary>Anterior-Posterior Ceph</summary>
        AP = 1,

        /// <summary>Lateral Ceph</summary>
        LR = 0
    }
}
