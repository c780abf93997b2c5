// Stand-in for the Sidexis NG host's exam data (behind the NetNGOverlay interfaces), served from a
// folder that holds the exam's active image:
//   <folder>/<composite>/props.txt              Name=Value lines, e.g. NGTypeID={...}
//   <folder>/<composite>/<component>/props.txt  a value "@file" is the text of that file in the folder
//   <folder>/<component>/blob*                  the component's BLOBs, in file name order
// Composites and components are the subfolders, in name order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NetNGOverlay
{
    internal static class Folder
    {
        public static Dictionary<string, string> ReadProps(string dir)
        {
            var props = new Dictionary<string, string>(StringComparer.Ordinal);
            string file = Path.Combine(dir, "props.txt");
            if (!File.Exists(file))
                return props;
            foreach (string line in File.ReadAllLines(file))
            {
                int sep = line.IndexOf('=');
                if (sep <= 0 || line.StartsWith("#"))
                    continue;
                string value = line.Substring(sep + 1);
                if (value.StartsWith("@"))
                    value = File.ReadAllText(Path.Combine(dir, value.Substring(1)));
                props[line.Substring(0, sep).Trim()] = value;
            }
            return props;
        }

        public static string[] SubFolders(string dir)
        {
            string[] dirs = Directory.GetDirectories(dir);
            Array.Sort(dirs, StringComparer.Ordinal);
            return dirs;
        }
    }

    /// <summary>An exam whose active image is the given folder.</summary>
    public class FileExam : IExam
    {
        private readonly string m_Folder;

        public FileExam(string folder)
        {
            m_Folder = folder;
        }

        public object ActiveImage
        {
            get { return Directory.Exists(m_Folder) ? new FileImage(m_Folder) : null; }
        }
    }

    public class FileImage : IImage
    {
        private readonly string m_Folder;

        public FileImage(string folder)
        {
            m_Folder = folder;
        }

        public object Composites
        {
            get { return new FileComposites(Folder.SubFolders(m_Folder).Select(d => new FileComposite(d)).ToArray()); }
        }
    }

    public class FileComposites : IComposites
    {
        private readonly FileComposite[] m_Items;

        public FileComposites(FileComposite[] items)
        {
            m_Items = items;
        }

        public int Count { get { return m_Items.Length; } }
        public object this[int index] { get { return m_Items[index]; } }
    }

    public class FileComposite : IComposite
    {
        private readonly string m_Folder;
        private readonly Dictionary<string, string> m_Props;

        public FileComposite(string folder)
        {
            m_Folder = folder;
            m_Props = Folder.ReadProps(folder);
        }

        public string get_Prop(string name)
        {
            string value;
            return m_Props.TryGetValue(name, out value) ? value : "";
        }

        public object Components
        {
            get { return new FileComponents(Folder.SubFolders(m_Folder).Select(d => new FileComponent(d)).ToArray()); }
        }
    }

    public class FileComponents : IComponents
    {
        private readonly FileComponent[] m_Items;

        public FileComponents(FileComponent[] items)
        {
            m_Items = items;
        }

        public int Count { get { return m_Items.Length; } }
        public object this[int index] { get { return m_Items[index]; } }
    }

    public class FileComponent : IComponent, BLOBs
    {
        private readonly Dictionary<string, string> m_Props;
        private readonly string[] m_Blobs;

        public FileComponent(string folder)
        {
            m_Props = Folder.ReadProps(folder);
            m_Blobs = Directory.GetFiles(folder, "blob*");
            Array.Sort(m_Blobs, StringComparer.Ordinal);
        }

        public string get_Prop(string name)
        {
            string value;
            return m_Props.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>The BLOB at index, or null past the end.</summary>
        public object get_BLOB(int index)
        {
            return index >= 0 && index < m_Blobs.Length ? new FileBlob(m_Blobs[index]) : null;
        }

        public object BLOBs { get { return this; } }

        public int Count { get { return m_Blobs.Length; } }
    }

    public class FileBlob : BLOB
    {
        private readonly string m_File;

        public FileBlob(string file)
        {
            m_File = file;
        }

        /// <summary>Hands out the BLOB's bytes as a byte[].</summary>
        public void GetData(ref object data)
        {
            data = File.ReadAllBytes(m_File);
        }
    }
}
