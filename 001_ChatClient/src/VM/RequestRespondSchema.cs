/*
 * Byte-sized enumerations for reply kinds and group-member roles; None is zero in both, so a
 * default value means no reply or no role.
 */
using Newtonsoft.Json;

namespace Bellanex.ChatClient.VM
{
    public enum ResponseType : byte
    {
        None = 0,
        Read = 1,
        Acknowledged = 2,       // 客户端进入终端已成功接收或读取消息后。如果收到了该确认消息，则可以删除本地收件箱的数据（只让收件箱保存30分钟~1小时，可由服务器协调）
        Accepted = 3,
        Declined = 4,
    }

    /// <summary>
    /// 限于对某一个公共号进行查询的场合，定义返回的列表里的成员主要信息
    /// </summary>
    public enum GroupMemberRole : byte
    {
        None = 0,
        Student = 1,
        Teacher = 2,
        Parent = 3,
    }
}
