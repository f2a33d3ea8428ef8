// 替身: 代替 MahApps.Metro 的 MahApps.Metro.Controls.MetroWindow (MahApps.Metro 包源未提供)。
// 只是一个普通的 WPF 窗口, 足够 DalnoRio 的 MainWindow 以它为根元素和基类。
namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Metro 风格窗口的替身
    /// </summary>
    public class MetroWindow : System.Windows.Window
    {
    }
}
