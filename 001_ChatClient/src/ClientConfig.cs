/*
 * Connection settings round-tripped through XmlSerializer. ChatClient.OpenConnection dials
 * PreferredServer first and then ServerAddressList, all on Port. APIPort and APIUseTls build the
 * web API base URL used before login.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Bellanex.ChatClient
{
    /// <summary>
    /// 连接设置 (connection.data), XML:
    /// &lt;ClientConfig&gt;&lt;ServerAddressList&gt;&lt;string&gt;host&lt;/string&gt;&lt;/ServerAddressList&gt;&lt;Port&gt;..&lt;/Port&gt;&lt;APIPort&gt;..&lt;/APIPort&gt;&lt;/ClientConfig&gt;
    /// </summary>
    public class ClientConfig
    {
        /// <summary>
        /// A single serializer is built once and shared by Load, LoadFromString and Save.
        /// </summary>
        static readonly XmlSerializer Serializer = new XmlSerializer(typeof(ClientConfig));

        /// <summary>
        /// 服务器域名
        /// </summary>
        public List<string> ServerAddressList { get; set; } = new List<string>();
        /// <summary>
        /// 按延迟排序的服务器IP (缓存)
        /// </summary>
        public List<string> PreferredServer { get; set; } = new List<string>();
        /// <summary>
        /// 聊天端口
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// Port of the web API, used only by GetNotLoggedInAPIServer.
        /// </summary>
        public int APIPort { get; set; }
        public bool APIUseTls { get; set; }

        public static ClientConfig Load(string path)
        {
            // Malformed XML surfaces from XmlSerializer as an InvalidOperationException, and the
            // reader is disposed either way.
            using (var reader = File.OpenText(path))
                return (ClientConfig)Serializer.Deserialize(reader);
        }

        public static ClientConfig LoadFromString(string text)
        {
            using (var reader = new StringReader(text))
                return (ClientConfig)Serializer.Deserialize(reader);
        }

        public void Save(string path)
        {
            // File.CreateText overwrites any existing file at the path.
            using (var writer = File.CreateText(path))
                Serializer.Serialize(writer, this);
        }

        /// <summary>
        /// 登录前使用的Web API地址
        /// </summary>
        public string GetNotLoggedInAPIServer()
        {
            return $"{(APIUseTls ? "https" : "http")}://{ServerAddressList[0]}:{APIPort}";
        }
    }
}
