/*
 * Renders a logistics number as a CODE_128 barcode in the window's image control, then sends
 * printArea to the system default printer on a 230 by 150 page. All of this runs from the
 * constructor, so creating the window is enough to print and it does not need to be shown.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ZXing;
using System.Windows.Interop;
using ZXing.Common;
using System.Drawing.Printing;
using System.Printing;
using DalnoRio.helper;

namespace DalnoRio
{
    /// <summary>
    /// PackageCode.xaml 的交互逻辑
    /// </summary>
    public partial class PackageCode : Window
    {
        public PackageCode(string logisticsNumber)
        {
            InitializeComponent();
            // print runs after InitializeComponent because it reads the size of image and fills
            // controls declared in the XAML.
            print(logisticsNumber);
        }

        private void print(string logisticsNumber)
        {
            EncodingOptions options1 = null;
            
            var w = (int)image.Width;

            options1 = new EncodingOptions { Width = w, Height = (int)image.Height, };

            var writer1 = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = options1,
            };

            System.Windows.Media.Imaging.BitmapSource bImage =
            BitmapHelper.ToBitmapSource(writer1.Write(Convert.ToString(logisticsNumber)));

            image.Source = bImage;


            System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
            PrintDocument prnDoc = new PrintDocument();
            string sDefault = prnDoc.PrinterSettings.PrinterName;
            // Finds the WPF print queue whose name equals the default printer name from
            // System.Drawing.Printing; FirstOrDefault gives null when no queue name matches.
            var pq = new LocalPrintServer().GetPrintQueues().FirstOrDefault(p => p.Name == sDefault);
            pd.PrintQueue = pq;

            pd.PrintTicket.PageOrientation = PageOrientation.Portrait;
            pd.PrintTicket.PageMediaSize = new PageMediaSize(230, 150);


            Size pageSize1 = new Size(230, 150);

            // Measure and Arrange lay printArea out at the page size, offset by one unit on each
            // axis, before PrintVisual renders it.
            printArea.Measure(pageSize1);

            printArea.Arrange(new System.Windows.Rect(1, 1, pageSize1.Width, pageSize1.Height));
            pd.PrintVisual(printArea, "测试");
        }
    }
}
