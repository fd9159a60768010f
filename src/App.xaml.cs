using System.Windows;

namespace TranslitRenamer.V2 {
	public partial class App:Application {
	}
}
