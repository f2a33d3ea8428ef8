using System;
using System.Configuration;
using System.Data;

namespace DalnoRio.helper
{
    /// <summary>
    /// 按所选模板打印订单
    /// </summary>
    public class HttpPrint
    {
        //ds.Tables[0]为订单,ds.Tables[1]为订单明细;按checkRBDemo选择模板窗体,窗体在构造时打印
        public bool printBYOut(DataSet ds, int checkRBDemo, int checkRBimage)
        {
            //订单无明细时ds为空,不打印
            if (ds.Tables.Count == 0)
            {
                return false;
            }

            DataTable dt = ds.Tables[0];
            bool flag = true;

            //在后台线程调用,窗体须在UI线程创建
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                switch (checkRBDemo)
                {
                    case 1:
                        if (ConfigurationManager.AppSettings["demoCheckFlag"] == "2")
                        {
                            new printDemo130_76(dt, checkRBimage);
                        }
                        else
                        {
                            new PrintDemo11_7(dt, checkRBimage);
                        }
                        break;
                    case 3:
                    case 4:
                    case 13:
                    case 14:
                    case 18:
                    case 19:
                    case 23:
                        new PrintDemoDaban150(ds, checkRBDemo);
                        break;
                    case 5:
                    case 6:
                    case 7:
                        new PrintDemo11_7_yto(ds, checkRBDemo);
                        break;
                    case 8:
                    case 9:
                        new PrintDemoSF150(ds, checkRBDemo);
                        break;
                    case 10:
                    case 11:
                        new PringDemo150(ds, checkRBDemo);
                        break;
                    case 12:
                        new PrintDemo11_7(dt, 12);
                        break;
                    case 15:
                    case 16:
                        new PrintDemoSF180(ds, checkRBDemo);
                        break;
                    case 17:
                    case 29:
                    case 30:
                        new JDPrintDemo130(dt, checkRBDemo);
                        break;
                    case 20:
                    case 27:
                    case 28:
                        new JDPrintDemo150(dt, checkRBDemo);
                        break;
                    case 24:
                        new printDemo_130(dt, 24);
                        break;
                    case 25:
                        new PrintDemo(dt, 25);
                        break;
                    case 26:
                        //顺丰国际(落地配):面单PDF已由调用方打印
                        break;
                    default:
                        flag = false;
                        break;
                }
            }));

            return flag;
        }
    }
}
