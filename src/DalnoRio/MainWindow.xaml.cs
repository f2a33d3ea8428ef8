/*
 * Drives a label-printing window: numbers typed or scanned into txt_barCode and confirmed with
 * Enter are split into batches of five, and a BackgroundWorker fetches print data for each batch
 * over HTTP and hands it to HttpPrint.printBYOut, pdfPrint or PackageCode. The radio-button
 * handlers choose a template by setting checkRBDemo, checkRBimage and isInsure, and they save that
 * choice to the executable's appSettings, which the constructor reads back on the next start.
 * txt_barCode_KeyUp fills logisticsArr, DoWork_Handler reads it, and RunWorkerCompleted_Handler
 * clears it with the other per-run fields. A new scan is refused while the worker is busy.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Windows.Resources;
using DalnoRio.helper;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Threading;
using System.Net;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Spire.Pdf;
using DalnoRio.SfPdfResponse;

namespace DalnoRio
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : MetroWindow
    {

        public static string printerName;
        /// <summary>
        /// Public static flag set by the template choice: true for some templates and false for
        /// others. Handlers that do not assign it leave the previous value in place, and this class
        /// only writes it.
        /// </summary>
        public static bool isInsure;
        /// <summary>
        /// Raw response text of the most recent API call. Every request overwrites it, and it is
        /// cleared to an empty string when a print run completes.
        /// </summary>
        private string rtnXml = "";
        /// <summary>
        /// One worker shared by all scans, with its handlers wired in the constructor. Its IsBusy
        /// state is the only check that stops a second print run from starting while one is still
        /// going.
        /// </summary>
        private BackgroundWorker bgWorker = new BackgroundWorker();
        private string defaultPrinterName = "";
        /// <summary>
        /// Batches of up to five numbers joined by commas. txt_barCode_KeyUp appends to it in the
        /// typed-list case and replaces it in the total-waybill case, DoWork_Handler iterates it,
        /// and RunWorkerCompleted_Handler swaps in a new empty list. That reset on completion is
        /// what keeps batches from an earlier run out of the next one.
        /// </summary>
        private ArrayList logisticsArr = new ArrayList();
        /// <summary>
        /// Request body for the current API call, as built by getlogistNumberXml. DoWork_Handler
        /// rebuilds it for every batch before each request.
        /// </summary>
        private string codexml = "";
        /// <summary>
        /// Template number from 1 to 30, matching the demoCheckFlag value saved by the radio
        /// handlers. It is passed to printBYOut. Values 21 and 22 send batches down the export
        /// branch, and 26 makes a missing face-sheet URL stop the run.
        /// </summary>
        private int checkRBDemo = 1;
        /// <summary>
        /// Second selector passed to printBYOut. Only the four handlers that store checkBoxFlag 1
        /// to 4 change it, so it keeps its last value (1 at start) when any other template is
        /// chosen.
        /// </summary>
        private int checkRBimage = 1;
        /// <summary>
        /// Result of OrderDataXMLTODataTable for the current batch. Table 0 holds one row per
        /// outstore element and table 1 holds all their item rows.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Copy of printTypeFlag taken when Enter is pressed. DoWork_Handler compares it with "1"
        /// to decide whether each batch is queried as waybill numbers or as order numbers.
        /// </summary>
        private string printTypeFlagSTR = "";
        /// <summary>
        /// Cleared on every scan and then raised by updateSfUrlflag. When true, DoWork_Handler also
        /// prints the PDF named in each row's LogisticsFaceUrl column.
        /// </summary>
        private bool needSfUrl = false;

        /// <summary>
        /// Restores the last template and print type from appSettings in three switches:
        /// checkBoxFlag, then demoCheckFlag, then printTypeFlag. Later switches override earlier
        /// ones, so a demoCheckFlag case can replace the checkRBDemo and isInsure chosen by the
        /// first. A value that matches no case leaves the controls untouched and the fields at
        /// their initializers.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // Puts the caret in the scan box so that typed or scanned input goes there straight
            // after start-up.
            txt_barCode.Focus();
            //初始化BackgroundWork组件
            bgWorker.WorkerReportsProgress = true;
            // ReportProgress in DoWork_Handler works only because WorkerReportsProgress was set to
            // true just before; without it every progress call would throw
            // InvalidOperationException.
            bgWorker.WorkerSupportsCancellation = true;
            // DoWork runs on a thread-pool thread. ProgressChanged and RunWorkerCompleted are
            // raised on the UI thread that called RunWorkerAsync, which is why those two handlers
            // can touch label1, pro1 and txt_barCode directly.
            bgWorker.DoWork += new DoWorkEventHandler(this.DoWork_Handler);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(this.ProgressChanged_Handler);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunWorkerCompleted_Handler);

            //根据checkBoxFlag标志判断radiobutton是否被选中
            string checkBoxFlag = System.Configuration.ConfigurationSettings.AppSettings["checkBoxFlag"];
            // checkBoxFlag values 1 to 4 each check one button and set checkRBimage to the same
            // number, with checkRBDemo 1. Handlers that save "0" fall through every case. Setting
            // IsChecked to true raises that button's Checked event, so any handler attached to it
            // also runs during construction.
            switch (checkBoxFlag)
            {
                case "1":
                    rb_fenteren.IsChecked = true;
                    checkRBimage = 1;
                    checkRBDemo = 1;
                    // isInsure follows checkBoxFlag here: false for 1 and 3, true for 2 and 4. The
                    // demoCheckFlag switch below may overwrite it.
                    isInsure = false;
                    break;
                case "2":
                    rb_renvevo.IsChecked = true;
                    checkRBimage = 2;
                    checkRBDemo = 1;
                    isInsure = true;
                    break;
                case "3":
                    rb_haihang.IsChecked = true;
                    checkRBimage = 3;
                    checkRBDemo = 1;
                    isInsure = false;
                    break;
                case "4":
                    rb_selvavio.IsChecked = true;
                    checkRBimage = 4;
                    checkRBDemo = 1;
                    isInsure = true;
                    break;
            }

            //根据demoCheckFlag标志判断哪个demo的radiobutton被选中
            checkBoxFlag = System.Configuration.ConfigurationSettings.AppSettings["demoCheckFlag"];
            // demoCheckFlag holds the template number, 1 to 30. Most cases check the matching
            // button, set checkRBDemo to that number and set isInsure and rb_demo0711. Example: a
            // saved "17" checks rb_jd, unchecks rb_demo0711, and sets checkRBDemo 17 with isInsure
            // false. Cases 5 and 22 to 26 leave isInsure as the first switch set it.
            switch (checkBoxFlag)
            {
                case "1":
                    // Case 1 only checks rb_demo0711 and clears isInsure. checkRBDemo and
                    // checkRBimage keep the values from the checkBoxFlag switch.
                    rb_demo0711.IsChecked = true;
                    
                    isInsure = false;
                    break;
                case "2":
                    // Case 2 checks rb_demo1008 without touching checkRBDemo. Because the first
                    // switch either sets it to 1 or leaves the initializer, it stays 1.
                    rb_demo1008.IsChecked = true;
                    isInsure = false;
                    break;
                case "3":
                    // Case 3 restores the same state as checkBoxFlag 3: rb_haihang checked,
                    // rb_demo0711 checked, checkRBimage 3 and template 1.
                    rb_haihang.IsChecked = true;
                    rb_demo0711.IsChecked = true;
                    checkRBimage = 3;
                    checkRBDemo = 1;
                    isInsure = false;
                    break;
                case "4":
                    rb_midero.IsChecked = true;
                    rb_demo0711.IsChecked= true;
                    checkRBDemo = 4;
                    isInsure = true;
                    break;
                case "5":
                    rb_yto_tj.IsChecked = true;
                    rb_demo0711.IsChecked = true;
                    checkRBDemo = 5;
                    break;
                case "6":
                    rb_yto_nb.IsChecked = true;
                    rb_demo0711.IsChecked = true;
                    checkRBDemo = 6;
                    isInsure = false;
                    break;
               
                case "7":
                    rb_yto_selvavio.IsChecked = true;
                    rb_demo0711.IsChecked = true;
                    checkRBDemo = 7;
                    isInsure = false;
                    break;
                case "8":
                    // Templates 8 to 11, 15 to 17, 20 to 24 and 26 to 30 come back with
                    // rb_demo0711 unchecked. Templates 3 to 7, 12 to 14, 18, 19 and 25 come back
                    // with it checked.
                    rb_sf_renvevo150.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 8;
                    isInsure = true;
                    break;
                case "9":
                    rb_sf_selvavio150.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 9;
                    isInsure = true;
                    break;
                case "10":
                    rb_selvavio150.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 10;
                    isInsure = true;
                    break;
                case "11":
                    rb_renvevo150.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 11;
                    isInsure = true;
                    break;
                case "12":
                    rb_zunxiang.IsChecked = true;
                    rb_demo0711.IsChecked = true;
                    checkRBDemo = 12;
                    isInsure = false;
                    break;
                case "13":
                    rb_midero_xunxiang.IsChecked = true;
                    rb_demo0711.IsChecked = true;
                    checkRBDemo = 13;
                    isInsure = false;
                    break;
                case "14":
                    rb_youzheng_tianjing.IsChecked = true;
                    rb_demo0711.IsChecked = true;
                    checkRBDemo = 14;
                    isInsure = false;
                    break;
                case "15":
                    rb_sf_renvevo180.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 15;
                    isInsure = true;
                    break;
                case "16":
                    rb_sf_selvavio180.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 16;
                    isInsure = true;
                    break;
                case "17":
                    rb_jd.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 17;
                    isInsure = false;
                    break;
                case "18":
                    rb_melnelix.IsChecked = true;
                    rb_demo0711.IsChecked = true;
                    checkRBDemo = 18;
                    isInsure = true;
                    break;
                case "19":
                    rb_alronex.IsChecked = true;
                    rb_demo0711.IsChecked = true;
                    checkRBDemo = 19;
                    isInsure = true;
                    break;
                case "20":
                    rb_jd150.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 20;
                    isInsure = false;
                    break;
                case "21":
                    rb_export.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 21;
                    // Export templates 21 and 22 select the second print type. The printTypeFlag
                    // switch below runs later and can still change that selection.
                    codeType11.SelectedIndex = 1; // 出口强制单号打印
                    isInsure = false;
                    break;
                case "22":
                    rb_package.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 22;
                    codeType11.SelectedIndex = 1; // 出口强制单号打印
                    break;
                case "23":
                    rb_melnelix_150.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 23;
                    break;
                case "24":
                    rb_renvevo_130.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 24;
                    break;
                case "25":
                    rb_braravia_180.IsChecked = true;
                    rb_demo0711.IsChecked = true;
                    checkRBDemo = 25;
                    break;
                case "26":
                    rb_sfkj_url.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 26;
                    break;
                case "27":
                    rb_jd_selvavio180.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 27;
                    isInsure = false;
                    break;
                case "28":
                    rb_jd_selvavio150.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 28;
                    isInsure = false;
                    break;
                case "29":
                    rb_jd_renvevo130.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 29;
                    isInsure = false;
                    break;
                case "30":
                    rb_jd_selvavio130.IsChecked = true;
                    rb_demo0711.IsChecked = false;
                    checkRBDemo = 30;
                    isInsure = false;
                    break;
            }

            //根据printTypeFlag标志判断打印类型是单号打印还是总单号打印
            checkBoxFlag = System.Configuration.ConfigurationSettings.AppSettings["printTypeFlag"];
            // Runs last, so a saved printTypeFlag of 0, 1 or 2 overrides the SelectedIndex 1 set
            // by cases 21 and 22; any other value keeps the earlier selection. Changing
            // SelectedIndex raises SelectionChanged, so an attached codeType11_Selected writes the
            // index back to printTypeFlag.
            switch (checkBoxFlag)
            {
                case "0":
                    codeType11.SelectedIndex = 0;
                    break;
                case "1":
                    codeType11.SelectedIndex = 1;
                    break;
                case "2":
                    codeType11.SelectedIndex = 2;
                    break;
            }
        }

        /// <summary>
        /// Starts a print run when Enter is released in the scan box with non-empty text. It copies
        /// printTypeFlag, recomputes needSfUrl, and turns the input into batches in logisticsArr,
        /// either from the total-waybill API or by splitting the typed list. It then starts
        /// bgWorker, which reads those fields on its own thread.
        /// </summary>
        private void txt_barCode_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only an empty box is rejected. Whitespace-only text passes, and after Trim and Split
            // it becomes a single empty number that is still sent as one batch.
            if (e.Key == System.Windows.Input.Key.Return && !txt_barCode.Text.Equals(""))
            {
                //判断如果订单正在打印中,则退出
                if (bgWorker.IsBusy)
                {
                    // This check comes before any field is touched, because while the worker is
                    // busy DoWork_Handler is still iterating logisticsArr and writing codexml and
                    // rtnXml.
                    System.Windows.MessageBox.Show("订单正在打印中无法做其他操作。", "消息");
                    return;
                }

                // A new helper client is built per scan. ModeClient is given a configured URL and
                // the XML body, and its return value is parsed as XML below.
                HttpClient httpClient = new HttpClient();
                // Read from appSettings at scan time. codeType11_Selected keeps this setting equal
                // to the combo's SelectedIndex, and DoWork_Handler treats only "1" as a waybill
                // query.
                printTypeFlagSTR = System.Configuration.ConfigurationSettings.AppSettings["printTypeFlag"];
                // needSfUrl must be cleared before updateSfUrlflag runs, because that method can
                // only set it to true. Without this line, a template that needs the URL would keep
                // the flag on for later scans with other templates.
                needSfUrl= false;
                // The radio buttons are read here on the UI thread, so DoWork_Handler only ever
                // sees the resulting bool.
                updateSfUrlflag();

                //获取打印模板标志,发起http请求,获取订单或运单信息;根据打印模板标志和返回数据类型,进行打印

                codexml = getlogistNumberXml(txt_barCode.Text.Trim(), codeType11.Text);


                //根据比价模式获取运单数据API返回的运单集合
                if (codeType11.Text == "总运单号")
                {
                    // Export templates fetch data per waybill through ExportClient, so the
                    // total-waybill lookup is refused for them before any request is sent.
                    if (rb_export.IsChecked == true)
                    {
                        System.Windows.MessageBox.Show("出口暂不支持总运单打印，请切换运单号打印", "消息");
                        return;
                    }

                    // The total-waybill API returns the waybill numbers that belong to the scanned
                    // total number, and getLogsicsNumberStr groups them into batches.
                    rtnXml = httpClient.ModeClient(System.Configuration.ConfigurationSettings.AppSettings["getTotalCodeDataUrl"], codexml);

                    // In this branch logisticsArr is replaced; in the typed-list branch below it
                    // is appended to.
                    logisticsArr = getLogsicsNumberStr(rtnXml);

                    // An empty list covers both a reply with success false and a logistics element
                    // with no children. In either case the worker is not started.
                    if (logisticsArr.Count == 0)
                    {
                        System.Windows.MessageBox.Show("该总运单未查到相关总运单信息", "消息");
                        return;
                    }
                }
                else
                {
                    // i counts numbers in the current batch and resets at five; j counts all
                    // numbers seen. Example: "A,B,C,D,E,F,G" gives "A,B,C,D,E" and "F,G". With
                    // exactly ten numbers the tenth meets i == 5 first and flushes, so no empty
                    // trailing batch is added.
                    int i = 0;
                    int j = 0;
                    // Full-width commas are turned into ASCII commas so either separator splits
                    // the list. Split keeps empty entries, so "A,B," yields the batch "A,B," with
                    // an empty third number.
                    string barCodeText = txt_barCode.Text.Trim().Replace('，', ',');
                    string[] logsticsstr = barCodeText.Split(',');
                    string tmpstr = "";
                    foreach (string logisticsNumber in logsticsstr)
                    {
                        tmpstr += logisticsNumber + ",";
                        i = i + 1;
                        j = j + 1;
                        if (i == 5)
                        {
                            i = 0;
                            // Substring drops the comma appended after the last number of the
                            // batch.
                            logisticsArr.Add(tmpstr.Substring(0, tmpstr.Length - 1));
                            tmpstr = "";
                        }
                        else if (j == logsticsstr.Count())
                        {
                            logisticsArr.Add(tmpstr.Substring(0, tmpstr.Length - 1));
                            tmpstr = "";
                        }
                    }
                }

                // RunWorkerAsync throws InvalidOperationException on a busy worker; this check
                // keeps that from happening.
                if (!bgWorker.IsBusy)
                {
                    bgWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Raised on the UI thread for each ReportProgress call. The value counts printed labels
        /// and wraps after 100; it is not a share of the total.
        /// </summary>
        private void ProgressChanged_Handler(object sender, ProgressChangedEventArgs args)
        {
            label1.Content = "订单正在打印中...";
            pro1.Value = args.ProgressPercentage;
        }

        /// <summary>
        /// Runs on a worker thread and walks logisticsArr batch by batch. Non-export templates
        /// query the outstore API, convert the reply with OrderDataXMLTODataTable and print one
        /// label set per outstore row. Templates 21 and 22 query the export API and print a PDF or
        /// build a PackageCode. Any return here ends the whole run, and RunWorkerCompleted_Handler
        /// then shows the completion message; an exception ends it with the failure message.
        /// </summary>
        private void DoWork_Handler(object sender, DoWorkEventArgs args)
        {

            BackgroundWorker worker = sender as BackgroundWorker;

            //实例化HttpClient和HttpPrint两个类
            HttpClient httpClient = new HttpClient();
            // One HttpPrint is created per run and reused for every outstore row of every batch.
            HttpPrint httpPrint = new HttpPrint();


            //打印进度初始化
            int prenum = 0;

            //连接API获取需要打印的标签

            foreach (string logisticsNumberStr in logisticsArr)
            {
                // Only printTypeFlag "1" sends a batch in the code element as waybill numbers. Any
                // other value, including a missing setting read as null, sends it as orderCode.
                if (printTypeFlagSTR == "1")
                {
                    codexml = getlogistNumberXml(logisticsNumberStr, "运单号");
                }
                else
                {
                    codexml = getlogistNumberXml(logisticsNumberStr, "订单号");
                    // Export templates accept only waybill numbers, so a run using order numbers
                    // stops at its first batch before any request is made.
                    if (checkRBDemo == 21 || checkRBDemo == 22)
                    {
                        System.Windows.MessageBox.Show("出口暂不支持订单打印，请切换运单号打印", "消息");
                        return;
                    }
                }

                // Every template other than 21 and 22 takes the outstore path.
                if (checkRBDemo != 21 && checkRBDemo != 22)
                {
                    // 根据运单号获取打印数据
                    rtnXml = httpClient.ModeClient(System.Configuration.ConfigurationSettings.AppSettings["getWmsOutstoreUrl"], codexml);

                    XmlDocument xml = new XmlDocument();
                    // LoadXml throws XmlException on a non-XML reply. The exception ends the run
                    // and reaches the completion handler through args.Error.
                    xml.LoadXml(rtnXml);


                    // The reply must contain wmsOutstoreLogisResponse/success. If that node is
                    // absent, SelectSingleNode returns null, reading InnerText throws
                    // NullReferenceException, and the run ends with the failure message.
                    if (xml.SelectSingleNode("wmsOutstoreLogisResponse/success").InnerText == "false")
                    {
                        string msg = "未查寻到相关订单信息";
                        // remark is optional. The null-conditional gives null when the node is
                        // absent, and the default text is shown instead.
                        var errorMsg = xml.SelectSingleNode("wmsOutstoreLogisResponse/remark")?.InnerText;
                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            msg = errorMsg;
                        }

                        System.Windows.MessageBox.Show(msg, "消息");
                        return;
                    }

                    // Table 0 gets one row per outstore element and table 1 one row per item
                    // across all of them; every value is kept as a string.
                    ds = OrderDataXMLTODataTable(rtnXml);


                    // Rows are printed in the order the outstore elements appear in the reply, and
                    // each row is printed on its own.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        // Items are matched to their outstore row by OutstoreCode in a DataTable
                        // filter expression. Single quotes are doubled, so a code such as O'1
                        // becomes 'O''1' and the string literal does not end early.
                        DataRow[] drchild = ds.Tables[1].Select("OutstoreCode ='" + dr["OutstoreCode"].ToString().Replace("'", "''") + "'");

                        //子母套单模板
                        DataSet ds1 = new DataSet();
                        //子母套单子表datatable
                        DataTable dt1 = new DataTable();


                        // When matching items exist, ds1 gets a one-row copy of the header table
                        // plus a new table of just those items. Clone copies only the schema,
                        // which is why the row is added again from ItemArray. With no items, ds1
                        // stays empty and is passed to printBYOut as it is.
                        if (drchild.Count() > 0)
                        {
                            dt1 = ds.Tables[0].Clone();
                            dt1.Rows.Add(dr.ItemArray);
                            ds1.Tables.Add(dt1);
                            ds1.Tables.Add(drchild.CopyToDataTable());

                        }

                        //根据标志获取模板一


                        bool flag = false;
                        // For the nine templates flagged by updateSfUrlflag, the row's face-sheet
                        // PDF is printed first and printBYOut then runs as well, so both outputs
                        // are produced.
                        if (needSfUrl)
                        {
                            // Indexing a column the reply did not produce throws
                            // ArgumentException. A DBNull value becomes an empty string through
                            // Convert.ToString, so the empty checks below cover it.
                            string sfurl = Convert.ToString(dr["LogisticsFaceUrl"] == null ? "" : dr["LogisticsFaceUrl"]);
                            if (sfurl != null && sfurl != "")
                            {
                                // Downloads and prints synchronously on this worker thread. Its
                                // result is discarded; flag comes from printBYOut.
                                pdfPrint(sfurl);
                            }
                            if (sfurl == null || sfurl == "")
                            {
                                // Template 26 has no print path without the URL, so a missing URL
                                // stops the run. The other flagged templates carry on to
                                // printBYOut.
                                if (checkRBDemo == 26)
                                {
                                    System.Windows.MessageBox.Show("该订单无面单URL信息，不支持顺丰国际（落地配）打印", "消息");
                                    return;
                                }
                            }

                            flag = httpPrint.printBYOut(ds1, checkRBDemo, checkRBimage);
                        }
                        else
                        {
                            flag = httpPrint.printBYOut(ds1, checkRBDemo, checkRBimage);
                        }

                        // Only successful prints move the progress bar. prenum runs 1, 2, ...,
                        // 100; at 100 it resets to 0 and then becomes 1. ReportProgress therefore
                        // always gets a value from 1 to 100.
                        if (flag)
                        {
                            if (prenum == 100)
                            {
                                prenum = 0;
                            }
                            prenum = prenum + 1;
                            worker.ReportProgress(prenum);
                            // The 100 ms pause follows every successful label, so a full batch of
                            // five adds about half a second.
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {
                    // 调用出口打印获取数据接口
                    rtnXml = httpClient.ExportClient(System.Configuration.ConfigurationSettings.AppSettings["exportGetOrderPrintPdfUrl"], logisticsNumberStr, "logistics_number");

                    // ExportClient receives the batch text directly under the name
                    // logistics_number instead of an XML body. Its reply is parsed as an XML
                    // Message element.
                    XmlDocument xml = new XmlDocument();
                    xml.LoadXml(rtnXml);

                    // Result "F" marks failure: its ResultMsg is shown and the run stops. Any
                    // other value is treated as success.
                    if (xml.SelectSingleNode("Message/Result").InnerText == "F")
                    {
                        System.Windows.MessageBox.Show(xml.SelectSingleNode("Message/ResultMsg").InnerText, "消息");
                        return;
                    }

                    bool flag = false;
                    // 如果选择的是PDF的话加载数据源并打印
                    if (checkRBDemo == 21)
                    {
                        // The Pdf node must exist, or reading InnerText throws. When it exists,
                        // InnerText is a string, so the empty-string test is what detects a
                        // missing PDF address.
                        string sfurl = xml.SelectSingleNode("Message/Pdf").InnerText;
                        if (sfurl == null || sfurl == "")
                        {
                            System.Windows.MessageBox.Show("该订单无PDF信息，打印失败", "消息");
                            return;
                        }
                        // Here pdfPrint's result decides the progress step. It returns true
                        // whenever it finishes and throws otherwise.
                        flag = pdfPrint(sfurl);
                    }else if (checkRBDemo == 22)
                    {
                        // Invoke runs the PackageCode constructor on the UI thread and blocks this
                        // worker until it returns, so any window or control it creates belongs to
                        // the UI thread.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            PackageCode packageCode = new PackageCode(logisticsNumberStr);
                        }));
                        // flag is set without condition, so every template 22 batch moves the
                        // progress bar by one step.
                        flag = true;
                    }

                    // Same wrapping counter as the outstore path: 100 resets to 0 and then
                    // increments to 1.
                    if (flag)
                    {
                        if (prenum == 100)
                        {
                            prenum = 0;
                        }
                        prenum = prenum + 1;
                        worker.ReportProgress(prenum);
                        Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork_Handler ends, whether it finished, returned early or
        /// threw. It resets the progress display, the scan box and every per-run field, so the next
        /// Enter starts from an empty logisticsArr, then shows either the exception message or
        /// completion.
        /// </summary>
        private void RunWorkerCompleted_Handler(object sender, RunWorkerCompletedEventArgs args)
        {
            //变量初始化
            pro1.Value = 0;
            label1.Content = "";
            txt_barCode.Clear();
            logisticsArr = new ArrayList();
            ds = new DataSet();
            rtnXml = "";
            codexml = "";

            // args.Error holds any exception thrown inside DoWork_Handler, such as an XML parse
            // failure, a missing node or a failed web request.
            if (args.Error != null)
            {
                System.Windows.MessageBox.Show("打印失败：" + args.Error.Message, "消息");
            }
            else if (!args.Cancelled)
            {
                // Also shown after DoWork_Handler returned early with its own message, because an
                // early return is neither an error nor a cancellation.
                System.Windows.MessageBox.Show("打印操作完毕", "消息");
            }
        }


        //解析API返回的总运单XML
        private ArrayList getLogsicsNumberStr(string xmlStr)
        {
            // Turns the total-waybill reply into comma-joined batches of at most five values. It
            // uses the same two counters as the typed-list branch of txt_barCode_KeyUp, so seven
            // logistics children produce two entries: the first five values and the last two.
            ArrayList logsticslist = new ArrayList();
            string tempstr = "";
            //公共XML解析类，公用success为true获取XML，false错误消息，成功1或失败0
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlStr);

            // logisticsResponse/success must exist. When it is not "false",
            // logisticsResponse/logistics must exist as well, or the InnerText and ChildNodes
            // reads throw NullReferenceException inside the Enter handler.
            if (doc.SelectSingleNode("logisticsResponse/success").InnerText == "false")
            {
                //未查到总运单时返回空集合,由调用方提示
                return logsticslist;
            }

            // Each child node of logistics counts as one number and contributes its InnerText. A
            // logistics element with no children yields an empty list, which the caller reports as
            // not found.
            XmlNodeList xmlnode = doc.SelectSingleNode("logisticsResponse/logistics").ChildNodes;

            int i = 0;
            int j = 0;
            foreach (XmlNode xnode in xmlnode)
            {
                tempstr += xnode.InnerText + ",";
                i = i + 1;
                j = j + 1;
                if (i == 5)
                {
                    i = 0;
                    logsticslist.Add(tempstr.Substring(0, tempstr.Length - 1));
                    tempstr = "";
                }
                else if (j == xmlnode.Count)
                {
                    logsticslist.Add(tempstr.Substring(0, tempstr.Length - 1));
                    tempstr = "";
                }
            }
            return logsticslist;
        }

        private void printByLogisticsNumber(string logistcsNumber)
        {
        }

        //更新是否需要获取顺丰URL标志
        private void updateSfUrlflag()
        {
            // Sets needSfUrl when any of nine template buttons is checked: rb_midero, rb_alronex,
            // rb_melnelix, rb_melnelix_150, the four rb_sf_ buttons and rb_sfkj_url. It never
            // clears the flag, so the caller resets it first. The order of the checks does not
            // matter because every match has the same effect. IsChecked is a nullable bool, so
            // comparing with true treats null as unchecked.
            if (rb_midero.IsChecked == true)
            {
                needSfUrl = true;
                return;
            }
            if (rb_alronex.IsChecked == true)
            {
                needSfUrl = true;
                return;
            }
            if (rb_melnelix.IsChecked == true)
            {
                needSfUrl = true;
                return;
            }
            if (rb_melnelix_150.IsChecked == true)
            {

                needSfUrl = true;
                return;
            }
            if (rb_sf_renvevo150.IsChecked == true)
            {
                needSfUrl = true;
                return;
            }
            if (rb_sf_selvavio150.IsChecked == true)
            {
                needSfUrl = true;
                return;
            }
            if (rb_sf_renvevo180.IsChecked == true)
            {
                needSfUrl = true;
                return;
            }
            if (rb_sf_selvavio180.IsChecked == true)
            {
                needSfUrl = true;
                return;
            }

            if (rb_sfkj_url.IsChecked == true)
            {
                needSfUrl = true;
                return;
            }
        }

        //将需被访问的API的查寻条件拼接到一个xml中
        private string getlogistNumberXml(string codeNumber, string codeType)
        {
            // Exactly one of the three elements receives the number, chosen by the combo text. An
            // unknown codeType leaves all three empty. Null content makes XElement render as an
            // empty element.
            string lognumber = null;
            string totallognumber = null;
            string orderCodenumber = null;
            switch (codeType)
            {
                case "总运单号":
                    totallognumber = codeNumber;
                    break;
                case "运单号":
                    lognumber = codeNumber;
                    break;
                case "订单号":
                    orderCodenumber = codeNumber;
                    break;
            }

            // XDocument.ToString leaves out the declaration, so it is added in front by hand.
            // Example: "123" with 运单号 gives the utf-8, version 1.0 declaration followed by an
            // indented xmlData element holding an empty totalCode, code 123 and an empty
            // orderCode.
            System.Xml.Linq.XDocument xmlDoc = new System.Xml.Linq.XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement("xmlData",
                new XElement("totalCode", totallognumber),
                new XElement("code", lognumber),
                new XElement("orderCode", orderCodenumber)));

            return xmlDoc.Declaration.ToString() + xmlDoc.ToString();
        }

        //将返回来的XML对象转成DataTable
        private DataSet OrderDataXMLTODataTable(string apiResult)
        {
            // Flattens the outstore reply into two tables. The local ds hides the field of the
            // same name; the caller stores the result in the field. Every later element may use
            // only the child names of the first outstore and its first item, because assigning to
            // an unknown column throws ArgumentException.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            DataTable dts = new DataTable();

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(apiResult);
            // wmsoutstores is read before success is checked, so the node must exist even in a
            // failure reply. DoWork_Handler returns before calling this method when success is
            // false.
            XmlNodeList nodes = doc.SelectSingleNode("wmsOutstoreLogisResponse/wmsoutstores").ChildNodes;

            // On failure the set holds one table with a single falseResult column, and its one row
            // carries the remark text.
            if (doc.SelectSingleNode("wmsOutstoreLogisResponse/success").InnerText == "false")
            {
                DataTable dtf = new DataTable();
                dtf.Columns.Add("falseResult");
                DataRow dr = dtf.NewRow();
                string falseResult = doc.SelectSingleNode("wmsOutstoreLogisResponse/remark").InnerText;
                dr[0] = falseResult;
                dtf.Rows.Add(dr);
                ds.Tables.Add(dtf);
                return ds;
            }

            //生成列
            foreach (XmlNode node in nodes.Item(0))
            {
                if (node.Name != "items")
                {
                    //生成运单信息displaytype值
                    dt.Columns.Add(node.Name);
                }
            }

            foreach (XmlNode node in nodes.Item(0).SelectSingleNode("items/item").ChildNodes)
            {
                dts.Columns.Add(node.Name);
            }


            //生成行
            foreach (XmlNode rootnode in nodes)
            {
                // Each outstore adds one row to dt, and its items add rows to dts without a link
                // column of their own. The item fields must include OutstoreCode, because that is
                // the column DoWork_Handler filters on.
                XmlNodeList rnodes = rootnode.ChildNodes;

                DataRow dr = dt.NewRow();

                foreach (XmlNode node in rnodes)
                {
                    if (node.Name == "items")
                    {
                        //生成明细值
                        foreach (XmlNode nos in node.ChildNodes)
                        {
                            DataRow dr2 = dts.NewRow();
                            foreach (XmlNode noss in nos.ChildNodes)
                            {
                                // Values are copied as InnerText strings, so numbers and dates
                                // stay text in both tables.
                                dr2[noss.Name] = noss.InnerText;
                            }
                            dts.Rows.Add(dr2);
                        }
                    }
                    else
                    {
                        //生成运单信息值
                        dr[node.Name] = node.InnerText;
                    }
                }
                dt.Rows.Add(dr);
            }
            // Copy duplicates schema and rows into new tables. Callers address the tables by
            // index: 0 for outstores and 1 for items.
            ds.Tables.Add(dt.Copy());
            ds.Tables.Add(dts.Copy());
            return ds;
        }


        //单号打印
        private void rb_fenteren_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag和checkBoxFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Each template handler follows the same pattern: open the executable's configuration,
            // store checkBoxFlag and demoCheckFlag, save, update the fields, refresh appSettings,
            // then set the other template buttons. The keys must already exist in the config file,
            // because Settings[key] returns null for a missing key and setting Value would then
            // throw NullReferenceException.
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "1";
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "1";
            // ConfigurationSaveMode.Modified writes only the changed settings back to the
            // executable's config file. The RefreshSection call that follows makes the next
            // ConfigurationSettings.AppSettings read reload from disk, which is how
            // txt_barCode_KeyUp sees current values.
            cfa.Save(ConfigurationSaveMode.Modified);

            // checkBoxFlag 1 goes with checkRBimage 1 and template 1, the same values the
            // constructor restores for a saved "1".
            checkRBimage = 1;
            checkRBDemo = 1;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");

            // The other template buttons are cleared one at a time, while rb_demo0711 is set
            // instead. Setting it raises its Checked event when it was unchecked, and that happens
            // after the settings above have been saved.
            rb_demo_daban.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            isInsure = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked= false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked= false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        //顺丰母单打印
        private void rb_renvevo_Checked(object sender, RoutedEventArgs e)
        {           
            // isInsure is set to true here and again further down. checkBoxFlag 2 is restored at
            // start-up as this button with checkRBimage 2 and template 1.
            isInsure = true;
            //更新配置文件的demoCheckFlag和checkBoxFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "2";
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "1";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBimage = 2;
            checkRBDemo = 1;

            // In this handler the button updates are split around the appSettings refresh. The
            // order does not matter, because the refresh affects only later reads of the settings.
            rb_demo_daban.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_selvavio.IsChecked = false;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            isInsure = true;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        //单号打印
        private void rb_haihang_Checked(object sender, RoutedEventArgs e)
        {           
            //更新配置文件的demoCheckFlag和checkBoxFlag标志

            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // checkBoxFlag 3 with demoCheckFlag 1 is restored at start-up as rb_haihang with
            // checkRBimage 3, rb_demo0711 checked and template 1.
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "3";
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "1";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBimage = 3;
            checkRBDemo = 1;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");

            rb_demo_daban.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            isInsure = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked= false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;

        }

        //Demo模板选中

        private void rb_demo0711_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Writes only demoCheckFlag "1" and leaves checkBoxFlag, checkRBDemo and checkRBimage
            // alone. Template 1 is restored on the next start, while this session keeps whatever
            // template number was last set. Only the buttons listed below are cleared.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "1";
            cfa.Save(ConfigurationSaveMode.Modified);

            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd150.IsChecked = false;

            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
        }

        private void rb_demo1008_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Stores demoCheckFlag "2", which the constructor maps back to rb_demo1008 with
            // template 1. checkRBDemo is not changed here.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "2";
            cfa.Save(ConfigurationSaveMode.Modified);
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
        }

        //大标打印
        private void rb_demo_daban_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Stores template 3 with checkBoxFlag "0", which matches no case of the first
            // constructor switch. It sets checkRBDemo 3 and leaves checkRBimage as it was.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "3";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 3;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            isInsure = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked=false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked= false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        //codeType11下拉框,根据总运单和运单选择项写入对应的flag至配置文件printTypeFlag

        private void codeType11_Selected(object sender, SelectionChangedEventArgs e)
        {
            //更新配置文件printTypeFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Saves the combo's SelectedIndex as printTypeFlag, which txt_barCode_KeyUp reads on
            // each scan. "1" selects waybill queries in DoWork_Handler, and the constructor
            // restores 0, 1 or 2. With nothing selected the index is -1, "-1" is written, and the
            // constructor ignores it.
            cfa.AppSettings.Settings["printTypeFlag"].Value = codeType11.SelectedIndex.ToString();
            cfa.Save(ConfigurationSaveMode.Modified);

            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
        }


        private void rb_midero_Checked(object sender, RoutedEventArgs e)
        {           
            isInsure = true;

            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 4 is one of the nine that raise needSfUrl, so its rows also print their
            // LogisticsFaceUrl PDF. isInsure is true for it.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "4";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 4;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            // rb_demo0711 is checked here rather than cleared, matching the constructor's case
            // "4".
            rb_demo0711.IsChecked = true;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        //清单导出为图片
        private void btn_inventory_Click(object sender, RoutedEventArgs e)
        {
            // Renders the printArea of a newly shown qingdan_demo window into a PNG file on drive
            // D, replacing any existing file. The bitmap's pixel size is printArea's Width and
            // Height cast to int, so both must hold finite explicit values. The window is shown
            // before rendering and stays open afterwards.
            FileStream fileStream = new FileStream(@"D:\image.png", FileMode.Create);

            //窗体
            qingdan_demo par = new qingdan_demo();

            par.Show();

            // RenderTargetBitmap uses the Pbgra32 format. The 100 DPI arguments set how the
            // visual's device-independent units map to the bitmap's pixels.
            RenderTargetBitmap bmp = new RenderTargetBitmap((int)par.printArea.Width, (int)par.printArea.Height, 100, 100, PixelFormats.Pbgra32);

            bmp.Render(par.printArea);

            PngBitmapEncoder encoder = new PngBitmapEncoder();

            encoder.Frames.Add(BitmapFrame.Create(bmp));

            // The PNG bytes reach the file only when Save runs; the stream is closed and disposed
            // right after.
            encoder.Save(fileStream);

            fileStream.Close();

            fileStream.Dispose();
        }

        private void rb_yto_tj_Checked(object sender, RoutedEventArgs e)
        {
            // Template 5 with isInsure false. The constructor restores it with rb_yto_tj and
            // rb_demo0711 checked.
            isInsure = false;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "5";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 5;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_demo_daban.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void rb_yto_nb_Checked(object sender, RoutedEventArgs e)
        {
            // Template 6 with isInsure false, restored at start-up with rb_yto_nb and rb_demo0711
            // checked. rb_yto_tj is among the buttons cleared.
            isInsure = false;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "6";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 6;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_demo_daban.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void rb_selvavio_Checked(object sender, RoutedEventArgs e)
        {            
            // The last of the four checkBoxFlag templates: value 4 goes with checkRBimage 4 and
            // template 1, and isInsure is true.
            isInsure = true;
            //更新配置文件的demoCheckFlag和checkBoxFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "4";
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "1";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBimage = 4;
            checkRBDemo = 1;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_demo_daban.IsChecked = false;
            rb_midero.IsChecked = false;            
            rb_demo0711.IsChecked = true;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void rb_yto_selvavio_Checked(object sender, RoutedEventArgs e)
        {
            // Template 7 with isInsure false. rb_selvavio is cleared along with the rest, and
            // rb_demo0711 stays checked.
            isInsure = false;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "7";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 7;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_demo_daban.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_sf_renvevo150_Checked(object sender, RoutedEventArgs e)
        {
            // Template 8 unchecks rb_demo0711, matching the constructor's case "8". It is one of
            // the templates that raise needSfUrl, so each row's LogisticsFaceUrl PDF prints before
            // printBYOut runs.
            isInsure = true;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "8";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 8;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_demo_daban.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        //顺丰大标打印
        private void Rb_sf_selvavio150_Checked(object sender, RoutedEventArgs e)
        {
            // Template 9 is also flagged by updateSfUrlflag, with isInsure true and rb_demo0711
            // cleared.
            isInsure = true;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "9";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 9;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_demo_daban.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_selvavio150_Checked(object sender, RoutedEventArgs e)
        {
            // Template 10 is not in updateSfUrlflag's list, so its rows are printed only through
            // printBYOut. isInsure is true.
            isInsure = true;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "10";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 10;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_demo_daban.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_package.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_renvevo150_Checked(object sender, RoutedEventArgs e)
        {
            // Template 11 with isInsure true, printed through printBYOut only.
            isInsure = true;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "11";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 11;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_demo_daban.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_zunxiang_Checked(object sender, RoutedEventArgs e)
        {
            // Template 12 keeps rb_demo0711 checked and clears isInsure.
            isInsure = false;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "12";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 12;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_demo_daban.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_haihang.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_sf_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_midero_xunxiang_Checked(object sender, RoutedEventArgs e)
        {
            // Template 13. Unlike rb_midero, it is not in updateSfUrlflag's list, so no face-sheet
            // PDF is fetched for its rows.
            isInsure = false;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "13";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 13;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_midero.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_youzheng_tianjing_Checked(object sender, RoutedEventArgs e)
        {
            // Template 14 with isInsure false, restored with rb_youzheng_tianjing and rb_demo0711
            // checked.
            isInsure = false;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "14";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 14;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_midero.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_sf_selvavio180_Checked(object sender, RoutedEventArgs e)
        {
            // This button stores 16 and rb_sf_renvevo180 stores 15, matching constructor cases
            // "16" and "15" respectively.
            isInsure = true;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "16";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 16;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_sf_renvevo180_Checked(object sender, RoutedEventArgs e)
        {
            // Template 15 is flagged by updateSfUrlflag, has isInsure true and clears rb_demo0711.
            isInsure = true;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "15";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 15;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        #region  京东
        /// <summary>
        /// Template 17 does not assign isInsure, so the flag keeps whatever the previous choice
        /// left. The constructor sets it to false when it restores "17".
        /// </summary>
        private void Rb_jd_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "17";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 17;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_midero.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }
        #endregion

        #region 大标
        private void Rb_melnelix_Checked(object sender, RoutedEventArgs e)
        {
            // Template 18 is flagged for LogisticsFaceUrl printing and sets isInsure true.
            isInsure = true;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "18";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 18;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }
        #endregion

        #region 大标
        private void Rb_alronex_Checked(object sender, RoutedEventArgs e)
        {
            // Template 19 is handled like template 18: the face-sheet PDF plus printBYOut, with
            // isInsure true.
            isInsure = true;
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "19";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 19;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = true;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }
        #endregion

        private void Rb_jd150_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 20 leaves isInsure unchanged and clears rb_demo0711.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "20";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 20;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Prints the PDF at the testPrintPdfUrl setting on the UI thread, so the window does
            // not respond until the download and print call return.
            string url1 = System.Configuration.ConfigurationSettings.AppSettings["testPrintPdfUrl"];
            pdfPrint(url1);
        }

        /// <summary>
        /// Downloads the PDF at url into a file named 1 in the current working directory, replacing
        /// any earlier copy, and prints it with Spire.Pdf from that same stream. It returns true
        /// whenever it finishes. A failed request, a file error or an unreadable PDF reaches the
        /// caller as an exception.
        /// </summary>
        private bool pdfPrint(string url)
        {
            // ServicePointManager.SecurityProtocol is process-wide, so this assignment also
            // applies to later requests that go through WebRequest in this process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
            // GetResponse throws WebException for HTTP error statuses, so an error reply never
            // reaches the file.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // The nested usings dispose the file stream, the response stream and the response in
            // reverse order, after the PDF document has been disposed inside.
            using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
            using (Stream result = response.GetResponseStream())
            using (FileStream fileStream = new FileStream("1", FileMode.Create))  //创建本地文件写入流
            {
                // Copies in 1024-byte blocks until Read returns 0. Example: a 2,500-byte body is
                // written as 1024, 1024 and 452 bytes, though Read may also return smaller pieces.
                byte[] bArr = new byte[1024];
                int size = result.Read(bArr, 0, bArr.Length);
                while (size > 0)
                {
                    fileStream.Write(bArr, 0, size);
                    size = result.Read(bArr, 0, bArr.Length);
                }
                //写完后回到文件开头,再从流中载入PDF
                fileStream.Seek(0, SeekOrigin.Begin);

                // The FileStream was rewound to offset 0, so loading from it reads back the bytes
                // just written without reopening the file.
                PdfDocument PdfDocument = new PdfDocument();
                //Load Pdf file from stream
                PdfDocument.LoadFromStream(fileStream);
                //Print Pdf document.
                PdfDocument.Print();
                //dispose;
                PdfDocument.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Returns true when Json.NET can parse the text as any JSON value, and false only on
        /// JsonReaderException; other exceptions propagate. PDF bytes read as text fail to parse,
        /// while a JSON error object parses.
        /// </summary>
        private bool IsValidJson(string input)
        {
            try
            {
                JsonConvert.DeserializeObject(input);
                return true;
            }
            catch (JsonReaderException)
            {
                return false;
            }
        }

        /// <summary>
        /// Fetches url and reads the whole body as UTF-8 text. A body that parses as JSON is
        /// treated as an error reply: it is deserialised into SfURLResponse and rethrown as an
        /// exception carrying its message. Any other body returns true.
        /// </summary>
        private bool verifyPdfSFUrl(string url)
        {
            Stream result = ((HttpWebResponse)((HttpWebRequest)WebRequest.Create(url)).GetResponse()).GetResponseStream();
            System.IO.StreamReader sr = new System.IO.StreamReader(result, Encoding.GetEncoding("utf-8"));
            String datastring = sr.ReadToEnd();

            if (IsValidJson(datastring) )
            {
                SfURLResponse post = JsonConvert.DeserializeObject<SfURLResponse>(datastring);
                string msg = post.message;
                sr.Close();
                result.Close();
                throw new Exception("面单URL读取错误，" + msg);
            }
            sr.Close();
            result.Close();
            return true;
        }

        private void Rb_export_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 21 prints the PDF named in the export reply. SelectedIndex 1 is the print
            // type whose printTypeFlag value "1" the export branch of DoWork_Handler requires.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "21";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 21;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            codeType11.SelectedIndex = 1;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_package_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 22 builds a PackageCode per batch instead of printing through HttpPrint,
            // and forces print type 1 like the export template.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "22";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 22;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_export.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            codeType11.SelectedIndex = 1;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_melnelix_150_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 23 leaves isInsure and checkRBimage unchanged. It is in updateSfUrlflag's
            // list, so its rows also print their face-sheet PDF.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "23";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 23;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void controlRb(int checkRBDemo,int checkBoxFlag)
        {
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_renvevo_130_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 24 is printed through printBYOut only; isInsure keeps its previous value.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "24";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 24;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_braravia_180_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 25 ends with rb_demo0711 checked, matching the constructor's case "25".
            // isInsure is not assigned.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "25";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 25;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_demo0711.IsChecked =  true;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_sfkj_url_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 26 depends on the face-sheet URL. DoWork_Handler stops the run when a row's
            // LogisticsFaceUrl is empty instead of falling back to printBYOut alone.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "26";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 26;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_jd_selvavio180_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Templates 27 to 30 store their number, clear rb_demo0711 and leave isInsure
            // unchanged. The constructor restores each of them with isInsure false.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "27";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 27;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_jd_selvavio150_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 28. rb_jd_selvavio180 is among the buttons cleared.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "28";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 28;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_jd_renvevo130_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 29, with rb_jd_selvavio180, rb_jd_selvavio150 and rb_jd_selvavio130
            // cleared.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "29";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 29;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_selvavio130.IsChecked = false;
        }

        private void Rb_jd_selvavio130_Checked(object sender, RoutedEventArgs e)
        {
            //更新配置文件的demoCheckFlag标志
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Template 30 is the highest value that the constructor's demoCheckFlag switch
            // recognises.
            cfa.AppSettings.Settings["demoCheckFlag"].Value = "30";
            cfa.AppSettings.Settings["checkBoxFlag"].Value = "0";
            cfa.Save(ConfigurationSaveMode.Modified);
            checkRBDemo = 30;
            //刷新配置文件
            ConfigurationManager.RefreshSection("appSettings");
            rb_haihang.IsChecked = false;
            rb_renvevo.IsChecked = false;
            rb_fenteren.IsChecked = false;
            rb_yto_tj.IsChecked = false;
            rb_yto_nb.IsChecked = false;
            rb_yto_selvavio.IsChecked = false;
            rb_selvavio.IsChecked = false;
            rb_selvavio150.IsChecked = false;
            rb_renvevo150.IsChecked = false;
            rb_sf_selvavio150.IsChecked = false;
            rb_sf_renvevo150.IsChecked = false;
            rb_demo0711.IsChecked = false;
            rb_midero.IsChecked = false;
            rb_midero_xunxiang.IsChecked = false;
            rb_youzheng_tianjing.IsChecked = false;
            rb_sf_renvevo180.IsChecked = false;
            rb_sf_selvavio180.IsChecked = false;
            rb_zunxiang.IsChecked = false;
            rb_jd.IsChecked = false;
            rb_melnelix.IsChecked = false;
            rb_alronex.IsChecked = false;
            rb_jd150.IsChecked = false;
            rb_export.IsChecked = false;
            rb_package.IsChecked = false;
            rb_melnelix_150.IsChecked = false;
            rb_renvevo_130.IsChecked = false;
            rb_braravia_180.IsChecked = false;
            rb_sfkj_url.IsChecked = false;
            rb_jd_selvavio180.IsChecked = false;
            rb_jd_selvavio150.IsChecked = false;
            rb_jd_renvevo130.IsChecked = false;
        }
    }
}
