/*
 * Window that only closes itself on its OK handler; MainWindow's me_spravka_Instuc_Click opens a
 * new owned, modeless instance.
 */
using System.Windows;

namespace TranslitRenamer.V2
{
    /// <summary>
    /// Interaction logic for ManualWindow.xaml
    /// </summary>
    public partial class ManualWindow : Window
    {
        public ManualWindow()
        {
            InitializeComponent();
        }

        private void ok_User_Manual_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
