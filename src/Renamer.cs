/*
 * Converts a file or folder name written in Latin transliteration into Cyrillic and, on request,
 * moves the item to that name. Each public method first checks that the item exists. It then
 * passes only the last name to Translator.TranslitToRus, rebuilds the full path and compares it
 * with the input. The Rename methods move the item, while the PreRename methods only report the
 * new path. All of them return null when the name would not change or renaming is off. The last
 * name computed is also kept in RusFileName or RusFolderName.
 */
using KCommon;
using System;
using System.Collections.Generic;
using System.IO;

namespace TranslitRenamer.V2
{
	public class Renamer
    {
        /// <summary>
        /// Prefixes placed in front of every error message this class throws, ahead of the method
        /// text held in MN.
        /// </summary>
        const string ER = " ERROR! ";
        const string CN = " Renamer ";
        public List<string> DiagList { get; set; }
        public string RusFileName { get; set; }
        public string RusFolderName { get; set; }
        /// <summary>
        /// Holds the signature text of the method that is about to throw. It is set just before
        /// each throw and is read only into that message.
        /// </summary>
        private string MN = String.Empty;
        public Renamer()
        {
            RusFileName = String.Empty;
            RusFolderName = String.Empty;
            DiagList = new List<string>();
        }

        //ф-я преобразует транслит в кирилицу, 
        //переименовывает папку, указанную в пути 
        //и возвращает строку с её новым названием.
        public string RenameFolder(string path, bool renameit = false)
        {
            string RusDirName = String.Empty;
            try
            {
                RusDirName = GetRusDir(path);
            }
            catch (Exception ex)
            {
                // The rethrow carries only the message on, as a plain Exception.
                throw new Exception(ex.Message);
            }
            // Null means there is nothing to do: the name translates to itself, as a Cyrillic name
            // does, or the path ends in a backslash, so its last part is only the separator.
            if (path == RusDirName) return null;
            if (renameit)
            {
                // A failed move throws from RenamePath, so the new path is returned only after a
                // rename that happened.
                RenamePath(path, RusDirName);
                return RusDirName;
            }
            return null;
        }

        /// <summary>
        /// Does the same path work as RenameFolder but never moves anything. With renameit set it
        /// returns the path the folder would get, otherwise null; TraverseTree uses it for the
        /// preview.
        /// </summary>
        public string PreRenameFolder(string path, bool renameit = false)
        {
            string RusDirName = String.Empty;
            try
            {
                RusDirName = GetRusDir(path);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            if (path == RusDirName) return null;
            if (renameit)
            {
                return RusDirName;
            }
            return null;
        }

        private string GetRusDir(string path)
        {
            string slash = @"\";
            int nc = 0;
            string DirName = string.Empty;
            DirectoryInfo dir = new DirectoryInfo(path);
            if (!dir.Exists)
            {
                string temp = "Папка " + path + " не существует";
                MN = "private string GetRusDir(string path)";
                throw new Exception(ER + CN + MN + temp);
            }
            // The cut is made at the last backslash, so a path with no backslash, or one whose
            // only backslash comes first, is refused. For "C:\docs\Privet", DirName is "\Privet"
            // and FirstPath is "C:\docs". With the first table the result is "C:\docs\Привет"; the
            // leading backslash has no dictionary key and passes through unchanged.
            nc = path.LastIndexOf(slash);
            if (nc <= 0)
            {
                string temp = "Путь " + path + " указан неверно";
                MN = "private string GetRusDir(string path)";
                throw new Exception(ER + CN + MN + temp);
            }
            DirName = path.Substring(nc);
            string FirstPath = path.Substring(0, (path.Length - DirName.Length));
            Translator tr = new Translator();
            string RusDirName = FirstPath + tr.TranslitToRus(DirName);
            RusFolderName = RusDirName;
            return RusDirName;
        }

        //переименовывает файл, указанный в path
        public string RenameFile(string path, bool renameit = false)
        {
            // A missing file is reported with a plain Exception, not a FileNotFoundException.
            FileInfo file = new FileInfo(path);
            if (!file.Exists)
            {
                string temp = "Файл " + path + " не существует";
                MN = "public string RenameFile(string path)";
                throw new Exception(ER + CN + MN + temp);
            }
            string filename = file.Name;
            string DirName = file.DirectoryName;
            string ext = file.Extension;
            // Only the part before the extension is translated, and the extension is added back
            // unchanged. For "C:\a\Privet.txt" this gives "Привет" plus ".txt", so the new path is
            // "C:\a\Привет.txt".
            string RusFileName = GetRusFile(filename);
            string RusFile = DirName + @"\" + RusFileName + ext;
            // Equal strings mean the name is unchanged, so nothing is moved.
            if (RusFile == path) return null;
            if (renameit)
            {
                RenameF(path, RusFile);
                return RusFile;
            }
            return null;
        }

        public string PreRenameFile(string path, bool renameit = false, int numdic = 1)
        {
            FileInfo file = new FileInfo(path);
            if (!file.Exists)
            {
                string temp = "Файл " + path + " не существует";
                MN = "public string PreRenameFile(string path)";
                throw new Exception(ER + CN + MN + temp);
            }
            string filename = file.Name;
            string DirName = file.DirectoryName;
            string ext = file.Extension;
            string RusFileName = GetRusFile(filename);
            string RusFile = DirName + @"\" + RusFileName + ext;
            // Here the renameit test comes before the comparison; the outcome is the same as in
            // RenameFile, since both cases return null.
            if (!renameit) return null;
            if (RusFile == path) return null;
            return RusFile;
        }

        //переводит имя в кирилицу
        //указывается полное имя файла
        private string GetRusFile(string filename)
        {
            // The last dot separates the extension, the same split FileInfo.Extension makes. A
            // name without a dot is translated whole.
            int n = filename.LastIndexOf(".");
            string name = n >= 0 ? filename.Substring(0, n) : filename;
            Translator tr = new Translator();
            // A name that is all extension, such as ".gitignore", has nothing to translate.
            string RusFileName = name.Length > 0 ? tr.TranslitToRus(name) : name;
            // Also stores the result on the instance, so it can be read after RenameFile or
            // PreRenameFile returns.
            this.RusFileName = RusFileName;
            return RusFileName;
        }

        private void RenameF(string source, string dest)
        {
            if (source == dest) return;
            FileInfo file = new FileInfo(source);
            // FileInfo.MoveTo throws if the target already exists or the source is gone, and that
            // exception reaches the caller unwrapped.
            file.MoveTo(dest);
        }
        private void RenamePath(string sourcePath, string destPath)
        {
            if (sourcePath == destPath) return;
            DirectoryInfo dir = new DirectoryInfo(sourcePath);
            try
            {
                dir.MoveTo(destPath);
            }
            catch (Exception ex)
            {
                // Wraps any move failure, such as a folder in use or a target that already exists,
                // in an Exception whose message names this class and method.
                MN = "private void RenamePath(string sourcePath, string destPath)";
                throw new Exception(ER + CN + MN + ex.Message);
            }
        }
    }
}
