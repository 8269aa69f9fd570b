/*
 * Code-behind that builds the window and binds it to a new MainWindowViewModel.
 */
using System.Windows;

namespace MD5ForFile
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            this.DataContext = new MainWindowViewModel();
        }
    }
}
