// Stands in for the MahApps.Metro package, which the package registry does not serve:
// a plain window, so that MainWindow.xaml can name MetroWindow.
using System.Windows;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Stand-in for MahApps.Metro's MetroWindow: a plain WPF window.
    /// </summary>
    public class MetroWindow : Window
    {
    }
}
