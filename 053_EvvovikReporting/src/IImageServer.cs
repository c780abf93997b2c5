using System;
using System.Drawing;

namespace Evvovik.Reporting
{
    //
    // Summary:
    //     The reporting client provides access to the Image_Server via callbacks.
    public interface IImageServer
    {
        // Summary:
        //     Demands an image from the Image_Server.
        //
        // Parameters:
        //   descriptor:
        //     The image descriptor object will be filled with the requested image and any
        //     additional information, e.g. image size, resolution, etc.
        void GetImage(ImageDescriptor descriptor);
        //
        // Summary:
        //     Initializes a group of queries.
        //
        // Parameters:
        //   iFindingId:
        //     Identifies the associated finding.
        void InitGroup(int iFindingId);
        //
        // Summary:
        //     Exits a group of queries.
        //
        // Remarks:
        //     Every call of InitGroup must eventually be followed by a call of ExitGroup.
        void ExitGroup();
        //
        // Summary:
        //     Generic method for getting logos.
        //
        // Parameters:
        //   key:
        //     The key for identifying the logo.
        //
        // Returns:
        //     Logo.
        Image GetLogo(string key);
        //
        // Summary:
        //     Generic method for getting strings.
        //
        // Parameters:
        //   key:
        //     The key for identifying the string.
        //
        // Returns:
        //     String.
        string GetString(string key);
    }
}
