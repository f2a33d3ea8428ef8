namespace DalnoRio
{
    /// <summary>
    /// PringDemo150 打印的物流模板, 值与 MainWindow 的 checkRBDemo 一致
    /// </summary>
    public enum LogisticsEnum
    {
        //模板10
        Dayu = 10,
        //模板11
        Hangghong = 11
    }
}
