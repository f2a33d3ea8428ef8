// 替身: 代替 Spire.PDF 的 Spire.Pdf.PdfDocument (Spire.PDF 包源未提供)。
// 打印机是设备, 不在此重做: Print() 把载入的 PDF 原样写进 exe 旁的 printed 文件夹, 每次调用一个文件,
// 运行后可以看到送去打印的内容。
using System;
using System.IO;

namespace Spire.Pdf
{
    /// <summary>
    /// PDF 文档替身
    /// </summary>
    public class PdfDocument : IDisposable
    {
        private byte[] pdfBytes;

        //从流的开头读入整个PDF
        public void LoadFromStream(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            pdfBytes = ms.ToArray();
        }

        //打印: 写入打印池文件夹 printed
        public void Print()
        {
            string printedDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printed");
            Directory.CreateDirectory(printedDir);
            string fileName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N") + ".pdf";
            File.WriteAllBytes(Path.Combine(printedDir, fileName), pdfBytes);
        }

        public void Dispose()
        {
            pdfBytes = null;
        }
    }
}
