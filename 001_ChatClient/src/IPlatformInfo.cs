using Bellanex.Interfaces;

namespace Bellanex.ChatClient
{
    public interface IPlatformInfo
    {
        /// <summary>
        /// 返回在根目录下的UD里的ClientConfig.xml的完整路径文件名
        /// </summary>
        /// <returns></returns>
        string GetClientConfig();

        /// <summary>
        /// 获取根目录。如Windows平台则为UserData
        /// </summary>
        /// <returns></returns>
        string GetRootFolder();

        /// <summary>
        /// 获取设备信息
        /// </summary>
        /// <returns></returns>
        ClientDeviceInfo GetClientDeviceInfo();
    }
}
