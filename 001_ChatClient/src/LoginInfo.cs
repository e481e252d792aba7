/*
 * Holds the saved user name, password, display name and Uid for one account, with a Version
 * string.
 */
namespace Bellanex.ChatClient
{
    /// <summary>
    /// 保存在 UD/{用户目录}/login.data 的登录信息 (JSON)
    /// </summary>
    public class LoginInfo
    {
        public string Version { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DisplayName { get; set; }
        public long Uid { get; set; }
    }
}
