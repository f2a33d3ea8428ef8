/*
 * Code-behind for a window whose constructor only loads the XAML-defined layout; it keeps no
 * fields or other logic.
 */
using System.Windows;
using System.Windows.Controls;
using ZXing;
using ZXing.Common;
using System.IO.Ports;
using System.Drawing.Printing;
using System.Printing;
using System.Windows.Interop;

namespace DalnoRio
{
    /// <summary>
    /// qingdan_demo.xaml 的交互逻辑
    /// </summary>
    public partial class qingdan_demo : Window
    {
        public qingdan_demo()
        {
            InitializeComponent();
        }

    }
}
