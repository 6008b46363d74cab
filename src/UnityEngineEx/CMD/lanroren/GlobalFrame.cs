using System;
using System.Runtime.InteropServices;

namespace UnityEngineEx.CMD.lanroren
{
    /// <summary>
    /// C# 公共命令文件
    /// </summary>
    public class GlobalFrame
    {
        /// <summary>
        /// 空闲状态
        /// </summary>
        public const int GS_FREE = 0;	//空闲状态

        /// <summary>
        ///游戏状态
        /// </summary>
        public const int GS_PLAYING = 100; //开始状态

        /// <summary>
        /// 命令码
        /// </summary>
        public const UInt16 MDM_GF_GAME = 100;    //游戏命令
        /// <summary>
        /// A sub code has meaning only together with its main code in CMD_Command. SUB_GF_OPTION is
        /// 100 just like MDM_GF_GAME, and GS_PLAYING reuses 100 as a status, not a command.
        /// </summary>
        public const UInt16 MDM_GF_FRAME = 101;    //框架命令

        //框架命令
        public const UInt16 SUB_GF_INFO = 1;					//游戏信息
        public const UInt16 SUB_GF_USER_READY = 2;						//用户同意
        public const UInt16 SUB_GF_LOOKON_CONTROL = 3;		//旁观控制
        public const UInt16 SUB_GF_KICK_TABLE_USER = 4;	    //踢走用户

        //银行服务
        public const UInt16 SUB_GF_USER_BANK = 5;	    //银行服务

        //游戏信息
        public const UInt16 SUB_GF_OPTION = 100;	    //游戏状态
        public const UInt16 SUB_GF_SCENE = 101;	    //场景消息

        //聊天信息
        public const UInt16 SUB_GF_USER_CHAT = 200;	    //用户聊天

        //系统消息
        public const UInt16 SUB_GF_MESSAGE = 300;	    //系统消息

        //死码
        public const UInt16 SUB_GF_HILADDER_BASE = 400;	    //死码基础值

        public const UInt16 SUB_GF_LEVELSCORE_AWARD = 401;	    //级别制领取次数和总次数
        public const UInt16 SUB_GF_EVERYDAY_AWARD = 402;	    //每周领取金额


        //消息定义
        public const int SMT_INFO = 0x0001;					//信息消息
        /// <summary>
        /// Message types are single bits and can be OR-ed, e.g. SMT_EJECT | SMT_GLOBAL = 0x0006.
        /// All of them fit the UInt16 wMessageType, where 0x8000 is the top bit.
        /// </summary>
        public const int SMT_EJECT = 0x0002;					//弹出消息
        public const int SMT_GLOBAL = 0x0004;					//全局消息
        public const int SMT_TIME_CLOSE_GAME = 0x0010;					//定时关闭游戏,会断开所有手机端
        public const int SMT_CLOSE_GAME = 0x0040;					//关闭游戏,会断开所有手机端
        public const int SMT_ALL_SVR_ROOM_MSG = 0x4000;
        public const int SMT_ALL_SVR_GAME_MSG = 0x8000;

        /// <summary>
        /// 银行操作
        /// </summary>
        [Serializable]
        public struct CMD_GF_BankStorageGold
        {
            public UInt32 dwGameID;							        //游戏 I D
            /// <summary>
            /// The 42-byte password ends at offset 46, so wType fits at 46 and dwStorageCount at 48
            /// without padding. The struct is 184 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = GlobalDef.PASS_LEN, ArraySubType = UnmanagedType.U1)]
            public byte[] szPassWord;						        //银行密码
            public UInt16 wType;									//操作类型
            public UInt32 dwStorageCount;						    //现金数目
            public UInt32 dwClientIP;							    //客户端IP
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.U1)]

            public byte[] szDescribe;						//返回描述 大厅用 大厅已经作废
        }

        /// <summary>
        /// 提示消息
        /// </summary>
        [Serializable]
        public struct CMD_GF_FreeAwardResult
        {
            /// <summary>
            /// A bool field marshals by default as a 4-byte Win32 BOOL, so the description starts
            /// at offset 4 and the struct is 132 bytes.
            /// </summary>
            public bool bSuccess;						//是否成功
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.U1)]
            public byte[] szErrorDescribe;        //提示描述
        }

        /// <summary>
        /// 游戏配置
        /// </summary>
        [Serializable]
        public struct CMD_GF_Info
        {
            public byte bAllowLookon;					//允许旁观
        }

        /// <summary>
        /// 踢走用户
        /// </summary>
        [Serializable]
        public struct CMD_GF_KickTableUser
        {
            public UInt32 dwUserID;						//被踢用户ID
        }

        /// <summary>
        /// 旁观控制
        /// </summary>
        [Serializable]
        public struct CMD_GF_LookonControl
        {
            public UInt32 dwUserID;						//用户 I D
            public byte bAllowLookon;					//允许旁观
        }

        /// <summary>
        /// 系统消息
        /// </summary>
        [Serializable]
        public struct CMD_GF_Message
        {
            public UInt16 wMessageType;					//消息类型
            public UInt16 wMessageLength;					//消息长度
            /// <summary>
            /// All 1024 bytes are marshalled whatever wMessageLength says, so the struct is always
            /// 1028 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024, ArraySubType = UnmanagedType.U1)]
            public byte[] szContent;						    //消息内容
        }

        /// <summary>
        ///游戏配置，发送测试
        /// </summary>
        [Serializable]
        public struct CMD_GF_Option
        {
            public byte bGameStatus;					//游戏状态
            public byte bAllowLookon;					//允许旁观
        }

        [Serializable]
        public struct CMD_GF_SysAllotChair
        {
            public UInt32 dwUserID;						//被踢用户ID
            public UInt32 dwWaitCount;                 //排队人数
        }

        /// <summary>
        /// 用户聊天
        /// </summary>
        [Serializable]
        public struct CMD_GF_UserChat
        {
            /// <summary>
            /// Two padding bytes follow wChatLength, so crFontColor sits at offset 4. The 512-byte
            /// buffer equals Deinfe.MAX_CHAT_LEN only by value, and the struct is 528 bytes.
            /// </summary>
            public UInt16 wChatLength;					//信息长度
            public UInt32 crFontColor;					//信息颜色
            public UInt32 dwSendUserID;					//发送用户
            public UInt32 dwTargetUserID;					//目标用户
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.U1)]
            public byte[] szChatMessage;						//聊天消息
        }

        /// <summary>
        /// 游戏奖励信息 -》 房间用 和上面CMD_GF_FreeAwardResult一起使用 大厅用和CMD_GF_Message 一起用 了解即可
        /// </summary>
        [Serializable]
        public struct tagGameAwardInfo
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.U1)]
            public byte[] szDescribe;  //领取的描述信息 领取成功或领取失败提示
        }

        /// <summary>
        /// 比赛奖励信息
        /// </summary>
        [Serializable]
        public struct tagMatchAwardInfo
        {
            //比赛结果
            public UInt32 dwMatchOrder;					//比赛排名
            /// <summary>
            /// dwProperty starts at offset 8 and takes 64 × 8 = 512 bytes, so dwAwardCoin sits at
            /// 520 and the struct ends at 792 bytes.
            /// </summary>
            public UInt32 dwKindCount;						//种类数目
            /// <summary>
            /// dwProperty和dwAwardCoin是获取的奖品，其他服务端用
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.U8)]
            public UInt64[] dwProperty;					//道具描述
            //奖励物品
            public UInt64 dwAwardCoin;					//比赛金币
            public UInt64 dwAwardLotteries;					//比赛乐券
            //比赛信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256, ArraySubType = UnmanagedType.U1)]
            public byte[] szDescribe;						//描述信息
        }
    }
}
