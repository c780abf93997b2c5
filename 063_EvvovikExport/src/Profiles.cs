/*
 * Keeps the export profiles as a lazily loaded singleton that is read from and written back to an
 * XML file in a central plugin directory. Load creates that file from an embedded default resource
 * when it is missing, cannot be parsed or is older than version 2.1.0. CheckProfiles then adds
 * missing profiles from the templates and repairs the stored selection. The selection is kept per
 * scanner in selectedProfiles, indexed by the static currentScanner, so currentScanner should be
 * set before Instance is first read, because CheckProfiles uses it while loading. Save serializes
 * the whole object back, stamped with the running assembly's version.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;
using norvaLin.Utilities.Logging;

namespace Evvovik.Export
{
    public class Profiles
    {
        /// <summary>
        /// One selected index per scanner, addressed by (int)currentScanner. Each value indexes the
        /// full currentProfiles list, not a per-scanner subset. CheckProfiles pads the list to
        /// three entries after loading, so a file with fewer entries still serves every index from
        /// 0 to 2.
        /// </summary>
        [XmlArray("SelectedProfiles")]
        public List<int> selectedProfiles = new List<int>(3);

        [XmlAttribute("exportLibVersion")]
        public string exportLibVersion = "0.0.0.0";

        /// <summary>
        /// Private, so outside code reaches the profiles only through Instance.
        /// </summary>
        private Profiles() {}

        private static Profiles instance;
        /// <summary>
        /// Loads on first access and again after ResetInstance. If Load throws, the assignment
        /// never happens and instance stays null, so the next access tries again.
        /// </summary>
        public static Profiles Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Load();
                }
                return instance;
            }
        }

        /// <summary>
        /// Drops the cached profiles without loading them, so the file is read again on the next
        /// Instance access.
        /// </summary>
        public static void ResetInstance()
        {
            instance = null;
        }

        [XmlArray("CurrentProfiles")]
        public ObservableCollection<ExportProfile> currentProfiles = new ObservableCollection<ExportProfile>();
        /// <summary>
        /// The public fields carry the XML names. The properties are marked XmlIgnore so the
        /// serializer does not write the same collection a second time.
        /// </summary>
        [XmlIgnore]
        [XmlElement("CurrentProfiles")]
        public ObservableCollection<ExportProfile> CurrentProfiles
        {
            get
            {
                return currentProfiles;
            }
        }

        [XmlArray("ProfileTemplates")]
        public ObservableCollection<ExportProfile> profileTemplates = new ObservableCollection<ExportProfile>();
        [XmlElement("ProfileTemplates")]
        [XmlIgnore]
        public ObservableCollection<ExportProfile> ProfileTemplates
        {
            get
            {
                return profileTemplates;
            }
        }
        
        /// <summary>
        /// Restores the selected profile's settings from every template that has the same template
        /// name and the current scanner. The change is made in place on the object held in
        /// currentProfiles, so it reaches the file only after Save.
        /// </summary>
        public void ResetSelectedProfile()
        {
            ExportProfile currentProfile = GetSelectedProfileObject();
            foreach (ExportProfile profile in profileTemplates)
            {
                if (profile.template == currentProfile.template && profile.scanner == currentScanner)
                {
                    currentProfile.SetFromTemplate(profile);
                }
            }
        }

        /// <summary>
        /// Bounds are checked against the whole currentProfiles list, so the index of a profile
        /// that belongs to another scanner is accepted.
        /// </summary>
        public void SetSelectedProfile(int i)
        {
            if (i < 0 || i >= currentProfiles.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            selectedProfiles[(int)currentScanner] = i;
        }

        public int GetSelectedProfileIndex()
        {
            return selectedProfiles[(int)currentScanner];
        }

        /// <summary>
        /// Picks the current scanner's profile whose keywords contain the most of the
        /// semicolon-separated words, ignoring case and empty parts, then stores it as the
        /// selection and returns its index. Example: keyWords "ceph;;Implant" against keywords
        /// "implant,ceph" counts 2, because the empty part is skipped. Starting bestValue at -1
        /// lets a profile with no hits still win, so the first profile of the scanner is chosen
        /// when nothing matches. Ties keep the earlier profile because the test is strictly
        /// greater.
        /// </summary>
        public int GuessProfile(string keyWords)
        {
            int bestIndex = 0;
            int bestValue = -1;

            String[] splitted = keyWords.Split(new char[] {';'});
            int profileIndex = 0;
            foreach (ExportProfile profile in currentProfiles)
            {
                int cardX = 0;
                if (profile.scanner == currentScanner)
                {
                    for (int i = 0; i < splitted.Length; i++)
                    {
                        if (splitted[i].Length > 0 && profile.keywords.ToLower().IndexOf(splitted[i].ToLower()) >= 0)
                        {
                            cardX++;
                        }
                    }

                    if (cardX > bestValue)
                    {
                        bestValue = cardX;
                        bestIndex = profileIndex;
                    }

                }
                // profileIndex advances for every profile, including those of other scanners, so
                // bestIndex is a position in the full list. If no profile has the current scanner,
                // bestIndex stays 0.
                profileIndex++;
            }

            selectedProfiles[(int)currentScanner] = bestIndex;
            ExportLib3D.GetLogger().Debug("Guessed profile '" + currentProfiles[bestIndex].Name + "' based on keywords '" + keyWords + "'");

            return bestIndex;
        }

        /// <summary>
        /// Throws if the stored index lies outside currentProfiles. After loading, CheckProfiles
        /// leaves a valid index for the currentScanner in effect at that time.
        /// </summary>
        public ExportProfile GetSelectedProfileObject()
        {
            int i = selectedProfiles[(int)currentScanner];
            return CurrentProfiles[i];
        }

        /// <summary>
        /// The argument must be an element of currentProfiles. For any other object IndexOf returns
        /// -1, and that value is stored as is.
        /// </summary>
        public void SetSelectedProfileObject(ExportProfile selectedProfile)
        {
            selectedProfiles[(int)currentScanner] = CurrentProfiles.IndexOf(selectedProfile);
        }

        /// <summary>
        /// Static and shared by every instance, so it survives Reset and ResetInstance. It decides
        /// which selectedProfiles entry and which profiles the methods use.
        /// </summary>
        public static ExportProfile.Scanner currentScanner = ExportProfile.Scanner.UNKNOWN;

        /// <summary>
        /// Replaces the cached singleton with a fresh load from the file, discarding edits made in
        /// memory. The object this is called on keeps its old contents.
        /// </summary>
        public void Reset()
        {
            instance = Load();
        }

        /// <summary>
        /// Failures anywhere, such as an unknown plugin directory or a locked file, are only
        /// logged, so callers cannot tell whether the file was written.
        /// </summary>
        public void Save()
        {
            try
            {
                exportLibVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                SidexisInterface sidexisInterface = new SidexisInterface();
                sidexisInterface.SetLogger(ExportLib3D.GetLogger());
                String centralPluginDir = sidexisInterface.GetCentralPluginDir("{BBDACF49-3A13-4494-AB47-AC92A7C69E29}", "GALILEOS");

                XmlSerializer serializer = new XmlSerializer(this.GetType());
                try
                {
                    // Clears attributes such as read-only so the writer can overwrite the file. A
                    // failure here, for example when the file does not exist yet, is ignored.
                    File.SetAttributes(centralPluginDir + @"ExportLib\Profiles.xml", FileAttributes.Normal);
                }
                catch (Exception)
                {
                }
                XmlWriterSettings config = new XmlWriterSettings();
                config.Indent = true;
                // The path is built by plain concatenation, so it relies on the directory string
                // ending with a separator.
                XmlWriter writer = XmlWriter.Create(centralPluginDir + @"ExportLib\Profiles.xml", config);
                serializer.Serialize(writer, this);
                writer.Close();
            }
            catch (Exception e)
            {
                ExportLib3D.GetLogger().Info("Could not save profiles: " + e.Message);
            }
        }

        /// <summary>
        /// Writes the embedded default profiles file into the ExportLib folder below dir, first
        /// keeping an existing file as Profiles.xml.backup. If that move fails, for instance
        /// because a backup already exists, the existing file is deleted instead and no backup is
        /// kept.
        /// </summary>
        private static void CopyProfilesToPluginDirectory(String dir)
        {
            if (File.Exists(Path.Combine(dir, "ExportLib", "Profiles.xml")))
            {
                try
                {
                    File.Move(dir + @"ExportLib\Profiles.xml", dir + @"ExportLib\Profiles.xml.backup");
                }
                catch (Exception)
                {
                    if (File.Exists(Path.Combine(dir, "ExportLib", "Profiles.xml")))
                    {
                        File.Delete(dir + @"ExportLib\Profiles.xml");
                    }
                }
            }

            String executingAssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!Directory.Exists(dir + @"ExportLib"))
            {
                Directory.CreateDirectory(dir + @"ExportLib");
            }
            Stream inStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Evvovik.Export.Profiles.Profiles.Original.xml");
            if (inStream == null)
            {
                throw new Exception("Could not find assembly resource 'Evvovik.Export.Profiles.Profiles.Original.xml'");
            }
            FileStream outStream = new FileStream(dir + @"ExportLib\Profiles.xml", FileMode.Create, FileAccess.Write);
            // Copies in 32 KB chunks until Read returns 0 at the end of the resource.
            byte[] buffer = new byte[32768];
            int bytesRead;
            while ((bytesRead = inStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                outStream.Write(buffer, 0, bytesRead);
            }
            outStream.Close();
            inStream.Close();
            ExportLib3D.GetLogger().Info("Replaced or updated profiles.xml in central plugin dir.");

        }

        /// <summary>
        /// Each fallback rewrites the file from the embedded default and reads it again: when the
        /// file is missing, when it cannot be parsed, and when its version is older than 2.1.0. Any
        /// exception is logged with its stack trace and rethrown wrapped, so Instance throws. This
        /// covers a second parse failure and a version string that Version cannot parse.
        /// </summary>
        private static Profiles Load()
        {
            try
            {
                SidexisInterface sidexisInterface = new SidexisInterface();
                sidexisInterface.SetLogger(ExportLib3D.GetLogger());
                String centralPluginDir = sidexisInterface.GetCentralPluginDir("{BBDACF49-3A13-4494-AB47-AC92A7C69E29}", "GALILEOS");

                // File.Exists takes no backslash path under Mono, so the path is put together portably.
                if (!File.Exists(Path.Combine(centralPluginDir, "ExportLib", "Profiles.xml")))
                {
                    CopyProfilesToPluginDirectory(centralPluginDir);
                }

                Profiles tmpProfiles = null;
                XmlSerializer serializer = new XmlSerializer(new Profiles().GetType());
                try
                {
                    using (XmlReader reader = XmlReader.Create(centralPluginDir + @"ExportLib\Profiles.xml"))
                    {
                        tmpProfiles = (Profiles)serializer.Deserialize(reader);
                    }
                }
                catch (Exception)
                {
                    CopyProfilesToPluginDirectory(centralPluginDir);

                    using (XmlReader reader = XmlReader.Create(centralPluginDir + @"ExportLib\Profiles.xml"))
                    {
                        tmpProfiles = (Profiles)serializer.Deserialize(reader);
                    }
                }

                if (new Version(tmpProfiles.exportLibVersion) < new Version("2.1.0"))
                {
                    ExportLib3D.GetLogger().Info("Updating old profiles.xml file in central plugin dir.");

                    CopyProfilesToPluginDirectory(centralPluginDir);

                    using (XmlReader reader = XmlReader.Create(centralPluginDir + @"ExportLib\Profiles.xml"))
                    {
                        tmpProfiles = (Profiles)serializer.Deserialize(reader);
                    }
                }

                /* Make sure we have all templates in the export libary */
                CheckProfiles(tmpProfiles);

                // The display names of the two third-party templates are replaced by localized
                // resource strings, and the word Airways in any name is swapped for the localized
                // text. Names therefore follow the UI culture in memory, and Save writes these
                // localized names back.
                foreach (ExportProfile profile in tmpProfiles.currentProfiles)
                {
                    if (profile.template == "ThirdPartyImplantology")
                    {
                        profile.name = Properties.Resources.ThirdPartyImplantology;
                    }

                    if (profile.template == "ThirdPartyOrthodontics")
                    {
                        profile.name = Properties.Resources.ThirdPartyOrthodontics;
                    }

                    if (profile.name.Contains("Airways"))
                    {
                        profile.name = profile.name.Replace("Airways", Properties.Resources.Airway);
                    }
                }
                return tmpProfiles;
            }
            catch (Exception e)
            {
                ExportLib3D.GetLogger().Info("Could not load profiles: " + e.Message + "\n" + e.StackTrace);
                throw new Exception("Could not load profiles: " + e.Message, e);
            }
        }

        /// <summary>
        /// Appends a clone of each template whose pair of template name and scanner has no profile
        /// yet. It then requires at least one profile and one template, throwing otherwise, and
        /// repairs the selection for currentScanner.
        /// </summary>
        private static void CheckProfiles(Profiles p)
        {
            foreach (ExportProfile t in p.profileTemplates)
            {
                bool found = false;
                foreach (ExportProfile cp in p.currentProfiles)
                {
                    if (cp.template == t.template && cp.scanner == t.scanner)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    ExportLib3D.GetLogger().Info("Added profile "+t.scanner+":"+t.template+" from template\n");
                    p.currentProfiles.Add((ExportProfile)t.Clone());
                }
            }

            if (0 == p.currentProfiles.Count || 0 == p.profileTemplates.Count)
            {
                ExportLib3D.GetLogger().Info("Invalid profiles.xml - at least one profile and one template is needed\n");
                throw new Exception("Invalid profiles.xml - at least one profile and one template is needed\n");
            }
            // Makes indexes 0 to 2 of selectedProfiles usable, which the (int)currentScanner
            // lookups rely on.
            while (p.selectedProfiles.Count < 3)
            {
                p.selectedProfiles.Add(0);
            }
            {
                if (currentScanner != ExportProfile.Scanner.UNKNOWN)
                {
                    int si = -1;
                    // si becomes the position of the first profile of that scanner. The loop stops
                    // as soon as si is set.
                    for (int i=0; i < p.currentProfiles.Count && si<0; i++)
                    {
                        if (p.currentProfiles[i].scanner == currentScanner)
                        {
                            si = i;
                        }
                    }
                    if (si < 0)
                    {
                        ExportLib3D.GetLogger().Info("Invalid profiles.xml - at least one profile is needed for scanner '" + currentScanner + "'.\n");
                        throw new Exception("Invalid profiles.xml - at least one profile is needed for scanner '" + currentScanner + "'.");
                    }
                    // A stored index that is out of range or belongs to another scanner is
                    // pointed at the scanner's first profile.
                    int sel = p.selectedProfiles[(int)currentScanner];
                    if (sel < 0 || sel >= p.currentProfiles.Count || p.currentProfiles[sel].scanner != currentScanner)
                    {
                        p.selectedProfiles[(int)currentScanner] = si;
                    }
                }
                else
                {
                    // With an unknown scanner the selection is simply the first profile overall.
                    p.selectedProfiles[(int)currentScanner] = 0;
                }
            }
        }
    }
}
