using System;

namespace Evvovik.Reporting
{
    //
    // Summary:
    //     Implements the reporting GUI interface.
    public interface IReportingModule
    {
        // Summary:
        //     Initializes the image server.
        //
        // Parameters:
        //   imageServer:
        //     Reference to an 'IImageServer' interface.
        void SetImageServer(IImageServer imageServer);
        //
        // Summary:
        //     Initializes the language to use inside the reporting GUI.
        //
        // Parameters:
        //   lcid:
        //     LCID
        void SetLanguage(int lcid);
        //
        // Summary:
        //     Initializes needed reporting resources.
        //
        // Parameters:
        //   findings:
        //     Array of findings.
        void SetFindings(IFinding[] findings);
        //
        // Summary:
        //     Initializes the data path.
        //
        // Parameters:
        //   path:
        //     Path to resource files etc.
        void SetDataPath(string path);
        //
        // Summary:
        //     Initializes the reporting module with parameters.
        //
        // Parameters:
        //   xmlParameter:
        //     XML Parameter
        void SetParameter(string xmlParameter);
        //
        // Summary:
        //     Runs the report manager as a modal dialog.
        void ShowReportingDialog();
        //
        // Summary:
        //     Runs the report manager as a modal dialog with a given parent window.
        //
        // Parameters:
        //   hwnd:
        //     Windows handle of the parent window.
        void ShowReportingDialog(IntPtr hwnd);
    }
}
