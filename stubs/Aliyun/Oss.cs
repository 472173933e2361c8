// Stand-in for Aliyun.OSS (the OSS SDK client): the endpoint is the StandInStore folder named in the
// upload address, and PutObject copies the local file to <endpoint>/<bucket>/<key>.
using System;
using System.IO;

namespace Aliyun.OSS
{
    public class OssClient
    {
        private readonly string endpoint;

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret, string securityToken)
        {
            if (string.IsNullOrEmpty(accessKeyId) || string.IsNullOrEmpty(accessKeySecret) || string.IsNullOrEmpty(securityToken))
                throw new ArgumentException("The upload credentials are incomplete.");
            this.endpoint = endpoint;
        }

        public void PutObject(string bucketName, string key, string fileToUpload)
        {
            string target = Path.Combine(endpoint, bucketName, key);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(fileToUpload, target, true);
        }
    }
}
