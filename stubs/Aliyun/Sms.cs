// Stand-in for AlibabaCloud.SDK.Dysmsapi20170525 and AlibabaCloud.OpenApiClient (the SMS service client):
// SendSms appends each message (phone, sign, template, parameters, out id) as one tab-separated line to
// sms.log in the StandInStore folder and answers the service's codes ("OK", or the code for a bad number).
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace AlibabaCloud.OpenApiClient.Models
{
    public class Config
    {
        public string AccessKeyId { get; set; }
        public string AccessKeySecret { get; set; }
        public string Endpoint { get; set; }
    }
}

namespace AlibabaCloud.SDK.Dysmsapi20170525.Models
{
    public class SendSmsRequest
    {
        public string PhoneNumbers { get; set; }
        public string SignName { get; set; }
        public string TemplateCode { get; set; }
        public string TemplateParam { get; set; }
        public string OutId { get; set; }
    }

    public class SendSmsResponseBody
    {
        public string Code { get; set; }
        public string Message { get; set; }
        public string BizId { get; set; }
        public string RequestId { get; set; }
    }

    public class SendSmsResponse
    {
        public SendSmsResponseBody Body { get; set; }
    }
}

namespace AlibabaCloud.SDK.Dysmsapi20170525
{
    using AlibabaCloud.SDK.Dysmsapi20170525.Models;

    public class Client
    {
        private readonly OpenApiClient.Models.Config config;

        public Client(OpenApiClient.Models.Config config)
        {
            this.config = config;
        }

        public SendSmsResponse SendSms(SendSmsRequest request)
        {
            SendSmsResponseBody body = new SendSmsResponseBody { RequestId = Guid.NewGuid().ToString().ToUpper() };
            if (string.IsNullOrEmpty(request.PhoneNumbers) || !Regex.IsMatch(request.PhoneNumbers, @"^\+?\d{5,20}(,\+?\d{5,20})*$"))
            {
                body.Code = "isv.MOBILE_NUMBER_ILLEGAL";
                body.Message = "invalid mobile number";
            }
            else
            {
                // Only appends a line to a local log; the real client sends the message through
                // the SMS service.
                File.AppendAllText(Path.Combine(global::Aliyun.StandInStore.Root, "sms.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + request.PhoneNumbers + "\t" + request.SignName + "\t" + request.TemplateCode + "\t" + request.TemplateParam + "\t" + request.OutId + Environment.NewLine);
                body.Code = "OK";
                body.Message = "OK";
                body.BizId = DateTime.Now.Ticks.ToString();
            }
            return new SendSmsResponse { Body = body };
        }
    }
}
