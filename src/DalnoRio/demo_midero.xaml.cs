/*
 * Code-behind for a window that only loads its XAML-defined layout in the constructor and holds no
 * state of its own.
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
    /// demo_midero.xaml 的交互逻辑
    /// </summary>
    public partial class demo_midero : System.Windows.Window
    {
        public demo_midero()
        {
            InitializeComponent();
        }
    }
}
