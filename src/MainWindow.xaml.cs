/*
 * Keeps the current rename selection in root and Lfiles, and drives previews and renames through
 * TraverseTree. FolderChoice sets folder mode (root set, Lfiles empty) and FileChoice sets file
 * mode (Lfiles set, root empty); startup and mi_Cancel_Click leave root empty and Lfiles null.
 * Each selection, and later flag or radio changes, builds a fresh TraverseTree whose lida is bound
 * to dg. Renaming takes two steps: mi_Rename_Click checks the mode and reveals b_mb_Yes and
 * b_mb_No through MessageBoxTR, then b_mb_Yes_Click runs the rename. Other menu items run
 * single-object renames and transliteration checks.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using KCommon;
using System.IO;


namespace TranslitRenamer.V2
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// ER, CN and MN are joined into exception messages; MN is set to the method name just
        /// before CheckTranslitToRus throws.
        /// </summary>
        string MN = string.Empty;
        const string CN = " TranslitRenamer.V2 ";
        const string ER = " ERROR! ";
        /// <summary>
        /// Null before any selection and after cancel, an empty list in folder mode, and the chosen
        /// paths in file mode; together with root this is how the handlers tell the modes apart.
        /// </summary>
        List<string> Lfiles;
        // после выбора папки корневой путь будет записан в переменную root
        // перезапись имен списка файлов выполняется обходом списка Lfiles
        string root = String.Empty;
        
        
        public MainWindow()
        {
            InitializeComponent();
            // Default arguments clear tb to a single space, blank lb and hide all three b_mb_
            // buttons.
            MessageBoxTR();
        }// Конец конструктора

        private void AboutClick()
        {
            AboutWindow AW = new AboutWindow();
            // Owner ties the About window to this one; Show returns at once, so each click opens
            // another instance.
            AW.Owner = this;
            AW.Show();
            return;
        }
        private void me_spravka_Instuc_Click(object sender, RoutedEventArgs e)
        {
            ManualWindow mw = new ManualWindow();
            mw.Owner = this;
            mw.Show();
        }
        private void mi_Folder_Choice_Click(object sender, RoutedEventArgs e)
        {
            FolderChoice();
            return;
        }
        private void mi_Rename_Click(object sender, RoutedEventArgs e)
        {
            
            // Checked first so the Count tests below cannot hit a null list.
            if (Lfiles == null)
            {
                MessageBoxTR("Выберите объекты для переименования");
                return; 
            }
            // File mode, since FileChoice empties root. lb gets the first file's folder and
            // b_mb_Yes and b_mb_No appear (OK stays hidden); the rename waits for b_mb_Yes_Click.
            if (Lfiles.Count > 0 && root == string.Empty)
            {
                FileInfo lfirst = new FileInfo(Lfiles[0]);
                MessageBoxTR("Вы собираетесь переименовать файлы", lfirst.DirectoryName, true, true, true);
                return;
            }
            // Folder mode: FolderChoice leaves Lfiles as an empty list, so Count is 0 rather than
            // Lfiles being null.
            if (Lfiles.Count <= 0 && root != string.Empty)
            {
                MessageBoxTR("Вы собираетесь переименовать папки и файлы", root, true, true, true);
                return;
            }
            // Reached when neither test matches, for instance an empty Lfiles while root is also
            // empty.
            tb.Clear();
            tb.AppendText("Выберите объекты для переименования");
            return;
        }
        private void CheckTranslitToRus()
        {
            string InStr = tb.Text;
            // An empty text throws with ER + CN + MN + M as its message, which
            // mi_Check_Translit_To_Rus_Click appends to tb.
            if ((InStr == null) || (InStr.Length == 0))
            {
                string M = "Нет текстового блока";
                MN = "private void CheckTranslitToRus()";
                throw new Exception(ER + CN + MN + M);
            }

            Translator TL = new Translator();
            // The whole text is converted in one call and appended on a new line below the
            // original, so tb keeps both.
            string OutStr = TL.TranslitToRus(InStr);
            tb.AppendText(Environment.NewLine);
            tb.AppendText(OutStr);
            return;
        }
        private void me_About_Click(object sender, RoutedEventArgs e)
        {
            AboutClick();
        }

        private void mi_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void mi_Check_Flag_Debug_Click(object sender, RoutedEventArgs e)
        {
            // Only the two menu flags are cleared; chb_Files and chb_Folders, read by other
            // handlers, keep their state.
            mi_Rename_Files.IsChecked = false;
            mi_Rename_Folders.IsChecked = false;
            return;
        }

        private void mi_Check_Translit_To_Rus_Click(object sender, RoutedEventArgs e )
        {
            try
            {
                CheckTranslitToRus();
            }
            catch (Exception ex)
            {
                this.tb.AppendText(ex.Message);
                this.tb.AppendText(Environment.NewLine);
                return;
            }
        }

        private void mi_Clear_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("What is it?");
            return;
        }

        private void mi_Check_Rename_Folder_Click(object sender, RoutedEventArgs e)
        {
            Renamer RN = new Renamer();
            try
            {
                // root is passed with false as the second argument; an empty result means nothing
                // is appended, and any exception message is appended to tb instead.
                string nfolderpath = RN.RenameFolder(root, false);
                if (nfolderpath == string.Empty) return;
                this.tb.AppendText(nfolderpath);
                this.tb.AppendText(Environment.NewLine);
            }
            catch (Exception ex)
            {
                this.tb.AppendText(ex.Message);
                return;
            }
        }

        private void mi_File_Choice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FileChoice();
            }
            catch (Exception ex)
            {
                // tb is cleared first so only the error message remains.
                tb.Clear();
                tb.AppendText(ex.Message);
            }
            return;
        }

        private void mi_Check_Rename_File_Click(object sender, RoutedEventArgs e)
        {
            // flag mirrors mi_Rename_Files and is passed to RenameFile; answering No at either
            // prompt returns before RenameFile is called.
            bool flag = false;
            if (mi_Rename_Files.IsChecked)
            {
                flag = true;
                if (ErrMess.YesNo("Вы собираетесь переименовать файл " + root, "Внимание!") == false) return;
            }
            else
            {
                flag = false;
            }
            
            Renamer RN = new Renamer();
            try
            {
                bool yp = ErrMess.YesNo("Вы собираетесь переименовать файл " + root, "Внимание!");
                if (yp == false) return;
                string nfilepath = RN.RenameFile(root, flag);

                // An empty result leaves tb unchanged.
                if (nfilepath == string.Empty) return;
                this.tb.AppendText(nfilepath);
                this.tb.AppendText(Environment.NewLine);
            }
            catch (Exception ex)
            {
                this.tb.AppendText(ex.Message);
                return;
            }
        }

        private void mi_Traverse_Tree_Click(object sender, RoutedEventArgs e)
        {
            bool isChbFile = mi_Rename_Files.IsChecked;
            bool isChbFolder = mi_Rename_Folders.IsChecked;
            // The confirmation comes before root is checked, so with an empty root the user
            // answers first and then gets the PutErr message.
            bool yp = ErrMess.YesNo("Вы собираетесь переименовать " + root, "Внимание!");
            if (yp == false) return;
            if ( (root != null) && (root != string.Empty) && (root.Length > 0) )
            {
                TraverseTree TT = new TraverseTree();
                TT.PrepareToRename(root, isChbFile, isChbFolder, 1); // 1-й словарь для транслита
                // Diagnostic lines go to tb one per line, then lida is bound to dg.
                foreach (string diagstr in TT.DiagList)
                {
                    tb.AppendText(diagstr);
                    tb.AppendText(Environment.NewLine);
                }// Конец прохода по линейному списку DiagList
                //  Отображение результата в таблице
                dg.ItemsSource = TT.lida;
                return;
            } // Конец проверки дерева
            else
            {
                ErrMess.PutErr("Необходимо ввести имя папки или файла");
                return;
            }
        }

        private void mi_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Restores the startup state: root empty, Lfiles null and MessageBoxTR defaults, so
            // mi_Rename_Click asks for a selection again.
            tb.Clear();
            dg.ItemsSource = null;
            root = string.Empty;
            Lfiles = null;
            MessageBoxTR();
        }

        private void mi_Indicator_Check_Click(object sender, RoutedEventArgs e)
        {
            // Swaps the two images; any green state other than Visible, Collapsed or Hidden, makes
            // green visible and red collapsed.
            if (img_Folder_Green.Visibility == Visibility.Visible)
            {
                img_Folder_Green.Visibility = Visibility.Collapsed;
                img_Folder_Red.Visibility = Visibility.Visible;
            }
            else
            {
                img_Folder_Green.Visibility = Visibility.Visible;
                img_Folder_Red.Visibility = Visibility.Collapsed;
            }
        }

        private void mi_Rename_Files_Click(object sender, RoutedEventArgs e)
        {
            if (!dg.HasItems || root == String.Empty) return; // выбраны файлы: флаги на них не влияют
            // Rebuilds the folder-mode preview from the menu flags mi_Rename_Files and
            // mi_Rename_Folders, whereas the chb_ handlers, FolderChoice and b_mb_Yes_Click read
            // the checkboxes.
            TraverseTree TT = new TraverseTree();
            try
            {
                TT.PrepareToRename(root, mi_Rename_Files.IsChecked, 
                                 mi_Rename_Folders.IsChecked, 1);  // 1-й словарь для транслита
                // Отображение результата в таблице
                dg.ItemsSource = TT.lida;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void mi_Rename_Folders_Click(object sender, RoutedEventArgs e)
        {
            if (!dg.HasItems || root == String.Empty) return; // выбраны файлы: флаги на них не влияют
            // Same rebuild as mi_Rename_Files_Click, so a change to either menu flag refreshes dg
            // with both current flags.
            TraverseTree TT = new TraverseTree();
            try
            {
                TT.PrepareToRename(root, mi_Rename_Files.IsChecked,
                                 mi_Rename_Folders.IsChecked, 1);  // 1-й словарь для транслита
                // Отображение результата в таблице
                dg.ItemsSource = TT.lida;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Drives tb, lb and b_mb_Yes, b_mb_No and b_mb_OK as an in-window message box. Every call
        /// sets all three visibilities, so a call naming no flags hides them; dotbClear false
        /// appends to tb instead of replacing it. Example: MessageBoxTR("x", path, true, true,
        /// true) writes "x", puts path in lb, shows Yes and No and hides OK.
        /// </summary>
        private void MessageBoxTR(string tbText = " ", string lbText = " ", bool dotbClear = true, 
                                  bool dobYes = false, bool dobNo = false, bool dobOK = false )
        {
            if (dotbClear) tb.Clear();
            tb.AppendText(tbText);
            lb.Content = lbText;
            if (dobYes)
            {
                b_mb_Yes.Visibility = Visibility.Visible;
            }
            else
            {
                b_mb_Yes.Visibility = Visibility.Collapsed;
            }
            if (dobNo)
            {
                b_mb_No.Visibility = Visibility.Visible;
            }
            else
            {
                b_mb_No.Visibility = Visibility.Collapsed;
            }
            if (dobOK)
            {
                b_mb_OK.Visibility = Visibility.Visible;
            }
            else
            {
                b_mb_OK.Visibility = Visibility.Collapsed;
            }
        }
        private void b_mb_Yes_Click(object sender, RoutedEventArgs e)
        {
            // b_mb_Yes is made visible only by mi_Rename_Click after its null check on Lfiles,
            // which this Count access relies on.
            if ((Lfiles.Count > 0) && (root == String.Empty))
            {
                FileInfo lfirst = new FileInfo(Lfiles[0]);
                string Path = lfirst.DirectoryName;
                // Written before RenameFiles runs; it also hides Yes and No, so one confirmation
                // starts one rename, and an exception replaces the text with its message.
                MessageBoxTR("Выполнено переименование файлов", Path);
                TraverseTree TT = new TraverseTree();
                try
                {
                    TT.RenameFiles(Lfiles);
                    this.dg.ItemsSource = TT.lida;
                }
                catch (Exception ex)
                {
                    this.MessageBoxTR(ex.Message);
                }
                return;
            }
            // This else pairs only with the folder test, but the file branch has already returned,
            // so it covers every remaining case.
            if ((Lfiles.Count <= 0) && root != String.Empty)
            {
                MessageBoxTR("Выполнено переименование папок и файлов",root);

                TraverseTree TT = new TraverseTree();
                try
                {
                    // Folder rename flags come from chb_Files and chb_Folders; casting the
                    // nullable IsChecked to bool throws InvalidOperationException if it is null.
                    TT.TraversingTree(root, (bool)this.chb_Files.IsChecked, (bool)this.chb_Folders.IsChecked);
                    //  Отображение результата в таблице
                    dg.ItemsSource = TT.lida;
                }
                catch (Exception ex)
                {
                    this.MessageBoxTR( ex.Message );
                }
            }
            else
            {
                MessageBoxTR("Выберите объекты для переименования");
            }
        }
        
        private void b_mb_No_Click(object sender, RoutedEventArgs e)
        {
            // Declining only resets the message area; root and Lfiles stay, so mi_Rename_Click can
            // ask again.
            MessageBoxTR("Выберите объекты для переименования");
            return;
        }

        private void b_mb_OK_Click(object sender, RoutedEventArgs e)
        {
            // OK restores the MessageBoxTR defaults, hiding all three buttons.
            MessageBoxTR();
            return;
        }

        private void chb_Files_Checked(object sender, RoutedEventArgs e)
        {
            if (!dg.HasItems || root == String.Empty) return; // выбраны файлы: флаги на них не влияют
            // Rebuilds the folder-mode preview from both checkboxes; errors go to a MessageBox
            // rather than tb.
            TraverseTree TT = new TraverseTree();
            try
            {
                TT.PrepareToRename(root, (bool)chb_Files.IsChecked,
                                 (bool)chb_Folders.IsChecked, 1);  // 1-й словарь для транслита
                // Отображение результата в таблице
                dg.ItemsSource = TT.lida;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void chb_Folders_Checked(object sender, RoutedEventArgs e)
        {
            if (!dg.HasItems || root == String.Empty) return; // выбраны файлы: флаги на них не влияют
            // Same rebuild as chb_Files_Checked, so either checkbox refreshes dg with both flags.
            TraverseTree TT = new TraverseTree();
            try
            {
                TT.PrepareToRename(root, (bool)chb_Files.IsChecked,
                                 (bool)chb_Folders.IsChecked, 1);  // 1-й словарь для транслита
                // Отображение результата в таблице
                dg.ItemsSource = TT.lida;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void rb_1_Checked(object sender, RoutedEventArgs e)
        {
            // Checked can fire while InitializeComponent is still building the window, before dg
            // is assigned, hence this check.
            if (dg == null) return;
            if (!dg.HasItems) return;
            TraverseTree TT = new TraverseTree();
            try
            {
                // Folder mode rebuilds from the tree with dictionary 1, file mode from Lfiles;
                // after cancel (root empty, Lfiles null) only a message is shown.
                if (root != String.Empty)
                {
                    TT.PrepareToRename(root, 
                        (bool)chb_Files.IsChecked,
                        (bool)chb_Folders.IsChecked, 
                        1); 
                    dg.ItemsSource = TT.lida;
                }
                else
                {
                    if (Lfiles != null)
                    {
                        TT.PrepareToRename(Lfiles);
                        dg.ItemsSource = TT.lida;
                    }
                    else
                    {
                        MessageBoxTR("Не найдены объекты переименования");
                    }
                }
    
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void mi_Test_RadioButton_Click(object sender, RoutedEventArgs e)
        {
            RadioButtons RB = new RadioButtons();
            RB.PutValues();
            RB.Close(); // окно не показывается, но без закрытия не даёт приложению завершиться
        }
        private void mi_Show_TransTabl_Click(object sender, RoutedEventArgs e)
        {
            List<string> Ldict = new List<string>();
            // One space-separated token line per dictionary; GetDicNum's result picks a line by
            // num - 1, so 1 selects the first, 2 the second, and any other value makes the indexer
            // throw ArgumentOutOfRangeException.
            Ldict.Add("a b v g d e jo zh z i iy jj k l m n o oy p r s t u f kh c ch sh sch \" y ' eh yu ya h khh ey");
            Ldict.Add("a b v g d e yo zh z i j k l m n o p r s t u f kh h c cz ch sh shh \" y ' e' yu ya");

            // Nothing is written if tb is null.
            if ((tb != null)) tb.Clear();
            else return;
            string dnow;
            Translator tr = new Translator();
            int num = tr.GetDicNum();
            dnow = Ldict[num - 1];
            // Split on single spaces, each token becomes one row: token, tab, then its
            // TranslitToRus result.
            string[] Larr = dnow.Split(' ');
            foreach (string ss in Larr)
            {
                tb.AppendText(ss);
                tb.AppendText("\t");
                string rus = tr.TranslitToRus(ss);
                tb.AppendText(rus);
                tb.AppendText(Environment.NewLine);
            }
        }

        private void mi_Test_Text_Translit_Click(object sender, RoutedEventArgs e)
        {
            // Same row layout as mi_Show_TransTabl_Click, with its own token lines and no null
            // check on tb.
            List<string> LsTest = new List<string>();
            LsTest.Add("a b v g d e jo zh z i iy jj k l m n o oy p r s t u f kh c ch sh sch \" y ' eh yu ya h khh");
            LsTest.Add("a b v g d e yo zh z i j k l m n o p r s t u f kh c ch sh shh \" y ' e' yu ya");

            tb.Clear();
            string dnow;
            Translator tr = new Translator();
            int num = tr.GetDicNum();
            dnow = LsTest[num - 1];
            string[] Larr = dnow.Split(' ');
            foreach (string ss in Larr)
            {
                tb.AppendText(ss);
                tb.AppendText("\t");
                string rus = tr.TranslitToRus(ss);
                tb.AppendText(rus);
                tb.AppendText(Environment.NewLine);
            }
        }

        private void me_Instruction_Click(object sender, RoutedEventArgs e)
        {
        }

        private void FolderChoice()
        {
            KDialog kd = new KDialog();
            // On a false result kd.Mess is shown and root and Lfiles keep their previous values.
            bool yp = kd.KFolderBrowserDialog( false);
            if (yp == false)
            {
                MessageBoxTR(kd.Mess);
                return;
            }
            root = kd.FilePath;
            // An empty, non-null list marks folder mode; mi_Rename_Click and b_mb_Yes_Click test
            // Count <= 0 together with a non-empty root.
            Lfiles = new List<string>();
            MessageBoxTR(" ", root);
            
            int num = GetNumDictionary();

            TraverseTree TT = new TraverseTree();
            // The preview reads chb_Files and chb_Folders and uses dictionary 1.
            TT.PrepareToRename(root, (bool)chb_Files.IsChecked, (bool)chb_Folders.IsChecked, 1); // 1-й словарь для транслита
            // Отображение результата в таблице
            dg.ItemsSource = TT.lida; 
            return;        
        }
        private void FileChoice()
        {
            KDialog kd = new KDialog();
            bool yp = kd.KOpenFileDialogMult();

            // A cancelled dialog leaves the previous selection untouched.
            if (yp == false)
            {
                return;
            }
            Lfiles = kd.FilesPathes;
            // Emptying root switches to file mode; lb shows kd.FilePath while Lfiles holds every
            // chosen path.
            root = String.Empty;
            string foldertext = kd.FilePath;
            MessageBoxTR(" ", foldertext);

            TraverseTree TT = new TraverseTree();
            // The file-list overload takes no folder flags; exceptions reach mi_File_Choice_Click,
            // which shows them in tb.
            TT.PrepareToRename(Lfiles);
            // Отображение результата в таблице
            this.dg.ItemsSource = TT.lida;
            return;
        }
        
        private int GetNumDictionary()
        {
            // The first checked button in order decides: rb_1 gives 1, rb_2 gives 2, rb_3 gives 1,
            // and none checked gives 1. GetValueOrDefault treats a null IsChecked as false, so a
            // null rb_2 falls through to 1.
            if (rb_1.IsChecked.GetValueOrDefault())  return 1;
            if (rb_2.IsChecked.GetValueOrDefault()) return  2;
            if (rb_3.IsChecked.GetValueOrDefault()) return 1;
            return 1;
        }
    }
}
