/*
 * Builds a shipping label from the first row of the first table in the passed DataSet and sends it
 * to the default printer without asking the user. The constructor stores the data and an integer
 * mode, then calls print. print fills the recipient and sender text and picks logos and visibility
 * by mode. It then renders two Code 128 barcodes of LogisticsNumber and a QR code of OutstoreCode,
 * and finally lays out and prints printArea. deleteWhite trims the QR matrix down to its dark
 * modules before it is rendered.
 */
using MahApps.Metro.Controls;
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Printing;
using System.Drawing.Printing;
using ZXing.Common;
using ZXing;
using DalnoRio.helper;

namespace DalnoRio
{
    /// <summary>
    /// 大班标签9010专用
    /// </summary>
    public partial class PrintDemoDaban150 : Window
{
        /// <summary>
        /// Order data. Only Tables[0].Rows[0] is ever read, so an empty first table makes print
        /// throw.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Layout mode. Values 4, 5, 13 and 23 form one branch and 14 forms another; any other
        /// value leaves the XAML defaults for logos and visibility.
        /// </summary>
        private int checkRb1;

        /// <summary>
        /// Printing runs inside the constructor, so creating the window prints the label whether or
        /// not the caller ever shows it.
        /// </summary>
        public PrintDemoDaban150(DataSet dtOrder, int checkRb)
        {
            this.InitializeComponent();
            this.ds = dtOrder;
            checkRb1 = checkRb;
            print();
        }

        private void print()
        {

           

            // Cleared up front so the logistics-number line stays blank unless a mode branch below
            // fills it.
            txtQuasiTransportLogisticsNumber.Text = "";
            this.txt_shiptoname.Text = "收件人/TO:" + Convert.ToString(this.ds.Tables[0].Rows[0]["ReceiverName"]);
            this.txt_shiptoname2.Text = "收件人/TO:" + Convert.ToString(this.ds.Tables[0].Rows[0]["ReceiverName"]);

            this.txt_shiptoaddr.Text = "收件地址/ADDRESS:" + Convert.ToString(this.ds.Tables[0].Rows[0]["ReceiverAddress"]);
            this.txt_shiptoaddr2.Text = "收件地址/ADDRESS:" + Convert.ToString(this.ds.Tables[0].Rows[0]["ReceiverAddress"]);

            this.txt_shiptophone.Text = "电话/TEL:" + Convert.ToString(this.ds.Tables[0].Rows[0]["ReceiverPhone"]);
            this.txt_shiptophone2.Text = "电话/TEL:" + Convert.ToString(this.ds.Tables[0].Rows[0]["ReceiverPhone"]);

            this.txt_datoubi.Text = Convert.ToString(this.ds.Tables[0].Rows[0]["ShipToPassCode"]);
            // DealerShopName is split on semicolons into name, phone and address, e.g.
            // "ShopA;123;CityX". Fewer than three parts makes sendList[1] or sendList[2] throw
            // IndexOutOfRangeException.
            string[] sendList = this.ds.Tables[0].Rows[0]["DealerShopName"].ToString().Split(new Char[] { ';' });
            this.txt_dealerShop.Text = "发货人/TEL:" + Convert.ToString(sendList[0]);
            this.txt_dealerShop2.Text = "发货人/TEL:" + Convert.ToString(sendList[0]);

            this.txtSendPhone.Text = "电话/TEL:" + Convert.ToString(sendList[1]);
            this.txtSendPhone_2.Text = "电话/TEL:" + Convert.ToString(sendList[1]);


            this.txtSendadd.Text = "起运地/ADDRESS:" + Convert.ToString(sendList[2]);
            this.txtSendadd_2.Text = "起运地/ADDRESS:" + Convert.ToString(sendList[2]);




            this.txtSaleOrder.Text = "订单号/ORDER NO:" + Convert.ToString(this.ds.Tables[0].Rows[0]["OutstoreCode"]);


            ZXing.Common.EncodingOptions options;


            // Modes 4, 5 and 13 share one logo and 23 uses another. All four show the sender
            // contact and return address, swap which text block is visible, and hide the QR image.
            if (checkRb1 == 4 || checkRb1 == 5 || checkRb1 == 13 || checkRb1==23)
            {
                switch (checkRb1)
                {
                    case 4:
                    case 5:
                    case 13:
                        imgLogo1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_midero.png", UriKind.RelativeOrAbsolute));
                        break;

                    case 23:
                        imgLogo1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_maoyou.jpg", UriKind.RelativeOrAbsolute));
                        break;
                }




                txt_fajianren.Visibility = Visibility.Visible;
                txt_fajianren.Text = "物流发件人/FROM:" + Convert.ToString(this.ds.Tables[0].Rows[0]["Contact"]);
                txt_tuijiandianhua.Visibility = Visibility.Visible;
                txt_tuijiandizhi.Visibility = Visibility.Visible;
                textBlock4_midero.Visibility = Visibility.Hidden;
                textBlock4.Visibility = Visibility.Visible;
                txt_tuijiandizhi.Text= "退件地址/PACKAGE:" + Convert.ToString(sendList[2]);

                // An empty DataTable cell holds DBNull rather than null, and Convert.ToString
                // turns DBNull into an empty string. So it is the second test that skips the line
                // for missing numbers.
                if (this.ds.Tables[0].Rows[0]["QuasiTransportLogisticsNumber"] != null 
                    && Convert.ToString(this.ds.Tables[0].Rows[0]["QuasiTransportLogisticsNumber"]) != "")
                {
                    this.txtQuasiTransportLogisticsNumber.Text = "远航运单号/LOGISTICS NO:" + Convert.ToString(this.ds.Tables[0].Rows[0]["QuasiTransportLogisticsNumber"]);
                }


                imgBarCode.Visibility = Visibility.Hidden;
            }
            else if(checkRb1==14)
            {
                // Mode 14 shows the same lines as the branch above but leaves txt_fajianren text
                // unset and keeps the QR image visible.
                txt_fajianren.Visibility = Visibility.Visible;
                txt_tuijiandianhua.Visibility = Visibility.Visible;
                txt_tuijiandizhi.Visibility = Visibility.Visible;
                imgLogo1.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_midero.png", UriKind.RelativeOrAbsolute));
                textBlock4_midero.Visibility = Visibility.Visible;
                textBlock4.Visibility = Visibility.Hidden;

                if (this.ds.Tables[0].Rows[0]["QuasiTransportLogisticsNumber"] != null
                    && Convert.ToString(this.ds.Tables[0].Rows[0]["QuasiTransportLogisticsNumber"]) != "")
                {
                    this.txtQuasiTransportLogisticsNumber.Text = "远航运单号/LOGISTICS NO:" + Convert.ToString(this.ds.Tables[0].Rows[0]["QuasiTransportLogisticsNumber"]);
                }

            }

            // Mode 13 gets an extra image on top of the logo set above.
            if (checkRb1 == 13)
            {
                this.img_zunxiang.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_zunxiang.jpg", UriKind.RelativeOrAbsolute));
            }


            //是否购买运费险   //是 显示图片 //否 不显示图片
            if (Convert.ToInt16(this.ds.Tables[0].Rows[0]["IsInsure"]) == 1 && MainWindow.isInsure)
            {
                // Reached only when the row's IsInsure is 1 and MainWindow.isInsure is set.
                // Convert.ToInt16 throws on a DBNull or non-numeric IsInsure.
                imgIsInsure.Visibility = Visibility.Visible;
            }
            else
            {
                imgIsInsure.Visibility = Visibility.Hidden;
            }




            this.txt_logisticsNumber1.Text = Convert.ToString(this.ds.Tables[0].Rows[0]["LogisticsNumber"]);
            this.txt_logisticsNumber2.Text = Convert.ToString(this.ds.Tables[0].Rows[0]["LogisticsNumber"]);
            // The barcode pixel size comes from the image control's declared Width and Height.
            // PureBarcode leaves out the text under the bars, and Margin 0 drops the quiet zone;
            // the number is shown separately in txt_logisticsNumber1.
            options = new ZXing.Common.EncodingOptions
            {
                Width = (int)this.image.Width,
                Height = (int)this.image.Height,
                PureBarcode = true,
                Margin = 0
            };

            var barcodeWriter = new ZXing.BarcodeWriter();
            barcodeWriter.Format = ZXing.BarcodeFormat.CODE_128;
            barcodeWriter.Options = options;
            var result = barcodeWriter.Write(Convert.ToString(this.ds.Tables[0].Rows[0]["LogisticsNumber"]));
            // SetResolution changes only the bitmap's DPI metadata, not its pixel count. It is
            // computed from image2's size times 200, e.g. a 150 by 50 control gives 30000 by 10000
            // DPI.
            result.SetResolution((int)this.image2.Width * 200, (int)this.image2.Height * 200);
            BitmapSource bitmapSource1 = BitmapHelper.ToBitmapSource(result);
            this.image.Source = bitmapSource1;
            this.image.Stretch = System.Windows.Media.Stretch.Fill;







            // Same encoding again, sized to image2, for the second copy of the barcode on the
            // label.
            options = new ZXing.Common.EncodingOptions
            {
                Width = (int)this.image2.Width,
                Height = (int)this.image2.Height,
                PureBarcode = true,
                Margin = 0
            };
            var barcodeWriter2 = new ZXing.BarcodeWriter();
            barcodeWriter2.Format = ZXing.BarcodeFormat.CODE_128;
            barcodeWriter2.Options = options;
            var result2 = barcodeWriter2.Write(Convert.ToString(this.ds.Tables[0].Rows[0]["LogisticsNumber"]));
            result2.SetResolution((int)this.image2.Width * 200, (int)this.image2.Height * 200);
            this.image.Stretch = System.Windows.Media.Stretch.Fill;
            BitmapSource bitmapSource2 = BitmapHelper.ToBitmapSource(result2);
            this.image2.Source = bitmapSource2;




            // The QR code is requested at 78 by 78. ZXing pads it with a white quiet zone inside
            // that size, which deleteWhite then strips so the code fills imgBarCode.
            BitMatrix matrix = new MultiFormatWriter().encode(Convert.ToString(this.ds.Tables[0].Rows[0]["OutstoreCode"]), BarcodeFormat.QR_CODE, 78, 78);
            matrix = deleteWhite(matrix);


            var barcodeWriter3 = new ZXing.BarcodeWriter();
            // Writing a BitMatrix renders it directly without re-encoding, so the bitmap size
            // follows the cropped matrix.
            var result3 = barcodeWriter3.Write(matrix);
            BitmapSource bitmapSource3 = BitmapHelper.ToBitmapSource(result3);
            this.imgBarCode.Source = bitmapSource3;

            PrintDialog PrintDialog = new PrintDialog();

            PrintDocument printDocument = new PrintDocument();

            // A new PrintDocument's PrinterSettings point at the system default printer. Its name
            // is matched against local queues, and pq is null when none matches.
            string sDefault = printDocument.PrinterSettings.PrinterName;

            PrintQueue pq = new LocalPrintServer().GetPrintQueues().FirstOrDefault(p => p.Name == sDefault);

            PrintDialog.PrintQueue = pq;

            PrintDialog.PrintTicket.PageOrientation = System.Printing.PageOrientation.Portrait;

            // WPF page units are 1/96 inch, so 378 by 575 is about 100 by 152 mm.
            PrintDialog.PrintTicket.PageMediaSize = new System.Printing.PageMediaSize(378, 575);

            // Measure and Arrange give printArea a layout at label size. The window may never have
            // been shown, so without this pass the visual has no size to print.
            Size sz = new Size(380, 575);
            this.printArea.Measure(sz);
            this.printArea.Arrange(new Rect(1, 1, sz.Width, sz.Height));


            // PrintVisual is called without ShowDialog, so the job goes straight to the chosen
            // queue.
            PrintDialog.PrintVisual(this.printArea, "测试");
        }

        /// <summary>
        /// 处理二维码或其他格式编码时，里面的空白数据
        /// </summary>
        /// <param name="matrix"></param>
        /// <returns></returns>
        private BitMatrix deleteWhite(BitMatrix matrix)
        {
            // rec holds the left, top, width and height of the dark region. If the matrix has no
            // dark modules, ZXing returns null and the indexing below throws.
            int[] rec = matrix.getEnclosingRectangle();
            // The result is one module larger than the reported width and height. Reads then reach
            // one column and row past that size, starting from the (left, top) offset.
            int resWidth = rec[2] + 1;
            int resHeight = rec[3] + 1;
            BitMatrix resMatrix = new BitMatrix(resWidth, resHeight);
            resMatrix.clear();
            for (int i = 0; i < resWidth; i++)
            {
                for (int j = 0; j < resHeight; j++)
                {
                    // Shifts each dark module to the origin. For example, with left 4 and top 4,
                    // source (4,4) becomes result (0,0).
                    if (matrix[i + rec[0], j + rec[1]])
                    {
                        resMatrix[i, j] = true;
                    }
                }
            }
            return resMatrix;
        }

        /// <summary>
        /// Crops a bitmap to bitMatrix's dark region, assuming its pixels line up one to one with
        /// the matrix modules. Any exception is shown in a message box and the original bitmap is
        /// returned.
        /// </summary>
        private static System.Drawing.Bitmap RemoveWhiteMargin(BitMatrix bitMatrix, System.Drawing.Bitmap bitmap)
        {
            try
            {
                int[] rec = bitMatrix.getEnclosingRectangle();
                int leftPos = rec[0];
                int topPos = rec[1];
                int resWidth = rec[2];
                int resHeight = rec[3];
                System.Drawing.Bitmap resultBitmap = new System.Drawing.Bitmap(resWidth, resHeight);
                System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(resultBitmap);
                // Copies the source rectangle starting at (left, top) to the new bitmap's origin
                // at the cropped size.
                graphic.DrawImage(bitmap, 0, 0, new System.Drawing.Rectangle(leftPos, topPos, resultBitmap.Width, resultBitmap.Height), System.Drawing.GraphicsUnit.Pixel);
                return resultBitmap;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
            return bitmap;
        }

    }
}
