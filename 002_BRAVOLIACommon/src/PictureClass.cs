/*
 * Carries image-handling settings in a mutable object. Each public property reads and writes its
 * own private field directly, with no checks, conversions or links between properties, so a reader
 * gets exactly what was last set.
 */
namespace BRAVOLIA.Common
{
    public class PictureClass
    {
        /// <summary>
        /// Until set, the int fields read 0, the two flags read false and the three path strings
        /// read null.
        /// </summary>
        private int _bzsize;
        private string _filename;
        private bool _IsThumbnails;
        private bool _IsWatermark;
        private int _max_size;
        private int _min_size;

        private string _SavePath;
        private string _ThumbnailsimageMapth;
        private string _WaterImgPath;

        public int bzsize
        {
            get
            {
                return this._bzsize;
            }
            set
            {
                this._bzsize = value;
            }
        }

        public string filename
        {
            get
            {
                return this._filename;
            }
            set
            {
                this._filename = value;
            }
        }

        public bool IsThumbnails
        {
            get
            {
                return this._IsThumbnails;
            }
            set
            {
                this._IsThumbnails = value;
            }
        }

        public bool IsWatermark
        {
            get
            {
                return this._IsWatermark;
            }
            set
            {
                this._IsWatermark = value;
            }
        }

        /// <summary>
        /// Neither this setter nor min_size's compares the two values, so a pair such as min_size
        /// 500 and max_size 100 is kept as given, as are negative sizes.
        /// </summary>
        public int max_size
        {
            get
            {
                return this._max_size;
            }
            set
            {
                this._max_size = value;
            }
        }

        public int min_size
        {
            get
            {
                return this._min_size;
            }
            set
            {
                this._min_size = value;
            }
        }

        /// <summary>
        /// Path strings are stored verbatim; null, empty or relative values pass through unchanged.
        /// </summary>
        public string SavePath
        {
            get
            {
                return this._SavePath;
            }
            set
            {
                this._SavePath = value;
            }
        }

        public string ThumbnailsimageMapth
        {
            get
            {
                return this._ThumbnailsimageMapth;
            }
            set
            {
                this._ThumbnailsimageMapth = value;
            }
        }

        public string WaterImgPath
        {
            get
            {
                return this._WaterImgPath;
            }
            set
            {
                this._WaterImgPath = value;
            }
        }
    }
}
