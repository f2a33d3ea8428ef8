/*
 * Builds a shipping label from the first row of a DataTable and prints it at once. The constructor
 * stores the table and the image flag, then calls print(). print() fills the window's text fields,
 * renders two CODE_128 barcodes with ZXing into the image controls, and sends printArea to the
 * default printer. All of this runs inside the constructor, so the label prints as soon as the
 * window is created, whether or not it is ever shown. A table with no rows throws at the first
 * Rows[0] access.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DalnoRio.helper;

namespace DalnoRio
{
    /// <summary>
    /// JDPrintDemo130.xaml 的交互逻辑
    /// </summary>
    public partial class JDPrintDemo130 : Window
    {
        /// <summary>
        /// Order data; only Rows[0] is read, so any further rows are ignored.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Compared with 30 in print() to decide whether the logo image is loaded.
        /// </summary>
        private int checkflag;

        public JDPrintDemo130(DataTable dtOrder, int checkImage)
        {
            InitializeComponent();

            checkflag = checkImage;

            dt = dtOrder;
            // Must follow InitializeComponent, because print() writes to the XAML-named controls,
            // which are null until then.
            print();
        }

        private void print()
        {

            txt_shiptoname.Text = Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");
            txt_shiptoname_Copy.Text = Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");

            // Province, City and District are joined with no separator to form the prefix that is
            // stripped from the street address below.
            txt_province.Text = Convert.ToString(dt.Rows[0]["Province"] ?? "") + Convert.ToString(dt.Rows[0]["City"] ?? "") + Convert.ToString(dt.Rows[0]["District"] ?? "");
            txt_shiptoaddr.Text = Convert.ToString(dt.Rows[0]["ReceiverAddress"] ?? "");
            // Example: address "A省B市C区D路1号" with prefix "A省B市C区" becomes "D路1号"; Replace removes
            // every occurrence. If all three parts are empty, Contains("") is true and Replace
            // with an empty old value throws ArgumentException.
            if (txt_shiptoaddr.Text.Contains(txt_province.Text))
            {
                txt_shiptoaddr.Text = txt_shiptoaddr.Text.Replace(txt_province.Text, "");
            }
            // With any other value, imslogo keeps whatever source the XAML gives it.
            if (checkflag == 30)
            {
                imslogo.Source = new BitmapImage(new Uri(@"\Resources\Image\demo_selvavio_logo.jpg", UriKind.RelativeOrAbsolute));
            }
            txt_shiptophone.Text = Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");
            txt_shiptophone2.Text = Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");

            txt_shiptophone_Copy.Text = Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");
            txt_shiptophone2_Copy.Text = Convert.ToString(dt.Rows[0]["ReceiverPhone"] ?? "");


            txt_shiptoname.Text = Convert.ToString(dt.Rows[0]["ReceiverName"] ?? "");

            // Both date fields use the local clock at print time, not a date from the order.
            txt_datenow.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txt_datenow2.Text = DateTime.Now.ToString("yyyy-MM-dd");

            // DealerShopName holds semicolon-separated sender details: index 3 is the name, 1 the
            // phone and 2 the address, and index 0 is unused. Fewer than four parts throws
            // IndexOutOfRangeException.
            var sendInfo = dt.Rows[0]["DealerShopName"].ToString().Split(';');

            txt_sendname.Text = Convert.ToString(sendInfo[3] ?? "");
            txt_sendphone.Text = Convert.ToString(sendInfo[1] ?? "");
            txtSendadd.Text = Convert.ToString(sendInfo[2] ?? "");


            txt_ordercode.Text = "商家订单号：" + Convert.ToString(dt.Rows[0]["OutstoreCode"] ?? "");

            txt_logisticsNumber.Text = "订单号：" + Convert.ToString(dt.Rows[0]["OutstoreCode"] ?? "");



            txt_sourcetSortCenterName.Text = Convert.ToString(dt.Rows[0]["SourcetSortCenterName"] ?? "");
            txt_targetSortCenterName.Text = Convert.ToString(dt.Rows[0]["TargetSortCenterName"] ?? "");
            // Joined as cross code, hyphen, trolley code; if both are empty the label shows just
            // "-".
            txt_originalCrossCodeANDTabletrolleyCode.Text = Convert.ToString(dt.Rows[0]["OriginalCrossCode"] ?? "") + "-"
                + Convert.ToString(dt.Rows[0]["OriginalTabletrolleyCode"] ?? "");
            txt_destinationCrossCodeANDTabletrolleyCode.Text = Convert.ToString(dt.Rows[0]["DestinationCrossCode"] ?? "") + "-"
                + Convert.ToString(dt.Rows[0]["DestinationTabletrolleyCode"] ?? "");
            txt_siteName.Text = Convert.ToString(dt.Rows[0]["SiteName"] ?? "");
            txt_road.Text = Convert.ToString(dt.Rows[0]["Road"] ?? "");






            //生成条码1

            ZXing.Common.EncodingOptions options = null;

            // Bitmap sizes come from the controls' XAML Width and Height, which must be fixed
            // numbers for these int casts to give usable pixel sizes.
            int x = (int)this.image.Width;

            // 180 pixels wider than the control, and Margin 0 drops ZXing's default quiet zone;
            // for example, a 200-wide control gives a 380-pixel bitmap.
            options = new ZXing.Common.EncodingOptions { Width = x + 180, Height = (int)this.image.Height, Margin = 0 };
            //创建条码写入对象
            var writer = new ZXing.BarcodeWriter();
            //设置条码生成类型
            writer.Format = ZXing.BarcodeFormat.CODE_128;

            writer.Options = options;

            //生成条码类型
            Bitmap img = writer.Write(Convert.ToString((dt.Rows[0]["LogisticsNumber"]) + "-1-1-"));

            // Sets the bitmap's DPI metadata to width×500 by height×500, e.g. 100000 by 25000 for
            // a 200×50 control; the pixels themselves are unchanged.
            img.SetResolution((int)this.image.Width * 500, (int)this.image.Height * 500);

            BitmapSource source = BitmapHelper.ToBitmapSource(img);
            image.Source = source;



            // Second barcode: 150 pixels wider than image1 with no margin, encoding the bare
            // logistics number.
            options = new ZXing.Common.EncodingOptions { Width = (int)this.image1.Width + 150, Height = (int)this.image1.Height, Margin = 0 };
            //创建条码写入对象
            var writer1 = new ZXing.BarcodeWriter();
            //设置条码生成类型
            writer1.Format = ZXing.BarcodeFormat.CODE_128;

            writer1.Options = options;

            //生成条码类型
            Bitmap img1 = writer1.Write(Convert.ToString(dt.Rows[0]["LogisticsNumber"] ?? ""));

            img1.SetResolution((int)this.image1.Width * 500, (int)this.image1.Height * 500);


            BitmapSource result = BitmapHelper.ToBitmapSource(img1);
            image1.Source = result;

            PrintDialog pDialog = new PrintDialog();


            // A System.Drawing PrintDocument is created only to read the default printer's name,
            // which is then matched by exact name against the local print server's queues.
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            //默认打印机
            string sDefault = pd.PrinterSettings.PrinterName;

            PrintQueue queue = new LocalPrintServer().GetPrintQueues().FirstOrDefault(p => p.Name == sDefault);
            pDialog.PrintQueue = queue;
            pDialog.PrintTicket.PageOrientation = PageOrientation.Portrait;
            // PageMediaSize is in 1/96-inch units, so 290×497 is about 76.7×131.5 mm; the layout
            // size below uses the same numbers so the visual fits the page.
            pDialog.PrintTicket.PageMediaSize = new PageMediaSize(290, 497);
            System.Windows.Size size = new System.Windows.Size(290, 497);

            // The window has not been shown yet, and PrintVisual prints the visual's current
            // layout, so printArea is measured and arranged here explicitly, offset by (1,1).
            printArea.Measure(size);
            printArea.Arrange(new Rect(1, 1,
            size.Width, size.Height));



            // Prints straight to the queue with no dialog shown; the second argument is the job
            // description.
            pDialog.PrintVisual(printArea, "测试");

        }
    }
}
