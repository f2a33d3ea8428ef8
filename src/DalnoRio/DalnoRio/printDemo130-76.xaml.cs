/*
 * Fills a label window from the first row of an order DataTable, draws two CODE_128 barcodes of
 * its logistics number, and prints the printArea element to the default printer. The constructor
 * picks a header image by an integer code, sets both logo images, stores the table and then calls
 * print. Constructing the window therefore sends the print job. print reads only row 0 of the
 * table and expects DealerShopName to hold at least four ';'-separated parts.
 */
using System;
using System.Data;
using System.Windows;
using ZXing;
using ZXing.Common;
using System.Windows.Media.Imaging;
using MahApps.Metro.Controls;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Interop;
using System.Windows.Controls;
using DalnoRio.helper;

namespace DalnoRio
{
    /// <summary>
    /// printDemo130-76.xaml 的交互逻辑
    /// </summary>
    public partial class printDemo130_76 : System.Windows.Window
    {
        private DataTable dt;
        private int checkimg = 0;
        public printDemo130_76(DataTable dtOrder, int checkImage)
        {
            InitializeComponent();
            checkimg = checkImage;
            // Codes 1, 2, 3 and 25 each select their own header image. Any other value, including
            // 0, falls back to the default logo.
            if (checkImage == 1)
            {
                image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_fenteren.jpg", UriKind.RelativeOrAbsolute));
            }
            else if (checkImage == 2)
            {
                image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_renvevo.jpg", UriKind.RelativeOrAbsolute));
            }
            else if (checkImage == 3)
            {
                image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_bravevik.png", UriKind.RelativeOrAbsolute));
            }else if (checkImage == 25)
            {
                image1.Source = new BitmapImage(new Uri(@"\Resources\Image\braravia.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                image1.Source = new BitmapImage(new Uri(@"\Resources\Image\selvavio_logo.png", UriKind.RelativeOrAbsolute));

            }
            imgLogo1.Source = new BitmapImage(new Uri(@"\Resources\Image\ztoLogo.jpg", UriKind.RelativeOrAbsolute));
            imgLogo2.Source = new BitmapImage(new Uri(@"\Resources\Image\ztoLogo.jpg", UriKind.RelativeOrAbsolute));
            // dt must be assigned before print runs, because print reads every value from it.
            dt = dtOrder;
            print();
        }

        private void print()
        {

            //开始出图---

            txt_shiptoname.Text = Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");
            // If the column holds a database null, Convert.ToString turns it into an empty string.
            txt_shiptoname2.Text = Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");
            txt_shiptoaddr.Text = Convert.ToString(dt.Rows[0]["ReceiverAddress"] ?? "");
            txt_shiptoaddr2.Text = Convert.ToString(dt.Rows[0]["ReceiverAddress"] ?? "");
            txt_shiptophone.Text = Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");
            txt_shiptophone2.Text = Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");
            txt_datoubi.Text = Convert.ToString(dt.Rows[0]["ShipToPassCode"] ?? "");
            txt_time_now.Text = DateTime.Now.ToString("yyyy-MM-dd");

            // For example, "Shop;123;Road 5;Out" gives the shop name at [0], the phone at [1], the
            // address at [2] and txtSendOut at [3]. With fewer than four parts, the indexing below
            // throws IndexOutOfRangeException.
            string[] SendStr = dt.Rows[0]["DealerShopName"].ToString().Split(';');
            txt_dealerShop.Text = Convert.ToString(SendStr[0] ?? "");
            txt_dealerShop2.Text = Convert.ToString(SendStr[0] ?? "");
            txtSendPhone.Text = Convert.ToString(SendStr[1] ?? "");
            txtSendPhone_2.Text = Convert.ToString(SendStr[1] ?? "");
            txtSendadd.Text = Convert.ToString(SendStr[2] ?? "");
            txtSendadd_2.Text = Convert.ToString(SendStr[2] ?? "");
            txtSendOut.Text = Convert.ToString(SendStr[3] ?? "");
            // The insurance mark needs both the row flag equal to 1 and the global
            // MainWindow.isInsure switch. A null or non-numeric IsInsure value makes
            // Convert.ToInt16 throw.
            if (Convert.ToInt16(dt.Rows[0]["IsInsure"]) == 1 && MainWindow.isInsure)
            {
                imgIsInsure.Visibility = Visibility.Visible;
            }
            else
            {
                // Hidden, unlike Collapsed, keeps the mark's space in the layout, so the rest of
                // the label does not shift.
                imgIsInsure.Visibility = Visibility.Hidden;
            }

            EncodingOptions options = null;
            // The barcode bitmap is sized to the Image control's declared Width and Height.
            options = new EncodingOptions
            {
                Width = (int)image.Width,
                Height = (int)image.Height
            };
            BarcodeWriter barcodeWriter = new BarcodeWriter();
            barcodeWriter.Format = ZXing.BarcodeFormat.CODE_128;
            barcodeWriter.Options = options;
            // The bitmap from the writer is converted by BitmapHelper.ToBitmapSource so the WPF
            // Image can show it.
            BitmapSource newSource = BitmapHelper.ToBitmapSource(barcodeWriter.Write(Convert.ToString(dt.Rows[0]["LogisticsNumber"] ?? "")));
            image.Source = newSource;


            options = new EncodingOptions
            {
                Width = (int)image2.Width,
                Height = (int)image2.Height
            };
            // A second copy of the same barcode is drawn for image2, sized to that control.
            BarcodeWriter barcodeWriter1 = new BarcodeWriter();
            barcodeWriter1.Format = ZXing.BarcodeFormat.CODE_128;
            barcodeWriter1.Options = options;
            BitmapSource newSource1 = BitmapHelper.ToBitmapSource(barcodeWriter1.Write(Convert.ToString(dt.Rows[0]["LogisticsNumber"] ?? "")));
            image2.Source = newSource1;


            //开始打印---
            PrintDialog printDialog = new PrintDialog();
            PrintDocument pd = new PrintDocument();

            // The default printer name comes from a new PrintDocument. It is then matched by name
            // against the local queues, and FirstOrDefault yields null when no queue matches.
            string sDefault = pd.PrinterSettings.PrinterName;
            PrintQueue printQueue = new LocalPrintServer().GetPrintQueues().FirstOrDefault(p => p.Name == sDefault); //获取默认打印机
            printDialog.PrintQueue = printQueue;



            printDialog.PrintTicket.PageOrientation = PageOrientation.Portrait;
            // WPF units are 1/96 inch, so 470 by 290 is about 4.9 by 3.0 inches, or 124 by 77 mm.
            printDialog.PrintTicket.PageMediaSize = new PageMediaSize(470, 290);
            System.Windows.Size pageSize = new System.Windows.Size(470, 290);
            // The window has not been rendered yet, so printArea is measured and arranged at page
            // size here. This gives it a layout before PrintVisual.
            printArea.Measure(pageSize);
            printArea.Arrange(new System.Windows.Rect(1, 1, pageSize.Width, pageSize.Height));
            // PrintVisual prints directly without showing the dialog. The string is the job
            // description.
            printDialog.PrintVisual(printArea, "测试");
        }
    }
}
