namespace UnityEngineEx.CMD.lanroren
{
    /// <summary>
    /// 数据描述
    /// </summary>
    public struct tagDataDescribe
    {
        /// <summary>
        /// Both fields are ushort, so sizes and descriptors range from 0 to 65535.
        /// </summary>
        public ushort wDataSize;        //数据大小      
        public ushort wDataDescribe;    //数据描述
    }
}
