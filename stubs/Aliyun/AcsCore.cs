// Stand-in for aliyun-net-sdk-core (Aliyun.Acs.Core): the request/response client of the Aliyun
// OpenAPI. Requests are answered locally by the stand-in VOD service (Vod.cs) over StandInStore.
using System;

namespace Aliyun.Acs.Core
{
    public abstract class AcsResponse
    {
        public string RequestId { get; set; }
    }

    public abstract class AcsRequest<T> where T : AcsResponse
    {
        public Http.FormatType AcceptFormat { get; set; }
        private int readTimeout, connectTimeout;

        public void SetReadTimeoutInMilliSeconds(int timeout) { readTimeout = timeout; }
        public void SetConnectTimeoutInMilliSeconds(int timeout) { connectTimeout = timeout; }

        internal abstract T Answer(Profile.IClientProfile profile);
    }

    public class DefaultAcsClient
    {
        private readonly Profile.IClientProfile profile;

        public DefaultAcsClient(Profile.IClientProfile profile)
        {
            this.profile = profile;
        }

        public T GetAcsResponse<T>(AcsRequest<T> request) where T : AcsResponse
        {
            if (string.IsNullOrEmpty(profile.AccessKeyId) || string.IsNullOrEmpty(profile.AccessKeySecret))
                throw new Exceptions.ClientException("SDK.InvalidCredential", "AccessKeyId and AccessKeySecret are required.");
            // Answered locally with no network call, and the stored timeouts are ignored; the real
            // client sends the request to the service.
            T response = request.Answer(profile);
            response.RequestId = Guid.NewGuid().ToString().ToUpper();
            return response;
        }
    }
}

namespace Aliyun.Acs.Core.Exceptions
{
    public class ClientException : Exception
    {
        public string ErrorCode { get; private set; }
        public ClientException(string errorCode, string errorMessage) : base(errorCode + " : " + errorMessage) { ErrorCode = errorCode; }
    }

    public class ServerException : ClientException
    {
        public ServerException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }
}

namespace Aliyun.Acs.Core.Http
{
    public enum FormatType { XML, JSON, RAW }
}

namespace Aliyun.Acs.Core.Profile
{
    public interface IClientProfile
    {
        string RegionId { get; }
        string AccessKeyId { get; }
        string AccessKeySecret { get; }
    }

    public class DefaultProfile : IClientProfile
    {
        public string RegionId { get; private set; }
        public string AccessKeyId { get; private set; }
        public string AccessKeySecret { get; private set; }

        public static DefaultProfile GetProfile(string regionId, string accessKeyId, string secret)
        {
            return new DefaultProfile { RegionId = regionId, AccessKeyId = accessKeyId, AccessKeySecret = secret };
        }
    }
}
