/*
 * Sends one SMS through the Alibaba Cloud Dysmsapi service and turns the service's reply code into
 * a Chinese status text for the caller. Send builds a new client through CreateClient with the
 * credentials in Common.accessKeyId and Common.accessKeySecret, copies its arguments into a
 * SendSmsRequest, and sends it synchronously. It then matches Body.Code against a chain of known
 * codes. Exceptions raised while sending or reading the reply are logged through
 * SaveErrorLog.SaveLog and reported as the generic failure text, but a failure while creating the
 * client happens before the try block and reaches the caller.
 */
using AlibabaCloud.SDK.Dysmsapi20170525;
using AlibabaCloud.SDK.Dysmsapi20170525.Models;
using BRAVOLIA.Common;
using System;

namespace BRAVOLIA.Common.Aliyun
{
    public class SendSms
    {
        /// <summary>
        /// Returns display text, not a flag: only "请求成功" means the service accepted the message, so
        /// callers must compare against that exact string. Each call builds its own client, and the
        /// arguments go to the service unchecked.
        /// </summary>
        public static string Send(string PhoneNumbers, string SignName, string TemplateCode, string TemplateParam, string OutId)
        {
            // This runs outside the try block, so an exception from client construction is neither
            // logged nor turned into the failure text.
            AlibabaCloud.SDK.Dysmsapi20170525.Client aLiYuSms = SendSms.CreateClient(Common.accessKeyId, Common.accessKeySecret);
            SendSmsRequest sendSmsRequest = new SendSmsRequest();
            try
            {
                sendSmsRequest.PhoneNumbers = PhoneNumbers;
                sendSmsRequest.SignName = SignName;
                sendSmsRequest.TemplateCode = TemplateCode;
                sendSmsRequest.TemplateParam = TemplateParam;
                sendSmsRequest.OutId = OutId;
                // The call blocks until the service answers. Network and service exceptions from
                // it land in the catch below.
                SendSmsResponse sendSmsResponse = aLiYuSms.SendSms(sendSmsRequest);
                // Each branch is an exact, case-sensitive comparison on Body.Code. A null Body
                // throws NullReferenceException, which the catch turns into the generic failure
                // text.
                if (sendSmsResponse.Body.Code == "OK")
                {
                    return "请求成功";
                }
                else if (sendSmsResponse.Body.Code == "isp.RAM_PERMISSION_DENY")
                {
                    return "RAM权限DENY";
                }
                else if (sendSmsResponse.Body.Code == "isv.OUT_OF_SERVICE")
                {
                    return "业务停机";
                }
                else if (sendSmsResponse.Body.Code == "isv.PRODUCT_UN_SUBSCRIPT")
                {
                    return "未开通云通信产品的阿里云客户";
                }
                else if (sendSmsResponse.Body.Code == "isv.PRODUCT_UNSUBSCRIBE")
                {
                    return "产品未开通";
                }
                else if (sendSmsResponse.Body.Code == "isv.ACCOUNT_NOT_EXISTS")
                {
                    return "账户不存在";
                }
                else if (sendSmsResponse.Body.Code == "isv.ACCOUNT_ABNORMAL")
                {
                    return "账户异常";
                }
                else if (sendSmsResponse.Body.Code == "isv.SMS_TEMPLATE_ILLEGAL")
                {
                    return "短信模板不合法";
                }
                else if (sendSmsResponse.Body.Code == "isv.SMS_SIGNATURE_ILLEGAL")
                {
                    return "短信签名不合法";
                }
                else if (sendSmsResponse.Body.Code == "isv.INVALID_PARAMETERS")
                {
                    return "参数异常";
                }
                else if (sendSmsResponse.Body.Code == "isp.SYSTEM_ERROR")
                {
                    return "系统错误";
                }
                else if (sendSmsResponse.Body.Code == "isv.MOBILE_NUMBER_ILLEGAL")
                {
                    return "非法手机号";
                }
                else if (sendSmsResponse.Body.Code == "isv.MOBILE_COUNT_OVER_LIMIT")
                {
                    return "手机号码数量超过限制";
                }
                else if (sendSmsResponse.Body.Code == "isv.TEMPLATE_MISSING_PARAMETERS")
                {
                    return "模板缺少变量";
                }
                else if (sendSmsResponse.Body.Code == "isv.BUSINESS_LIMIT_CONTROL")
                {
                    return "业务限流";
                }
                else if (sendSmsResponse.Body.Code == "isv.INVALID_JSON_PARAM")
                {
                    return "JSON参数不合法，只接受字符串值";
                }
                else if (sendSmsResponse.Body.Code == "isv.BLACK_KEY_CONTROL_LIMIT")
                {
                    return "黑名单管控";
                }
                else if (sendSmsResponse.Body.Code == "isv.PARAM_LENGTH_LIMIT")
                {
                    return "参数超出长度限制";
                }
                else if (sendSmsResponse.Body.Code == "isv.PARAM_NOT_SUPPORT_URL")
                {
                    return "不支持URL";
                }
                else if (sendSmsResponse.Body.Code == "isv.AMOUNT_NOT_ENOUGH")
                {
                    return "账户余额不足";
                }
                {
                    // This bare block runs for any code not listed above. It returns the same text
                    // as the exception path, so the caller cannot tell an unmapped code from a
                    // thrown error.
                    return "短信发送失败！";
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace. If SaveLog itself
                // throws an IO exception, that exception escapes this catch.
                SaveErrorLog.SaveLog("SendSms:" + ex.Message);
                return "短信发送失败！";
            }
        }
        /// <summary>
        /// Only sets the two credentials and a fixed endpoint. It performs no check on the keys, so
        /// bad credentials surface only when a request is sent.
        /// </summary>
        public static AlibabaCloud.SDK.Dysmsapi20170525.Client CreateClient(string accessKeyId, string accessKeySecret)
        {
            AlibabaCloud.OpenApiClient.Models.Config config = new AlibabaCloud.OpenApiClient.Models.Config
            {
                // 您的AccessKey ID
                AccessKeyId = accessKeyId,
                // 您的AccessKey Secret
                AccessKeySecret = accessKeySecret,
            };
            // 访问的域名
            config.Endpoint = "dysmsapi.aliyuncs.com";
            return new AlibabaCloud.SDK.Dysmsapi20170525.Client(config);
        }
    }
}
