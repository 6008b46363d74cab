using System;

namespace UnityEngineEx.CMD.lanroren
{
    /// <summary>
    /// 用户接口
    /// </summary>
    public interface IUserItem
    {
        /// <summary>
        /// 激活用户
        /// </summary>
        bool IsActive();

        //////////////////////////////////////////////////////////////////////////
        //用户信息

        /// <summary>
        /// 获取用户 I D
        /// </summary>
        uint GetUserID();

        /// <summary>
        /// 获取游戏 I D
        /// </summary>
        uint GetGameID();

        /// <summary>
        /// 获取用户账户
        /// </summary>
        string GetUserName();

        /// <summary>
        /// 获取用户玩牌局数
        /// </summary>
        int GetUserPlayCount();

        //////////////////////////////////////////////////////////////////////////
        //属性信息

        /// <summary>
        /// 获取属性资料
        /// </summary>
        GlobalDef.tagUserData GetUserData();

        /// <summary>
        /// 获取积分资料
        /// </summary>
        GlobalDef.tagUserScore GetUserScore();

        /// <summary>
        /// 设置积分
        /// </summary>
        /// <param name="pUserScore">积分数据</param>
        void SetUserScore(GlobalDef.tagUserScore pUserScore);

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="pUserStatus">用户状态</param>
        void SetUserStatus(GlobalDef.tagUserStatus pUserStatus);

        //////////////////////////////////////////////////////////////////////////
        //信息接口

        /// <summary>
        /// 设置头像
        /// </summary>
        /// <param name="wFaceId">头像索引</param>
        void SetFaceId(ushort wFaceId);

        /// <summary>
        /// 设置游戏币
        /// </summary>
        /// <param name="dwZScore">游戏币</param>
        void SetZScore(uint dwZScore);

        /// <summary>
        /// 设置金币
        /// </summary>
        /// <param name="dwGoldCount">金币数量</param>
        bool SetUserGold(uint dwGoldCount);

        /// <summary>
        /// 设置豆子
        /// </summary>
        /// <param name="dwZZBean">豆子数量</param>
        bool SetUserZZBean(uint dwZZBean);

        /// <summary>
        /// 设置银行积分
        /// </summary>
        /// <param name="llInsureScore">银行积分</param>
        bool SetUserInsureScore(long llInsureScore);

        /// <summary>
        /// 用户权限
        /// </summary>
        /// <param name="dwRight">用户权限</param>
        void AddUserRight(UInt32 dwRight);
    }
}
