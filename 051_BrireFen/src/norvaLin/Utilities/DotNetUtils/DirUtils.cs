/*
 * Static file-system helpers that list, delete and copy folder trees, check free space and
 * writability, and choose a temporary directory. DirectorySize builds on
 * CollectAllDecedentFilesTo, RecreateExistingDirectory on DeleteDirectory, and
 * GetSuitableTemporaryDirectory on HasEnoughSpace and IsWritable. Paths are joined with a
 * backslash, so the helpers assume Windows-style separators. None of the methods keep state; each
 * works directly against the disk and lets exceptions reach the caller, except IsWritable, which
 * turns any exception into false.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace norvaLin.Utilities.DotNetUtils
{
    /// <summary>
    /// ディレクトリ等に関連する機能の static な関数群を提供するクラス
    /// </summary>
    public class DirUtils
    {
        /// <summary>
        /// 現存の Directory を再作成する。
        /// これは初期化の目的で使われる。
        /// </summary>
        /// <param name="path"></param>
        public static void RecreateExistingDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                DeleteDirectory(path);
            }
            // Checked again rather than using else, so the path is created whether it was absent
            // at first or was just deleted above.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// 指定のパスのフォルダの中にある子フォルダ一覧を取得する。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="path"></param>
        public static void CollectAllDecedentFoldersTo(List<string> list, string path, bool relativePath)
        {
            // The starting folder is added before recursing, so for a with child b the list gets
            // a, then a\b; entries are appended to the caller's list, which is not cleared first.
            list.Add(path);
            string[] subPaths = Directory.GetDirectories(path);
            for (int i = 0; i < subPaths.Length; i++)
            {
                CollectAllDecedentFoldersTo(list, subPaths[i], relativePath);
            }
        }

        /// <summary>
        /// 指定のパスのフォルダの中にある子フォルダ一覧を取得する。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="path"></param>
        public static void CollectAllDecedentFoldersTo(List<String> list, string path)
        {
            CollectAllDecedentFoldersTo(list, path, false);
        }

        /// <summary>
        /// 指定のパスのフォルダの中にある全てのファイルを取得する。。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="path"></param>
        public static void CollectAllDecedentFilesTo(List<string> list, string path, bool relativePath)
        {
            // Only files are added, not folders; the current folder's files come before those of
            // its subfolders, which are searched depth-first.
            string[] subFiles = Directory.GetFiles(path);
            for (int i = 0; i < subFiles.Length; i++)
            {
                list.Add(subFiles[i]);
            }
            string[] subFolders = Directory.GetDirectories(path);
            for (int i = 0; i < subFolders.Length; i++)
            {
                CollectAllDecedentFilesTo(list, subFolders[i], relativePath);
            }
        }

        /// <summary>
        /// 指定のパスのフォルダの中にある全てのファイルを取得する。。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="path"></param>
        public static void CollectAllDecedentFilesTo(List<string> list, string path)
        {
            CollectAllDecedentFilesTo(list, path, false);
        }

        /// <summary>
        /// 指定のディレクトリにrequiredBytesが入るスペースが有るかを正確に返します。
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <param name="requiredBytes"></param>
        /// <returns></returns>
        public static bool HasEnoughSpace(DirectoryInfo dirInfo, long requiredBytes)
        {
            // Free space is read from the drive holding the directory's root, e.g. C:\ for
            // C:\data\x; the directory itself is not checked for existence.
            DriveInfo driveInfo = new DriveInfo(dirInfo.Root.ToString());

            // AvailableFreeSpace counts space available to the current user, which can be less
            // than the drive's total free space; equality counts as enough.
            if (driveInfo.AvailableFreeSpace >= requiredBytes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定のディレクトリにrequiredBytesが入るスペースが有るかを正確に返します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="requiredBytes"></param>
        /// <returns></returns>
        public static bool HasEnoughSpace(string path, long requiredBytes)
        {
            return HasEnoughSpace(new DirectoryInfo(path), requiredBytes);
        }

        /// <summary>
        /// 指定のディレクトリが書き込み可能かを正確に判別します。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsWritable(string path)
        {
            bool isWritable = true;
            // Writability is probed by writing, then deleting, a scratch file in the folder; a
            // file already there under that name is deleted first.
            string tmp_fullpath = path + "\\" + "Temp_wgexport.TxT";
            StreamWriter sw = null;
            try
            {
                if (System.IO.File.Exists(tmp_fullpath))
                {
                    System.IO.File.Delete(tmp_fullpath);
                }
                // Any failure while deleting, creating, writing or removing the file lands in the
                // catch and yields false.
                sw = File.CreateText(tmp_fullpath);
                sw.WriteLine("This is a temporary file to test if we can write to : " + path);
                sw.Flush();
                sw.Close();
                File.Delete(tmp_fullpath);
            }
            catch (Exception)
            {
                isWritable = false;
            }
            return isWritable;
        }

        /// <summary>
        /// requiredBytes が入る一時ディレクトリを返す。
        /// 一時フォルダに空きがなければ、書き込み可能で空きのあるドライブを探す。
        /// </summary>
        /// <param name="requiredBytes"></param>
        /// <returns></returns>
        public static string GetSuitableTemporaryDirectory(long requiredBytes)
        {
            // Tries TEMP, then TMP, then the local application data folder, keeping the first one
            // that is set.
            string suitablePath = Environment.GetEnvironmentVariable("TEMP");
            if (suitablePath == null)
            {
                suitablePath = Environment.GetEnvironmentVariable("TMP");
            }
            if (suitablePath == null)
            {
                suitablePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }

            // That default is returned when it has room; otherwise each fixed or removable drive
            // is tried in the order GetDrives returns them.
            if (HasEnoughSpace(suitablePath, requiredBytes))
            {
                return suitablePath;
            }

            DriveInfo[] drives = DriveInfo.GetDrives();
            for (int i = 0; i < drives.Length ; i++)
            {
                DriveInfo di = drives[i];
                if (di.DriveType == DriveType.Fixed || di.DriveType == DriveType.Removable)
                {
                    // A drive is chosen only if a probe file can be written to its root and it has
                    // room; di.ToString() gives the drive name such as D:\.
                    if (IsWritable(di.ToString()) && HasEnoughSpace(di.ToString(), requiredBytes))
                    {
                        suitablePath = di.ToString();
                        break;
                    }
                }
            }

            // If no drive qualifies, the default path from above is returned even though it lacked
            // space, so callers get a path with no guarantee of room.
            return suitablePath;
        }

        /// <summary>
        /// 指定のフォルダにあるファイルもディレクトリも全部削除する。
        /// </summary>
        /// <param name="path">フォルダパス</param>
        public static void DeleteDirectory(string path)
        {
            // A missing path is ignored rather than throwing.
            if (Directory.Exists(path))
            {
                //ファイルを全て削除
                string[] files = Directory.GetFiles(path);
                for (int i = 0; i < files.Length; i++)
                {
                    string file = files[i];
                    // Attributes are reset to Normal first, so read-only files and folders do not
                    // make File.Delete or Directory.Delete fail.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                //ディレクトリを再帰的に削除
                string[] dirs = Directory.GetDirectories(path);
                for (int i = 0; i < dirs.Length; i++)
                {
                    string dir = dirs[i];
                    // Subfolders are emptied and removed first, since Directory.Delete without
                    // recursion works only on an empty directory.
                    DeleteDirectory(dir);
                }
                File.SetAttributes(path, FileAttributes.Normal);
                //最後に自分自身を削除
                Directory.Delete(path);
            }
        }

        /// <summary>
        /// 指定のフォルダを指定場所にコピーする。
        /// </summary>
        /// <param name="sourcePath">コピーするフォルダのパス</param>
        /// <param name="targetPath">コピー先のフォルダパス</param>
        public static void CopyDirectory(string sourcePath, string targetPath)
        {
            // A missing source throws with both paths quoted in the message, and nothing is
            // created at the target.
            if (!Directory.Exists(sourcePath))
            {
                String container = "\"";
                throw new Exception("Can't copy from " + container + sourcePath + "\" to " + container + targetPath + "\". Reason: The source directory doesn't exist.");
            }

            //コピー先のディレクトリがなければ作成する
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }

            //コピー元のディレクトリにあるファイルを、コピー先のディレクトリにコピーする
            string[] files = Directory.GetFiles(sourcePath);
            for (int i = 0; i < files.Length; i++)
            {
                string filename = files[i];
                // The file name is cut after the last backslash, e.g. C:\src\a.txt gives a.txt,
                // and joined to the target with a backslash.
                string destinationFileName = filename.Substring(filename.LastIndexOf("\\") + 1);
                // File.Copy without overwrite throws if the target file already exists, so copying
                // into a folder that already holds a same-named file stops partway.
                System.IO.File.Copy(filename, targetPath + "\\" + destinationFileName);
            }

            //コピー元のディレクトリにあるディレクトリについて、
            //再帰的に呼び出す
            string[] dirs = Directory.GetDirectories(sourcePath);
            for (int i = 0; i < dirs.Length; i++)
            {
                string dir = dirs[i];
                // Each subfolder is copied to a folder of the same name under the target, e.g.
                // C:\src\sub goes to target\sub, which the recursive call creates.
                string dirname = dir.Substring(dir.LastIndexOf("\\")+1);
                CopyDirectory(dir, targetPath + "\\" + dirname);
            }
        }

        /// <summary>
        /// 指定されたディレクトリのサイズを格納した値を返す。
        /// </summary>
        /// <param name="path">ディレクトリパス</param>
        /// <returns>ディレクトリの大きさ</returns>
        public static long DirectorySize(string path)
        {
            long dirSize = 0;
            List<string> files = new List<string>();
            // Gathers every file in the tree, then sums their lengths in bytes; folders add
            // nothing themselves, so a tree with no files gives 0.
            CollectAllDecedentFilesTo(files, path);

            //全てのファイルの大きさを取得する
            for (int i = 0; i < files.Count; i++)
            {
                FileInfo fi = new FileInfo(files[i]);
                dirSize += fi.Length;
            }
            return dirSize;
        }
    }
}
