namespace UnityEngineEx.CMD.lanroren
{
    /// <summary>
    /// 用户管理接口
    /// </summary>
    public interface IClientUserManager
    {
        //////////////////////////////////////////////////////////////////////////
        //配置接口

        /// <summary>
        /// 设置用户管理回调
        /// </summary>
        /// <param name="pIUnknownEx">IUnknownEx</param>
        bool SetUserManagerSink(IUserManagerSink pIUnknownEx);

        //////////////////////////////////////////////////////////////////////////
        //功能接口

        /// <summary>
        /// 激活用户
        /// </summary>
        /// <param name="UserData">用户数据</param>
        IUserItem ActiveUserItem(GlobalDef.tagUserData UserData);

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="pIUserItem">IUserItem</param>
        bool DeleteUserItem(IUserItem pIUserItem);

        /// <summary>
        /// 积分更新
        /// </summary>
        /// <param name="pIUserItem">IUserItem</param>
        /// <param name="pUserScore">积分更数据</param>
        bool UpdateUserItemScore(IUserItem pIUserItem, GlobalDef.tagUserScore pUserScore);

        /// <summary>
        /// 状态更新
        /// </summary>
        /// <param name="pIUserItem">IUserItem</param>
        /// <param name="pUserStatus">新的状态</param>
        bool UpdateUserItemStatus(IUserItem pIUserItem, GlobalDef.tagUserStatus pUserStatus);

        //////////////////////////////////////////////////////////////////////////
        //索引接口

        /// <summary>
        /// 枚举在线用户数目
        /// </summary>
        uint GetOnLineCount();

        /// <summary>
        /// 枚举用户
        /// </summary>
        /// <param name="wEnumIndex">用户索引</param>
        IUserItem EnumUserItem(ushort wEnumIndex);

        /// <summary>
        /// 枚举用户
        /// </summary>
        /// <param name="dwUserID">用户 I D</param>
        IUserItem SearchUserByUserID(uint dwUserID);

        /// <summary>
        /// 枚举用户
        /// </summary>
        /// <param name="dwUserID">游戏 I D</param>
        IUserItem SearchUserByGameID(uint dwUserID);
    }//end interface
}
