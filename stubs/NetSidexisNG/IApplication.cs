// Stand-in for the Sidexis NG application interop assembly NetSidexisNG: the application object
// (running as SIDEXISNG.Application) as 063's SidexisInterface calls it (members used only).
namespace NetSidexisNG
{
    public interface IApplication
    {
        /// <summary>The exam open in Sidexis (NetNGOverlay.IExam), or null.</summary>
        object ActiveExam { get; }

        /// <summary>The user interface language as a Windows LCID.</summary>
        int Language { get; }

        /// <summary>The text of Sidexis' status bar.</summary>
        string StatusBar { get; set; }
    }
}
