namespace Bellanex.ChatClient
{
    /// <summary>
    /// 定义移动平台的文件和目录名称
    /// 相应地在DYH.Common.UserDataDirectoryDefault和UserDataDirectoryDefault里定义了PC平台上使用的目录名称
    /// </summary>
    public static class MobileConst
    {
        /// <summary>
        /// 用户数据文件夹
        /// </summary>
        public const string UserDataDirectory = "UD";

        /// <summary>
        /// 记录实际数据存储文件夹的文件名
        /// </summary>
        public const string UserDataDirectoryInfoFile = "UserDataDir.txt";

        /// <summary>
        /// 登录信息保存文件名
        /// </summary>
        public const string LoginFileName = "login.data";

        /// <summary>
        /// 连接设置文件名
        /// </summary>
        public const string ConnectionConfigFileName = "connection.data";

        /// <summary>
        /// 数据库文件名
        /// </summary>
        public const string ViewModeldbFilename = "vm.db";

        /// <summary>
        /// 缩略图缓存文件夹
        /// </summary>
        public const string ImageCacheFolder = "ImageCache";

        /// <summary>
        /// 消息时间戳的文件名
        /// </summary>
        public const string MsgTimestampFilename = "ts.txt";

        /// <summary>
        /// Firebase token文件
        /// </summary>
        public const string DeviceTokenFile = "dt.txt";

        /// <summary>
        /// 当前聊天程序的AppID
        /// </summary>
        public const string AppID = "YOUR_APP_ID";

        /// <summary>
        /// 网络变更的情况下，最后检测的版本，用以避免重复地进行网络识别
        /// </summary>
        public const string NetworkCFGUpdateFile = "nc.last";

        /// <summary>
        /// 为了方便只写访问，在uid和userid之间加了个验证号码；为了确认是否是当前客户端已连接的用户，
        /// 可是在此之间的uid内进行验证；以此方定义更好
        /// </summary>
        public const long ReservedUidRange = 99999;
    }
}
