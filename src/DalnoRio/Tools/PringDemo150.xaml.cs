/*
 * Fills a shipping-label window from the first row of the first table of a DataSet, draws the
 * logistics number as two CODE_128 barcodes, and prints printArea on the default printer, all from
 * the constructor. Receiver and sender details are written into two sets of text boxes, so they
 * appear twice on the label. A logistics name containing 中通 keeps the extra images visible and
 * sizes both barcodes from their image controls. Other names hide those images and use fixed
 * barcode widths. A logo and an insurance marker are chosen from checkRb and the IsInsure column.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using ZXing;
using ZXing.Common;
using DalnoRio.helper;

namespace DalnoRio
{
    /// <summary>
    /// PringDemo150.xaml 的交互逻辑
    /// </summary>
    public partial class PringDemo150 : Window
    {
        /// <summary>
        /// Order data read by print; every value comes from Tables[0].Rows[0], so that table must
        /// hold at least one row.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Logo selector compared with LogisticsEnum values; a value matching neither leaves
        /// img_haiyun with its XAML source.
        /// </summary>
        private int checkRb1;
        public PringDemo150(DataSet dtOrder, int checkRb)
        {
            InitializeComponent();
            ds = dtOrder;
            checkRb1 = checkRb;
            print();
        }

        private void print()
        {
            // Hides the three images when the logistics name lacks 中通; img_qr still receives its
            // source later but stays hidden.
            if (!ds.Tables[0].Rows[0]["LogisticsName"].ToString().Contains("中通"))
            {
                image1.Visibility = Visibility.Hidden;
                image1_2.Visibility = Visibility.Hidden;
                img_qr.Visibility = Visibility.Hidden;
            }

            //收货方
            txt_shiptoname.Text = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverName"]);
            txt_shiptoaddr.Text = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverAddress"]);
            txt_shiptophone.Text = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverPhone"]);

            txt_shiptoname2.Text = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverName"]);
            txt_shiptoaddr2.Text = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverAddress"]);
            txt_shiptophone2.Text = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverPhone"]);

            txt_shiptoPassCode.Text = Convert.ToString(ds.Tables[0].Rows[0]["ShipToPassCode"]);

            //发货方
            string[] SendMsg = ds.Tables[0].Rows[0]["DealerShopName"].ToString().Split(';');
            // DealerShopName must hold name, phone and address separated by semicolons; fewer than
            // three parts makes SendMsg[1] or SendMsg[2] throw IndexOutOfRangeException, and extra
            // parts are ignored.
            txtSendname.Text = Convert.ToString(SendMsg[0]);
            txtSendPhone.Text = Convert.ToString(SendMsg[1]);
            txtSendadd.Text = Convert.ToString(SendMsg[2]);

            txtSendname2.Text = Convert.ToString(SendMsg[0]);
            txtSendPhone2.Text = Convert.ToString(SendMsg[1]);
            txtSendadd2.Text = Convert.ToString(SendMsg[2]);

            txt_saleOrderCode.Text = Convert.ToString(ds.Tables[0].Rows[0]["OutstoreCode"]);
            //打印时间
            txt_cur_time.Text = DateTime.Now.ToString();

            if (checkRb1 == (int)LogisticsEnum.Hangghong)
            {
                img_haiyun.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_hanghong.jpg", UriKind.RelativeOrAbsolute));
            }
            if (checkRb1 == (int)LogisticsEnum.Dayu)
            {
                img_haiyun.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_dayu_logo.jpg", UriKind.RelativeOrAbsolute));
            }

            // IsInsure must convert to a 16-bit integer; exactly 1 shows the insured image, and
            // any other number hides it.
            if (Convert.ToInt16(ds.Tables[0].Rows[0]["IsInsure"])==1)
            {
                imgIsInsure.Visibility = Visibility.Visible;
            }
            else
            {
                imgIsInsure.Visibility = Visibility.Hidden;
            }       

            EncodingOptions options1 = null;
            EncodingOptions options2 = null;

            var w = 0;
            var q = 0;
            // Example: a name without 中通 gives barcode widths of 400 and 300 pixels; otherwise the
            // widths match image and image2, and heights always come from the controls.
            if (!ds.Tables[0].Rows[0]["LogisticsName"].ToString().Contains("中通"))
            {
                w = 400;
                q = 300;
            }
            else
            {
                w = (int)image.Width;
                q = (int)image2.Width;
            }

            options1 = new EncodingOptions { Width = w, Height = (int)image.Height, };
            var writer1 = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = options1,
            };

            // writer1 and writer2 encode the same LogisticsNumber; only the rendered size differs.
            System.Windows.Media.Imaging.BitmapSource bImage =
            BitmapHelper.ToBitmapSource(writer1.Write(Convert.ToString(ds.Tables[0].Rows[0]["LogisticsNumber"])));

            image.Source = bImage;

            options2 = new EncodingOptions { Width = q, Height = (int)image2.Height, };
            var writer2 = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = options2,
            };

            System.Windows.Media.Imaging.BitmapSource bImage2 =
            BitmapHelper.ToBitmapSource(writer2.Write(Convert.ToString(ds.Tables[0].Rows[0]["LogisticsNumber"])));
            image2.Source = bImage2;
            img_qr.Source = new BitmapImage(new Uri(@"\Resources\Image\img_zto150_qr.png", UriKind.RelativeOrAbsolute));

            System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
            PrintDocument prnDoc = new PrintDocument();
            string sDefault = prnDoc.PrinterSettings.PrinterName;
            // Picks the WPF queue matching the default printer named by System.Drawing.Printing;
            // FirstOrDefault gives null when no queue name matches.
            var pq = new LocalPrintServer().GetPrintQueues().FirstOrDefault(p => p.Name == sDefault);
            pd.PrintQueue = pq;

            pd.PrintTicket.PageOrientation = PageOrientation.Portrait;
            pd.PrintTicket.PageMediaSize = new PageMediaSize(378, 575);


            Size pageSize1 = new Size(380, 575);

            // Measure and Arrange lay printArea out at the page size before PrintVisual; the Rect
            // origin of (1, -5) shifts the printed content 5 units up and 1 unit right.
            printArea.Measure(pageSize1);

            printArea.Arrange(new System.Windows.Rect(1, -5, pageSize1.Width, pageSize1.Height));
            pd.PrintVisual(printArea, "测试");

        }

        /// <summary>
        /// Crops a BitMatrix to the box around its set bits: getEnclosingRectangle returns left,
        /// top, width and height, and each set bit inside that box is copied into the new matrix,
        /// shifted so the box's top-left corner lands at (0, 0).
        /// </summary>
        private BitMatrix deleteWhite(BitMatrix matrix)
        {
            int[] rec = matrix.getEnclosingRectangle();
            int resWidth = rec[2] + 1;
            int resHeight = rec[3] + 1;

            BitMatrix resMatrix = new BitMatrix(resWidth, resHeight);
            resMatrix.clear();
            for (int i = 0; i < resWidth; i++)
            {
                for (int j = 0; j < resHeight; j++)
                {
                    if (matrix[i + rec[0], j + rec[1]])
                    {
                        resMatrix[i, j] = true;
                    }
                }
            }
            return resMatrix;
        }
    }
}
