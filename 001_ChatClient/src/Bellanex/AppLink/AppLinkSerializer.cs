/*
 * Turns the server's link-data JSON into one of the IAppLink classes, chosen by the object's
 * "Type" string.
 */
using Bellanex.ChatClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bellanex.AppLink
{
    /// <summary>
    /// 读取服务器返回的链接资料 (JSON), 按其 "Type" 选择类型; 不支持的格式返回 null
    /// </summary>
    public class AppLinkSerializer
    {
        public IAppLink Deserialize(string data)
        {
            // Blank input, text that is not a JSON object (which JObject.Parse rejects), a missing
            // Type and an unknown Type all return null and never throw.
            if (string.IsNullOrWhiteSpace(data))
                return null;
            JObject o;
            try
            {
                o = JObject.Parse(data);
            }
            catch (JsonException)
            {
                return null;
            }
            switch ((string)o["Type"])
            {
                // ToObject fills only the settable properties. Type is computed by each class, so
                // it always matches the case that was chosen.
                case BarcodeType.UserVersion1: return o.ToObject<AppLink_UserInfo_V1>();
                case BarcodeType.UserVersion2: return o.ToObject<AppLink_UserInfo_V2>();
                case BarcodeType.GroupVersion1: return o.ToObject<AppLink_ChatGroupInfo_V1>();
                case BarcodeType.GroupVersion2: return o.ToObject<AppLink_ChatGroupInfo_V2>();
                default: return null;
            }
        }
    }
}
