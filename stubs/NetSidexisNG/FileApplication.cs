// Stand-in for the running Sidexis NG application (COM object SIDEXISNG.Application): its active exam
// is served from the folder named by the application setting "NetSidexisNG.ExamFolder" or, without
// it, by the environment variable NETSIDEXISNG_EXAM_FOLDER (a relative path is taken from the
// application's base directory; see NetNGOverlay.FileExam for the folder's layout). The folder's
// application.txt may hold "Language=<LCID>" (default 1033). No folder: no active exam.
// Status bar texts are kept and written to the console.
// Callers create this type where their setting "SIDEXISNG.Application" names it.
using System;
using System.Configuration;
using System.IO;
using NetNGOverlay;

namespace NetSidexisNG
{
    public class FileApplication : IApplication
    {
        public const string FolderSetting = "NetSidexisNG.ExamFolder";
        public const string FolderVariable = "NETSIDEXISNG_EXAM_FOLDER";

        private readonly string m_Folder;
        private readonly int m_Language = 1033;
        private string m_StatusBar = "";

        public FileApplication()
        {
            string folder = ConfigurationManager.AppSettings[FolderSetting];
            if (string.IsNullOrEmpty(folder))
                folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(folder))
                return;
            m_Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            string appFile = Path.Combine(m_Folder, "application.txt");
            if (File.Exists(appFile))
                foreach (string line in File.ReadAllLines(appFile))
                    if (line.StartsWith("Language="))
                        m_Language = int.Parse(line.Substring("Language=".Length));
        }

        public object ActiveExam
        {
            get { return m_Folder != null && Directory.Exists(m_Folder) ? new FileExam(m_Folder) : null; }
        }

        public int Language { get { return m_Language; } }

        public string StatusBar
        {
            get { return m_StatusBar; }
            set
            {
                if (value != m_StatusBar && value.Length > 0)
                    Console.WriteLine("[Sidexis status] " + value);
                m_StatusBar = value;
            }
        }
    }
}
