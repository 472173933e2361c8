/*
 * Holds a game parameter set with the same parameter, counter and timestamp fields as the
 * standalone parameter model. It adds owner and category details as text: a string userID,
 * headimg, nickname, GameTypeName and CarTypeName. Each property wraps its own field with no
 * logic, so the text fields are never derived from the Guid fields; they match GameType, CarType
 * and UserID only when the caller sets both sides. The two parameter types share no base class and
 * no conversion, so a field added to one does not appear in the other.
 */
using System;
namespace bravolia.Model
{
	/// <summary>
	/// GameParameterShare:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class GameParameterShare
	{
		/// <summary>
		/// New instances get the same defaults as the standalone model: every int? is 0, OpenStatus
		/// is false and CreateTime is the local time at construction. The five added text fields
		/// start null.
		/// </summary>
		public GameParameterShare()
		{}
		#region Model
		private Guid _id;
		private Guid _userid;
		private string _gamename;
		private string _sharename;
		private string _coverimage;
		private Guid _gametype;
		private Guid _cartype;
		/// <summary>
		/// _userID is a string field distinct from the Guid _userid; C# treats names that differ
		/// only in letter case as separate members, and neither field is converted into the other.
		/// </summary>
		private string _userID;
		private string _headimg;
		private string _nickname;
		private string _gameTypeName;
		/// <summary>
		/// The type and car names sit beside the GameType and CarType Guids but are never computed
		/// from them, so a fresh instance has Guid.Empty categories and null names.
		/// </summary>
		private string _carTypeName;
		/// <summary>
		/// Every nullable int parameter is initialised to 0, so HasValue stays true until a caller
		/// assigns null, and a null check cannot tell an unassigned parameter from one set to 0.
		/// </summary>
		private int? _wheel_angle=0;
		private int? _total_force=0;
		private int? _smooth_level=0;
		private int? _wheel_speed=0;
		private int? _wheel_spring=0;
		private int? _wheel_damper=0;
		private int? _wheel_inertia=0;
		private int? _wheel_friction=0;
		private int? _game_spring=0;
		private int? _game_inertia=0;
		private int? _game_damper=0;
		private int? _game_friction=0;
		private int? _limit_angel=0;
		private int? _suspension=0;
		private int? _interpolation_level=0;
		private int? _limit_hardness=0;
		private int? _sync=0;
		/// <summary>
		/// Raw axis values and the Z and RX limits are separate fields with no ordering rule; for
		/// example, z_min 500 with z_max 100 is kept exactly as given.
		/// </summary>
		private int? _x_raw=0;
		private int? _y_raw=0;
		private int? _z_raw=0;
		private int? _rx_raw=0;
		private int? _z_max=0;
		private int? _z_min=0;
		private int? _rx_max=0;
		private int? _rx_min=0;
		/// <summary>
		/// n_degree through system_state are stored and returned exactly as assigned, each starting
		/// at 0, and no units or ranges are enforced here.
		/// </summary>
		private int? _n_degree=0;
		private int? _p_degree=0;
		private int? _e_degree=0;
		private int? _r_degree=0;
		private int? _seria_date=0;
		private int? _distr_date=0;
		private int? _seria_numa=0;
		private int? _seria_numb=0;
		private int? _seria_dist=0;
		private int? _chanl_numb=0;
		private int? _voltage=0;
		private int? _system_state=0;
		private int? _firmware_version=0;
		private int? _local_id=0;
		/// <summary>
		/// LookCount and DownloadCount are held per instance, and nothing here increments them.
		/// </summary>
		private int? _lookcount=0;
		private int? _downloadcount=0;
		private bool _openstatus=false;
		/// <summary>
		/// CreateTime is nullable yet starts at the local time of construction, so it is null only
		/// when a caller assigns null.
		/// </summary>
		private DateTime? _createtime=DateTime.Now;
		/// <summary>
		/// ID
		/// </summary>
		public Guid ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 用户ID
		/// </summary>
		public Guid UserID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		/// <summary>
		/// 游戏名称
		/// </summary>
		public string GameName
		{
			set{ _gamename=value;}
			get{return _gamename;}
		}
		/// <summary>
		/// 分享名称
		/// </summary>
		public string ShareName
		{
			set{ _sharename=value;}
			get{return _sharename;}
		}
		/// <summary>
		/// 分享封面图
		/// </summary>
		public string CoverImage
		{
			set{ _coverimage=value;}
			get{return _coverimage;}
		}
		/// <summary>
		/// 游戏分类
		/// </summary>
		public Guid GameType
		{
			set{ _gametype=value;}
			get{return _gametype;}
		}
		/// <summary>
		/// 车辆分类（1丝滑方向0.9推杆 2生存法则 3卡丁车 4MOMO赛车12方向 5基础vr02十字键 6 F1方向盘 7 984改10鱼形键 9hub赛车方向盘）
		/// </summary>
		public Guid CarType
		{
			set{ _cartype=value;}
			get{return _cartype;}
		}
		/// <summary>
		/// 方向盘角度
		/// </summary>
		public int? wheel_angle
		{
			// Setters store any value, including null or negatives; setting wheel_angle to -900
			// makes the getter return -900.
			set{ _wheel_angle=value;}
			get{return _wheel_angle;}
		}
		/// <summary>
		/// 总力度
		/// </summary>
		public int? total_force
		{
			set{ _total_force=value;}
			get{return _total_force;}
		}
		/// <summary>
		/// 平滑度
		/// </summary>
		public int? smooth_level
		{
			set{ _smooth_level=value;}
			get{return _smooth_level;}
		}
		/// <summary>
		/// 方向盘速度
		/// </summary>
		public int? wheel_speed
		{
			set{ _wheel_speed=value;}
			get{return _wheel_speed;}
		}
		/// <summary>
		/// 方向盘弹簧
		/// </summary>
		public int? wheel_spring
		{
			set{ _wheel_spring=value;}
			get{return _wheel_spring;}
		}
		/// <summary>
		/// 方向盘阻尼
		/// </summary>
		public int? wheel_damper
		{
			set{ _wheel_damper=value;}
			get{return _wheel_damper;}
		}
		/// <summary>
		/// 方向盘惯性
		/// </summary>
		public int? wheel_inertia
		{
			set{ _wheel_inertia=value;}
			get{return _wheel_inertia;}
		}
		/// <summary>
		/// 方向盘摩擦
		/// </summary>
		public int? wheel_friction
		{
			set{ _wheel_friction=value;}
			get{return _wheel_friction;}
		}
		/// <summary>
		/// 游戏弹簧
		/// </summary>
		public int? game_spring
		{
			set{ _game_spring=value;}
			get{return _game_spring;}
		}
		/// <summary>
		/// 游戏惯性
		/// </summary>
		public int? game_inertia
		{
			set{ _game_inertia=value;}
			get{return _game_inertia;}
		}
		/// <summary>
		/// 游戏阻尼
		/// </summary>
		public int? game_damper
		{
			set{ _game_damper=value;}
			get{return _game_damper;}
		}
		/// <summary>
		/// 游戏摩擦
		/// </summary>
		public int? game_friction
		{
			set{ _game_friction=value;}
			get{return _game_friction;}
		}
		/// <summary>
		/// 限定角度
		/// </summary>
		public int? limit_angel
		{
			set{ _limit_angel=value;}
			get{return _limit_angel;}
		}
		/// <summary>
		/// 悬挂（默认0平衡方向盘  1一直反方向）
		/// </summary>
		public int? suspension
		{
			set{ _suspension=value;}
			get{return _suspension;}
		}
		/// <summary>
		/// 插值水平
		/// </summary>
		public int? interpolation_level
		{
			set{ _interpolation_level=value;}
			get{return _interpolation_level;}
		}
		/// <summary>
		/// 极限硬度
		/// </summary>
		public int? limit_hardness
		{
			set{ _limit_hardness=value;}
			get{return _limit_hardness;}
		}
		/// <summary>
		/// sync matches its neighbours: an int? that starts at 0 and is stored without checks.
		/// </summary>
		public int? sync
		{
			set{ _sync=value;}
			get{return _sync;}
		}
		/// <summary>
		/// 原始数据X
		/// </summary>
		public int? x_raw
		{
			set{ _x_raw=value;}
			get{return _x_raw;}
		}
		/// <summary>
		/// 原始数据Y轴
		/// </summary>
		public int? y_raw
		{
			set{ _y_raw=value;}
			get{return _y_raw;}
		}
		/// <summary>
		/// 原始数据Z轴
		/// </summary>
		public int? z_raw
		{
			set{ _z_raw=value;}
			get{return _z_raw;}
		}
		/// <summary>
		/// 原始数据RX轴
		/// </summary>
		public int? rx_raw
		{
			set{ _rx_raw=value;}
			get{return _rx_raw;}
		}
		/// <summary>
		/// Z轴上限
		/// </summary>
		public int? z_max
		{
			set{ _z_max=value;}
			get{return _z_max;}
		}
		/// <summary>
		/// Z轴下限
		/// </summary>
		public int? z_min
		{
			set{ _z_min=value;}
			get{return _z_min;}
		}
		/// <summary>
		/// RX轴上限
		/// </summary>
		public int? rx_max
		{
			set{ _rx_max=value;}
			get{return _rx_max;}
		}
		/// <summary>
		/// RX轴下限
		/// </summary>
		public int? rx_min
		{
			set{ _rx_min=value;}
			get{return _rx_min;}
		}
		public int? n_degree
		{
			set{ _n_degree=value;}
			get{return _n_degree;}
		}
		public int? p_degree
		{
			set{ _p_degree=value;}
			get{return _p_degree;}
		}
		public int? e_degree
		{
			set{ _e_degree=value;}
			get{return _e_degree;}
		}
		public int? r_degree
		{
			set{ _r_degree=value;}
			get{return _r_degree;}
		}
		public int? seria_date
		{
			set{ _seria_date=value;}
			get{return _seria_date;}
		}
		public int? distr_date
		{
			set{ _distr_date=value;}
			get{return _distr_date;}
		}
		public int? seria_numa
		{
			set{ _seria_numa=value;}
			get{return _seria_numa;}
		}
		public int? seria_numb
		{
			set{ _seria_numb=value;}
			get{return _seria_numb;}
		}
		public int? seria_dist
		{
			set{ _seria_dist=value;}
			get{return _seria_dist;}
		}
		public int? chanl_numb
		{
			set{ _chanl_numb=value;}
			get{return _chanl_numb;}
		}
		public int? voltage
		{
			set{ _voltage=value;}
			get{return _voltage;}
		}
		public int? system_state
		{
			set{ _system_state=value;}
			get{return _system_state;}
		}
		/// <summary>
		/// 固件版本号
		/// </summary>
		public int? firmware_version
		{
			set{ _firmware_version=value;}
			get{return _firmware_version;}
		}
		/// <summary>
		/// 本地ID
		/// </summary>
		public int? local_id
		{
			set{ _local_id=value;}
			get{return _local_id;}
		}
		/// <summary>
		/// 浏览次数
		/// </summary>
		public int? LookCount
		{
			set{ _lookcount=value;}
			get{return _lookcount;}
		}
		/// <summary>
		/// 下载次数
		/// </summary>
		public int? DownloadCount
		{
			set{ _downloadcount=value;}
			get{return _downloadcount;}
		}
		/// <summary>
		/// 开放状态
		/// </summary>
		public bool OpenStatus
		{
			set{ _openstatus=value;}
			get{return _openstatus;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// userID is a separate property from the Guid UserID, so writing one leaves the other
		/// unchanged. A case-insensitive lookup by name matches both.
		/// </summary>
		public string userID
		{
			set{ _userID=value;}
			get{return _userID;}
		}
		/// <summary>
		/// headimg and nickname are plain strings that start null; nothing here fills them from
		/// UserID.
		/// </summary>
		public string headimg
		{
			set{ _headimg=value;}
			get{return _headimg;}
		}
		public string nickname
		{
			set{ _nickname=value;}
			get{return _nickname;}
		}
		/// <summary>
		/// GameTypeName and CarTypeName are written and read independently of GameType and CarType,
		/// so changing a Guid does not refresh the matching name.
		/// </summary>
		public string GameTypeName
		{
			set{ _gameTypeName=value;}
			get{return _gameTypeName;}
		}
		public string CarTypeName
		{
			set{ _carTypeName=value;}
			get{return _carTypeName;}
		}
		#endregion Model

	}
}
