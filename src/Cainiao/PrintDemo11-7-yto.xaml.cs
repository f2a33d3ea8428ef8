/*
 * Builds a shipping label for one order and sends it straight to the default printer while the
 * window is being constructed. The constructor picks a header image by code, keeps a copy of the
 * order table and binds the item table to the list box, then calls print. print fills the sender
 * and receiver fields from the first order row and draws the logistics number as two Code 128
 * barcodes of different sizes. It then lays out printArea at the page size and prints it without
 * showing a dialog.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using DalnoRio.helper;

namespace DalnoRio
{
    /// <summary>
    /// PrintDemo11-7-yto.xaml 的交互逻辑
    /// </summary>
    public partial class PrintDemo11_7_yto : Window
    {
        public PrintDemo11_7_yto(DataSet dsOrder,int checkImage)
        {
            InitializeComponent();
            // Only the codes 6, 4 and 7 replace image1's source; any other value keeps whatever
            // the markup sets.
            if (checkImage == 6)
            {
                image1.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"\Resources\Image\demo_renvevo.jpg", UriKind.RelativeOrAbsolute));
            }
            else if (checkImage==4)
            {
                image1.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"\Resources\Image\demo_midero.png", UriKind.RelativeOrAbsolute));
            }
            else if(checkImage==7)
            {
                image1.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"\Resources\Image\demo_selvavio_logo.jpg", UriKind.RelativeOrAbsolute));
            }            
            // Table 0 must hold at least one row, since print reads only Rows[0]; table 1 supplies
            // the item list shown on the label.
            dt = dsOrder.Tables[0].Copy();
            prolistBox1.ItemsSource = dsOrder.Tables[1].AsDataView();
            // Printing runs from the constructor, so the label is printed before the window is
            // ever shown.
            print();
        }

        DataTable dt;
        /// <summary>
        /// 打印
        /// </summary>
        private void print()
        {
            // Convert.ToString turns a DBNull cell into an empty string, so empty cells print as
            // blank text.
            txt_shiptoname.Text = Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");
            txt_shiptoname2.Text = Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");
            txt_shiptoaddr.Text = Convert.ToString(dt.Rows[0]["ReceiverAddress"] ?? "");
            txt_shiptoaddr2.Text = Convert.ToString(dt.Rows[0]["ReceiverAddress"] ?? "");
            txt_shiptophone.Text = Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");
            txt_shiptophone2.Text = Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");
            txt_datoubi.Text = Convert.ToString(dt.Rows[0]["ShipToPassCode"] ?? "");
            txt_order_number.Text = "订单号：" + Convert.ToString(dt.Rows[0]["OutstoreCode"] ?? "");
            // DealerShopName carries the sender as semicolon-separated name, phone and address, so
            // it needs at least three parts or indexing sendInfo[2] throws.
            string[] sendInfo = dt.Rows[0]["DealerShopName"].ToString().Split(';');
            txt_dealerShop.Text = Convert.ToString(sendInfo[0] ?? "");
            txtSendPhone.Text = Convert.ToString(sendInfo[1] ?? "");
            txtSendadd.Text = Convert.ToString(sendInfo[2] ?? "");
            //生成条形码
            ZXing.Common.EncodingOptions options = null;
            // The first barcode is rendered 55 pixels wider than the image element, e.g. an
            // element 200 wide yields a 255-pixel bitmap that the element then scales to fit.
            options = new ZXing.Common.EncodingOptions
            {
                Width = (int)this.image.Width + 55,//设置条码长度
                Height = (int)this.image.Height,
            };
            var barcodeWriter = new ZXing.BarcodeWriter();
            barcodeWriter.Format = ZXing.BarcodeFormat.CODE_128;
            barcodeWriter.Options = options;
            var bmp = barcodeWriter.Write(Convert.ToString(dt.Rows[0]["LogisticsNumber"] ?? ""));//生成条形码图片

            var source = BitmapHelper.ToBitmapSource(bmp);

            this.image.Source = source;


            options = new ZXing.Common.EncodingOptions
            {
                Width = (int)image2.Width,//设置条码长度
                Height = (int)image2.Height,
            };
            var barcodeWriter2 = new ZXing.BarcodeWriter();
            barcodeWriter2.Format = ZXing.BarcodeFormat.CODE_128;
            barcodeWriter2.Options = options;
            // The same logistics number is encoded again at image2's exact size for the second
            // copy on the label.
            var bmp2 = barcodeWriter2.Write(Convert.ToString(dt.Rows[0]["LogisticsNumber"] ?? ""));//再生成一份条码

            var source2 = BitmapHelper.ToBitmapSource(bmp2);

            this.image2.Source = source2;

            PrintDialog printDialog = new PrintDialog();
            PrintDocument pd = new PrintDocument();
            //获取系统默认打印机名称
            String sDefault = pd.PrinterSettings.PrinterName;
            // Matches the default printer name from System.Drawing against the local print queues;
            // if no local queue has that name, pq is null.
            PrintQueue pq = new LocalPrintServer().GetPrintQueues().FirstOrDefault(p => p.Name == sDefault);
            printDialog.PrintQueue = pq;
            printDialog.PrintTicket.PageOrientation = PageOrientation.Portrait;//纵向
            // Sizes are in WPF units of 1/96 inch, so 378 x 688 is about 100 x 182 mm.
            printDialog.PrintTicket.PageMediaSize = new PageMediaSize(378, 688);
            var pageSize = new Size(380, 688);
            // Measure and Arrange force layout at page size before PrintVisual, which prints the
            // visual as currently laid out; the arrange rectangle starts one unit in from the
            // corner.
            printArea.Measure(pageSize);
            printArea.Arrange(new Rect(1, 1, pageSize.Width, pageSize.Height));
            printDialog.PrintVisual(printArea, "测试");
        }
    }
}
