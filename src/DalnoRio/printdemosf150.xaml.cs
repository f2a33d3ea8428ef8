/*
 * Fills a parcel label from an order DataSet and prints it to the default printer while the window
 * is being constructed. print() copies receiver, sender, order and product fields into the XAML
 * controls and draws a CODE 128 waybill barcode and a QR code cropped by deleteWhite. It then lays
 * out printArea at a fixed size and prints it without showing a dialog.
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
    /// PrintDemoSF150.xaml 的交互逻辑
    /// </summary>
    public partial class PrintDemoSF150 : System.Windows.Window
    {
        /// <summary>
        /// Only row 0 of Tables[0] supplies header fields; every row of Tables[1] becomes a product
        /// line.
        /// </summary>
        DataSet ds;
        /// <summary>
        /// Picks the carrier logo in print(); only 8 and 9 change it.
        /// </summary>
        int checkRb1 = 0;  //参数
        public PrintDemoSF150(DataSet dtOrder, int checkRb)
        {
            InitializeComponent();
            ds = dtOrder;
            checkRb1 = checkRb;
            // Printing happens before the window is ever shown, so constructing this window is
            // enough to print one label.
            print();
        }
        private void print()
        {
            txt_shiptoname.Text = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverName"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ReceiverName"]);
            txt_shiptoaddr.Text = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverAddress"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ReceiverAddress"]);
            txt_shiptophone.Text = Convert.ToString(ds.Tables[0].Rows[0]["ReceiverPhone"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ReceiverPhone"]);

            txt_datoubi.Text = Convert.ToString(ds.Tables[0].Rows[0]["ShipToPassCode"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ShipToPassCode"]);

            // Expects name;phone;address packed into one field; fewer than three parts makes the
            // index reads below throw.
            string[] sendArr = ds.Tables[0].Rows[0]["DealerShopName"].ToString().Split(';');

            txtSendName.Text = Convert.ToString(sendArr[0]) == null ? "" : Convert.ToString(sendArr[0]);
            txtSendPhone.Text = Convert.ToString(sendArr[1]) == null ? "" : Convert.ToString(sendArr[1]);
            txtSendadd.Text = Convert.ToString(sendArr[2]) == null ? "" : Convert.ToString(sendArr[2]);

            txt_order_no.Text = "订单号：" + Convert.ToString(ds.Tables[0].Rows[0]["OutstoreCode"] ?? "");
            // The first product row's name alone decides whether any rows are listed; each listed
            // row appears as name*quantity.
            if (ds.Tables[1].Rows[0]["ProName"].ToString() != null && ds.Tables[1].Rows[0]["ProName"].ToString() != "")
            {
                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    string con = row["ProName"].ToString() + "*" + row["OutNumber"].ToString();

                    listBox.Items.Add(con);
                }
            }
            txt_package_type.Text = Convert.ToString(ds.Tables[0].Rows[0]["ExpressTypeId"]) == null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ExpressTypeId"]);

            if (checkRb1 == 8)
            {
                img_logistics_logo.Source = new BitmapImage(new Uri("\\Resources\\Image\\demo_renvevo.jpg", UriKind.RelativeOrAbsolute));
            }
            else if (checkRb1 == 9)
            {
                img_logistics_logo.Source = new BitmapImage(new Uri("\\Resources\\Image\\demo_selvavio_logo.jpg", UriKind.RelativeOrAbsolute));
            }

            // The mark needs both the order's IsInsure flag equal to 1 and the global
            // MainWindow.isInsure switch; Hidden keeps the mark's layout space so nothing else
            // shifts.
            if (Convert.ToInt16(ds.Tables[0].Rows[0]["IsInsure"]) == 1 && MainWindow.isInsure == true)
            {
                imgIsInsure.Visibility = Visibility.Visible;
            }
            else
            {
                imgIsInsure.Visibility = Visibility.Hidden;
            }

            //运单条码
            EncodingOptions options = null;
            // Barcode pixel size follows the image control's declared Width and Height, truncated
            // to integers.
            options = new EncodingOptions
            {
                Width = (int)image.Width,
                Height = (int)image.Height
            };
            BarcodeWriter wr = new BarcodeWriter();
            //CODE128、CODE93、CODE39、ITF
            wr.Format = BarcodeFormat.CODE_128;
            wr.Options = options;
            BitmapSource bmpSource = BitmapHelper.ToBitmapSource(wr.Write(Convert.ToString(ds.Tables[0].Rows[0]["LogisticsNumber"])==null ? "" : Convert.ToString(ds.Tables[0].Rows[0]["LogisticsNumber"])));
            image.Source = bmpSource;

            //二维码
            var writer = new MultiFormatWriter();
            string res = Convert.ToString(ds.Tables[0].Rows[0]["TwoDimensionCode"]);
            // An empty code becomes "0" so the QR encoder always gets some content.
            if (res == "")
            {
                res = "0";
            }
            BitMatrix m = writer.encode(res, BarcodeFormat.QR_CODE, 150, 150);
            // Cropping removes the white border so the dark code fills image_qr.
            m = deleteWhite(m);
            BitmapSource bmpSource2 = BitmapHelper.ToBitmapSource(new BarcodeWriter().Write(m));
            image_qr.Source = bmpSource2;

           
            PrintDialog printDialog = new PrintDialog();

            PrintDocument doc = new PrintDocument();
            // PrintDocument only supplies the default printer's name, which is matched against the
            // local WPF print queues; with no match, FirstOrDefault yields null.
            string sDefault = doc.PrinterSettings.PrinterName;

            PrintQueue queue = new LocalPrintServer().GetPrintQueues().FirstOrDefault(p => p.Name == sDefault);
            printDialog.PrintQueue = queue;
           
            printDialog.PrintTicket.PageOrientation = PageOrientation.Portrait;
            // Units are 1/96 inch, so 381 by 575 is about 100 by 152 mm.
            printDialog.PrintTicket.PageMediaSize = new PageMediaSize(381, 575);


            System.Windows.Size sz = new System.Windows.Size(381, 575);
            // The window has not been laid out yet, so Measure and Arrange make printArea render
            // at label size, offset 10 units from the top-left.
            printArea.Measure(sz);
            printArea.Arrange(new Rect(10, 10, sz.Width, sz.Height));

            printDialog.PrintVisual(printArea, "测试");
        }

        /// <summary>
        /// Crops a matrix to the box around its set bits: getEnclosingRectangle gives left, top,
        /// width and height, the copy is width+1 by height+1, and each set bit moves by (-left,
        /// -top). Example: rec {4, 4, 29, 29} gives a 30 by 30 copy whose origin is source bit (4,
        /// 4).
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
