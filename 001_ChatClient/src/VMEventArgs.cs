/*
 * Enumerations shared by view models and the UI: the event kinds a view model raises, connection
 * and login states, home-page item kinds, media categories and prompt locations. Every member has
 * an explicit number, so adding or reordering members leaves existing values unchanged.
 */
namespace Bellanex.ChatClient
{
    /// <summary>
    /// 定义了视图模型基础类需要发送给界面处理的事件类型。
    /// </summary>
    public enum ViewModelEventType
    {
        SessionUpdate = 0,
        ConnectionChanged = 1,
        ContactUpdate = 2,
        // 学校目录更新
        SchoolListUpdate = 3,
        HomePageItem = 4,            // 首页显示项目信息
        Error = 5,              
        SendQueueStatusUpdate = 6,      // 发送队列状态更新
        MessageDeleted = 7,         
        ImageUpload = 8,            // 图片上传进度更新

        MessageRejected = 9,        // 被检测出不符合键值的消息

        NameUpdate = 10,            // 联系人姓名更新

        MyProfileUpdated = 11,      // 我的个人信息更新

        AvatarUpdate = 12,          // 头像更新

        ChatGroupAvatarUpdate = 13,     // 用户组的头像更新

        UploadStatus = 14,          // 文件上传状态更新

        UploadProgress = 15,        // 用以更新上传进度的事件

        MediaFileReceived = 16,     // 收到媒体信息

        VideoThumbnailUpload = 17,  // 使用XF播放上传过程中的视频时，需要实际使用的缩略图

        AddedToChatGroup = 18,      // 加入了群
    }

    public enum ViewModelClientStatus
    {
        Success = 0, 
        LoginFailed = 1, 
        LoginFailedWithMessage = 2, 
        Connecting = 3,
        NotConnected = 4,

        Receiving = 5,
        Sending = 6,

        KeepAlive = 7,              // 已连接, 心跳中
        ChatServerPending = 8,      // 等待聊天服务器响应

    }
}

namespace Bellanex.ChatClient.VM
{
    public enum HomeItemType
    {
        /// <summary>
        /// -1 marks no item, leaving 0 for User.
        /// </summary>
        None = -1,
        User = 0,           
        GroupChat = 1,      
        School = 2,         
        Class = 3,          

        /// <summary>
        /// Folders start at 1000 and navigation buttons at 2000, so these values never collide with
        /// the item types 0 to 3 above.
        /// </summary>
        FolderGeneral = 1000, 
        FolderAnnouncements = 1010, 

        NaviHome = 2000,    // 首页按钮的项目ID，在Android的collection里使用，写作智慧文字以便本地中文调试有问题时不显示英文
        NaviContacts = 2001,
        NaviDiscovery = 2002,
        NaviMe = 2003,
    }

    /// <summary>
    /// 取当前设备上存储的媒体信息。所有图片、视频等媒体文件都隔离开。
    /// </summary>
    public enum MediaType
    {
        /// <summary>
        /// Unknown is 0, the default for an unset value, and image and video sit a thousand apart.
        /// </summary>
        Unknown = 0,
        Image = 1000,
        Video = 2000,
    }

    public enum PromptsCatalog
    {
        AddFriendRequest = 1,   // 申请加为好友时，在会话列表上的提示
        Sessions = 2,           // 会话列表上的提示。
    }
}
