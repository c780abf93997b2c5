using System;
using System.IO;
using System.Threading;
using Evvovik.Export;

namespace VolumeExportExample
{
    /// <summary>
    /// Sidexis' part of a volume export: the exam (written on first start into the folder the
    /// setting NetSidexisNG.ExamFolder names), then ExportLib3D's methods in the order Sidexis
    /// calls them.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string exam = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "exam");
            // The exam is written only when the folder is missing; an existing folder is used as
            // it stands.
            if (!Directory.Exists(exam))
                SyntheticExam.Write(exam);

            ExportLib3D export = new ExportLib3D();
            string version = export.GetVersion();
            // CheckVersion is given the library's own version string.
            Console.WriteLine("ExportLib version {0}, accepted: {1}", version, export.CheckVersion(version));

            // The source volume is set before any profile query, following the call order
            // described above.
            export.SetSourceVolume(1, "1.2.3.4");
            int count = export.GetProfileCount();
            for (int i = 0; i < count; ++i)
                Console.WriteLine("Profile {0}: {1}", i, export.GetProfileName(i));
            // The guessed index goes straight to SelectProfile without checking it against count.
            int guessed = export.GuessProfile("implant");
            export.SelectProfile(guessed);
            Console.WriteLine("Profile chosen: {0} ({1})", export.GetProfileName(export.GetSelectedProfileIndex()), export.GetSelectedProfileIndex());

            export.StartVolumeProcessing();
            // Starting at -2 means the first reading, even 0 or -1, differs and gets printed.
            double last = -2;
            double progress;
            // Polling stops at 100 or at any negative value. A negative value is reported as
            // failure with exit code 1.
            while ((progress = export.GetVolumeProcessingProgress()) < 100 && progress >= 0)
            {
                if (progress != last)
                    Console.WriteLine("Progress {0}", progress);
                last = progress;
                Thread.Sleep(20);
            }
            Console.WriteLine("Progress {0}", progress);
            if (progress < 0)
                return 1;

            // A ref argument must be assigned first, so the string starts empty.
            string xml = "";
            export.GetVolumeProperties(ref xml);
            Console.WriteLine("Volume properties: {0} characters of XML", xml.Length);
            int slices = export.GetSliceCount();
            Console.WriteLine("Slices: {0}", slices);
            for (int i = 0; i < slices; ++i)
            {
                object blob = null;
                export.GetSlice(i, ref blob);
                // The cast throws InvalidCastException unless GetSlice puts a byte array in blob.
                Console.WriteLine("Slice {0}: {1} bytes", i, ((byte[])blob).Length);
            }
            return 0;
        }
    }
}
