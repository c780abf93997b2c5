namespace norvaLin.DataController
{
    /// <summary>
    /// CephType
    /// </summary>
    public enum CephType { LR = 0, AP = 1 }
}
