namespace UnityEngineEx.CMD.lanroren
{
    /// <summary>
    /// 用户更新接口
    /// </summary>
    public interface IUserManagerSink
    {
        /// <summary>
        /// 用户激活通知
        /// </summary>
        /// <param name="pIUserItem">用户对象</param>
        void OnUserItemAcitve(IUserItem pIUserItem);

        /// <summary>
        /// 用户更新通知
        /// </summary>
        /// <param name="pIUserItem">用户对象</param>
        void OnUserItemUpdate(IUserItem pIUserItem);

        /// <summary>
        /// 用户删除通知
        /// </summary>
        /// <param name="pIUserItem">用户对象</param>
        void OnUserItemDelete(IUserItem pIUserItem);
    }//end interface
}//end namespace
