/*
 * Quoted-reply payload whose referenced message id is serialized under the JSON name Ref, next to
 * the reply text.
 */
using Newtonsoft.Json;

namespace Bellanex.ChatClient.VM
{
    public class QuoteMessage
    {
        [JsonProperty(PropertyName = "Ref")]
        public long ReferencedMessageId { get; set; }
        public string Reply { get; set; }
    }
}
