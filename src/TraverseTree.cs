/*
 * Walks a folder tree without recursion and either renames every file and folder to its Cyrillic
 * form or only reports what the names would become. Each path goes through a new Renamer, and each
 * outcome becomes a DGData row in lida holding the old name, a status text and the new name. Files
 * are handled during the walk; folders are handled afterwards, deepest first, so the paths still
 * waiting stay valid. The list overloads handle given files without a walk. Nothing here clears
 * lida or DiagList, so they grow across calls.
 */
using KCommon;
using System;
using System.Collections.Generic;
using System.IO;

namespace TranslitRenamer.V2
{
    public class TraverseTree
    {
        /// <summary>
        /// Error prefixes. MN holds the running method's signature text and mes the last
        /// user-facing message.
        /// </summary>
        const string ER = " ERROR! ";
        const string CN = " TraverseTree ";
        public List<string> DiagList { get; set; }
        private string MN = String.Empty;
        private string mes = String.Empty;
        /// <summary>
        /// Rows for display, in the order they are handled: during a walk, all file rows come
        /// first, then the folder rows. DGArrow must hold exactly the strings StatusStyleConverter
        /// compares for a row to get its colours.
        /// </summary>
        public List<DGData> lida = new List<DGData>();

        public TraverseTree()
        { DiagList = new List<string>(); }
        //последовательно просматривает папки и файлы в одной корневой папке
        //т.е. рекурсивному просмотру не поддаётся
        //все папки помещаются в стек и последовательно рассматриваются
        //устанавливает флаги удачного/неудачного переименования файлов/папок
        public void TraversingTree(string root, bool renameFiles = false, bool renameFolders = false)
        {
            MN = "public void TraversingTree(string root, bool renameFiles=false, bool renameFolders=false)";
            // dirs holds the folders still to be listed, and fol keeps every folder found, root
            // included, for the renaming pass after the walk. The numbers are initial capacities,
            // not limits.
            Stack<string> dirs = new Stack<string>(60);
            Stack<string> fol = new Stack<string>(100);
            // A missing root is logged and thrown before anything is pushed, so no rows are added.
            if (!Directory.Exists(root))
            {
                mes = "Папка " + root  + " не найдена";
                string strerr = ErrMess.GetErrMess(ER, new string[] { CN, MN, mes });
                DiagList.Add(strerr);
                throw new Exception(mes);
            }
            dirs.Push(root);
            fol.Push(root);
            while (dirs.Count > 0)
            {
                DiagList.Add("Количество элементов в стеке: " + dirs.Count.ToString());
                // Popping from a stack visits the last subfolder found first, so the walk goes
                // depth first.
                string currentDir = dirs.Pop();
                string[] subDirs;
                try
                {
                    subDirs = Directory.GetDirectories(currentDir);
                }
                catch (UnauthorizedAccessException e)
                {
                    mes = "Неавторизованный доступ к папке " + currentDir;
                    string err = ER + CN + MN + mes + e.Message;
                    DiagList.Add(err);
                    DGData row = new DGData();
                    row.DGSource = mes;
                    lida.Add(row);
                    continue;
                }
                catch (DirectoryNotFoundException e)
                {
                    mes = "Папка " + currentDir + " не найдена. ";
                    string err = ER + CN + MN + mes + e.Message;
                    DiagList.Add(err);
                    DGData row = new DGData();
                    row.DGSource = mes;
                    lida.Add(row);
                    continue;
                }

                string[] files = null;
                try
                {
                    // A folder whose files cannot be listed is skipped before its subfolders are
                    // pushed, so those subfolders are not visited either.
                    files = Directory.GetFiles(currentDir);
                }
                catch (UnauthorizedAccessException e)
                {
                    mes = "Неавторизованный доступ к  выбранной папке " + currentDir;
                    string err = ER + CN + MN + e.Message;
                    DiagList.Add(err);
                    DGData row = new DGData();
                    row.DGSource = mes;
                    lida.Add(row);
                    continue;
                }
                catch (DirectoryNotFoundException e)
                {
                    mes = "Выбранная папка " + currentDir + " не найдена";
                    string err = ER + CN + MN + e.Message;
                    DiagList.Add(err);
                    DGData row = new DGData();
                    row.DGSource = mes;
                    lida.Add(row);
                    continue;
                }

                // Обработка всех файлов в этом каталоге
                foreach (string file in files)
                {
                    try
                    {
                        DiagList.Add(file);
                        // RenameFile returns null both when the name would not change and when
                        // renameFiles is false; either case gives a " Не переименован " row.
                        Renamer renamer = new Renamer();
                        string RusFile = renamer.RenameFile(file, renameFiles);
                        DGData row = new DGData();
                        if (RusFile == null)
                        {
                            DiagList.Add("Неуспешное переименование файла " + file);
                            FileInfo namefile = new FileInfo(file);
                            row.DGSource = namefile.Name;
                            row.DGArrow = " Не переименован ";
                            row.DGTarget = "";
                            lida.Add(row);
                            continue;
                        }
                        DiagList.Add(RusFile);
                        // Only names go into the row; the target name is read from the returned
                        // path.
                        FileInfo target = new FileInfo(RusFile);
                        FileInfo source = new FileInfo(file);
                        row.DGSource = source.Name;
                        row.DGArrow = " Переименован в ";
                        row.DGTarget = target.Name;
                        lida.Add(row);
                    }
                    catch (FileNotFoundException e)
                    {
                        //если файл не существует
                        mes = "Файл " + file + " не найден";
                        DiagList.Add(ER + CN + MN + e.Message + mes);
                        DGData row = new DGData();
                        row.DGSource = mes;
                        lida.Add(row);
                    }
                }
                // Subfolders are pushed only after this folder's files are done.
                foreach (string str in subDirs)
                {
                    dirs.Push(str);
                    fol.Push(str);
                }
            }
            DiagList.Add("************* Все папки из стека **************");
            // Every folder was pushed onto fol after its parent, so popping returns each folder
            // before its parent. The deepest folders are therefore renamed first, and renaming a
            // parent never changes the path of a child still waiting. The root comes out last and
            // is renamed too if its name translates.
            while (fol.Count > 0)//включая корневую
            {
                string folder = fol.Pop();
                DiagList.Add(folder);
                DGData row = new DGData();
                Renamer renamer = new Renamer();
                // There is no try here: a failed move leaves RenameFolder as an Exception and ends
                // the pass, and the remaining folders keep their names.
                string RusFolder = renamer.RenameFolder(folder, renameFolders);
                if (RusFolder == null)
                {
                    DirectoryInfo namefolder = new DirectoryInfo(folder);
                    row.DGSource = namefolder.Name;
                    row.DGArrow = " Не переименован ";
                    row.DGTarget = "";
                    lida.Add(row);

                }
                else
                {
                    DiagList.Add(RusFolder);
                    DirectoryInfo source = new DirectoryInfo(folder);
                    row.DGSource = source.Name;
                    row.DGArrow = " Переименован в ";
                    DirectoryInfo target = new DirectoryInfo(RusFolder);
                    row.DGTarget = target.Name;
                    lida.Add(row);
                }
            }
        }
        //последовательно просматривает папки и файлы в одной корневой папке
        //устанавливает флаги удачного/неудачного переименования файлов/папок
        public void PrepareToRename(string root, bool renameFiles = false,
            bool renameFolders = false, int numdic = 1)
        {
            MN = "public void PrepareToRename(string root, bool renameFiles = false, bool renameFolders = false)";
            Stack<string> dirs = new Stack<string>(60);
            Stack<string> fol = new Stack<string>(100);
            // A missing root is thrown with a fixed message asking for a folder name, and nothing
            // is logged.
            if (!Directory.Exists(root))
            {
                mes    = "Папка " + root + " не найдена";
                string err = ER + CN + MN + mes;
                throw new Exception("Необходимо указать имя папки");
            }
            dirs.Push(root);
            fol.Push(root);
            while (dirs.Count > 0)
            {
                // One row per folder, used only when listing fails. These error rows keep the
                // folder path in DGSource and the reason in DGArrow; the converter does not know
                // that reason text and shows the row in its default colours.
                DGData row = new DGData();
                DiagList.Add("Количество элементов в стеке: " + dirs.Count.ToString());
                string currentDir = dirs.Pop();
                DiagList.Add(currentDir);
                string[] subDirs;
                try
                {
                    subDirs = Directory.GetDirectories(currentDir);
                }
                catch (UnauthorizedAccessException e)
                {
                    mes = "Неавторизованный доступ к папке " + currentDir;  
                    string err = ER + CN + MN + mes + e.Message;
                    row.DGSource = currentDir;
                    row.DGArrow = "Неавторизованный доступ к папке";
                    row.DGTarget = "";
                    lida.Add(row);
                    continue;
                }
                catch (DirectoryNotFoundException e)
                {
                    mes = "Папка " + currentDir + " не найдена. ";
                    string err = ER + CN + MN + mes + e.Message;
                    DiagList.Add(err);
                    row.DGSource = currentDir;
                    row.DGArrow = "Папка не найдена";
                    row.DGTarget = "";
                    lida.Add(row);
                    continue;
                }

                string[] files = null;
                try
                {
                    files = Directory.GetFiles(currentDir);
                }
                catch (UnauthorizedAccessException e)
                {
                    string err = ER + CN + MN + e.Message;
                    DiagList.Add(err);
                    row.DGSource = currentDir;
                    row.DGArrow = "Неавторизованный доступ к папке";
                    row.DGTarget = "";
                    lida.Add(row);
                    continue;
                }
                catch (DirectoryNotFoundException e)
                {
                    string err = ER + CN + MN + e.Message;
                    DiagList.Add(err);
                    row.DGSource = currentDir;
                    row.DGArrow = "Папка не найдена";
                    row.DGTarget = "";
                    lida.Add(row);
                    continue;
                }

                // Обработка всех файлов в этом каталоге
                foreach (string file in files)
                {
                    // A new row per file, so each file adds one row whether its name would change
                    // or not.
                    DGData row0 = new DGData();
                    try
                    {
                        DiagList.Add(file);
                        Renamer renamer = new Renamer();
                        string RusFile = renamer.PreRenameFile(file, renameFiles, 1);
                        if (RusFile == null)
                        {
                            DiagList.Add("Неуспешное переименование файла " + file);
                            FileInfo namefile = new FileInfo(file);
                            row0.DGSource = namefile.Name;
                            row0.DGArrow = " Не будет переименован ";
                            row0.DGTarget = "";
                            lida.Add(row0);
                            continue;
                        }
                        DiagList.Add(RusFile);
                        FileInfo source = new FileInfo(file);
                        row0.DGSource = source.Name;
                        row0.DGArrow = " Будет переименован в ";
                        FileInfo target = new FileInfo(RusFile);
                        row0.DGTarget = target.Name;
                        lida.Add(row0);
                    }
                    catch (FileNotFoundException e)
                    {
                        DiagList.Add(ER + CN + MN + e.Message);
                    }
                }
                foreach (string str in subDirs)
                {
                    dirs.Push(str);
                    fol.Push(str);
                }
            }
            DiagList.Add("************* Все папки из стека **************");
            // Folders come out deepest first, as in TraversingTree. Each row shows only the
            // folder's own name change, because target.Name drops the parent part of the returned
            // path.
            while (fol.Count > 0)//включая корневую
            {
                string folder = fol.Pop();
                DiagList.Add(folder);
                DGData row = new DGData();
                Renamer renamer = new Renamer();
                string RusFolder = renamer.PreRenameFolder(folder, renameFolders);
                if (RusFolder == null)
                {
                    DirectoryInfo namefolder = new DirectoryInfo(folder);
                    row.DGSource = namefolder.Name;
                    row.DGArrow = " Не будет переименован ";
                    row.DGTarget = "";
                    lida.Add(row);

                }
                else
                {
                    DiagList.Add(RusFolder);
                    DirectoryInfo source = new DirectoryInfo(folder);
                    row.DGSource = source.Name;
                    row.DGArrow = " Будет переименован в ";
                    DirectoryInfo target = new DirectoryInfo(RusFolder);
                    row.DGTarget = target.Name;
                    lida.Add(row);
                }
            }
        }

        /// <summary>
        /// Previews a given list of files without a walk. renameit is passed as true, so each row
        /// tells whether the name would change. A null or empty list throws, with a message built
        /// by ErrMess.GetErrMess.
        /// </summary>
        public void PrepareToRename(List<string> files)
        {
            string MN = "public void PrepareToRename(List<string> files)";
            if (files == null || files.Count <= 0) 
            {
                string text = "Списка файлов не существует или он пуст";
                string errTxt = ErrMess.GetErrMess("ERROR!", new string[] { CN, MN, text});
                throw new Exception(errTxt);
            }
            foreach (string file in files)
            {
                DGData row0 = new DGData();
                try
                {
                    DiagList.Add(file);
                    Renamer renamer = new Renamer();
                    string RusFile = renamer.PreRenameFile(file, true, 1);
                    if (RusFile == null)
                    {
                        DiagList.Add("Неуспешное переименование файла " + file);
                        FileInfo namefile = new FileInfo(file);
                        row0.DGSource = namefile.Name;
                        row0.DGArrow = " Не будет переименован ";
                        row0.DGTarget = "";
                        lida.Add(row0);
                        continue;
                    }
                    DiagList.Add(RusFile);
                    FileInfo source = new FileInfo(file);
                    row0.DGSource = source.Name;
                    row0.DGArrow = " Будет переименован в ";
                    FileInfo target = new FileInfo(RusFile);
                    row0.DGTarget = target.Name;
                    lida.Add(row0);
                }
                catch (FileNotFoundException e)
                {
                    DiagList.Add(ER + CN + MN + e.Message); 
                }
            }
        }

        /// <summary>
        /// Renames the listed files in list order. An exception other than FileNotFoundException
        /// stops the loop, and files already renamed keep their new names.
        /// </summary>
        public void RenameFiles(List<string> files)
        {
            string MN = "public void RenameFiles(List<string> files)";
            if (files == null || files.Count <= 0)
            {
                string text = "Списка файлов не существует или он пуст";
                string errTxt = ErrMess.GetErrMess("ERROR!", new string[] { CN, MN, text });
                throw new Exception(errTxt);
            }
            foreach (string file in files)
            {
                // Each file gets one row: " Переименован в " with the new name, or " Не
                // переименован " when the name already translates to itself.
                DGData row0 = new DGData();
                try
                {
                    DiagList.Add(file);
                    Renamer renamer = new Renamer();
                    string RusFile = renamer.RenameFile(file, true);
                    if (RusFile == null)
                    {
                        DiagList.Add("Неуспешное переименование файла " + file);
                        FileInfo namefile = new FileInfo(file);
                        row0.DGSource = namefile.Name;
                        row0.DGArrow = " Не переименован ";
                        row0.DGTarget = "";
                        lida.Add(row0);
                        continue;
                    }
                    DiagList.Add(RusFile);
                    FileInfo source = new FileInfo(file);
                    row0.DGSource = source.Name;
                    row0.DGArrow = " Переименован в ";
                    FileInfo target = new FileInfo(RusFile);
                    row0.DGTarget = target.Name;
                    lida.Add(row0);
                }
                catch (FileNotFoundException e)
                {
                    DiagList.Add(ER + CN + MN + e.Message);
                }
            }
        }
    }
}
