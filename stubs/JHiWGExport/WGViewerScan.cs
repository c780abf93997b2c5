// Stand-in for the native viewer's WG-export action handler (CJHiActionHandlerWGExport, C++, not in
// this tree). The native handler saves the open scan (volume and corrections) into the export
// folder and reports the saving progress as a fraction (CJHiMsgSaving*CBRecoProgress); here the
// scan is a folder of files that the example or a test names, and saving copies them.
using System;
using System.IO;
using System.Xml.Linq;

/// <summary>Native action handler of the export; only pointers to it are held.</summary>
public struct CJHiActionHandlerWGExport
{
}

/// <summary>Native data manager of the reconstruction; only its container types are named.</summary>
public struct VJHiDataManagerCBReco
{
    public enum EContainerType
    {
        CT_WG_VIEWER
    }
}

/// <summary>
/// The scan the viewer exports: the files of a folder. Findings are the files in its "Findings"
/// subfolder and are saved only when asked for.
/// </summary>
public class WGViewerScan
{
    const string FindingsFolder = "Findings";

    public WGViewerScan(string scanFolder)
    {
        ScanFolder = Path.GetFullPath(scanFolder);
    }

    public string ScanFolder { get; private set; }

    /// <summary>Number of findings of the scan.</summary>
    public int Findings
    {
        get
        {
            string dir = Path.Combine(ScanFolder, FindingsFolder);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Length : 0;
        }
    }

    /// <summary>Bytes the saved scan takes, findings included.</summary>
    public long Size
    {
        get
        {
            long size = 0;
            foreach (string f in Directory.GetFiles(ScanFolder, "*", SearchOption.AllDirectories))
                size += new FileInfo(f).Length;
            return size;
        }
    }

    /// <summary>
    /// Saves the scan (without findings) into targetFolder, reporting the share of bytes copied
    /// (0..1); stops when cancelled() turns true. Anonymous leaves the patient out of scan.xml.
    /// Returns 0 when done, 2 when cancelled.
    /// </summary>
    public int Save(string targetFolder, bool anonymous, Action<float> progress, Func<bool> cancelled)
    {
        string findings = Path.Combine(ScanFolder, FindingsFolder) + Path.DirectorySeparatorChar;
        string[] files = Array.FindAll(Directory.GetFiles(ScanFolder, "*", SearchOption.AllDirectories), f => !f.StartsWith(findings));
        long total = 0, copied = 0;
        foreach (string f in files)
            total += new FileInfo(f).Length;

        byte[] buffer = new byte[64 * 1024];
        foreach (string file in files)
        {
            string target = Path.Combine(targetFolder, file.Substring(ScanFolder.Length + 1));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (FileStream input = File.OpenRead(file))
            using (FileStream output = File.Create(target))
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (cancelled())
                        return 2;
                    output.Write(buffer, 0, read);
                    copied += read;
                    progress(total == 0 ? 1f : (float)copied / total);
                }
            }
        }
        string scanXml = Path.Combine(targetFolder, "scan.xml");
        if (anonymous && File.Exists(scanXml))
        {
            XDocument scan = XDocument.Load(scanXml);
            scan.Root.SetAttributeValue("patient", null);
            scan.Save(scanXml);
        }
        progress(1f);
        return 0;
    }

    /// <summary>Saves the scan's findings into the Findings subfolder of targetFolder.</summary>
    public void SaveFindings(string targetFolder)
    {
        string source = Path.Combine(ScanFolder, FindingsFolder);
        if (!Directory.Exists(source))
            return;
        string target = Path.Combine(targetFolder, FindingsFolder);
        Directory.CreateDirectory(target);
        foreach (string f in Directory.GetFiles(source))
            File.Copy(f, Path.Combine(target, Path.GetFileName(f)), true);
    }
}
