namespace PageCommon
{
    /// <summary>
    /// Json返回实体类
    /// </summary>
    public class JsonEntity
    {
        private bool _success;
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool success
        {
            set { _success = value; }
            get { return _success; }
        }

        private int _RecordCount;
        /// <summary>
        /// 记录数
        /// </summary>
        public int RecordCount
        {
            set { _RecordCount = value; }
            get { return _RecordCount; }
        }

        private string _errmsg;
        /// <summary>
        /// 返回说明
        /// </summary>
        public string errmsg
        {
            set { _errmsg = value; }
            get { return _errmsg; }
        }

        private string _errcode;
        /// <summary>
        /// 返回状态;200正常;其他错误
        /// </summary>
        public string errcode
        {
            set { _errcode = value; }
            get { return _errcode; }
        }

        private object _data;
        /// <summary>
        /// 返回对象
        /// </summary>
        public object data
        {
            set { _data = value; }
            get { return _data; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public JsonEntity() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_success">返回状态</param>
        /// <param name="_data">返回对象</param>
        public JsonEntity(bool _success, object _data)
        {
            // errmsg and errcode stay null with this constructor and the next.
            this.success = _success;
            this.data = _data;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_success">返回状态</param>
        /// <param name="_data">返回对象</param>
        /// <param name="_RecordCount">记录数</param>
        public JsonEntity(bool _success,object _data,int _RecordCount)
        {
            this.success = _success;
            this.data = _data;
            // RecordCount is only set here; the other constructors leave it 0.
            this.RecordCount= _RecordCount;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_errmsg">返回说明</param>
        /// <param name="_errcode">状态码</param>
        public JsonEntity(string _errmsg, string _errcode = "0")
        {
            // This constructor always sets success to false. errcode defaults to "0" unless the
            // caller passes another code.
            this.success = false;
            this.errmsg = _errmsg;
            this.errcode = _errcode;
            
        }
          
    }
}
