using System.IO;
using System.Net;
using System.Text;

namespace DalnoRio.helper
{
    /// <summary>
    /// 访问仓库(WMS)接口的HTTP客户端
    /// </summary>
    public class HttpClient
    {
        //以XML为请求体发起POST请求,返回接口返回的XML
        public string ModeClient(string url, string xml)
        {
            return post(url, xml, "text/xml");
        }

        //以表单字段 paramName=value 发起POST请求,返回接口返回的内容
        public string ExportClient(string url, string value, string paramName)
        {
            return post(url, paramName + "=" + WebUtility.UrlEncode(value), "application/x-www-form-urlencoded");
        }

        private string post(string url, string body, string contentType)
        {
            byte[] data = Encoding.UTF8.GetBytes(body);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = contentType + "; charset=utf-8";
            req.ContentLength = data.Length;
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
