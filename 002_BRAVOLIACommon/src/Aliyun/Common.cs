/*
 * Supplies the access key id and secret for the Aliyun VOD client by reading the ALiAccessKeyId
 * and ALiAccessKeySecret application settings, and returns a fixed literal when a setting is
 * missing or empty.
 */
using System.Configuration;
using BRAVOLIA.Common.Utils;

namespace BRAVOLIA.Common.Aliyun
{
    public class Common
    {
        /// <summary>
        /// 从程序配置项读取授权Id
        /// </summary>
        public static string accessKeyId
        {
            get 
            {
                // The setting is looked up again on every get, and nothing is cached.
                string strTemp = ConfigurationManager.AppSettings["ALiAccessKeyId"];
                if (string.IsNullOrEmpty(strTemp))
                    return "YOUR_ACCESS_KEY_ID";
                else
                    return strTemp;
            }
        }
        /// <summary>
        /// 从程序配置项读取授权密钥
        /// </summary>
        public static string accessKeySecret
        {
            get
            {
                string strTemp = ConfigurationManager.AppSettings["ALiAccessKeySecret"];
                if (string.IsNullOrEmpty(strTemp))
                    return "YOUR_ACCESS_KEY_SECRET";
                else
                    return strTemp;
            }
        }
    }
}
