/*
 * Builds and prints a shipping label from the first row of an order table as soon as the window is
 * constructed. The constructor picks header images from an integer selector, fills the
 * OutstoreCode field for some selectors and, for 15 and 16, swaps the standard logo pair for the
 * _sf pair, then calls print. print sets logo visibility from the LogisticsName and
 * QuasiTransportLogisticsNumber columns, copies receiver and sender fields into paired text
 * blocks, and draws LogisticsNumber as two CODE_128 barcodes. It then prints printArea on the
 * default printer's queue.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Windows.Media.Imaging;
using System.Windows.Interop;  // Imaging
using ZXing;
using ZXing.OneD;
using ZXing.Common;
using ZXing.QrCode;
using System.Printing;
using System.Drawing.Printing;
using DalnoRio.helper;

namespace DalnoRio
{
    /// <summary>
    /// PrintDemo11_7.xaml 的交互逻辑
    /// </summary>
    public partial class PrintDemo11_7 : Window
    {
        /// <summary>
        /// Read only through Rows[0]; a table with no rows makes construction throw.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Kept for print's order-type check, which skips selector 3.
        /// </summary>
        private int checkimg;
        public PrintDemo11_7(DataTable dtOrder,int checkImage)
        {
            InitializeComponent();
            checkimg = checkImage;
            // Must be set before the selector branches, because cases 2 and 12 and the final else
            // read OutstoreCode from it.
            dt = dtOrder;
            // Only selectors 1 and 3 leave txt_OutstoreCode as set in XAML; 2, 12 and every
            // unlisted value, including 15 and 16, fill it from the row.
            if (checkImage == 1) 
            {
                this.image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_fenteren.jpg", UriKind.RelativeOrAbsolute));
            }
            else if (checkImage == 2)
            {
                this.image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_renvevo.jpg", UriKind.RelativeOrAbsolute));
                this.txt_OutstoreCode.Text = System.Convert.ToString(dt.Rows[0]["OutstoreCode"] ?? "");
            }
            else if (checkImage == 3)
            {
                this.image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_bravevik.png", UriKind.RelativeOrAbsolute));
            }
            else if (checkImage == 12)
            {
                // Case 12 also hides textBlock4 and fills image3 in addition to image1.
                this.textBlock4.Visibility = Visibility.Hidden;
                this.image3.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_sylevan.jpg", UriKind.RelativeOrAbsolute));
                this.image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_renvevo.jpg", UriKind.RelativeOrAbsolute));
                txt_OutstoreCode.Text = System.Convert.ToString(dt.Rows[0]["OutstoreCode"] ?? "");
            }
            else
            {
                this.image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_selvavio_logo.jpg", UriKind.RelativeOrAbsolute));
                txt_OutstoreCode.Text = System.Convert.ToString(dt.Rows[0]["OutstoreCode"] ?? "");
            }
            this.imgLogo1.Source = new BitmapImage(new Uri(@"\Resources\Image\ztoLogo.jpg", UriKind.RelativeOrAbsolute));
            this.imgLogo2.Source = new BitmapImage(new Uri(@"\Resources\Image\ztoLogo.jpg", UriKind.RelativeOrAbsolute));
            // Runs after the if-chain and the logo assignments, so 15 and 16 first take the final
            // else (default image and OutstoreCode) and are then overridden. For example, with 15,
            // image1 ends as demo_renvevo and the _sf logos replace imgLogo1 and imgLogo2.
            if(checkImage == 15)
            {
                this.image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_renvevo.jpg", UriKind.RelativeOrAbsolute));
                this.imgLogo1.Visibility = Visibility.Hidden;
                this.imgLogo2.Visibility = Visibility.Hidden;
                this.imgLogo1_sf.Visibility = Visibility.Visible;
                this.imgLogo2_sf.Visibility = Visibility.Visible;
            }
            // Selector 16 keeps the same image1 as the else branch, so its only visible effect
            // here is the logo swap.
            if (checkImage == 16)
            {
                this.image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_selvavio_logo.jpg", UriKind.RelativeOrAbsolute));
                this.imgLogo1.Visibility = Visibility.Hidden;
                this.imgLogo2.Visibility = Visibility.Hidden;
                this.imgLogo1_sf.Visibility = Visibility.Visible;
                this.imgLogo2_sf.Visibility = Visibility.Visible;
            }
            print();
        }
        private void print()
        {
            // If LogisticsName lacks the text 中通, the two standard logos are hidden; a DBNull name
            // becomes empty text and hides them too. The _sf logos set by the constructor are not
            // touched here.
            if (!dt.Rows[0]["LogisticsName"].ToString().Contains("中通"))
            {
                this.imgLogo1.Visibility = Visibility.Hidden;
                this.imgLogo2.Visibility = Visibility.Hidden;
            }

            //toname
            txt_shiptoname.Text = System.Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");
            // Each receiver field goes to two text blocks; Convert.ToString turns a DBNull cell
            // into empty text.
            txt_shiptoname2.Text = System.Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");
            //收货人地址
            txt_shiptoaddr.Text = System.Convert.ToString(dt.Rows[0]["ReceiverAddress"] ?? "");
            txt_shiptoaddr2.Text = System.Convert.ToString(dt.Rows[0]["ReceiverAddress"] ?? "");
            //联系方
            txt_shiptophone.Text = System.Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");
            txt_shiptophone2.Text = System.Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");
            //到件码
            txt_datoubi.Text = System.Convert.ToString(dt.Rows[0]["ShipToPassCode"] ?? "");
            txt_time_now.Text = DateTime.Now.ToString("yyyy-MM-dd");
            // DealerShopName needs at least four semicolon-separated parts, indexes 0 to 3; fewer
            // throws IndexOutOfRangeException at the first missing index.
            string[] strDealerShopName = dt.Rows[0]["DealerShopName"].ToString().Split(';');
            //店铺名称
            txt_dealerShop.Text = System.Convert.ToString(strDealerShopName[0] ?? "");
            txt_dealerShop2.Text = System.Convert.ToString(strDealerShopName[0] ?? "");
            txtSendPhone.Text = System.Convert.ToString(strDealerShopName[1] ?? "");
            txtSendPhone_2.Text = System.Convert.ToString(strDealerShopName[1] ?? "");
            txtSendadd.Text = System.Convert.ToString(strDealerShopName[2] ?? "");
            txtSendadd_2.Text = System.Convert.ToString(strDealerShopName[2] ?? "");
            txtSendOut.Text = System.Convert.ToString(strDealerShopName[3] ?? "");
            // A non-empty QuasiTransportLogisticsNumber hides the standard logos whatever the
            // LogisticsName, and fills its own text block; an empty or DBNull value leaves that
            // block as set in XAML.
            if (!string.IsNullOrEmpty(System.Convert.ToString(dt.Rows[0]["QuasiTransportLogisticsNumber"])))
            {
                this.imgLogo1.Visibility = Visibility.Hidden;
                this.imgLogo2.Visibility = Visibility.Hidden;
                txt_QuasiTransportLogisticsNumber.Text = System.Convert.ToString(dt.Rows[0]["QuasiTransportLogisticsNumber"] ?? "");
            }
            // OrderType is compared as text "2"; the label stays hidden for selector 3.
            if (Convert.ToString(dt.Rows[0]["OrderType"]) == "2" && checkimg != 3)
            {
                this.txt_douyingsaleType.Visibility = Visibility.Visible;
            }

            // Both the row's IsInsure value and MainWindow.isInsure must be on; Convert.ToInt16
            // throws on DBNull.
            if (Convert.ToInt16(dt.Rows[0]["IsInsure"]) == 1 && MainWindow.isInsure)
            {
                this.imgIsInsure.Visibility = Visibility.Visible;
            }
            else
            {
                this.imgIsInsure.Visibility = Visibility.Hidden;
            }

            EncodingOptions options = null;
            int imgWidth = 0;
            // The first barcode's width depends on the same 中通 test used for the logos: without it
            // the width is fixed at 400 pixels, with it the width follows image.Width. The height
            // always comes from image.Height.
            if (!dt.Rows[0]["LogisticsName"].ToString().Contains("中通"))
            {
                imgWidth = 400;
            }
            else
            {
                imgWidth = (int)this.image.Width;
            }
            options = new EncodingOptions { Width = imgWidth, Height = (int)this.image.Height };
            //生成条码图片并设置格式
            BarcodeWriter writer_code = new BarcodeWriter();
            writer_code.Format = BarcodeFormat.CODE_128;//CODE_128是条形码
            writer_code.Options = options;
            BitmapSource bitmapSource_code = BitmapHelper.ToBitmapSource(
                            writer_code.Write(Convert.ToString(dt.Rows[0]["LogisticsNumber"] ?? "")));

            this.image.Source = bitmapSource_code;

            // The second barcode always uses image2's size, whatever the LogisticsName.
            options = new EncodingOptions { Width = (int)this.image2.Width, Height = (int)this.image2.Height };
            //生成条码图片并设置格式
            BarcodeWriter writer_code2 = new BarcodeWriter();
            writer_code2.Format = BarcodeFormat.CODE_128;//CODE_128是条形码
            writer_code2.Options = options;
            BitmapSource bitmapSource_code2 = BitmapHelper.ToBitmapSource(
                            writer_code2.Write(Convert.ToString(dt.Rows[0]["LogisticsNumber"] ?? "")));

            this.image2.Source = bitmapSource_code2;

            PrintDialog pd = new PrintDialog();
            PrintDocument pd2 = new PrintDocument();
            // A new PrintDocument starts on the system default printer, so this is that printer's
            // name.
            string sDefault = pd2.PrinterSettings.PrinterName;

            LocalPrintServer localPrintServer = new LocalPrintServer();
            PrintQueueCollection localPrinterCollection =
                localPrintServer.GetPrintQueues();
            // Matched by exact name among local queues; queue is null when nothing matches.
            PrintQueue queue = localPrinterCollection.FirstOrDefault(p => p.Name == sDefault);

            pd.PrintQueue = queue;
     
            pd.PrintTicket.PageOrientation = PageOrientation.Portrait;
            // Sizes are in 1/96 inch, about 100 × 182 mm.
            pd.PrintTicket.PageMediaSize = new PageMediaSize(378, 688);
            Size pageSize = new Size(380, 688);
            // Layout is done by hand because the unshown window has not measured printArea yet.
            this.printArea.Measure(pageSize);
            this.printArea.Arrange(new Rect(1, 1, pageSize.Width, pageSize.Height));
            // Prints directly with no dialog; "测试" is the job description.
            pd.PrintVisual(this.printArea, "测试");
        }
    }
}
