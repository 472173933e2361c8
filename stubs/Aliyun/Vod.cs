// Stand-in for aliyun-net-sdk-vod (Aliyun.Acs.vod.Model.V20170321): the VOD requests 002 sends.
// A video is a folder <store>/<bucket>/sv/<VideoId>/ in StandInStore; the upload auth and address are
// base64 JSON, as the real service gives them, and name that folder for the OSS stand-in.
using System;
using System.IO;
using System.Text;
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Profile;
using Newtonsoft.Json;

namespace Aliyun.Acs.vod.Model.V20170321
{
    internal static class VodStore
    {
        internal const string Bucket = "outin-vod";

        internal static string VideoFolder(string videoId)
        {
            return Path.Combine(StandInStore.Root, Bucket, "sv", videoId);
        }

        internal static string Base64Json(object o)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(o)));
        }

        internal static string UploadAuth(IClientProfile profile, string videoId)
        {
            return Base64Json(new { AccessKeyId = "STS." + profile.AccessKeyId, AccessKeySecret = Guid.NewGuid().ToString("N"), SecurityToken = Guid.NewGuid().ToString("N"), Region = profile.RegionId, VideoId = videoId });
        }
    }

    public class CreateUploadVideoResponse : AcsResponse
    {
        public string VideoId { get; set; }
        public string UploadAddress { get; set; }
        public string UploadAuth { get; set; }
    }

    public class CreateUploadVideoRequest : AcsRequest<CreateUploadVideoResponse>
    {
        public string Title { get; set; }
        public string FileName { get; set; }
        public string CoverURL { get; set; }

        internal override CreateUploadVideoResponse Answer(IClientProfile profile)
        {
            if (string.IsNullOrEmpty(Title) || string.IsNullOrEmpty(FileName))
                throw new ServerException("MissingParameter", "Title and FileName are required.");
            string videoId = Guid.NewGuid().ToString("N");
            string folder = VodStore.VideoFolder(videoId);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "video.json"), JsonConvert.SerializeObject(new { Title, FileName, CoverURL }));
            string objectName = "sv/" + videoId + "/" + Path.GetFileName(FileName);
            return new CreateUploadVideoResponse
            {
                VideoId = videoId,
                UploadAuth = VodStore.UploadAuth(profile, videoId),
                UploadAddress = VodStore.Base64Json(new { Endpoint = StandInStore.Root, Bucket = VodStore.Bucket, FileName = objectName })
            };
        }
    }

    public class RefreshUploadVideoResponse : AcsResponse
    {
        public string UploadAuth { get; set; }
    }

    public class RefreshUploadVideoRequest : AcsRequest<RefreshUploadVideoResponse>
    {
        public string VideoId { get; set; }

        internal override RefreshUploadVideoResponse Answer(IClientProfile profile)
        {
            if (string.IsNullOrEmpty(VideoId) || !Directory.Exists(VodStore.VideoFolder(VideoId)))
                throw new ServerException("InvalidVideo.NotFound", "The video does not exist.");
            return new RefreshUploadVideoResponse { UploadAuth = VodStore.UploadAuth(profile, VideoId) };
        }
    }

    public class DeleteVideoResponse : AcsResponse
    {
        public string NonExistVideoIds { get; set; }
    }

    public class DeleteVideoRequest : AcsRequest<DeleteVideoResponse>
    {
        public string VideoIds { get; set; }

        internal override DeleteVideoResponse Answer(IClientProfile profile)
        {
            if (string.IsNullOrEmpty(VideoIds))
                throw new ServerException("MissingVideoIds", "VideoIds is mandatory for this action.");
            StringBuilder missing = new StringBuilder();
            foreach (string id in VideoIds.Split(','))
            {
                string folder = VodStore.VideoFolder(id.Trim());
                if (id.Trim().Length > 0 && Directory.Exists(folder))
                    Directory.Delete(folder, true);
                else
                    missing.Append(missing.Length > 0 ? "," : "").Append(id);
            }
            return new DeleteVideoResponse { NonExistVideoIds = missing.ToString() };
        }
    }
}
