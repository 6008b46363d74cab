/*
 * Collects game-side enums: prop tags, system user kinds, score outcomes, a start-mode list, and a
 * Define enum mixing end reasons, timer IDs and timing numbers.
 */
namespace UnityEngineEx.CMD.lanroren
{
    public class GameExport
    {
        public enum IN_GAME_PROP_TAG
        {
            Normal_Prop_Tag = 0,
            Task_Prop_Tag = 1,
        }

        public enum SYS_USER_TYPE
        {
            SysUserType_Null = 0,
            SysUserType_ServerUser = 1,
            SysUserType_AndroidTimerControl = 2,
            SysUserType_AndroidSystem = 3,
        }

        public enum enScoreKind
        {
            enScoreKind_Win = 0,
            enScoreKind_Lost = 1,
            enScoreKind_Draw = 2,
            enScoreKind_Flee = 3,
            enScoreKind_Service = 4,
            enScoreKind_Present = 5,
        }

        /// <summary>
        /// Being private, this enum can be used only inside GameExport.
        /// </summary>
        private enum enStartMode
        {
            enStartMode_FullReady = 0,
            enStartMode_AllReady = 1,
            enStartMode_Symmetry = 2,
            enStartMode_TimeControl = 3,
        }

        /// <summary>
        /// Several members share a value: GER_DISMISS, IDI_ANDROID_USER_TIEM and
        /// TIME_ANDROID_USER_PULSE are all 1. So ToString on a Define cannot tell them apart, and
        /// two of them cannot be case labels in one switch.
        /// </summary>
        public enum Define
        {
            GER_NORMAL = 0,
            GER_DISMISS = 1,
            GER_USER_LEFT = 2,
            /// <summary>
            /// IDI_ANDROID_START and IDI_ANDROID_CONCLUDE bound 100 to 149. INOUT and USER_PULSE
            /// fall inside that range, and ITEM_SINK, 0x1f4 or 500, falls outside it.
            /// </summary>
            IDI_ANDROID_START = 100,
            IDI_ANDROID_CONCLUDE = 149,
            IDI_ANDROID_INOUT = 101,
            IDI_ANDROID_USER_PULSE = 102,
            IDI_ANDROID_USER_TIEM = 1,
            IDI_ANDROID_ITEM_SINK = 0x1f4,
            TIME_ANDROID_INOUT = 10,
            TIME_ANDROID_USER_PULSE = 1,
            TIME_ANDROID_SERVICE = 0x1c20,
        }
    }
}
