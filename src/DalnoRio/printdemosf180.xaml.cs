/*
 * Fills a longer parcel label from an order DataSet, masking the receiver's name and phone, and
 * prints it to the default printer while the window is being constructed. print() fills the text
 * controls, repeats the waybill number in four places, stamps the print time, and draws a CODE 128
 * barcode and a QR code cropped by deleteWhite. It then lays out printArea and prints it without a
 * dialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZXing;
using ZXing.Common;
using System.IO.Ports;
using System.Drawing.Printing;
using System.Printing;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Data;
using DalnoRio.helper;

namespace DalnoRio
{
    /// <summary>
    /// PrintDemoSF180.xaml 的交互逻辑
    /// </summary>
    public partial class PrintDemoSF180 : System.Windows.Window
    {
        DataSet ds;
        int checkRb1 = 0;  //参数
        public PrintDemoSF180(DataSet dtOrder, int checkRb)
        {
            InitializeComponent();
            ds = dtOrder;
            checkRb1 = checkRb;
            // Constructing the window prints a label; the window need not be shown.
            print();
        }
        private void print()
        {
            // 第二栏数据
            string rname = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverName"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ReceiverName"]);
            // Keeps the first and third characters around an asterisk: "ABCD" gives "A*C", "AB"
            // gives "A*", and an empty name gives "*".
            string rname1 = rname.Length > 0 ? rname.Substring(0, 1) : "";
            string rname2 = "";
            if (rname.Length>2)
            {
                rname2 = rname.Substring(2,1) ;
            }
            string rname3 = rname1 + "*" + rname2;
            txt_receiver_name.Text = rname3;

            txt_receiver_add.Text = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverAddress"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ReceiverAddress"]);
            string phone = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverPhone"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ReceiverPhone"]);
            // Keeps the first three characters and, for 11 or more characters, characters 7 to 10:
            // "01234567890" gives "012****7890", "12345" gives "123****".
            string phone1 = phone.Length >= 3 ? phone.Substring(0, 3) : phone;
            string phone2 = phone.Length >= 11 ? phone.Substring(7, 4) : "";
            string phone3 = phone1 + "****" + phone2;
            txt_receiver_phone.Text = phone3;

            // The same TwoDimensionCode value is printed as text here and QR-encoded later.
            txt_sanduanma.Text = Convert.ToString(ds.Tables[0].Rows[0]["TwoDimensionCode"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["TwoDimensionCode"]);

            // Expects name;phone;address in one field; fewer than three parts makes the index
            // reads below throw.
            string[] sendArr = ds.Tables[0].Rows[0]["DealerShopName"].ToString().Split(';');
            string sendName = Convert.ToString(sendArr[0]) == null ? "" : Convert.ToString(sendArr[0]);
            string sendPhone = Convert.ToString(sendArr[1]) == null ? "" : Convert.ToString(sendArr[1]);
            string sendAdd = Convert.ToString(sendArr[2]) == null ? "" : Convert.ToString(sendArr[2]);

            // Appends to the label text defined in XAML, separating the fields with two spaces.
            txt_sendINFO.Text = txt_sendINFO.Text +  sendName + "  " + sendPhone + "  " + sendAdd ;
            txt_order_no.Text = "订单号：" + Convert.ToString(ds.Tables[0].Rows[0]["OutstoreCode"] ?? "");

            // Only 15 and 16 replace the logo; other values leave the XAML image.
            if (checkRb1 == 15)
            {
                img_logo.Source = new BitmapImage(new Uri("\\Resources\\Image\\demo_renvevo.jpg", UriKind.RelativeOrAbsolute));
            }
            else if (checkRb1 == 16)
            {
                img_logo.Source = new BitmapImage(new Uri("\\Resources\\Image\\demo_selvavio_logo.jpg", UriKind.RelativeOrAbsolute));
            }


            // The waybill number is shown in four separate text blocks.
            string sfNum = Convert.ToString(ds.Tables[0].Rows[0]["LogisticsNumber"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["LogisticsNumber"]);
            txt_logistics_1.Text = sfNum;
            txt_logistics_2.Text = sfNum;
            txt_logistics_3.Text = sfNum;
            text_logistics_4.Text = sfNum;

            //打印时间
            txt_print_date.Text = txt_print_date.Text + "  " + DateTime.Now.ToString();

            //运单条码
            EncodingOptions options = null;
            // Barcode pixel size follows img_barcode's declared Width and Height, truncated to
            // integers.
            options = new EncodingOptions
            {
                Width = (int)img_barcode.Width,
                Height = (int)img_barcode.Height
            };
            BarcodeWriter wr = new BarcodeWriter();
            //CODE128、CODE93、CODE39、ITF
            wr.Format = BarcodeFormat.CODE_128;
            wr.Options = options;
            BitmapSource bmpSource = BitmapHelper.ToBitmapSource(wr.Write(Convert.ToString(ds.Tables[0].Rows[0]["LogisticsNumber"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["LogisticsNumber"])));
            img_barcode.Source = bmpSource;

            //二维码
            var writer = new MultiFormatWriter();
            string res = Convert.ToString(ds.Tables[0].Rows[0]["TwoDimensionCode"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["TwoDimensionCode"]);
            // Empty codes become "0" so the QR encoder always gets content.
            if(res == "")
            {
                res = "0";
            }
            BitMatrix m = writer.encode(res, BarcodeFormat.QR_CODE, 150, 150);
            m = deleteWhite(m);
            BitmapSource bmpSource2 = BitmapHelper.ToBitmapSource(new BarcodeWriter().Write(m));
            qr_code.Source = bmpSource2;

            PrintDialog printDialog = new PrintDialog();

            PrintDocument doc = new PrintDocument();
            // PrintDocument only supplies the default printer name, which is matched against the
            // local WPF print queues; with no match the queue is null.
            string sDefault = doc.PrinterSettings.PrinterName;

            PrintQueue queue = new LocalPrintServer().GetPrintQueues().FirstOrDefault(p => p.Name == sDefault);
            printDialog.PrintQueue = queue;
          
            printDialog.PrintTicket.PageOrientation = PageOrientation.Portrait;
            // Units are 1/96 inch, so the page is about 100 by 182 mm, while the layout below is
            // measured 381 units wide.
            printDialog.PrintTicket.PageMediaSize = new PageMediaSize(378, 688);
            System.Windows.Size sz = new System.Windows.Size(381, 688);
            // Forces layout of the not-yet-shown window so printArea renders at label size, offset
            // 3 units from the top-left.
            printArea.Measure(sz);
            printArea.Arrange(new Rect(3, 3, sz.Width, sz.Height));

            printDialog.PrintVisual(printArea, "测试");
        }

        /// <summary>
        /// Crops the QR matrix to its set bits: the copy is width+1 by height+1 from
        /// getEnclosingRectangle, with each set bit shifted by (-left, -top).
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
                        resMatrix[i, j] = true;
                }
            }
            return resMatrix;
        }
    }
}
