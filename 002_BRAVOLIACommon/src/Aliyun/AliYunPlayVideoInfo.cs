/*
 * Holds two mutable strings, VideoId and Address, each property reading and writing its own
 * backing field directly, with no validation, conversion or cross-checks between them.
 */
namespace BRAVOLIA.Common.Aliyun
{
    /// <summary>
    /// 播放视频信息
    /// </summary>
    public class AliYunPlayVideoInfo
    {
        /// <summary>
        /// Both fields start as null until a setter assigns them.
        /// </summary>
        private string _videoId;

        private string _address;

        public string VideoId
        {
            get
            {
                return _videoId;
            }
            set
            {
                _videoId = value;
            }
        }

        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }

    }
}
