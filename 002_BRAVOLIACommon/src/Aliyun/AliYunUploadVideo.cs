/*
 * Uploads a local video file to Aliyun video-on-demand and deletes videos from it. The account key
 * pair from Common is used to build a VOD client for a fixed region. CreateUploadVideo then
 * returns a VideoId plus Base64-encoded upload credentials and an upload address. These are
 * decoded to JSON and used to build an OSS client with temporary credentials, and the file is put
 * into the bucket and object the address names. UploadVideo returns the VideoId with "/" plus the
 * object name, or logs the failure and returns null.
 */
using System;
using System.IO;
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Profile;
using Aliyun.OSS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Aliyun.Acs.vod.Model.V20170321;
using BRAVOLIA.Common.Utils;

namespace BRAVOLIA.Common.Aliyun
{
    public class AliYunUploadVideo
    {
        /// <summary>
        /// 删除视频
        /// </summary>
        /// <param name="VideoIds">视频Id</param>
        /// <returns></returns>
        public static bool DeleteVideo(string VideoIds)
        {
            // An empty id string counts as success and makes no service call. A non-empty string
            // is passed to the service unchanged.
            if (VideoIds.Length > 0)
            {
                try
                {
                    // Credentials are read through Common on every call, so they come from the
                    // application settings or from its fallback literals.
                    string accessKeyId = Common.accessKeyId;
                    string accessKeySecret = Common.accessKeySecret;
                    // 创建API请求并设置参数
                    DeleteVideoRequest videoDelRequest = new DeleteVideoRequest();
                    // 视频ID。
                    videoDelRequest.VideoIds = VideoIds;
                    // 初始化。
                    DefaultAcsClient client = InitVodClient(accessKeyId, accessKeySecret);
                    // Only ServerException and ClientException are caught below, so any other
                    // exception from the request leaves this method. Success is reported whenever
                    // the request returns without throwing, and the response is used only for its
                    // RequestId.
                    DeleteVideoResponse response = client.GetAcsResponse(videoDelRequest);
                    Console.WriteLine("RequestId = " + response.RequestId);
                    return true;
                }
                catch (ServerException e)
                {
                    Console.WriteLine(e.ToString());
                    SaveErrorLog.SaveLog("ServerException BRAVOLIA.Common.Aliyun.AliYunUploadVideo.DeleteVideo:" + e.Message);
                    return false;
                }
                catch (ClientException e)
                {
                    Console.WriteLine(e.ToString());
                    SaveErrorLog.SaveLog("ClientException BRAVOLIA.Common.Aliyun.AliYunUploadVideo.DeleteVideo:" + e.Message);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 上传视频
        /// </summary>
        /// <param name="virtual_FilePath">本地文件物理或虚拟路径</param>
        /// <param name="IsHardDisk">是否为硬盘文件路径</param>
        /// <returns></returns>
        public static AliYunPlayVideoInfo UploadVideo(string virtual_FilePath,bool IsHardDisk=false)
        {
            try
            {
                string localFile = string.Empty;
                // With IsHardDisk the argument is already a physical path; otherwise
                // FileHelper.GetMapPath turns the virtual path into one.
                if (IsHardDisk)
                {
                    localFile = virtual_FilePath;
                }
                else
                {
                    localFile = FileHelper.GetMapPath(virtual_FilePath);
                }
                if (File.Exists(localFile))
                {
                    string ReturnvedioId = string.Empty;
                    string address = string.Empty;
                    // Title and extension come from the argument as given, not from the mapped
                    // path, so both branches yield the same title. For example, "/upload/clip.mp4"
                    // gives title "clip" and extension ".mp4".
                    string tilte = FileHelper.GetFileNameWithoutExtension(virtual_FilePath);//文件名
                    string fileExtension = FileHelper.GetExtension(virtual_FilePath);//.mp4
                    string tilte2 = tilte;

                    string accessKeyId = Common.accessKeyId;
                    string accessKeySecret = Common.accessKeySecret;
                    string fileName = string.Empty;
                    //需要上传的file
                    fileName = localFile;
                    //初始化VodClient。accessKeyId和accessKeySecret是阿里云开通视频点播服务时直接或间接获得的AK信息。用户直接获得则为主账号AK信息，间接获得则为RAM子账号AK信息
                    try
                    {
                        // This inner try logs any failure from the service calls, the decoding or
                        // the upload, with its stack trace, and returns null. The outer catch
                        // handles failures in path mapping or the file check.
                        DefaultAcsClient client = InitVodClient(accessKeyId, accessKeySecret);
                        // The cover image path is the argument with its extension swapped, e.g.
                        // "/upload/clip.mp4" becomes "/upload/clip.jpg", which CreateUploadVideo
                        // appends to its fixed host prefix.
                        CreateUploadVideoResponse response = CreateUploadVideo(client, tilte2, tilte + fileExtension, Path.ChangeExtension(virtual_FilePath, ".jpg"));
                        string videoId = response.VideoId;//视频Id
                        //uploadAuth字段需要使用Base64进行解码，可以直接得到一个具有签名信息的JSON格式的上传凭证
                        JObject uploadAuth = JObject.Parse(EncodeDecode.Base64Decode(response.UploadAuth));//上传凭证
                        JObject uploadAddress = JObject.Parse(EncodeDecode.Base64Decode(response.UploadAddress));//上传地址
                        //创建一个OSSClient客户端
                        OssClient ossClient = InitOssClient(uploadAuth, uploadAddress);
                        //通过uploadAuth和uploadAddress信息获取具有签名的OssClient客户端，接着您可以使用OssClient工具类进行一系列的操作。
                        //这里演示使用PutObject方法进行单文件上传。
                        address = UploadLocalFile(ossClient, uploadAddress, fileName);
                        if (string.IsNullOrEmpty(address))
                        {
                            return null;
                        }
                        Console.WriteLine("Put local file succeed, VideoId : " + videoId);
                        ReturnvedioId = videoId;
                        // A leading "/" is prepended to the object name. When UploadLocalFile
                        // catches an error it returns "", and null is returned above.
                        return new AliYunPlayVideoInfo() { VideoId = ReturnvedioId, Address = "/" + address };
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Put local file fail, ErrorMessage : " + e.Message);
                        SaveErrorLog.SaveLog("BRAVOLIA.Common.Aliyun.AliYunUploadVideo.UploadVideo:" + e.Message + " StackTrace: " + e.StackTrace);
                        return null;
                    }
                }
                // Reached only when the resolved file does not exist, and the path logged is the
                // mapped one.
                SaveErrorLog.SaveLog("BRAVOLIA.Common.Aliyun.AliYunUploadVideo.UploadVideo: 不存在路径"+ localFile);
                return null;
            }
            catch (Exception ex)
            {
                SaveErrorLog.SaveLog("BRAVOLIA.Common.Aliyun.AliYunUploadVideo.UploadVideo:" + ex.Message + " StackTrace: " + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 创建上传视频请求
        /// </summary>
        /// <param name="vodClient">阿里云客户端</param>
        /// <param name="Title">标签</param>
        /// <param name="FileName">文件名 带后缀</param>
        /// <returns></returns>
        protected static CreateUploadVideoResponse CreateUploadVideo(DefaultAcsClient vodClient, string Title, string FileName,string CoverImage)
        {
            CreateUploadVideoRequest request = new CreateUploadVideoRequest();
            request.AcceptFormat = global::Aliyun.Acs.Core.Http.FormatType.JSON;
            request.FileName = FileName;
            request.Title = Title;
            // CoverImage is concatenated directly after the host prefix, with no separator added.
            request.CoverURL = "http://image.media-cdn.example" + CoverImage;
            // Read and connect timeouts are both 1000 ms, so a slower reply fails with an
            // exception, which UploadVideo logs and turns into null.
            request.SetReadTimeoutInMilliSeconds(1000);
            request.SetConnectTimeoutInMilliSeconds(1000);
            return vodClient.GetAcsResponse(request);
        }

        /// <summary>
        /// 初始化VodClient
        /// </summary>
        /// <param name="accessKeyId">授权Id</param>
        /// <param name="accessKeySecret">授权密钥</param>
        /// <returns></returns>
        protected static DefaultAcsClient InitVodClient(string accessKeyId, string accessKeySecret)
        {
            // The region is fixed, and a new client is built on every call with nothing cached.
            string regionId = "cn-shanghai";  // 点播服务目前支持的区域：cn-shanghai 上海区域
            IClientProfile profile = DefaultProfile.GetProfile(regionId, accessKeyId, accessKeySecret);
            return new DefaultAcsClient(profile);
        }

        /// <summary>
        /// 初始化云Oss客户端
        /// </summary>
        /// <param name="uploadAuth">上传凭证</param>
        /// <param name="uploadAddress">上传地址</param>
        /// <returns></returns>
        protected static OssClient InitOssClient(JObject uploadAuth, JObject uploadAddress)
        {
            // JObject.GetValue returns null for a missing property, so a missing field makes
            // ToString throw; UploadVideo's inner catch turns that into a logged null result.
            string accessKeyId = uploadAuth.GetValue("AccessKeyId").ToString();
            string accessKeySecret = uploadAuth.GetValue("AccessKeySecret").ToString();
            string securityToken = uploadAuth.GetValue("SecurityToken").ToString();
            string endpoint = uploadAddress.GetValue("Endpoint").ToString();
            // The OSS client signs with the temporary key pair and security token from the upload
            // credentials, not with the account keys from Common.
            return new OssClient(endpoint, accessKeyId, accessKeySecret, securityToken);
        }

        /// <summary>
        /// 上传本地文件
        /// </summary>
        /// <param name="ossClient"></param>
        /// <param name="uploadAddress">上传地址</param>
        /// <param name="localFile">文件路径</param>
        protected static string UploadLocalFile(OssClient ossClient, JObject uploadAddress, string localFile)
        {
            try
            {
                // The bucket and object name are those dictated by the upload address the VOD
                // service returned, and the object name is what the caller turns into the play
                // address.
                string bucketName = uploadAddress.GetValue("Bucket").ToString();
                string objectName = uploadAddress.GetValue("FileName").ToString();
                ossClient.PutObject(bucketName, objectName, localFile);
                return objectName;
            }
            catch (Exception ex)
            {
                // Any upload failure is logged here and reported as an empty string.
                SaveErrorLog.SaveLog("BRAVOLIA.Common.Aliyun AliYunUploadVideo UploadLocalFile:error" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 刷新视频上传凭证
        /// </summary>
        /// <param name="vodClient"></param>
        /// <returns></returns>
        protected static RefreshUploadVideoResponse RefreshUploadVideo(DefaultAcsClient vodClient)
        {
            // Builds a credential refresh request with the same JSON format and 1000 ms timeouts
            // as CreateUploadVideo, and returns the service response unchanged.
            RefreshUploadVideoRequest request = new RefreshUploadVideoRequest();
            request.AcceptFormat = global::Aliyun.Acs.Core.Http.FormatType.JSON;
            request.VideoId = "VideoId";
            request.SetReadTimeoutInMilliSeconds(1000);
            request.SetConnectTimeoutInMilliSeconds(1000);
            return vodClient.GetAcsResponse(request);
        }
    }
}
