/*
 * Builds a smaller shipping label for one order row and prints it directly to the default printer
 * while the window is constructed. The constructor stores the row table and an image code, sets
 * the fixed images and the outstore code, then calls print. print fills duplicated sender and
 * receiver fields and shows or hides carrier logos, the order-type marker and the insurance image
 * based on row values and flags. It then renders the logistics number as two Code 128 barcodes and
 * prints printArea at a 290 x 497 page without a dialog.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Interop;
using System.Drawing;
using Rectangle = System.Windows.Shapes.Rectangle;
using ZXing;
using ZXing.Common;
using DalnoRio.helper;

namespace DalnoRio
{
    /// <summary>
    /// printDemo-130.xaml 的交互逻辑
    /// </summary>
    public partial class printDemo_130 : Window
    {
        public printDemo_130(DataTable dtOrder,int checkImage)
        {
            InitializeComponent();
            // checkimg is read later only to decide whether the order-type marker appears.
            checkimg = checkImage;
            dt = dtOrder;
            image1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_renvevo.jpg", UriKind.RelativeOrAbsolute));
            txt_OutstoreCode.Text = Convert.ToString(dt.Rows[0]["OutstoreCode"] ?? "");
            imgLogo1.Source = new BitmapImage(new Uri(@"\Resources\Image\ztoLogo.jpg", UriKind.RelativeOrAbsolute));
            imgLogo2.Source = new BitmapImage(new Uri(@"\Resources\Image\ztoLogo.jpg", UriKind.RelativeOrAbsolute));
            print();
        }

        private DataTable dt;
        private int checkimg = 0;
        /// <summary>
        /// 打印
        /// </summary>
        private void print()
        {
            // Logos are visible after the constructor and are hidden here unless the carrier name
            // contains the checked text; a non-empty quasi-transport number hides them again
            // further down.
            if (!dt.Rows[0]["LogisticsName"].ToString().Contains("中通"))
            {
                imgLogo1.Visibility = System.Windows.Visibility.Hidden;
                imgLogo2.Visibility = System.Windows.Visibility.Hidden;
            }
            txt_shiptoname.Text = Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");
            txt_shiptoname2.Text = Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");
            txt_shiptoaddr.Text = Convert.ToString(dt.Rows[0]["ReceiverAddress"] ?? "");
            txt_shiptoaddr2.Text = Convert.ToString(dt.Rows[0]["ReceiverAddress"] ?? "");
            txt_shiptophone.Text = Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");
            txt_shiptophone2.Text = Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");
            txt_datoubi.Text = Convert.ToString(dt.Rows[0]["ShipToPassCode"] ?? "");
            txt_time_now.Text = DateTime.Now.ToString("yyyy-MM-dd");
            // Here DealerShopName needs at least four semicolon-separated parts, the fourth
            // filling txtSendOut; fewer parts make the indexing throw.
            string[] sendInfo = dt.Rows[0]["DealerShopName"].ToString().Split(';');
            txt_dealerShop.Text = Convert.ToString(sendInfo[0] ?? "");
            txt_dealerShop2.Text = Convert.ToString(sendInfo[0] ?? "");
            txtSendPhone.Text = Convert.ToString(sendInfo[1] ?? "");
            txtSendPhone_2.Text = Convert.ToString(sendInfo[1] ?? "");
            txtSendadd.Text = Convert.ToString(sendInfo[2] ?? "");
            txtSendadd_2.Text = Convert.ToString(sendInfo[2] ?? "");
            txtSendOut.Text = Convert.ToString(sendInfo[3] ?? "");
            // A DBNull cell converts to an empty string, so only a real quasi-transport number
            // hides the logos and gets shown.
            if(dt.Rows[0]["QuasiTransportLogisticsNumber"]!=null && Convert.ToString(dt.Rows[0]["QuasiTransportLogisticsNumber"])!="")
            {
                imgLogo1.Visibility = System.Windows.Visibility.Hidden;
                imgLogo2.Visibility = System.Windows.Visibility.Hidden;
                txt_QuasiTransportLogisticsNumber.Text = Convert.ToString(dt.Rows[0]["QuasiTransportLogisticsNumber"] ?? "");
            }

            // The marker is made visible only for OrderType "2" when checkimg is not 3; otherwise
            // its visibility stays as the markup sets it.
            if (Convert.ToString(dt.Rows[0]["OrderType"]) == "2")
            {
                if (checkimg != 3)
                {
                    txt_douyingsaleType.Visibility = System.Windows.Visibility.Visible;
                }

            }

            // Both the row's IsInsure value and the global MainWindow.isInsure switch must be on;
            // Convert.ToInt16 throws if the cell is DBNull or not numeric.
            if (Convert.ToInt16(dt.Rows[0]["IsInsure"]) == 1 && MainWindow.isInsure)
            {
                imgIsInsure.Visibility = System.Windows.Visibility.Visible;               
            }
            else
            {
                imgIsInsure.Visibility = System.Windows.Visibility.Hidden;
            }

            //生成条形码
            ZXing.Common.EncodingOptions options = null;
            int w=0;
            // For other carriers the first barcode is generated 400 pixels wide regardless of the
            // element; for the checked carrier it matches the image element's width.
            if (!dt.Rows[0]["LogisticsName"].ToString().Contains("中通"))
            {
                w = 400;
            }
            else
            {
                w = (int)this.image.Width;
            }            
            // Margin 0 removes the blank border around the bars, and PureBarcode false lets ZXing
            // draw the encoded text below them.
            options = new ZXing.Common.EncodingOptions
            {
                Width = w,
                Height = (int)this.image.Height,
                PureBarcode = false,
                Margin = 0//设置条码为白边框
            };
            var barcodeWriter = new ZXing.BarcodeWriter();
            barcodeWriter.Format = ZXing.BarcodeFormat.CODE_128;
            barcodeWriter.Options = options;
            var bmp2 = barcodeWriter.Write(Convert.ToString(dt.Rows[0]["LogisticsNumber"] ?? ""));//生成条形码图片
            // The bitmap's resolution metadata is set to the element size times 200, e.g. an
            // element 200 wide gives 40000 horizontal DPI.
            bmp2.SetResolution((int)this.image.Width * 200, (int)this.image.Height * 200);
            BitmapSource source = BitmapHelper.ToBitmapSource(bmp2);
             
            this.image.Source = source;
            // Stretch.Fill scales the bitmap to the element in both directions without keeping its
            // aspect ratio, so a 400-wide bitmap still fits the element's width.
            this.image.Stretch = Stretch.Fill;

            options = new ZXing.Common.EncodingOptions
            {
                Width = (int)this.image2.Width,
                Height = (int)this.image2.Height,
                PureBarcode = false,
                Margin = 0//设置条码为白边框
            };
            var barcodeWriter2 = new ZXing.BarcodeWriter();
            barcodeWriter2.Format = ZXing.BarcodeFormat.CODE_128;
            barcodeWriter2.Options = options;
            // The same logistics number is encoded again at image2's size for the second copy on
            // the label.
            var bmp1 = barcodeWriter2.Write(Convert.ToString(dt.Rows[0]["LogisticsNumber"] ?? ""));//再生成一份条码
            bmp1.SetResolution((int)this.image2.Width * 200, (int)this.image2.Height * 200);
            BitmapSource source2 = BitmapHelper.ToBitmapSource(bmp1);
             
            this.image2.Source = source2;
            this.image2.Stretch = Stretch.Fill;

            PrintDialog printDialog = new PrintDialog();
            PrintDocument pd = new PrintDocument();
            //获取系统默认打印机名称
            String sDefault = pd.PrinterSettings.PrinterName;
            // The default printer name is matched against local print queues; with no local match
            // pq is null.
            PrintQueue pq = new LocalPrintServer().GetPrintQueues().FirstOrDefault(p => p.Name == sDefault);
            printDialog.PrintQueue = pq;
            printDialog.PrintTicket.PageOrientation = PageOrientation.Portrait;//纵向
            // In 1/96-inch units, 290 x 497 is roughly 77 x 131 mm.
            printDialog.PrintTicket.PageMediaSize = new PageMediaSize(290, 497);
            var pageSize = new System.Windows.Size(290, 497);
            // Layout is forced at the page size so PrintVisual prints printArea as arranged,
            // offset one unit from the corner.
            printArea.Measure(pageSize);
            printArea.Arrange(new Rect(1, 1, pageSize.Width, pageSize.Height));
            printDialog.PrintVisual(printArea, "测试");
        }
    }
}
