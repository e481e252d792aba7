/*
 * Makes MessagePack serialize attribute-less types by property name by replacing the process-wide
 * default options; Init must run before any serialization.
 */
using MessagePack;
using MessagePack.Resolvers;

namespace Chat.Common
{
    /// <summary>
    /// 聊天连接的协议对象没有MessagePack特性, 按属性名序列化
    /// </summary>
    public static class MsgPackInit
    {
        public static void Init()
        {
            MessagePackSerializer.DefaultOptions = ContractlessStandardResolver.Options;
        }
    }
}
