using System;

namespace norvaLin.Utilities.CDBurn
{
    /// <summary>Progress of adding data or of writing blocks.</summary>
    public delegate void NotifyCDProgress(int nCompletedSteps, int nTotalSteps);

    /// <summary>Preparing or closing the disc, with the estimated seconds.</summary>
    public delegate void NotifyEstimatedTime(int nEstimatedSeconds);

    /// <summary>Burn finished with an HRESULT (0 is success).</summary>
    public delegate void NotifyCompletionStatus(uint status);

    /// <summary>An exception raised while burning asynchronously.</summary>
    public delegate void NotifyException(object source, Exception exception);

    /// <summary>
    /// IMAPI v1 recorder types (RECORDER_CDR, RECORDER_CDRW).
    /// </summary>
    public enum RecorderType
    {
        CDR = 1,
        CDRW = 2
    }
}
