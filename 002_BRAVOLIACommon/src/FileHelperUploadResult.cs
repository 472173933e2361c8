/*
 * Holds the outcome of a file upload as plain settable values, each property reading and writing
 * its own backing field with no checks between them.
 */
namespace BRAVOLIA.Common
{
    public class FileHelperUploadResult
    {
        private bool _success;
        private string _err_msg;
        private string _systemFileID;
        private string _fullpath;
        private string _folderPath;
        private string _filename;
        private string _aLiYunVideoId;
        private string _aLiYunPalyAddress;
        /// <summary>
        /// Defaults to false, so a result that is never set reads as a failure.
        /// </summary>
        public bool success { get => _success; set => _success = value; }
        public string ErrMsg
        {
            get => _err_msg;
            set => _err_msg = value;

        }
        public string SystemFileID { get => _systemFileID; set => _systemFileID = value; }
        /// <summary>
        /// Stored apart from FolderPath and FileName; nothing joins or checks them against each
        /// other.
        /// </summary>
        public string FullPath { get => _fullpath; set => _fullpath = value; }
        public string FolderPath { get => _folderPath; set => _folderPath = value; }
        public string FileName { get => _filename; set => _filename = value; }
        /// <summary>
        /// Unset string properties like this one return null, not an empty string.
        /// </summary>
        public string ALiYunVideoId
        {
            get
            {
                return _aLiYunVideoId;
            }
            set
            {
                _aLiYunVideoId = value;
            }
        }
        public string ALiYunPalyAddress
        {
            get
            {
                return _aLiYunPalyAddress;
            }
            set
            {
                _aLiYunPalyAddress = value;
            }
        }
    }
}
