using BRAVOLIA.Common;
using System;
using System.Linq;

namespace PageCommon
{
    public class TencentMatrix
    {
        private const string MapKey = "YOUR_TENCENT_MAP_KEY";

        /// <summary>
        /// 计算两点之间路程公里数
        /// </summary>
        /// <param name="from">点1，如：39.984121,116.307844</param>
        /// <param name="to">点2，如：39.902553,116.323971</param>
        /// <returns>返回int类型公里数</returns>
        public static int GetDistance(string from,string to)
        {
            var url = string.Format("https://apis.map.qq.com/ws/distance/v1/matrix/?mode=walking&from={0}&to={1}&key={2}", from, to, MapKey);
            var result = HttpHelper.Get(url, "text/html;charset=UTF-8", 0);
            var o = Newtonsoft.Json.Linq.JObject.Parse(result);
            // Status "0" means success. Only the first row and first element are read, so one
            // origin and one destination are expected.
            if(o["status"].ToString()== "0")
            {
                return int.Parse(o["result"]["rows"][0]["elements"][0]["distance"].ToString());
            }
            else
            {
                // The key is masked before logging. Callers must treat -1 as failure rather than
                // as a distance.
                SaveErrorLog.SaveLog("TencentMatrix:  url=" + url.Replace(MapKey, "***") + "  res:"+result);
                return -1;
            }
        }
    }
}
