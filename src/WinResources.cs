/*
 * Holds three radio-button flags, each of which raises PropertyChanged on every set, even when the
 * value is the same, so bindings stay in step. Translator.GetDicNum reads Rb1, Rb2 and Rb3 to
 * choose the transliteration table.
 */
using System.ComponentModel;

namespace TranslitRenamer.V2
{
    public class WinResources : INotifyPropertyChanged
    {
        bool rb1;

        public bool Rb1
        {
            get { return rb1; }
            set
            {
                rb1 = value;
                OnPropertyChanged("Rb1");
            }
        }

        bool rb2;

        public bool Rb2
        {
            get { return rb2; }
            set
            {
                rb2 = value;
                OnPropertyChanged("Rb2");
            }
        }

        bool rb3;

        public bool Rb3
        {
            get { return rb3; }
            set
            {
                rb3 = value;
                OnPropertyChanged("Rb3");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Uses the name it is given; the CallerMemberName default applies only when a caller
        /// leaves the name out.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string prop = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }
}
