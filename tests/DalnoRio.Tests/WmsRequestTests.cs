using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using DalnoRio.helper;
using Xunit;

namespace DalnoRio.Tests
{
    /// <summary>
    /// 在测试进程内启动 WMS 替身服务, 端口随机
    /// </summary>
    public class WmsServerFixture : IDisposable
    {
        public string BaseUrl { get; }
        private readonly WmsServer server;

        public WmsServerFixture()
        {
            // Binding port 0 makes the OS pick a free port. The probe is stopped before WmsServer
            // binds the same number, so the two listeners never hold it at once.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new WmsServer(port);
            server.Start();
            BaseUrl = "http://localhost:" + port;
        }

        public void Dispose()
        {
            // Runs once, after every test in the class.
            server.Stop();
        }
    }

    /// <summary>
    /// 以 MainWindow 的方式向 WMS 发请求, 检查 MainWindow 从应答中读取的内容
    /// </summary>
    public class WmsRequestTests : IClassFixture<WmsServerFixture>
    {
        private readonly string baseUrl;
        private readonly HttpClient httpClient = new HttpClient();

        public WmsRequestTests(WmsServerFixture fixture)
        {
            baseUrl = fixture.BaseUrl;
        }

        //与 MainWindow.getlogistNumberXml 相同
        private static string getlogistNumberXml(string codeNumber, string codeType)
        {
            string lognumber = null;
            string totallognumber = null;
            string orderCodenumber = null;
            // An unmatched codeType leaves all three values null, and each element is then written
            // empty.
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

            XDocument xmlDoc = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement("xmlData",
                new XElement("totalCode", totallognumber),
                new XElement("code", lognumber),
                new XElement("orderCode", orderCodenumber)));

            // XDocument.ToString() leaves out the declaration, so it is written in front by hand.
            return xmlDoc.Declaration.ToString() + xmlDoc.ToString();
        }

        //以 MainWindow 的方式发 XML 请求, 并按 MainWindow 的方式读入应答
        private XmlDocument modeClient(string path, string codeNumber, string codeType)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(httpClient.ModeClient(baseUrl + path, getlogistNumberXml(codeNumber, codeType)));
            return xml;
        }

        [Fact]
        public void WaybillQueryReturnsEachOrderWithItsItems()
        {
            XmlDocument xml = modeClient("/wms/getWmsOutstore", "73100000000001,SF1400000000003", "运单号");

            Assert.Equal("true", xml.SelectSingleNode("wmsOutstoreLogisResponse/success").InnerText);
            XmlNodeList orders = xml.SelectNodes("wmsOutstoreLogisResponse/wmsoutstores/wmsoutstore");
            Assert.Equal(new[] { "73100000000001", "SF1400000000003" },
                orders.Cast<XmlNode>().Select(o => o["LogisticsNumber"].InnerText));
            foreach (XmlNode order in orders)
            {
                XmlNodeList items = order.SelectNodes("items/item");
                Assert.NotEmpty(items);
                // Every item must carry the OutstoreCode of the order it sits under.
                Assert.All(items.Cast<XmlNode>(), i => Assert.Equal(order["OutstoreCode"].InnerText, i["OutstoreCode"].InnerText));
            }
            Assert.Equal(2, orders[1].SelectNodes("items/item").Count);
            // The face URL points back at the fake server's own base URL, whose port is random.
            Assert.Equal(baseUrl + "/files/sample.pdf", orders[0]["LogisticsFaceUrl"].InnerText);
        }

        [Fact]
        public void OrderCodeQueryReturnsThatOrder()
        {
            XmlDocument xml = modeClient("/wms/getWmsOutstore", "CK2026120002", "订单号");

            XmlNode order = xml.SelectSingleNode("wmsOutstoreLogisResponse/wmsoutstores/wmsoutstore");
            Assert.Equal("YT8800000000002", order["LogisticsNumber"].InnerText);
            // An order found by order code has an empty face URL, not a missing element.
            Assert.Equal("", order["LogisticsFaceUrl"].InnerText);
            Assert.Single(xml.SelectNodes("wmsOutstoreLogisResponse/wmsoutstores/wmsoutstore"));
        }

        [Fact]
        public void UnknownNumberAnswersFalseWithRemark()
        {
            XmlDocument xml = modeClient("/wms/getWmsOutstore", "NO0000000000", "运单号");

            Assert.Equal("false", xml.SelectSingleNode("wmsOutstoreLogisResponse/success").InnerText);
            Assert.Contains("NO0000000000", xml.SelectSingleNode("wmsOutstoreLogisResponse/remark").InnerText);
        }

        [Fact]
        public void TotalWaybillQueryReturnsItsOrderCodes()
        {
            XmlDocument xml = modeClient("/wms/getTotalCodeData", "ZYD2026120001", "总运单号");

            Assert.Equal("true", xml.SelectSingleNode("logisticsResponse/success").InnerText);
            Assert.Equal(new[] { "CK2026120001", "CK2026120002" },
                xml.SelectSingleNode("logisticsResponse/logistics").ChildNodes.Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public async Task ExportBatchGivesOnePdfPagePerWaybillAndFForUnknown()
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(httpClient.ExportClient(baseUrl + "/export/getOrderPrintPdf", "73100000000001,SF1400000000003", "logistics_number"));

            Assert.Equal("T", xml.SelectSingleNode("Message/Result").InnerText);
            // HttpClient in this file names the DalnoRio.helper class, so the framework client is
            // named in full to download the PDF.
            string pdf = await new System.Net.Http.HttpClient().GetStringAsync(xml.SelectSingleNode("Message/Pdf").InnerText);
            Assert.StartsWith("%PDF", pdf);
            // The \b keeps "/Type /Pages" from counting, so two matches mean one page per waybill.
            Assert.Equal(2, Regex.Matches(pdf, @"/Type /Page\b").Count);
            Assert.Contains("(73100000000001) Tj", pdf);
            // Pages follow the order of the numbers in the request.
            Assert.True(pdf.IndexOf("(73100000000001) Tj") < pdf.IndexOf("(SF1400000000003) Tj"));

            xml.LoadXml(httpClient.ExportClient(baseUrl + "/export/getOrderPrintPdf", "73100000000001,NO0000000000", "logistics_number"));
            // One unknown number fails the whole batch with "F", even though the other waybill
            // exists.
            Assert.Equal("F", xml.SelectSingleNode("Message/Result").InnerText);
            Assert.Contains("NO0000000000", xml.SelectSingleNode("Message/ResultMsg").InnerText);
        }
    }
}
