/*
 * Declares the room-server message vocabulary: main-command numbers (MDM_GR_*), sub-command
 * numbers (SUB_GR_*), flag and option values, and the structs that set the byte layout of each
 * message body. A message is named by its main and sub number together. Sub values such as 1 and
 * 100 recur under several main values, so a sub value means something only once the main value is
 * known. The structs hold no logic. When they are marshaled, their sequential field order and
 * MarshalAs sizes decide every byte offset. tagColumnItem, tagOrderItem, tagTableStatus and
 * CMD_GR_HLUserInfo are embedded inline as fixed-length arrays inside other bodies.
 */
using System;
using System.Runtime.InteropServices;

namespace UnityEngineEx.CMD.lanroren
{
    public class CMD_Game
    {
        /// <summary>
        /// These constants are int, while the MDM_GR_USER group below is ushort. A ushort constant
        /// widens to int on its own, so both kinds can be compared in one int switch. An int
        /// constant can go into a ushort only when its value is in range.
        /// </summary>
        public const int MDM_GR_LOGON = 1;
        public const int SUB_GR_LOGON_ACCOUNTS = 1;
        public const int SUB_GR_LOGON_USERID = 2;
        public const int SUB_GR_LOGON_SUCCESS = 100;
        public const int SUB_GR_LOGON_ERROR = 101;
        public const int SUB_GR_LOGON_FINISH = 102;
        public const ushort MDM_GR_USER = 2;
        public const ushort SUB_GR_USER_SIT_REQ = 1;
        public const ushort SUB_GR_USER_LOOKON_REQ = 2;
        public const ushort SUB_GR_USER_STANDUP_REQ = 3;
        public const ushort SUB_GR_USER_LEFT_GAME_REQ = 4;
        public const ushort SUB_GR_SYS_ALLOT_REQ = 5;
        public const ushort SUB_GR_USER_NO_QUEUE_REQ = 6;
        public const ushort SUB_GR_USER_COME = 100;
        public const ushort SUB_GR_USER_STATUS = 101;
        public const ushort SUB_GR_USER_SCORE = 102;
        public const ushort SUB_GR_SIT_FAILED = 103;
        public const ushort SUB_GR_USER_CHAT = 200;
        public const ushort SUB_GR_USER_WISPER = 201;
        public const ushort SUB_GR_USER_RULE = 202;
        public const ushort SUB_GR_USER_INVITE = 300;
        public const ushort SUB_GR_USER_INVITE_REQ = 301;
        public const ushort SUB_GR_USER_RECEIVE_REQ = 400;
        public const int MDM_GR_INFO = 3;
        public const int SUB_GR_SERVER_INFO = 100;
        public const int SUB_GR_ORDER_INFO = 101;
        public const int SUB_GR_MEMBER_INFO = 102;
        public const int SUB_GR_COLUMN_INFO = 103;
        public const int SUB_GR_CONFIG_FINISH = 104;
        public const int MDM_GR_STATUS = 4;
        public const int SUB_GR_TABLE_INFO = 100;
        public const int SUB_GR_TABLE_STATUS = 101;
        public const int MDM_GR_MANAGER = 5;
        public const int SUB_GR_SEND_WARNING = 1;
        public const int SUB_GR_SEND_MESSAGE = 2;
        public const int SUB_GR_LOOK_USER_IP = 3;
        public const int SUB_GR_KILL_USER = 4;
        public const int SUB_GR_LIMIT_ACCOUNS = 5;
        public const int SUB_GR_SET_USER_RIGHT = 6;
        public const int SUB_GR_OPTION_SERVER = 7;
        public const int SUB_GR_USER_GOLD = 8;
        public const int SUB_GR_USER_WAITING = 9;
        /// <summary>
        /// The OSF_ values are consecutive numbers, not single bits, so they name one option at a
        /// time. OR-ing two of them collides with a third: 1|2 gives 3, which is OSF_ROOM_WISPER.
        /// </summary>
        public const int OSF_ROOM_CHAT = 1;
        public const int OSF_GAME_CHAT = 2;
        public const int OSF_ROOM_WISPER = 3;
        public const int OSF_ENTER_GAME = 4;
        public const int OSF_ENTER_ROOM = 5;
        public const int OSF_SHALL_CLOSE = 6;
        public const int MDM_GR_SYSTEM = 10;
        public const int SUB_GR_MESSAGE = 100;
        /// <summary>
        /// Each SMT_ value is a distinct single bit, so several can be OR-ed into one mask and
        /// tested with &amp;. For example, SMT_INFO|SMT_GLOBAL is 5, and 5 &amp; SMT_EJECT is 0.
        /// Bits 8 to 12 (256 to 4096) are not assigned here. The top value, 32768, is bit 15, the
        /// highest bit a ushort can hold.
        /// </summary>
        public const int SMT_INFO = 1;
        public const int SMT_EJECT = 2;
        public const int SMT_GLOBAL = 4;
        public const int SMT_PAY_EJECT = 8;
        public const int SMT_TIME_CLOSE_ROOM = 16;
        public const int SMT_SELECT_ROOM = 32;
        public const int SMT_CLOSE_ROOM = 64;
        public const int SMT_INTERMIT_LINE = 128;
        public const int SMT_DAILY_TASK_FINISH = 8192;
        public const int SMT_ALL_SVR_ROOM_MSG = 16384;
        public const int SMT_ALL_SVR_GAME_MSG = 32768;
        public const int MDM_GR_SERVER_INFO = 11;
        public const int SUB_GR_ONLINE_COUNT_INFO = 100;
        /// <summary>
        /// In the ladder group, the REQ-named values run from 100 to 107, and most of the other
        /// values run from 200 to 208.
        /// </summary>
        public const int MDM_GR_HILADDER = 13;
        public const int SUB_GR_BASE_REQ = 100;
        public const int SUB_GR_HL_INFO_REQ = 101;
        public const int SUB_GR_HL_USER_INFO_REQ = 102;
        public const int SUB_GR_HL_USER_LIST_REQ = 103;
        public const int SUB_GR_HL_QUICK_JOIN_REQ = 104;
        public const int SUB_GR_HL_LEVELSCORE_AWARD_REQ = 105;
        public const int SUB_GR_HL_EVERYDAY_AWARD_REQ = 106;
        public const int SUB_GR_HL_APPLY_REQ = 107;
        public const int SUB_GR_BASE_REV = 200;
        public const int SUB_GR_HL_AWARD_INFO = 201;
        public const int SUB_GR_HL_EVERYDAY_INFO = 202;
        public const int SUB_GR_HL_LEVELSCORE_INFO = 203;
        public const int SUB_GR_HL_USER_INFO = 204;
        public const int SUB_GR_HL_USER_LIST = 205;
        public const int SUB_GR_HL_USER_LIST_FILISH = 206;
        public const int SUB_GR_HL_USER_SCORE = 207;
        public const int SUB_GR_HL_APPLY_CONDITION = 208;
        public const int SUB_GR_HL_APPLY_ANS = 109;

        /// <summary>
        /// With default sequential marshaling, each tagColumnItem is 2+2+16 = 20 bytes, so this
        /// body is 2 + 32×20 = 642 bytes. All 32 slots are present in the layout whatever
        /// wColumnCount holds.
        /// </summary>
        [Serializable]
        public struct CMD_GR_ColumnInfo
        {
            public ushort wColumnCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public CMD_Game.tagColumnItem[] ColumnItem;
        }

        /// <summary>
        /// Three uints followed by a 32-byte buffer make 44 bytes with no padding. The name is raw
        /// bytes, so the reader chooses how to decode it.
        /// </summary>
        [Serializable]
        public struct CMD_GR_HLApplyCondition
        {
            public uint dwApplyPropertyID;
            public uint dwApplyCoin;
            public uint dwApplyLottery;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szApplyPropName;
        }

        /// <summary>
        /// Five 4-byte fields followed by three 256-byte buffers make 20 + 768 = 788 bytes. The
        /// text fields are byte arrays, not marshaled strings, so any decoding is left to the code
        /// that reads them.
        /// </summary>
        [Serializable]
        public struct CMD_GR_HLAwardInfo
        {
            public int nID;
            public uint dwStartID;
            public uint dwEndID;
            public uint dwCoin;
            public uint dwLottery;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szDescribe;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szAwardProperties;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szAwardExInfo;
        }

        /// <summary>
        /// This has the same shape as CMD_GR_HLLevelScoreInfo, plus dwPlayedCount between the award
        /// amounts and the buffers. That makes it 5×4 + 512 = 532 bytes against 528.
        /// </summary>
        [Serializable]
        public struct CMD_GR_HLEveryDayInfo
        {
            public int nID;
            public int nScoreSeg;
            public uint dwAwardCoin;
            public uint dwAwardLottery;
            public uint dwPlayedCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szAwardProperties;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szAwardExInfo;
        }

        [Serializable]
        public struct CMD_GR_HLLevelScoreInfo
        {
            public int nID;
            public int nScoreSeg;
            public uint dwAwardCoin;
            public uint dwAwardLottery;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szAwardProperties;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szAwardExInfo;
        }

        /// <summary>
        /// ScoreInfo embeds GlobalDef.tagHLUserScore by value, so this struct's marshaled size and
        /// the offsets of the int fields after it depend on that struct's layout.
        /// </summary>
        [Serializable]
        public struct CMD_GR_HLUserInfo
        {
            public uint dwUserID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] szNick;
            public GlobalDef.tagHLUserScore ScoreInfo;
            public int nCurLevelScoreID;
            public int nGotLSAwardID;
            public int nMaxLSAwardID;
            public int nPlayedCntOfDay;
            public int nGotEDAwardID;
        }

        /// <summary>
        /// When marshaled, hlUser always has exactly 5 inline slots, so only indices 0 to 4 exist
        /// whatever dwUserCnt says.
        /// </summary>
        [Serializable]
        public struct CMD_GR_HLUserListInfo
        {
            public uint dwUserCnt;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public CMD_Game.CMD_GR_HLUserInfo[] hlUser;
        }

        [Serializable]
        public struct CMD_GR_HLUserScore
        {
            public uint dwUserID;
            public GlobalDef.tagHLUserScore ScoreInfo;
        }

        /// <summary>
        /// By default a bool marshals as a 4-byte Win32 BOOL, so this body is 4 + 128 = 132 bytes,
        /// not 129.
        /// </summary>
        [Serializable]
        public struct CMD_GR_HiLadderApplyAns
        {
            public bool bApplySuccess;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szDescribe;
        }

        [Serializable]
        public struct CMD_GR_HiLadderApplyReq
        {
            public uint dwUserID;
        }

        [Serializable]
        public struct CMD_GR_KillUser
        {
            public uint dwTargetUserID;
        }

        [Serializable]
        public struct CMD_GR_LimitAccounts
        {
            public uint dwTargetUserID;
        }

        // ============================================================================================
        // Name  : CMD_GR_LogonByAccounts
        // Note  : 游戏帐号登录服务
        // ============================================================================================
        public struct CMD_GR_LogonByAccounts
        {
            /// <summary>
            /// ByValTStr with the default Ansi charset stores each string as a fixed inline buffer
            /// ending in a terminator. szAccounts therefore keeps at most 31 single-byte characters
            /// and szPassWord at most 41. The layout is 4+4+32+42 = 82 bytes, padded to 84 for uint
            /// alignment.
            /// </summary>
            public uint dwPlazaVersion;
            public uint dwProcessVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szAccounts;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 42)]
            public string szPassWord;
        }

        // ============================================================================================
        // Name  : CMD_GR_LogonByUserID
        // Note  : 游戏用户ID登录游戏服务
        // ============================================================================================
        public struct CMD_GR_LogonByUserID
        {
            /// <summary>
            /// Layout: 4+4+4+42 = 54 bytes, padded to 56.
            /// </summary>
            public uint dwPlazaVersion;
            public uint dwProcessVersion;
            public uint dwUserID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 42)]
            public string szPassWord;
        }

        /// <summary>
        /// lErrorCode is followed by a 128-byte raw description, 132 bytes in all. Unlike the logon
        /// request bodies, the text here is a byte array, so decoding it is left to the reader.
        /// </summary>
        public struct CMD_GR_LogonError
        {
            public int lErrorCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szErrorDescribe;
        }

        public struct CMD_GR_LogonSuccess
        {
            public uint dwUserID;
        }

        // ============================================================================================
        // Name  : CMD_GR_LookUserIP
        // Note  : 查看IP
        // ============================================================================================
        [Serializable]
        public struct CMD_GR_LookUserIP
        {
            public uint dwTargetUserID;
        }

        /// <summary>
        /// The message length is carried apart from the buffer, and the full 1024 bytes of
        /// szContent are always present in the layout. The body is 2+2+1024 = 1028 bytes.
        /// </summary>
        [Serializable]
        public struct CMD_GR_Message
        {
            public ushort wMessageType;
            public ushort wMessageLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public byte[] szContent;
        }

        [Serializable]
        public struct CMD_GR_OptionServer
        {
            public byte cbOptionFlags;
            public byte cbOptionValue;
        }

        // ============================================================================================
        // Name  : CMD_GR_OrderInfo
        // Note  : 下注信息
        // ============================================================================================
        [Serializable]
        public struct CMD_GR_OrderInfo
        {
            /// <summary>
            /// The 2-byte count is followed by 2 padding bytes, because the int inside the first
            /// tagOrderItem aligns to 4. Then come 128 items of 4 + 16×2 = 36 bytes, for 4 + 4608 =
            /// 4612 bytes in all.
            /// </summary>
            public ushort wOrderCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public CMD_Game.tagOrderItem[] OrderItem;
        }

        // ============================================================================================
        // Name  : CMD_GR_ScoreInfo
        // Note  : 游戏记录
        // ============================================================================================
        [Serializable]
        public struct CMD_GR_ScoreInfo
        {
            /// <summary>
            /// Layout: 2 + 16×2 = 34 bytes.
            /// </summary>
            public ushort wDescribeCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ushort[] wDataDescribe;
        }

        /// <summary>
        /// Two bytes and a ushort pack without gaps, so the body is 1+1+2+512 = 516 bytes.
        /// </summary>
        [Serializable]
        public struct CMD_GR_SendMessage
        {
            public byte cbGame;
            public byte cbRoom;
            public ushort wChatLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] szSystemMessage;
        }

        /// <summary>
        /// wChatLength is followed by 2 padding bytes, because dwTargetUserID aligns to 4. The
        /// layout is 2+2+4+512 = 520 bytes, so reordering the fields would shift every later
        /// offset.
        /// </summary>
        [Serializable]
        public struct CMD_GR_SendWarning
        {
            public ushort wChatLength;
            public uint dwTargetUserID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] szWarningMessage;
        }

        /// <summary>
        /// Offsets: the three ushorts end at 6, and 2 padding bytes put dwAreaType at 8 and
        /// dwVideoAddr at 12. wGameGenre sits at 16, the five byte fields take 18 to 22, and 1
        /// padding byte puts dwGrantInterval at 24. lGrantScore sits at 28 and the 100-byte buffer
        /// runs from 32 to 132.
        /// </summary>
        [Serializable]
        public struct CMD_GR_ServerInfo
        {
            public ushort wKindID;
            public ushort wTableCount;
            public ushort wChairCount;
            public uint dwAreaType;//区域类型
            public uint dwVideoAddr;//视频服务器地址Ip
            public ushort wGameGenre;
            public byte cbMatchMode;
            public byte cbHideUserInfo;
            public byte cbSysAllotChair;
            public byte cbDistributeMode;
            public byte cbGrant;
            public uint dwGrantInterval;
            public int lGrantScore;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] szMatchDateDescribe;
        }

        // ============================================================================================
        // Name  : CMD_GR_SetUserRight
        // Note  : 设置用户权限
        // ============================================================================================
        [Serializable]
        public struct CMD_GR_SetUserRight
        {
            /// <summary>
            /// Two uints and seven bytes make 15 bytes, padded to 16.
            /// </summary>
            public uint dwTargetUserID;
            public uint dwSendUserID;
            public byte cbGameRight;
            public byte cbAccountsRight;
            public byte cbLimitRoomChat;
            public byte cbLimitGameChat;
            public byte cbLimitPlayGame;
            public byte cbLimitSendWisper;
            public byte cbLimitLookonGame;
        }

        /// <summary>
        /// The bool takes 4 bytes by default, so the body is 4+50+50+256 = 360 bytes.
        /// </summary>
        [Serializable]
        public struct CMD_GR_SitFailed
        {
            public bool bHyperLink;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] szAPPName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] szKeyName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] szFailedDescribe;
        }

        [Serializable]
        public struct CMD_GR_SysAllotReq
        {
            public uint dwUserID;
        }

        /// <summary>
        /// Each tagTableStatus is 1+1+13 = 15 bytes with no padding, so this body is 2 + 512×15 =
        /// 7682 bytes.
        /// </summary>
        [Serializable]
        public struct CMD_GR_TableInfo
        {
            public ushort wTableCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public CMD_Game.tagTableStatus[] TableStatus;
        }

        /// <summary>
        /// The field order differs from tagTableStatus: bPlayStatus comes before bTableLock here
        /// and after it there, so the two are not interchangeable byte for byte. With the leading
        /// ushort this struct is 17 bytes, padded to 18.
        /// </summary>
        [Serializable]
        public struct CMD_GR_TableStatus
        {
            public ushort wTableID;
            public byte bPlayStatus;
            public byte bTableLock;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] szPassword;
        }

        /// <summary>
        /// This has the same field layout as CMD_GR_Wisper: 2 bytes, then 2 padding bytes, then
        /// three uints, then 512 bytes, for 528 in all.
        /// </summary>
        [Serializable]
        public struct CMD_GR_UserChat
        {
            public ushort wChatLength;
            public uint crFontColor;
            public uint dwSendUserID;
            public uint dwTargetUserID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] szChatMessage;
        }

        /// <summary>
        /// The ushort is followed by 2 padding bytes before the uint, so this struct and
        /// CMD_GR_UserInviteReq are both 8 bytes.
        /// </summary>
        [Serializable]
        public struct CMD_GR_UserInvite
        {
            public ushort wTableID;
            public uint dwUserID;
        }

        [Serializable]
        public struct CMD_GR_UserInviteReq
        {
            public ushort wTableID;
            public uint dwUserID;
        }

        [Serializable]
        public struct CMD_GR_UserReceiverReq
        {
            public uint dwUserID;
        }

        /// <summary>
        /// The five bools marshal as 4 bytes each (20). The two ushorts bring it to 24, the two
        /// ints to 32, and szPassword to 74, padded to 76.
        /// </summary>
        [Serializable]
        public struct CMD_GR_UserRule
        {
            public bool bPassword;
            public bool bLimitWin;
            public bool bLimitFlee;
            public bool bLimitScore;
            public bool bCheckSameIP;
            public ushort wWinRate;
            public ushort wFleeRate;
            public int lMaxScore;
            public int lLessScore;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)]
            public byte[] szPassword;
        }

        /// <summary>
        /// UserScore embeds GlobalDef.tagUserScore by value after a uint and a ushort, so its
        /// offset depends on that struct's alignment.
        /// </summary>
        [Serializable]
        public struct CMD_GR_UserScore
        {
            public uint dwUserID;
            public ushort wFaceID;
            public GlobalDef.tagUserScore UserScore;
        }

        /// <summary>
        /// The password length travels apart from the fixed 42-byte buffer. The layout is 2+2+1+42
        /// = 47 bytes, padded to 48.
        /// </summary>
        [Serializable]
        public struct CMD_GR_UserSitReq
        {
            public ushort wTableID;
            public ushort wChairID;
            public byte cbPassLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)]
            public byte[] szTablePass;
        }

        /// <summary>
        /// Layout: 4+2+2+1 = 9 bytes, padded to 12.
        /// </summary>
        [Serializable]
        public struct CMD_GR_UserStatus
        {
            public uint dwUserID;
            public ushort wTableID;
            public ushort wChairID;
            public byte cbUserStatus;
        }

        [Serializable]
        public struct CMD_GR_Wisper
        {
            public ushort wChatLength;
            public uint crFontColor;
            public uint dwSendUserID;
            public uint dwTargetUserID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] szChatMessage;
        }

        /// <summary>
        /// Two ushorts and 16 bytes make 20. CMD_GR_ColumnInfo embeds 32 of these.
        /// </summary>
        [Serializable]
        public struct tagColumnItem
        {
            public ushort wColumnWidth;
            public ushort wDataDescribe;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] szColumnName;
        }

        /// <summary>
        /// The ushort is followed by 2 padding bytes, so the struct is 8 bytes.
        /// </summary>
        [Serializable]
        public struct tagOnLineCountInfo
        {
            public ushort wKindID;
            public uint dwOnLineCount;
        }

        // ============================================================================================
        // Name  : tagOrderItem
        // Note  : 下注结构
        // ============================================================================================
        [Serializable]
        public struct tagOrderItem
        {
            /// <summary>
            /// An int followed by 16 ushorts makes 36 bytes. CMD_GR_OrderInfo embeds 128 of these.
            /// </summary>
            public int lScore;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ushort[] wOrderDescribe;
        }

        /// <summary>
        /// All fields are bytes, so there is no padding: 15 bytes each, and 512 of them sit inline
        /// in CMD_GR_TableInfo.
        /// </summary>
        [Serializable]
        public struct tagTableStatus
        {
            public byte bTableLock;
            public byte bPlayStatus;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] szPassword;
        }
    }
}
