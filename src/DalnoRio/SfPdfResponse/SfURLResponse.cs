/*
 * Carries an error reply's numeric code and text message as plain settable properties.
 */
namespace DalnoRio.SfPdfResponse
{
    /// <summary>
    /// 顺丰面单URL返回错误信息时的JSON结构
    /// </summary>
    public class SfURLResponse
    {
        public int code { get; set; }

        public string message { get; set; }
    }
}
