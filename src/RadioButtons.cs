/*
 * Reads the main window's KeyRB resource as WinResources and passes Rb1, Rb2 and Rb3, as strings,
 * to ErrMess.PutErr; MainWindow creates this window without showing it.
 */
using System.Windows;
using System.Windows.Controls;
using KCommon;


namespace TranslitRenamer.V2
{
    public class RadioButtons : Window
    {
        public void PutValues()
        {
            string RB1, RB2, RB3;
            Window MW = Application.Current.MainWindow;
            WinResources WR = (WinResources)MW.Resources["KeyRB"];
            RB1 = WR.Rb1.ToString();
            RB2 = WR.Rb2.ToString();
            RB3 = WR.Rb3.ToString();
            ErrMess.PutErr(RB1, RB2, RB3);
        }
    }
}
