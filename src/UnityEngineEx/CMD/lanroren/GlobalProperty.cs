/*
 * Defines the numeric command codes and fixed-layout message structs for a client/server protocol
 * covering shop properties, sign-in, tasks and achievements, account binding and password changes,
 * login rewards, mail, hall configuration, lottery exchange and bug reports. A message is picked
 * by a main command (MDM_) together with a sub command (SUB_). From main code 800 upward, each
 * group's sub codes restart at 1, so a sub code alone is ambiguous. The structs carry no
 * behaviour. Their MarshalAs ByValArray attributes inline every array at a fixed length, so each
 * struct marshals to one contiguous byte block. Byte counts in the comments follow the marshaler's
 * default sequential layout, with each field aligned to its own size; retyping, resizing or
 * reordering any field shifts every offset after it.
 */
using System;
using System.Runtime.InteropServices;

namespace UnityEngineEx.CMD.lanroren
{
    /// <summary>
    /// 全局道具
    /// </summary>
    public class GlobalProperty
    {
        #region 签到商城道具奖励协议
        /// <summary>
        /// Main command of the property group. Unlike the int groups further down, these codes are
        /// ushort, and the sub codes that follow are absolute values starting at 610 rather than
        /// restarting at 1.
        /// </summary>
        public const ushort MDM_GF_PROPERTY = 601;

        /// <summary>
        /// Codes 610–629 are not all used: the list jumps from 624 to 630. A handler switching on
        /// these values therefore sees no messages in that gap.
        /// </summary>
        public const ushort SUB_GF_GAME_PROPERTY = 610;//图片应用程序
        public const ushort SUB_GF_GAME_PROPERTY_FINISHI = 611;//完成图片传输
        public const ushort SUB_GF_BUY_PROPERTY = 612;//购买礼物
        public const ushort SUB_GF_MY_PROPERTY = 613;//个人道具
        public const ushort SUB_GF_MY_PROPERTY_FINISHI = 614;//自己道具传完
        public const ushort SUB_GF_SHOPING_PROPERTY = 615;//商品商品内容
        public const ushort SUB_GF_SHOPING_PROPERTY_FINISHI = 616;//商品列表传送完毕
        public const ushort SUB_GF_PROPERTY_USED = 617;//使用道具
        public const ushort SUB_GF_FLOWER = 618;//使用道具
        public const ushort SUB_GF_BUY_PROPERTY_SUCCESS = 619;//购买道具成功
        public const ushort SUB_GF_BUY_PROPERTY_ERROR = 620;//购买道具失败
        public const ushort SUB_GF_REQUEST_SHOPING_PROPERTY = 621;//请求商城道具列表
        public const ushort SUB_GF_REQUEST_GAME_PROPERTY = 622;//请求游戏道具
        public const ushort SUB_GF_REQUEST_USER_PROPERTY = 623;//请求玩家道具
        public const ushort SUB_GF_REQUEST_USED_PROPERTY = 624;//请求使用道具

        /// <summary>
        /// Codes 630–635 continue the same absolute numbering. Any new code added here must avoid
        /// the values already taken below, up to 642.
        /// </summary>
        public const ushort SUB_GF_USED_PROPERTY_SUCCESS = 630;//使用道具成功
        public const ushort SUB_GF_REQUEST_BUGLE = 631;//请求喇叭
        public const ushort SUB_GF_BUGLE_COUNT = 632;//喇叭数量
        public const ushort SUB_GF_USED_BUGLE = 633;//喇叭


        public const ushort SUB_GF_USED_PROPERTY_ERROR = 634;//使用道具失败
        public const ushort SUB_GF_ALL_SVR_MESSAGE = 635;//全服公告

        /// <summary>
        /// Although named as a main command, 636 sits inside the same running sequence as the sub
        /// codes around it. Codes 637–642 directly after it cover in-game prop loading, combining
        /// and the in-game config table.
        /// </summary>
        public const ushort MDM_GF_PROP_PLAYGAME = 636;
        public const ushort SUB_GR_LOAD_MYPROP_INGAME = 637; //从服务器加载道具
        public const ushort SUB_GR_LOAD_MYPROP_INGAME_OK = 638; //从服务器加载道具结束
        public const ushort SUB_GR_LOAD_MYPROP_INGAME_FAIL = 639; //加载失败
        public const ushort SUB_GR_PROP_BUILD = 640; //游戏内道具合成
        public const ushort SUB_GR_PROP_BUILD_RESULT = 641; //游戏内道具合成结果
        public const ushort SUB_GR_PROPCONFIG_INGAME = 642;//游戏内道具配置表

        /// <summary>
        /// The four transaction kinds, numbered 0–3. The comments on the dwType fields of
        /// CMD_GF_Buy_Property and tagBuyProperty name the same four kinds in the same order, and
        /// dwType is uint. Assigning one of these non-negative int constants to it compiles without
        /// a cast.
        /// </summary>
        public const int PROPERTY_TYPE_CHANGE = 0; //兑换
        public const int PROPERTY_TYPE_BUY = 1; //购买
        public const int PROPERTY_TYPE_SEND = 2; //赠送
        public const int PROPERTY_TYPE_SYS_LARGESS = 3; //系统赠送
        #endregion

        #region 游戏菜单任务
        /// <summary>
        /// Sign-in main command. Sub codes 1–5 here are only meaningful under 800. The same small
        /// numbers reappear under every later main command.
        /// </summary>
        public const int MDM_GF_DRAWSCORE = 800;//签到定义主命令 
        public const int SUB_GF_GET_VALIDATE = 1;	//取得验证串
        public const int SUB_GF_SEND_VALIDATE = 2;	//提交验证
        public const int SUB_GF_GET_GOLD = 3;	//领取金币	
        public const int SUB_GF_GET_GOLD_RESULT = 4;	//用户金币领取结果	
        public const int SUB_GF_SEND_VALIDATE_FINISH = 5;	//提交验证

        /// <summary>
        /// 任务相关
        /// </summary>
        public const int MDM_GF_TASK_REQUEST = 1500;
        /// <summary>
        /// Two main commands, 1500 and 1501, come before one shared list of sub codes 1–9. The list
        /// itself does not tie any sub code to one of the two mains.
        /// </summary>
        public const int MDM_GF_TASK_POST = 1501;

        public const int SUB_GF_REQ_USER_TASK = 1;//请求任务
        public const int SUB_GF_REQ_TASK_RESULT = 2;//任务列表
        public const int SUB_GF_REQ_TASK_AWARD = 3;
        public const int SUB_GF_DAILY_TASK_AWARD = 4;//领取每日任务奖励
        public const int SUB_GF_REQ_USER_ACHIEVE = 5;//请求成就
        public const int SUB_GF_ACHIEVE_RESULT = 6;//成就列表
        public const int SUB_GF_ACHIEVE_FINISH = 7;//任务结束
        public const int SUB_GF_REQ_ACHIEVE_AWARD = 8;//请求成就奖励
        public const int SUB_GF_ACHIEVE_AWARD_RESULT = 9;//成就结果
        #endregion

        #region 设备绑定，修改密码，修改头像
        /// <summary>
        /// Device-binding group. Requests take odd sub codes and their replies take the next even
        /// code (1→2, 3→4).
        /// </summary>
        public const int MDM_GF_USER_DEVICE_BINDING = 1600;

        public const int SUB_GF_DEVICE_BINGING_REQ = 1;	//用户设备绑定
        public const int SUB_GF_DEVICE_BINGING_RET = 2;	//设备绑定返回
        public const int SUB_GF_MOBILE_BIND_CODE_REQ = 3;	//验证码发送
        public const int SUB_GF_MOBILE_BIND_CODE_RET = 4;	//验证码发送返回
        #endregion

        #region 修改密码
        /// <summary>
        /// Account-change group. Follows the same odd-request, even-reply pairing: password 1→2,
        /// code 3→4, profile 5→6.
        /// </summary>
        public const int MDM_GF_MODIFY_USER_INFO = 1601;

        public const int SUB_GF_MODIFY_PASSWORD_REQ = 1;	//修改密码
        public const int SUB_GF_MODIFY_PASSWORD_RET = 2;	//修改密码返回
        public const int SUB_GF_PASSWORD_CODE_REQ = 3;	//验证码发送
        public const int SUB_GF_PASSWORD_CODE_RET = 4;	//验证码发送返回
        public const int SUB_GF_MODIFY_USER_INFO_REQ = 5;	//修改个人信息
        public const int SUB_GF_MODIFY_USER_INFO_RET = 6;	//修改个人信息返回
        #endregion

        #region 登录奖励
        /// <summary>
        /// Login-reward group. The list request/reply is 1→2 and the claim request/reply is 3→4.
        /// </summary>
        public const int MDM_GF_SERIAL_LOGIN = 1602;

        public const int SUB_GF_AWARD_LIST_REQ = 1;	//登录奖励列表
        public const int SUB_GF_AWARD_LIST_RET = 2;	//列表返回
        public const int SUB_GF_LOGIN_AWARD_REQ = 3;	//领取奖励
        public const int SUB_GF_LOGIN_AWARD_RET = 4;	//奖励结果

        #endregion

        #region 邮箱相关
        public const int MDM_GF_MAILS = 1603;

        /// <summary>
        /// In this group, the requests 1–4 are answered by 5–8 in the same order: read→5, list→6,
        /// content→7, award→8. This differs from the odd/even pairing used by neighbouring groups.
        /// </summary>
        public const int SUB_GF_MAILS_READ_REQ = 1;	//读邮箱
        public const int SUB_GF_MAILS_LIST_REQ = 2;	//邮件列表
        public const int SUB_GF_MAILS_CONTENT_REQ = 3;	//邮件内容
        public const int SUB_GF_MAILS_AWARD_REQ = 4;	//附件奖励
        public const int SUB_GF_MAILS_READ_RET = 5;	//未读封数
        public const int SUB_GF_MAILS_LIST_RET = 6;	//邮件列表
        public const int SUB_GF_MAILS_CONTENT_RET = 7;	//邮件内容
        public const int SUB_GF_MAILS_AWARD_RET = 8;	//奖励结果

        #endregion

        #region 大厅界面配置
        public const int MDM_GF_GET_CONFIG = 1604;

        /// <summary>
        /// Hall-config group. Sub codes 1–12 alternate request (odd) and reply (even). Code 13 is a
        /// stand-alone end marker sent after the public-message list.
        /// </summary>
        public const int SUB_GF_GET_PARTICIPATION_REQ = 1;	//参与办法列表
        public const int SUB_GF_GET_PARTICIPATION_RET = 2;	//参与方法返回列表
        public const int SUB_GF_GET_PARTICIPATION_TEXT_REQ = 3;	//获取参与界面半悬浮提示,分享界面获得等级对应文字
        public const int SUB_GF_GET_PARTICIPATION_TEXT_RET = 4;	//界面文字提示返回
        public const int SUB_GF_GET_SHARE_STATE_REQ = 5;	//查看游戏分享状态
        public const int SUB_GF_GET_SHARE_STATE_RET = 6;	//游戏分享状态
        public const int SUB_GF_SHARE_SUCCESS_REQ = 7;	//已分享的平台  
        public const int SUB_GF_SHARE_SUCCESS_RET = 8;	//领取分享奖励返回
        public const int SUB_GF_GET_SHARE_REWARD_REQ = 9;	//获取金币分享奖励
        public const int SUB_GF_GET_SHARE_REWARD_RET = 10;//获奖结果返回
        public const int SUB_GF_GET_PUBLIC_MSG_LIST_REQ = 11;//请求公告列表
        public const int SUB_GF_GET_PUBLIC_MSG_LIST_RET = 12;//公告列表返回
        public const int SUB_GF_GET_ALL_PUBLIC_MSG_FINISH = 13;//公告请求结束

        public const int MDM_GF_LOTTERY_EXCHANGE = 1605;

        /// <summary>
        /// Lottery-exchange group with three request/reply pairs: 1→2, 3→4 and 5→6.
        /// </summary>
        public const int SUB_GF_GET_GOODS_LIST_REQ = 1;     //获取商品列表请求
        public const int SUB_GF_GET_GOODS_LIST_RET = 2;     //商品列表返回
        public const int SUB_GF_GET_EXCHANGE_RECORD_REQ = 3;    //获取兑换记录请求
        public const int SUB_GF_GET_EXCHANGE_RECORD_RET = 4;    //兑换记录返回
        public const int SUB_GF_EXCHANGE_GOODS_REQ  = 5;    //兑换商品请求
        public const int SUB_GF_EXCHANGE_GOODS_RET = 6;    //兑换商品返回

        public const int MDM_GF_GAME_DATA_STATISTICS = 1606;

        /// <summary>
        /// Bug-report group with a single request/reply pair, answered by CMD_CommitBugRet.
        /// </summary>
        public const int SUB_GF_COMMIT_BUG_REQ = 1;     //提交游戏bug请求
        public const int SUB_GF_COMMIT_BUG_RET = 2;     //提交游戏bug返回
        #endregion

        #region 签到商店
        /// <summary>
        /// Marshals to 308 bytes. That is the 1-byte cbBugleType, 3 bytes of padding so the uints
        /// align, four uints (16), and the inline 32- and 256-byte arrays. Reading the struct back
        /// yields arrays of exactly SizeConst elements.
        /// </summary>
        [Serializable]
        public struct CMD_GF_BugleProperty
        {
            public byte cbBugleType;                        //喇叭类型 
            public uint dwPropertyID;                       //道具ID
            public uint dwPropCount;                        //道具数量
            public uint dwGameID;                           //游戏ID
            public uint dwKindID;                           //游戏ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szUserName;                       //用户名字
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szContext;                        //喇叭内容
        };

        /// <summary>
        /// 喇叭结果
        /// </summary>
        [Serializable]
        public struct CMD_GF_BuglePropertyCount
        {
            /// <summary>
            /// Three uints, 12 bytes, with no padding.
            /// </summary>
            public uint dwGameID;                           //游戏ID
            public uint dwPropertyID;                       //道具ID
            public uint dwPropCount;                        //道具数量
        }

        [Serializable]
        /// <summary>
        /// 购买道具成功
        /// </summary>
        public struct CMD_GF_BuyPropertySuccess
        {
            /// <summary>
            /// Worked layout: the two uints end at offset 8 and szPropName runs to 58.
            /// llInsureScore is a long, so 6 bytes of padding push it to offset 64. The three
            /// 4-byte fields after it end at 84, and the whole struct rounds up to 88 bytes.
            /// </summary>
            public uint dwGameID;								//用户GAMEID
            public uint dwPropertyID;							//道具ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] szPropName;                           //道具名
            public long llInsureScore;							//使用后金币
            public uint dwZZBean;					            //使用道具得到的钻石
            public int lReturnValue;							//成功或错误
            public uint dwZScore;								//用户钻石
        }

        /// <summary>
        /// 购买道具
        /// </summary>
        [Serializable]
        public struct CMD_GF_Buy_Property
        {
            /// <summary>
            /// Six uints, 24 bytes with no padding. tagBuyProperty starts with the same six fields
            /// in the same order.
            /// </summary>
            public uint dwSourceGameID;						//交易者GAMEID
            public uint dwTargetGameID;						//被交易者GAMEID
            public uint dwType;								//购买类型:改变，购买、赠送、系统赠送
            public uint nPropertyID;							//道具ID
            public uint dwPropCount;							//物品个数
            public uint dwPropTimeCount;						//时效时间
        }

        /// <summary>
        /// 执行请求道具交换部分协议
        /// </summary>
        [Serializable]
        public struct CMD_GF_ExchangeCharm
        {
            /// <summary>
            /// 12 bytes: the leading byte is followed by 3 bytes of padding before the two ints.
            /// </summary>
            public byte cbSendLocation;							//道具发送位置
            public int lLoveliness;								//道具数量
            public int lGoldValue;								//语音包数量
        };

        /// <summary>
        /// 领取金币结果
        /// </summary>
        [Serializable]
        public struct CMD_GF_GetGoldResult
        {
            /// <summary>
            /// 140 bytes: uint (4), three bytes (offsets 4–6), 1 byte of padding, the int at offset
            /// 8, then the 128-byte description.
            /// </summary>
            public uint dwGameID;						//用户ID
            public byte cbResult;								//成功标志
            public byte cbCount;								//今天领取次数
            public byte cbCountByDay;							//领取次数	
            public int lGold;									//金币	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szDescribe;					//描述信息
        }

        /// <summary>
        /// 道具超出范围
        /// </summary>
        [Serializable]
        public struct CMD_GF_GiftNotify
        {
            /// <summary>
            /// 16 bytes. The w-prefixed fields here are 32-bit: wGiftID is signed and wFlowerCount
            /// is unsigned.
            /// </summary>
            public uint dwSendUserID;                        //用户信息  玩家游戏ID
            public uint dwRcvUserID;                        //赠送对象  玩家游戏ID
            public int wGiftID; //道具ID
            public uint wFlowerCount;                        //礼物数量
        }

        /// <summary>
        /// 使用道具成功
        /// </summary>
        [Serializable]
        public struct CMD_GF_Property_Used
        {
            /// <summary>
            /// 44 bytes: three uints and a 32-byte name. tagUsedPropertyInfo has the same fields
            /// plus a dwPropCount placed before dwKindID, so the two layouts differ from offset 8
            /// onward.
            /// </summary>
            public uint dwGameID;								//玩家GameID
            public uint dwPropertyID;							//道具ID
            public uint dwKindID;								//使用道具的玩家所在KindID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szKindName;//使用道具的玩家所在房间的KindName
        }

        /// <summary>
        /// 请求游戏喇叭数量
        /// </summary>
        [Serializable]
        public struct CMD_GF_RequestBugleProperty
        {
            /// <summary>
            /// 8 bytes: cbBugleType is followed by 3 padding bytes so that dwGameID lands on offset
            /// 4.
            /// </summary>
            public byte cbBugleType;                        //喇叭类型 
            public uint dwGameID;                           //游戏ID
        }

        /// <summary>
        /// 请求游戏道具
        /// </summary>
        [Serializable]
        public struct CMD_GF_RequestGameProperty
        {
            /// <summary>
            /// A single uint, 4 bytes.
            /// </summary>
            public uint dwKindID;                           //游戏I	
        }

        /// <summary>
        /// 请求玩家道具
        /// </summary>
        [Serializable]
        public struct CMD_GF_RequestUserProperty
        {
            /// <summary>
            /// 8 bytes: the ushort at offset 4 is followed by 2 bytes of trailing padding, because
            /// the struct rounds up to its 4-byte alignment.
            /// </summary>
            public uint dwGameID;                           //用户游戏ID
            public ushort wKindID;                          //游戏I
        }

        /// <summary>
        /// 游戏喇叭数量
        /// </summary>
        [Serializable]
        public struct CMD_GF_BuglePropertyEx
        {
            /// <summary>
            /// Embeds a whole CMD_GF_BugleProperty inline after the uint, for 4 + 308 = 312 bytes.
            /// Any change to that struct changes this one as well.
            /// </summary>
            public uint dwBugleID;                             //喇叭id
            /// <summary>
            /// 道具信息对象
            /// </summary>
            public CMD_GF_BugleProperty BugleProperty;
        }

        #region 游戏内道具合成
        [Serializable]
        public struct tagBuildPropInGameResult
        {
            /// <summary>
            /// Marshals to 404 bytes. The ushort wKindID at offset 8 is followed by 2 padding
            /// bytes, so dwSuccessPropNum sits at 12. dwMissPropArr always carries all 32 uints
            /// (128 bytes), followed by the 256-byte error text.
            /// </summary>
            public int bResult;  //是否成功
            public uint dwGameID;//用户gamid
            public ushort wKindID;  //游戏id
            public uint dwSuccessPropNum;//合成成功的道具数目
            public uint dwSuccessPropID;//合成道具汇总的大道具ID 你可以根据gameID查看此值
            //合成道具汇总数组 可以根据道具子ID获取你缺 的数量
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public uint[] dwMissPropArr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szErrDescribe;//错误提示          
        }
        #endregion
        #endregion

        #region 签到定义
        [Serializable]
        public struct CMD_GF_DrawScore
        {
            /// <summary>
            /// One uint, 4 bytes.
            /// </summary>
            public uint dwGameID;							//用户 Id
        }

        //签到验证
        [Serializable]
        public struct CMD_GF_SendValidate
        {
            /// <summary>
            /// 16 bytes: dwScore is a long despite its prefix, so 4 bytes of padding follow
            /// dwGameID to align it at offset 8.
            /// </summary>
            public uint dwGameID;							//用户 Id
            public long dwScore;							//积分
        }
        #endregion

        #region 任务系统
        [Serializable]
        public struct CMD_Req_UserDailyTask
        {
            /// <summary>
            /// One uint, 4 bytes.
            /// </summary>
            public uint dwUserID;	//用户id
        }

        [Serializable]
        public struct tagDailyTaskNode
        {
            /// <summary>
            /// Each node marshals to 196 bytes. The three status bytes occupy offsets 4–6 and 1
            /// padding byte follows. Seven uints span offsets 8–36, and the three text arrays (64 +
            /// 64 + 32) complete it.
            /// </summary>
            public uint dwTaskID;//任务id
            public byte cbTaskStatus;	//任务状态
            //        1：未完成	2：已完成	
            public byte cbAwardStatus;	//1:未领取	2：已领取

            public byte cbRoomType;			//场次类型 0--0-8  1--9-17，2--18-25,3---26-33,4---34-38 95-99游戏道具
            public uint dwCurRate;			//当前进度
            public uint dwMaxRate;			//最大进度
            public uint dwAwardGold;		//金币奖励
            public uint dwAwardSilver;		//银子数量
            public uint dwAwardRuby;		//红宝石数量
            public uint dwAwardDiamond;		//钻石数量
            public uint dwAwardLotteries;		//彩券数量
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szAwardProperty;		//附加道具名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szDescribe;		//任务描述
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szTaskName;		//任务名称
        }

        [Serializable]
        public struct CMD_Req_DailyTaskResult
        {
            /// <summary>
            /// The array always marshals five full nodes, 4 + 5 × 196 = 984 bytes, whatever nSize
            /// says. For example, with nSize = 3, slots 3 and 4 are still present but zero or
            /// stale. A loop over taskNode needs to stay within both nSize and the array's length
            /// of 5.
            /// </summary>
            public int nSize;					//任务列表个数
            /// <summary>
            /// DAILY_TASK_SIZE 5
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public tagDailyTaskNode[] taskNode;
        }

        /**========================请求任务奖励============================**/
        [Serializable]
        public struct CMD_Req_TaskAward
        {
            /// <summary>
            /// Two uints, 8 bytes.
            /// </summary>
            public uint dwUserID;					//用户id
            public uint dwTaskID;					//任务id
        }

        //成就列表
        [Serializable]
        public struct tagAchieveNode
        {
            /// <summary>
            /// Each node marshals to 260 bytes. Three status bytes (offsets 4–6) and 1 padding byte
            /// are followed by seven uints ending at 36, then five text arrays totalling 224 bytes.
            /// </summary>
            public uint dwAchieveID;	//成就id
            public byte cbAchieveType;	//成就类型
            public byte cbAchieveStatus;//成就状态
            //        1：未完成	2：已完成
            public byte cbAwardStatus;	//1：未领取	2：已领取
            public uint dwCurRate;	//当前进度
            public uint dwMaxRate;  //目标进度
            public uint dwAwardGold;	//金币奖励
            public uint dwAwardSilver;	//银子数量
            public uint dwAwardRuby;	//红宝石数量
            public uint dwAwardDiamond;	//钻石数量
            public uint dwAwardLotteries;	//彩券数量
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szAwardProperty;	//附加道具名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szDescribe;	//任务描述
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szAchieveName;	//成就名字
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szBeginTime;	//开始时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szEndTime;		//结束时间
        }
        [Serializable]
        public struct CMD_Req_UserAchieve
        {
            /// <summary>
            /// One uint, 4 bytes.
            /// </summary>
            public uint dwUserID;	//用户id
        }

        [Serializable]
        public struct CMD_Req_AchieveResult
        {
            /// <summary>
            /// Always 4 + 30 × 260 = 7804 bytes, the largest list reply in this class. Only nSize
            /// of the 30 slots are counted as list entries.
            /// </summary>
            public int nSize;					//成就列表个数
            /// <summary>
            /// ACHIEVE_LIST_SIZE 30
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public tagAchieveNode[] AchieveNode;
        }

        /**========================请求成就奖励============================**/
        [Serializable]
        public struct CMD_Req_AchieveAward
        {
            /// <summary>
            /// Two uints, 8 bytes, mirroring CMD_Req_TaskAward with an achievement id in place of
            /// the task id.
            /// </summary>
            public uint dwUserID;					//用户id
            public uint dwAchieveID;				//成就id
        }

        [Serializable]
        public struct CMD_Req_Award_Result
        {
            /// <summary>
            /// One reply shape serves both achievement and daily-task awards, with nID holding
            /// either kind of id. It marshals to 156 bytes: seven ints (28) plus two 64-byte texts.
            /// </summary>
            public int nID;						//成就/每日任务 id	
            public int nResult;					//奖励状态
            public int nNewGold;
            public int nNewRuby		;
            public int nNewLotteries;
            public int nAwardDiamond;
            public int nAwardSilver;					//银子数量
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szProperty;					//奖励道具名字
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szDescribe;					//描述
        }
        #endregion

        #region 设备绑定，修改密码，修改头像
        public struct CMD_DeviceBindingResult
        {
            /// <summary>
            /// 136 bytes: an int, a uint, and the 128-byte description.
            /// </summary>
            public int nResult;							//返回结果
            public uint dwUserGold;							//绑定成功之后的金币
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] tszDescribe;						//描述信息
        }
        [Serializable]
        public struct CMD_ModifyPassWord
        {
            /// <summary>
            /// 82 bytes made only of byte arrays, so there is no padding. CMD_UserDeviceBinding
            /// uses the same 32/42/8 widths for its account, password and code fields.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szAccounts;						//绑定的帐号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)]
            public byte[] szPassWord;						//新密码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] szVerifiyCode;					//验证码
        }
        [Serializable]
        public struct CMD_VerityCodeResult
        {
            /// <summary>
            /// int plus 128-byte text, 132 bytes. CMD_ModifyPassWordResult,
            /// CMD_ModifyUserInfoResult, CMD_ShareSuccessRet, CMD_GetShareRewardRet,
            /// CMD_ExchangeGoodsRet and CMD_CommitBugRet share exactly this layout.
            /// </summary>
            public int nResult;							//返回结果
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] tszDescribe;						//描述信息
        }
        [Serializable]
        public struct CMD_ModifyPassWordResult
        {
            /// <summary>
            /// Same 132-byte int-plus-text layout as CMD_VerityCodeResult.
            /// </summary>
            public int nResult;							//返回结果
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] tszDescribe;						//描述信息
        }
        [Serializable]
        public struct CMD_ModifyUserInfo
        {
            /// <summary>
            /// 65 bytes, all single-byte fields, so there is no padding and no rounding.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szAccounts;						//绑定的帐号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szNickName;						//新昵称
            public byte cbUserSex;							//用户性别

        }
        [Serializable]
        public struct CMD_ModifyUserInfoResult
        {
            /// <summary>
            /// Same 132-byte int-plus-text layout as CMD_VerityCodeResult.
            /// </summary>
            public int nResult;							//返回结果
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] tszDescribe;						//描述信息
        }
        public struct CMD_UserDeviceBinding
        {
            /// <summary>
            /// 146 bytes, byte arrays only: 32 + 42 + 64 + 8.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szAccounts;						//绑定的帐号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)]
            public byte[] szPassWord;						//绑定的帐号密码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szUserDevice;						//用户设备ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] szVerifiyCode;					//验证码
        }
        [Serializable]
        public struct CMD_BindVerityCode
        {
            /// <summary>
            /// 97 bytes with no padding. szMessageType is one byte, not an array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szAccounts;						//接收者信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szUserDevice;						//用户设备ID
            public byte szMessageType;						//信息类型
        }
        #endregion

        #region 登录奖励
        [Serializable]
        public struct tagSignInNode
        {
            /// <summary>
            /// Each node marshals to 216 bytes: five uints (20), 128- and 64-byte texts (to 212),
            /// the status byte, then 3 bytes of rounding.
            /// </summary>
            public uint dwID;//ID任务
            public uint dwAwardGoldCoin;//奖励的金币
            public uint dwAwardDiamonds;//奖励的钻石
            public uint dwAwardSilverCoin;//奖励的银币
            public uint dwAwardBlueDrill;//奖励的蓝钻
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szAwardProperty;//奖励的道具名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szDescribe;//描述
            public byte cbAwardStatus;//1:未领取	2：已领取
        }
        [Serializable]
        public struct CMD_LoginAwardList
        {
            /// <summary>
            /// One uint, 4 bytes.
            /// </summary>
            public uint dwUserID;//请求的用户ID
        }
        [Serializable]
        public struct CMD_LoginAwardListResult
        {
            /// <summary>
            /// Always seven nodes, 4 + 7 × 216 = 1516 bytes. nListSize counts the entries in use,
            /// per its comment.
            /// </summary>
            public int nListSize;//列表个数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public tagSignInNode[] ConfigList;
        }
        [Serializable]
        public struct CMD_LoginAward
        {
            /// <summary>
            /// One uint, 4 bytes.
            /// </summary>
            public uint dwUserID;//请求领取奖励的用户ID
        }
        [Serializable]
        public struct CMD_LoginAwardResult
        {
            /// <summary>
            /// 276 bytes: an int, four uints, and two 128-byte texts.
            /// </summary>
            public int nResult;					//1-成功   2-失败
            public uint dwNewGoldCoin;					//成功领取后的玩家的金币数量
            public uint dwNewDiamonds;					//成功领取后的玩家的钻石数量
            public uint dwNewSilverCoin;					//成功领取后的玩家的银币数量
            public uint dwNewBlueDrill;					//成功领取后的玩家的蓝钻的数量
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szNewProperty;				//奖励的道具和是否错误描述
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] tszDescribe;					//描述信息
        }
        #endregion

        #region 邮箱相关
        //到邮箱
        [Serializable]
        public struct CMD_MailsReadReq
        {
            /// <summary>
            /// One uint, 4 bytes.
            /// </summary>
            public uint dwReceiverID;//收件人
        }
        [Serializable]
        public struct CMD_MailsReadRet
        {
            /// <summary>
            /// 72 bytes: two uints and a 64-byte description.
            /// </summary>
            public uint dwResult;//1-成功   2-失败
            public uint dwNotReadCount;//未读邮件数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szDescribe;//描述信息
        }
        //邮件列表
        [Serializable]
        public struct tagMailsNode
        {
            /// <summary>
            /// Each node marshals to 76 bytes. Two uints and two 32-byte texts end at 72, then
            /// cbReadStatus is followed by 3 rounding bytes.
            /// </summary>
            public uint dwMailsID;					//邮件id
            public uint dwSenderID;					//发送者的id
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szTitle;          	//标题
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szCreateTime;	//创建时间
            public byte cbReadStatus;  					//读取状态	1-未读 2-已读
        }
        [Serializable]
        public struct CMD_MailsListReq
        {
            /// <summary>
            /// One uint, 4 bytes.
            /// </summary>
            public uint dwReceiverID;//收件人
        }
        [Serializable]
        public struct CMD_MailsListRet
        {
            /// <summary>
            /// Always 4 + 50 × 76 = 3804 bytes. dwListSize counts the entries in use, per its
            /// comment.
            /// </summary>
            public uint dwListSize;//个数
            /// <summary>
            /// MAX_MAILS_LENGTH 50
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public tagMailsNode[] MailsList;
        }
        //邮件内容
        [Serializable]
        public struct CMD_MailsContentReq
        {
            /// <summary>
            /// Two uints, 8 bytes.
            /// </summary>
            public uint dwReceiverID;//收件人
            public uint dwMailsID;//收件id
        }
        [Serializable]
        public struct CMD_MailsContentRet
        {
            /// <summary>
            /// 476 bytes. szContent ends at offset 264 and cbAttachStatus takes 264, then 3 padding
            /// bytes put the four reward uints at 268–284. The 128- and 64-byte texts follow.
            /// </summary>
            public uint dwResult;		//1-成功   2-失败
            public uint dwMailsID;			//邮件id
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szContent;			//邮件内容
            public byte cbAttachStatus;			//附件领取状态	0-不含附件		1-有附件未领取	2-已领取
            public uint dwAwardGoldCoin;		//奖励的金币
            public uint dwAwardDiamonds;		//奖励的钻石
            public uint dwAwardSilverCoin;		//奖励的银子
            public uint dwAwardBlueDrill;		//奖励蓝钻的数量
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szAwardProperty;		//奖励的道具
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szDescribe;			//错误描述
        }
        [Serializable]
        public struct CMD_MailsAwardReq
        {
            /// <summary>
            /// Two uints, 8 bytes, the same shape as CMD_MailsContentReq.
            /// </summary>
            public uint dwReceiverID;			//收件人
            public uint dwMailsID;				//收件id
        }
        [Serializable]
        public struct CMD_MailsAwardRet
        {
            /// <summary>
            /// 216 bytes: six uints (24) followed by 128- and 64-byte texts.
            /// </summary>
            public uint dwResult;		//1-成功   2-失败
            public uint dwMailID;			//邮件id
            public uint dwNewGoldCoin;		//成功领取后的玩家的金币数量
            public uint dwNewDiamonds;		//成功领取后的玩家的钻石数量
            public uint dwAwardSilverCoin;		//成功领取后的玩家的银币数量
            public uint dwAwardBlueDrill;		//成功领取后的玩家的蓝钻的数量
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szNewProperty;		//奖励的道具和是否错误
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szDescribe;			//描述信息
        }
        #endregion

        #region 大厅配置相关
        [Serializable]
        public struct ParticipationInfo
        {
            /// <summary>
            /// 16 bytes: an int, the four single-byte codes packed into offsets 4–7, then two ints.
            /// </summary>
            public int nId;						//ID;	
            public byte ucPlatform;					//平台 0:分享到qq好友，1:qq空间,2:微信好友 3:朋友圈
            public byte ucScene;						//场景 1：注册 2：参与者鉴定
            public byte ucResult;					//0:获得游戏币， 1:获得钻石
            public byte ucType;					//0:完游戏 1：AppStore购买
            public int nItemId;					//产品id
            public int nGivenValue;				//赠送值
        }

        [Serializable]
        public struct CMD_GetParticipationRet
        {
            /// <summary>
            /// ParticipationInfo aligns to 4, so 3 padding bytes follow ucListSize. The struct
            /// marshals to 4 + 50 × 16 = 804 bytes.
            /// </summary>
            public byte ucListSize;		//列表大小
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public ParticipationInfo[] participationInfoArray;	//奖品信息
        }



        [Serializable]
        public struct CMD_GetParticipationTextReq
        {
            /// <summary>
            /// 16 bytes: 3 padding bytes separate ucListSize from the three-int id array. The array
            /// always sends three ids.
            /// </summary>
            public byte ucListSize;		//列表大小
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public int[] participationIdArray;	//礼品id
        }

        [Serializable]
        public struct ParticipationTextInfo
        {
            /// <summary>
            /// 320 bytes of text only, so its alignment is 1.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szShareText;			//分享显示文字内容
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szRewardedText;			//领取奖励显示文字

        }

        [Serializable]
        public struct CMD_GetParticipationTextRet
        {
            /// <summary>
            /// Because ParticipationTextInfo aligns to 1, the array starts directly after
            /// ucListSize with no padding. That gives 1 + 3 × 320 = 961 bytes, an odd size.
            /// </summary>
            public byte ucListSize;                         //列表大小
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public ParticipationTextInfo[] participationInfoArray;      //奖品信息
        }


        [Serializable]
        public struct CMD_GetShareStateReq
        {
            /// <summary>
            /// One uint, 4 bytes.
            /// </summary>
            public uint dwUserID;	//用户ID
        }

        [Serializable]
        public struct CMD_GetShareStateRet
        {
            /// <summary>
            /// Exactly three bytes, with no count field. All three are always present.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] shareStateArray;
        }

        [Serializable]
        public struct CMD_ShareSuccessReq
        {
            /// <summary>
            /// 8 bytes: uint, the platform byte, and 3 bytes of rounding.
            /// </summary>
            public uint dwUserID;	//用户ID
            public byte ucPlatform;		//平台类型
        }

        [Serializable]
        public struct CMD_ShareSuccessRet
        {
            public int nResult;						    //返回结果
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szErrDesc;						//描述信息
        }

        /// <summary>
        /// 20 bytes: the uint, ucListSize at offset 4, 3 padding bytes, then the three ints from
        /// offset 8. The array always carries three entries, with ucListSize saying how many are
        /// requested.
        /// </summary>
        [Serializable]
        public struct CMD_GetShareRewardReq
        {
            /// <summary>
            /// One uint, 4 bytes, also marshaled at offset 0.
            /// </summary>
            public uint dwUserID;					//用户ID
            public byte ucListSize;					//请求的平台列表大小
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public int[] platformArray;						//请求领取奖励的平台列表
        }

        [Serializable]
        public struct CMD_GetShareRewardRet
        {
            public int nResult;							//返回结果
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szErrDesc;						//描述信息
        }

        [Serializable]
        public struct PublicMsg
        {
            /// <summary>
            /// Marshals to 192 bytes. The 64-byte text ends at 68, so 4 padding bytes align
            /// nStartTime to 72. Fields continue to 190 with ucState, and the struct rounds up to
            /// 8-byte alignment.
            /// </summary>
            public int nID;                              //公告id
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szMsgText;                        //公告内容
            public long nStartTime;                         //公告开始时间
            public long nEndTime;                           //公告结束时间
            public int nPlatform;                        //发布的平台 0-android  1-ios
            public byte ucFrequency;                        //公告显示的频率 (多少分钟)
            public byte ucShowUI;                           //公告显示的界面 0--game 1-hall
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szURL;                            //链接地址
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szPublishTime;                    //公告发布时间
            public byte ucState;                            //是否已领取 0--未领取 1--已领取
        }

        [Serializable]
        public struct CMD_GetPublicMsgListRet
        {
            /// <summary>
            /// PublicMsg aligns to 8, so 7 padding bytes follow ucListSize. The total is 8 + 30 ×
            /// 192 = 5768 bytes.
            /// </summary>
            public byte ucListSize;		//列表大小
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public PublicMsg[] publicMsgArray;	//奖品信息
        }
        #endregion

        #region 大厅-->兑换
        [Serializable]
        public struct GoodsInfo
        {
            /// <summary>
            /// Each entry marshals to 124 bytes. The 32- and 64-byte texts run from offset 5 to
            /// 101, then 3 padding bytes align the four price/stock ints at 104–120, and the two
            /// flag bytes round up to 124.
            /// </summary>
            public int nGoodsID;						//商品id;
            public byte ucType;						//商品类型 0:实物 1:虚拟	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szName;	//商品名称	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szIconAddress;	//礼物图片地址
            public int nLotteryPrice;					//彩券价格
            public int nGoldPrice;						//金币价格
            public int nDiamondPrice;					//水晶价格
            public int nStockNum;						//商品库存	
            public byte ucIsHot;						//商品是否热卖 0:否 1:是	
            public byte ucIsRecommend;					//商品是否推荐 0:否 1:是	
        }

        /// <summary>
        /// 获取商品列表回复
        /// </summary>
        [Serializable]
        public struct CMD_GetGoodsListRet
        {
            /// <summary>
            /// 4 + 50 × 124 = 6204 bytes, after 3 padding bytes behind ucListSize.
            /// </summary>
            public byte ucListSize;		//列表大小
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public GoodsInfo[] goodsInfoArray;	//奖品信息
        }

        [Serializable]
        public struct ExchangeInfo
        {
            /// <summary>
            /// 65 bytes with alignment 1.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szExchangeTime; //兑换时间;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szGoodsName;//兑换的商品名称	
            public byte ucState;//兑换状态
        }

        [Serializable]
        public struct CMD_GetExchangeRecordReq
        {
            public uint dwUserID;	//用户ID		
        }

        [Serializable]
        public struct CMD_GetExchangeRecordRet
        {
            /// <summary>
            /// Since ExchangeInfo has no padding, the array follows ucListSize directly: 1 + 50 ×
            /// 65 = 3251 bytes.
            /// </summary>
            public byte ucListSize;		//列表大小
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public ExchangeInfo[] exchangeInfoArray;	//兑换记录
        }

        [Serializable]
        public struct CMD_ExchangeGoodsReq
        {
            /// <summary>
            /// 140 bytes: uint, ucOpCode at offset 4, 3 padding bytes, nGoodsID at 8, then the
            /// 16/32/16/64-byte text fields.
            /// </summary>
            public uint dwUserID;	//用户ID	
            public byte ucOpCode;//兑换类型
            public int nGoodsID;	//商品id

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] szRechangeNum; //话费充值账号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szName;//收货人
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] szPhoneNum;//手机号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szAddress;//收货地址
        }

        [Serializable]
        public struct CMD_ExchangeGoodsRet
        {
            /// <summary>
            /// Same 132-byte int-plus-text layout as the other result structs.
            /// </summary>
            public int nResult;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szErrDesc;						//描述信息
        }
        #endregion

        #region 大厅-->游戏数据统计-->bug上传
        [Serializable]
        public struct CMD_CommitBugReq
        {
            /// <summary>
            /// 516 bytes. The 512-byte description is the widest single array in this class.
            /// </summary>
            public uint dwUserID;//用户ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] szProblemDesc;//问题描述
        }

        [Serializable]
        public struct CMD_CommitBugRet
        {
            /// <summary>
            /// Same 132-byte layout as the other result structs.
            /// </summary>
            public int nResult;							//返回结果
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szErrDesc;						//描述信息
        }
        #endregion

        #region 头衔
        [Serializable]
        public struct tagGameKindInfo
        {
            /// <summary>
            /// 68 bytes: two ushorts and two 32-byte texts.
            /// </summary>
            public ushort wTypeID;							//类型 I
            public ushort wKindID;							//名字 I
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szKindName;						//类型标识
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szProcessName;					//执行程序
        }
        [Serializable]
        public struct tagGamePropertyInfo
        {
            /// <summary>
            /// 280 bytes: three uints, the ushort at 12 with 2 padding bytes, two more uints to 24,
            /// then the 256-byte text.
            /// </summary>
            public uint dwID;								//ID P道具ID
            public uint dwGameID;							//游戏ID I	
            public uint dwPropID;							//道具ID I
            public ushort wKindID;							//游戏P I	
            public uint dwPropNum;							//请求的道具个数 I
            public uint dwBuildPropID;						//合成道具的ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szDesCribe;				//描述
        }
        [Serializable]
        public struct tagPropertyInfo
        {
            /// <summary>
            /// Marshals to 408 bytes and is the only struct with a double. Offsets: the names end
            /// at 108, lPrice 108, dMemberRate 112, szDescribe 128–384, and cbScoreType 384
            /// followed by 3 padding bytes. lHandsel is at 388, three ushorts 392–398, 2 padding
            /// bytes, and dwGiveValue 400. The total of 404 rounds up to 8-byte alignment.
            /// </summary>
            public uint dwKindID;								//游戏ID
            public uint dwPropertyID;							//道具ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] szPropTypeName;						//道具种类
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] szPropName;							//道具名字
            public int lPrice;								//道具价格
            public double dMemberRate;							//会员兑率
            public int lEffectTimeCount;						//时间个数
            public int lZZBean;								//孜孜豆
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szDescribe;							//道具描述
            public byte cbScoreType;							//兑换类型
            public int lHandsel;								//赠送的宝石
            public ushort wUseType;							//在线道具，可以在线使用
            public ushort wShowType;							//礼物展示类型 
            public ushort wGiveType;							//赠送方式 
            public uint dwGiveValue;							//赠送具体数值
        }
        [Serializable]
        public struct tagGiftInfo
        {
            /// <summary>
            /// 474 bytes of text only, so there is no padding and the alignment is 1.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] szName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szAction;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public byte[] szQuantifier1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szResult;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] szQuantifier2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szCharmResult;
        };
        /// <summary>
        ///  购买道具返回
        /// </summary>
        [Serializable]
        public struct tagBuyProperty
        {
            /// <summary>
            /// The same 24-byte leading layout as CMD_GF_Buy_Property, plus a 128-byte description,
            /// for 152 bytes.
            /// </summary>
            public uint dwSourceGameID;						//交易者GAMEID
            public uint dwTargetGameID;						//被交易者GAMEID
            public uint dwType;								//购买类型:改变，购买、赠送、系统赠送
            public uint nPropertyID;							//道具ID
            public uint dwPropCount;							//物品个数
            public uint dwPropTimeCount;						//时效时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szDescribe;							//描述
        }
        /// <summary>
        /// 购买道具成功
        /// </summary>
        [Serializable]
        public struct tagBuyPropertyInfo
        {
            /// <summary>
            /// 448 bytes. Three uints end at 12 and 4 padding bytes align BuyTime at 16. bNullity
            /// sits at 32–36, then 4 more padding bytes align the embedded 408-byte tagPropertyInfo
            /// at 40. Changes to tagPropertyInfo shift this struct too.
            /// </summary>
            public uint dwGameID;								//用户ID
            public uint dwPropertyID;							//道具ID
            public uint dwPropCount;							//物品个数
            public long BuyTime;								//购买时间
            public long NullityTime;							//失效时间
            public int bNullity;								//物品是否已失效
            public tagPropertyInfo PropertyInfo;					//道具信息
        }
        /// <summary>
        /// 使用道具成功
        /// </summary>
        [Serializable]
        public struct tagUsedPropertyInfo
        {
            /// <summary>
            /// 48 bytes: four uints and a 32-byte name.
            /// </summary>
            public uint dwGameID;								//玩家GameID
            public uint dwPropertyID;							//道具ID
            public uint dwPropCount;							//个数
            public uint dwKindID;								//使用道具的玩家所在KindID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szKindName;				//使用道具的玩家所在房间的KindName
        }
        /// <summary>
        /// 使用道具失败
        /// </summary>
        [Serializable]
        public struct tagUsedPropertyError
        {
            /// <summary>
            /// A lone 128-byte text, the same shape as tagBuyPropertyError.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szErrorDescribe;						//使用失败描述
        }
        /// <summary>
        /// 购买道具失败
        /// </summary>
        [Serializable]
        public struct tagBuyPropertyError
        {
            /// <summary>
            /// A lone 128-byte text, the same shape as tagUsedPropertyError.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szErrorDescribe;						//购买失败描述
        }
        #endregion
    }
}
