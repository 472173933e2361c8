// Stand-in for Aliyun's cloud side (VOD, OSS, SMS): the folder that stands for the cloud store.
// Folder: appSettings "AliyunStandInFolder", else environment ALIYUN_STANDIN_DIR, else <app folder>/aliyun.
using System;
using System.Configuration;
using System.IO;

namespace Aliyun
{
    internal static class StandInStore
    {
        internal static string Root
        {
            get
            {
                string dir = ConfigurationManager.AppSettings["AliyunStandInFolder"];
                if (string.IsNullOrEmpty(dir)) dir = Environment.GetEnvironmentVariable("ALIYUN_STANDIN_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "aliyun");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }
}
