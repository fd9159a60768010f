// Stand-in for the author's KCommon library: the file and folder pickers that TranslitRenamer calls.
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace KCommon
{
    public class KDialog
    {
        public string FilePath { get; set; }
        public List<string> FilesPathes { get; set; }
        public string Mess { get; set; }

        // Выбор папки; при отказе в Mess записывается текст для пользователя
        public bool KFolderBrowserDialog(bool multiselect)
        {
            OpenFolderDialog dlg = new OpenFolderDialog();
            dlg.Multiselect = multiselect;
            if (dlg.ShowDialog() != true)
            {
                Mess = "Папка не выбрана";
                return false;
            }
            FilePath = dlg.FolderName;
            return true;
        }

        // Выбор нескольких файлов; в FilePath записывается их папка
        public bool KOpenFileDialogMult()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            if (dlg.ShowDialog() != true) return false;
            FilesPathes = new List<string>(dlg.FileNames);
            FilePath = Path.GetDirectoryName(dlg.FileName);
            return true;
        }
    }
}
