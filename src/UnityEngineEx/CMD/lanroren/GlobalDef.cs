using System;
using System.Runtime.InteropServices;

namespace UnityEngineEx.CMD.lanroren
{
    /// <summary>
    /// C# 全局定义
    /// </summary>
    public class GlobalDef
    {
        public const String MAIN_DLG_CLASSNAME = "GALNEZAGamePlaza";	    //大厅类名
        public const int GAME_GENRE_COUNT = 7;   //游戏种类
        /// <summary>
        /// The genre values are distinct bits (1, 2, 4 … 32), so several genres can share one
        /// integer and be tested with a bitwise AND.
        /// </summary>
        public const int GAME_GENRE_SCORE = 1;	    //点值类型
        public const int GAME_GENRE_GOLD = 2;	    //金币类型
        public const int GAME_GENRE_MATCH = 4;  //比赛类型
        public const int GAME_GENRE_EDUCATE = 8;        //训练类型
        public const int GAME_GENRE_ZZBEAN = 16;
        public const int GAME_GENRE_HILADDER = 32;      //死代类型
        public const int NAME_LEN = 32;	    //名字长度
        public const int PASS_LEN = 42;	    //密码长度
        public const int DEVICE_LEN = 64;	    //设备标识长度
        public const int EMAIL_LEN = 32;	    //邮箱长度
        public const int GROUP_LEN = 32;	    //社团长度
        public const int COMPUTER_ID_LEN = 33;	    //机器序列长度
        public const int UNDER_WRITE_LEN = 32;	    //个性签名长度
        public const int ACTION_INFO_LEN = 512;	    //动作信息长度
        public const int TYPE_LEN = 32;	    //种类长度
        public const int KIND_LEN = 32;	    //类型长度
        public const int STATION_LEN = 32;	    //站点长度
        public const int SERVER_LEN = 32;	    //房间长度
        public const int MODULE_LEN = 32;	    //进程长度
        public const int AREA_NAME_LEN = 32;	    //地区长度
        public const int MATCH_INFO_LEN = 100;

        public const int GENDER_NULL = 0;   //未知性别
        public const int GENDER_BOY = 1;   //男孩性别
        public const int GENDER_GIRL = 2;    //女孩性别

        /// <summary>
        /// 全局用户资料
        /// </summary>
        [Serializable]
        public class tagGlobalUserData
        {
            public UInt16 wFaceID;                  //头像索引
            public UInt16 wUserType;                //用户类型
            public byte cbGender;                   //用户性别
            public byte cbMember;                   //会员等级
            public UInt32 dwUserID;                 //用户 I D
            public UInt32 dwGameID;                 //游戏 I D
            public UInt32 dwAreaType;               //区域类型
            public UInt32 dwGoldCount;              //游戏币数目
            public UInt32 dwZZBean;                 //臻子豆
            public Int64 llInsureScore;             //银行币数目
            public UInt32 dwZScore;                 //发行积分
            public UInt32 dwLotteries;              //乐券
            public Int64 llInsureLotteries;         //银行乐券
            public UInt32 dwExperience;             //用户经验
            /// <summary>
            /// These strings carry no MarshalAs size, and this is a class, so nothing here holds
            /// them to the fixed lengths declared above.
            /// </summary>
            public String szAccounts;               //登录帐号
            public String szRegAccounts;            //注册帐号
            public String szPassWord;               //登录密码
            public String szGroupName;              //社团名字
            public String szUnderWrite;             //个性签名
        }

        /// <summary>
        /// 命令码
        /// </summary>
        [Serializable]
        public struct CMD_Command
        {
            public UInt16 wMainCmdID;               //主命令码
            public UInt16 wSubCmdID;                //子命令码
        }

        /// <summary>
        /// 网络包头
        /// </summary>
        [Serializable]
        public struct CMD_Head
        {
            /// <summary>
            /// The header is CMD_Info (2 + 1 + 1 = 4 bytes) followed by CMD_Command (2 + 2 = 4
            /// bytes), 8 bytes with no padding. Field order is the byte order on the wire.
            /// </summary>
            public CMD_Info CmdInfo;                //基础结构
            public CMD_Command CommandInfo;         //命令信息
        }

        /// <summary>
        /// 数据包结构信息
        /// </summary>
        [Serializable]
        public struct CMD_Info
        {
            /// <summary>
            /// Being UInt16, one packet's data size is capped at 65535 bytes; SOCKET_PACKAGE (8192)
            /// stays within it.
            /// </summary>
            public UInt16 wDataSize;                //数据大小
            public byte cbCheckCode;                //效验字段
            public byte cbMessageVer;               //版本标识
        }

        /// <summary>
        /// Several members share a value: INVALID_TABLE, INVALID_CHAIR and INVALID_MATCH are all
        /// 65535, DISTRIBUTE_MODE_NONE and MDM_KN_COMMAND are 0, and DISTRIBUTE_MODE_RAND and
        /// SUB_KN_DETECT_SOCKET are 1. A switch cannot list two of them as cases, and turning such
        /// a value back into a name yields only one of them.
        /// </summary>
        public enum Deinfe
        {
            MAX_CHAIR = 300,    //最大椅子
            MAX_ANDROID = 1024,    //最大机器人数目
            MAX_CHAIR_NORMAL = 8, //常规椅子数
            /// <summary>
            /// 2000000000 stays under Int32.MaxValue (2147483647), as the enum's int underlying
            /// type requires.
            /// </summary>
            MAX_BRING_SCORE = 2000000000,           //最大带入分数
            MAX_CHAT_LEN = 512,                //大厅聊天长度
            /// <summary>
            /// 65535 is UInt16.MaxValue, so this marker fits the UInt16 wTableID and wChairID
            /// fields.
            /// </summary>
            INVALID_TABLE = 65535,            //无效桌子号
            INVALID_CHAIR = 65535,            //无效椅子号
            INVALID_MATCH = 65535,            //无效比赛
            MAX_COLUMN = 32,				    //数目上限
            PORT_VIDEO_SERVER = 7600,             //视频服务器
            PORT_CENTER_SERVER = 9010,           //中心服务器
            PORT_LOGON_SERVER = 9011,              //登录服务器
            PORT_PROPERTY_SERVER = 9012,            //道具服务器
            //系统参数
            SOCKET_VER = 86,				//网络版本
            SOCKET_PACKAGE = 8192,			//网络包缓冲
            /// <summary>
            /// Evaluates to 8192 + 16 = 8208, which is one full package plus 16 bytes.
            /// </summary>
            SOCKET_BUFFER = (SOCKET_PACKAGE + 16),	//网络缓冲
                                                    //BackJob颁布机制
            DISTRIBUTE_MODE_NONE = 0,				//不颁奖
            DISTRIBUTE_MODE_RAND = 1,				//随机方式
            DISTRIBUTE_MODE_PLAN = 2,				//计划方式

            FISH_ID = 620,                  //捕鱼编号
            HL_TRENCH_ID = 292, //死代
            HL_LAND_ID = 201,       //gan7圈地
            //协议命令
            MDM_KN_COMMAND = 0,				//内核命令
            SUB_KN_DETECT_SOCKET = 1,				//网络检测

        }

        /// <summary>
        /// 游戏类型分组
        /// </summary>
        public enum enGameTypeItem
        {
            /// <summary>
            /// Each value is a single bit, so a set of groups fits in one int. A combined value has
            /// no member name of its own.
            /// </summary>
            GameTypeItem_Recommend = 1,             //推荐游戏
            GameTypeItem_My = 2,                    //我的游戏
            GameTypeItem_Card = 4,                  //牌类游戏
            GameTypeItem_Chess = 8,                 //棋类游戏
            GameTypeItem_MJ = 16,                   //麻将游戏
            GameTypeItem_Casual = 32,               //休闲游戏
            GameTypeItem_Upcoming = 64              //即将推出
        }

        /// <summary>
        /// 用户状态
        /// </summary>
        public enum enUserStatus
        {
            /// <summary>
            /// These are consecutive values, not bits, so a user holds one status at a time. OR-ing
            /// them gives another status, e.g. US_FREE | US_SIT equals US_READY.
            /// </summary>
            US_NULL = 0x00,					//没有状态
            US_FREE = 0x01,					//站立状态
            US_SIT = 0x02,					//坐下状态
            US_READY = 0x03,					//同意状态
            US_LOOKON = 0x04,					//旁观状态
            US_PLAY = 0x05,					//游戏状态
            US_OFFLINE = 0x06,					//断线状态
            US_QUEUING = 0x07				    //等待状态
        }

        /// <summary>
        /// 客户端标识
        /// </summary>
        public struct tagClientSerial
        {
            public UInt32 dwSystemVer;				//系统版本
            /// <summary>
            /// This marshals as three 4-byte integers inline, making the struct 4 + 12 = 16 bytes.
            /// The array is expected to hold exactly three elements.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3, ArraySubType = UnmanagedType.U4)]
            public UInt32[] dwComputerID;				//机器序列
        }

        /// <summary>
        /// 游戏种类
        /// </summary>
        [Serializable]
        public struct tagGameKind
        {
            public UInt16 wSortID;				//排序索引
            public UInt16 wTypeID;				//类型索引
            public UInt16 wKindID;				//名称索引
            /// <summary>
            /// Under default packing, 2 padding bytes follow wKindID so this field sits at offset
            /// 8, and the struct is 80 bytes.
            /// </summary>
            public UInt32 dwMaxVersion;				//最新版本
            public UInt32 dwOnLineCount;				//在线信息

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = KIND_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szKindName;					    //游戏种类
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MODULE_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szProcessName;		//进程名字
        }

        /// <summary>
        /// 游戏进程
        /// </summary>
        [Serializable]
        public struct tagGameProcess
        {
            public UInt16 wSortID;				//排序索引
            public UInt16 wTypeID;				//类型索引
            public UInt16 wKindID;				//名称索引
            /// <summary>
            /// wServerPort takes the 2 bytes that stay padding in tagGameKind, so this struct has
            /// no padding and is 84 bytes.
            /// </summary>
            public UInt16 wServerPort;				//房间端口
            public UInt32 dwServerAddr;				//房间地址
            public UInt32 dwMaxVersion;				//最新版本
            public UInt32 dwOnLineCount;				//在线信息

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = KIND_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szKindName;			//游戏种类
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MODULE_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szProcessName;			//进程名字
        }

        /// <summary>
        /// 游戏房间
        /// </summary>
        [Serializable]
        public struct tagGameServer
        {
            public UInt16 wSortID;                     //排序索引
            public UInt16 wKindID;					//类型索引
            public UInt16 wServerID;				//房间索引
            public UInt16 wStationID;				//站点索引
            public UInt16 wServerType;				//房间类型
            public UInt16 wServerPort;				//房间端口
            public Int32 lCellScore;			    //单位积分
            public UInt32 dwServerAddr;				//房间地址
            public UInt32 dwOnLineCount;		//在线信息
            public UInt32 dwAreaType;				//区域类型，超级每万币，百万每十万活动用到
            public UInt32 dwMinBonus;				//大厅消耗奖金的下限
            public UInt32 dwMaxBonus;				//大厅消耗奖金的上限

            public UInt32 dwServerKindID;			//商城ID
            public UInt32 dwRoomLogoID;				//房间图标ID
            public UInt32 dwMaxRoomPersonCnt;		//房间最大房间人数
            public UInt32 dwHLScoreMin;				//死码房间最小房间死码分数
            public UInt32 dwHLScoreMax;				//死码房间最大房间死码分数

            /// <summary>
            /// Six UInt16 (12 bytes), eleven 4-byte fields (44) and this name give 88 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = SERVER_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szServerName;				//房间名称
        }

        /// <summary>
        /// 游戏站点
        /// </summary>
        [Serializable]
        public struct tagGameStation
        {
            public UInt16 wSortID;						//站点索引
            public UInt16 wKindID;					//类型索引
            public UInt16 wJoinID;				//挂接类型
            public UInt16 wStationID;					//站点索引
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = STATION_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szStationName;				//站点名称
        }

        /// <summary>
        /// 游戏类型
        /// </summary>
        [Serializable]
        public struct tagGameType
        {
            public UInt16 wSortID;						    //排序索引
            public UInt16 wTypeID;						    //种类索引
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TYPE_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szTypeName;				    //种类名字
        }

        /// <summary>
        /// 死码数据
        /// </summary>
        [Serializable]
        public struct tagHLUserScore
        {
            /// <summary>
            /// Nineteen 4-byte fields with no padding: 76 bytes.
            /// </summary>
            public Int32 nHLScore;				//死码分数
            public Int32 nHLScore1;				//死码分数2（ZG第一视角）
            public Int32 nHLScore2;				//死码分数2（越南合集）
            public UInt32 dwHLCount;					//死码次数
            public UInt32 dwHLCount1;					//死码次数2（ZG第一视角）
            public UInt32 dwHLCount2;					//死码次数2（越女合集）
            public UInt32 dwHLWinCnt;					//胜利次数
            public UInt32 dwHLWinCnt1;				//胜利次数2（ZG第一视角）
            public UInt32 dwHLWinCnt2;				//胜利次数2（越女合集）
            public UInt32 dwHLLostCnt;				//失败次数
            public UInt32 dwHLLostCnt1;				//失败次数2（ZG第一视角）
            public UInt32 dwHLLostCnt2;				//失败次数2（越女合集）
            public UInt32 dwHLFleeCnt;				//逃跑次数
            public UInt32 dwHLFleeCnt1;				//逃跑次数2（ZG第一视角）
            public UInt32 dwHLFleeCnt2;				//逃跑次数2（越女合集）
            public UInt32 dwHLDrawCnt;				//和局次数
            public UInt32 dwHLDrawCnt1;				//和局次数2（ZG第一视角）
            public UInt32 dwHLDrawCnt2;				//和局次数2（越女合集）
            public Int32 nRank;             //用户死码排名
        }

        /// <summary>
        /// 比赛信息
        /// </summary>
        [Serializable]
        public struct tagMUserScore
        {
            public UInt32 dwMatchRank;				    //比赛排名
            public UInt32 dwMatchAllCnt;				//比赛全场次数显示次数用
            public UInt32 dwMatchCurrCnt;			    //比赛当前阶段盲注次数用
            public UInt32 dwAllChallengeCount;		    //参加挑战赛的局数
            public UInt32 dwCurChallengeCount;		    //当前阶段盲注次数用
            public Int32 lInitScore;				    //比赛起始分数
            public Int32 lScore;					    //比赛剩余分数
            public Int32 lMostScore;					//比赛拥有的最大分数
            public UInt32 dwApplyMatchTime;				//比赛报名时间
            public byte cbUserStatus;					//用户当前在比赛中状态
            public byte cbUserLevel;					//用户当前在比赛中被打回级别
            /// <summary>
            /// The two byte fields above leave 2 padding bytes, so this field sits at offset 40. It
            /// is declared Int32 and can be negative.
            /// </summary>
            public Int32 dwMatchBaseScore;				//比赛起始分数 临时变量 +上一轮的 = lInitScore 原因？
            public UInt16 wRoundsCount;				//比赛轮数变量 只读
            public UInt16 wBoardsCount;					//比赛局数变量 只读

            public Int32 lBestRank;					//历史最好战绩
            public Int32 lJoinMatchCount;			//报名参与次数
            public Int32 lFinalsMatchCount;			//进入总决赛次数
            public Int32 lWinTotalCount;				//进入前3次数
            public Int32 lEliminateCount;			//官方赛淘汰次数
        }

        /// <summary>
        /// 更新用户信息
        /// </summary>
        [Serializable]
        public struct tagUpdateUserScore
        {
            /// <summary>
            /// Deinfe.MAX_CHAIR names of NAME_LEN bytes each, 9600 bytes. The names lie one after
            /// another: name i starts at byte i * NAME_LEN. lScore likewise has MAX_CHAIR slots.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)Deinfe.MAX_CHAIR * NAME_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szUserName;				//用户名字
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)Deinfe.MAX_CHAIR)]
            public Int64[] lScore;					//用户分数
        }

        /// <summary>
        /// 用户信息结构
        /// </summary>
        [Serializable]
        public struct tagUserData
        {
            public UInt16 wFaceID;						//头像索引
            public UInt16 wUserType;					//用户类型
            public UInt32 dwUserID;					//用户 I D
            /// <summary>
            /// dwGroupID comes before dwGameID here but after it in tagUserInfoHead, so copy
            /// between the two by field name, not by position or raw bytes.
            /// </summary>
            public UInt32 dwGroupID;					//社team
            public UInt32 dwGameID;					//游戏 I D
            public UInt32 dwUserRight;				//用户等级
            public UInt32 dwMasterRight;				//管理权限
            public UInt32 dwAreaType;					//区域类型=游戏内赛事额度
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NAME_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szName;							//用户名字
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = GROUP_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szGroupName;				//社team名字
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = UNDER_WRITE_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szUnderWrite;				//个性签名 =无用
            public UInt32 dwGoldCount;             //personal currency
            public UInt32 dwZScore;                //发行积分
            public UInt32 dwZZBean;
            /// <summary>
            /// With default packing this Int64 starts at offset 136 (124 + 3 × 4), which is already
            /// 8-aligned. Adding or removing one 4-byte field above it makes the marshaller insert
            /// 4 padding bytes and shifts every later field.
            /// </summary>
            public Int64 llInsureScore;            //bank currency
            public UInt32 dwLotteries;             //乐券
            public byte cbGender;                 //用户性别
            public byte cbMemberOrder;				//会员等级
            public byte cbMasterOrder;				//管理等级
            public Int32 lScore;                    //用户分数
            public Int32 lWinCount;                 //胜利盘数
            public Int32 lLostCount;                //失败盘数
            public Int32 lDrawCount;                //和局盘数
            public Int32 lFleeCount;                //逃跑盘数
            public Int32 lExperience;               //用户经验
            public UInt16 wTableID;          //桌子号
            public UInt16 wChairID;         //椅子位置
            public byte cbUserStatus;       //用户状体
            public byte cbCompanion;

        }
        /// <summary>
        /// 游戏用户数据包
        /// </summary>
        [Serializable]
        public struct tagUserInfoHead
        {
            //用户属性
            public UInt16 wFaceID;					//头像索引
            public UInt16 wUserType;				//用户类型
            public UInt32 dwUserID;				//用户 I D
            public UInt32 dwGameID;				//游戏 I D
            public UInt32 dwGroupID;				//社team
            public UInt32 dwUserRight;				//用户等级
            public UInt32 dwMasterRight;			//管理权限
            public UInt32 dwAreaType;				//大厅奖金区域
            
            //用户资料
            public UInt32 dwGoldCount;				//游戏币数目
            public UInt32 dwZZBean;				//臻子豆
            public byte cbGender;				//用户性别
            public byte cbMemberOrder;				//会员等级
            public byte cbMasterOrder;				//管理等级
            public UInt16 wTableID;				//桌子号
            public UInt16 wChairID;				//椅子位置
            public byte cbUserStatus;				//用户状态
            /// <summary>
            /// Under default packing, 3 padding bytes follow cbUserStatus at offset 44. The nested
            /// struct therefore starts at 48, because tagUserScore holds an Int64 and is aligned to
            /// 8.
            /// </summary>
            public tagUserScore UserScoreInfo;				//用户分数
        };

        /// <summary>
        /// 用户分数信息
        /// </summary>
        [Serializable]
        public struct tagUserScore
        {
            public Int32 lScore;					//用户分数
            public Int32 lSpendGold;				//用户消耗
            public UInt32 dwGoldCount;				//游戏币数目
            public UInt32 dwZScore;				//发行积分
            public UInt32 dwZZBean;				//臻子豆
            /// <summary>
            /// Four padding bytes come before this Int64, which puts it at offset 24. The last
            /// field ends at 60 and the struct is rounded up to 64 bytes.
            /// </summary>
            public Int64 llInsureScore;				//银行币数目
            public UInt32 dwLotteries;				//binary乐券
            public Int32 lWinCount;					//胜利盘数
            public Int32 lLostCount;					//失败盘数
            public Int32 lDrawCount;					//和局盘数
            public Int32 lFleeCount;					//逃跑盘数
            public Int32 lExperience;				//用户经验
            public Int32 lUserGoldPool;              //个人彩金池

        }

        /// <summary>
        /// 用户状态
        /// </summary>
        [Serializable]
        public struct tagUserStatus
        {
            //状态信息
            public UInt16 wTableID;     //桌子号
            public UInt16 wChairID;     //椅子位置
            public byte cbUserStatus ; //用户状态
           
        };

    }
}
