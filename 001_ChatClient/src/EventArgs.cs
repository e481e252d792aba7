namespace Bellanex.ChatClient
{
    /// <summary>
    /// 需要与客户端进行交互的事件类型。
    /// 错误事件必须处理之后，在适当需要的时机启动下一次的连接。
    /// </summary>
    public enum ClientEventType
    {
        /// <summary>
        /// 已经连接成功
        /// </summary>
        Connected = 1,
        /// <summary>
        /// 已经在连接过程中不能被完成之后的关闭事件, 需要断开之后再重新连接
        /// </summary>
        ShouldDisconnected,
        /// <summary>
        /// 连接和通信等发生了错误
        /// </summary>
        Error,
        /// <summary>
        /// 收到了新的消息
        /// </summary>
        NewMessage,
        /// <summary>
        /// 需要更新视图界面
        /// </summary>
        UpdateClientStatus,
        /// <summary>
        /// 已经登录
        /// </summary>
        Loggedin,
        /// <summary>
        /// 客户端的连接状态改变了
        /// </summary>
        ClientStatusChanged,
        /// <summary>
        /// 网络变更等情况下，需要重置一些环境缓存数据
        /// </summary>
        ShouldCleanIPCache,
    }

    public enum ClientStatus
    {
        NotConnected = 0,
        Connecting = 1,
        Connected = 2,
        /// <summary>
        /// 接收中
        /// </summary>
        Receiving = 3,
        /// <summary>
        /// 发送中
        /// </summary>
        Sending = 4,
        
    }
}
