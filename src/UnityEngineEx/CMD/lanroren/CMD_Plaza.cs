/*
 * Declares the plaza login protocol: version constants, enums for user, market and platform kinds,
 * logon result codes, main and sub numbers for the logon, server-list and system groups, and
 * structs that set each body's marshaled layout. As in the room protocol, a message is named by
 * main plus sub number, and sub values such as 100 recur across groups.
 */
using System.Runtime.InteropServices;

namespace UnityEngineEx.CMD.lanroren
{
    public class CMD_Plaza
    {
        public const int VER_PLAZA_LOW = 1;
        public const int VER_PLAZA_HIGH = 1;
        /// <summary>
        /// 0x00010001 carries 1 in each 16-bit half, matching VER_PLAZA_HIGH and VER_PLAZA_LOW.
        /// </summary>
        public const int VER_PLAZA_FRAME = 0x00010001;

        public enum enUserType
        {
            en_UserType_General = 0,//大众
            en_UserType_EShop = 1,//E商
            en_UserType_XYT = 2,//幸运堂
        };

        /// <summary>
        /// In both of these enums, Invalid is 0, so a default-initialised variable or field reads
        /// as Invalid rather than as a real market or platform.
        /// </summary>
        public enum enMarketType
        {
            en_MarketType_Invalid = 0,
            en_MarketType_AppStore = 1,//AppStore
            en_MarketType_Play = 2,//谷歌Play
        };

        public enum enPlatformType
        {
            en_PlatformType_Invalid = 0,
            en_PlatformType_Android = 1,
            en_PlatformType_IOS = 2,
            en_PlatformType_Win = 3,
            en_PlatformType_Linux = 4,
            en_PlatformType_OSX = 5,
        };

        /// <summary>
        /// Success is 0 and the failure codes count up from 1 to 3.
        /// </summary>
        public const int ERC_GP_LOGON_SUCCESS = 0;
        public const int ERC_GP_ACCOUNTS_NOT_EXIST = 1;
        public const int ERC_GP_LONG_NULLITY = 2;
        public const int ERC_GP_PASSWORD_ERCOR = 3;
        public const int MDM_GP_LOGON = 1;
        public const int SUB_GP_LOGON_ACCOUNTS = 1;
        public const int SUB_GP_LOGON_USERID = 2;
        public const int SUB_GP_REGISTER_ACCOUNTS = 3;
        public const int SUB_GP_LOGON_SUCCESS = 100;
        public const int SUB_GP_LOGON_ERROR = 101;
        public const int SUB_GP_LOGON_FINISH = 102;
        public const int SUB_GP_SHOW_STATUS = 103;
        public const int SUB_GP_SERVER_KIND = 104;
        public const int MDM_GP_SERVER_LIST = 2;
        public const int SUB_GP_LIST_TYPE = 100;
        public const int SUB_GP_LIST_KIND = 101;
        public const int SUB_GP_LIST_STATION = 102;
        public const int SUB_GP_LIST_SERVER = 103;
        public const int SUB_GP_LIST_FINISH = 104;
        public const int SUB_GP_LIST_CONFIG = 105;
        public const int SUB_GP_LIST_PROCESS = 106;
        public const int SUB_GP_LIST_JOINGAME = 107;
        public const int MDM_GP_SYSTEM = 3;
        public const int SUB_GP_VERSION = 100;
        public const int SUB_SP_SYSTEM_MSG = 101;

        public struct CMD_GP_ListConfig
        {
            public byte bShowOnLineCount;
        }

        // ============================================================================================
        // Name  : CMD_GP_LogonByAccounts
        // Note  : 游戏帐号登录
        // ============================================================================================
        public struct CMD_GP_LogonByAccounts
        {
            /// <summary>
            /// With Ansi ByValTStr buffers, offsets run as follows. The uint takes 0 to 4,
            /// szAccounts 4 to 36 and szPassWord 36 to 78. wSpecialUser sits at 78 and wPlatform at
            /// 80. szUserDevice takes 82 to 146, and the struct is padded to 148.
            /// </summary>
            public uint dwPlazaVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szAccounts;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 42)]
            public string szPassWord;

            public ushort wSpecialUser;
            public ushort wPlatform;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szUserDevice;
        }

        // ============================================================================================
        // Name  : CMD_GP_LogonByUserID
        // Note  : 游戏用户登录
        // ============================================================================================
        public struct CMD_GP_LogonByUserID
        {
            /// <summary>
            /// Layout: 4+4+42 = 50 bytes, padded to 52.
            /// </summary>
            public uint dwPlazaVersion;
            public uint dwUserID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 42)]
            public string szPassWord;
        }

        /// <summary>
        /// An int followed by a 128-byte raw description makes 132 bytes.
        /// </summary>
        public struct CMD_GP_LogonError
        {
            public int lErrorCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] szErrorDescribe;
        }

        // ============================================================================================
        // Name  : CMD_GP_LogonSuccess
        // Note  : 登陆成功
        // ============================================================================================
        public struct CMD_GP_LogonSuccess
        {
            /// <summary>
            /// cbGender and cbMember are ushort, two bytes each. The four ushorts end at 8 and the
            /// six uints at 32. llInsureScore aligns to 8 at 32, dwZScore and dwLotteries reach 48,
            /// and llInsureLotteries sits at 48. The last two uints reach 64 and the two bytes
            /// reach 66. Because the struct holds a long, it is padded to 72.
            /// </summary>
            public ushort wFaceID;
            public ushort cbGender;
            public ushort cbMember;
            public ushort wUserType;
            public uint dwUserID;
            public uint dwGameID;
            public uint dwAreaType;
            public uint dwExperience;
            public uint dwZZBean;
            public uint dwGoldCount;
            public long llInsureScore;
            public uint dwZScore;
            public uint dwLotteries;
            public long llInsureLotteries;
            public uint dwSignInStatus;
            public uint dwMailCount;
            public byte cbWinRate;
            public byte cbBindStatus;
        }

        // ============================================================================================
        // Name  : CMD_GP_ShowStatus
        // Note  : "备用携带"栏位及提示
        // ============================================================================================
        public struct CMD_GP_ShowStatus
        {
            /// <summary>
            /// Each bool marshals as 4 bytes, so the body is 4 + 12 + 32 = 48 bytes.
            /// </summary>
            public uint dwUserID;
            public bool bResult;
            public bool bMyBagStatus;
            public bool bBindPhone;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] tszPhoneNumber;
        }

        // ============================================================================================
        // Name  : CMD_GP_Version
        // Note  : 客户端版本
        // ============================================================================================
        public struct CMD_GP_Version
        {
            public byte bNewVersion;
            public byte bAllowConnect;
        }
    }
}
