/*
 * Window that only closes itself in Button_Click; MainWindow's AboutClick opens a new owned,
 * modeless instance on each call.
 */
using System.Windows;

namespace TranslitRenamer.V2
{
    /// <summary>
    /// Логика взаимодействия для AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
