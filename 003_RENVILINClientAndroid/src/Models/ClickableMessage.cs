using System.Collections.Generic;

namespace Bellanex.Client.AndroidClient.Models {
    /// <summary>
    /// Message that with unresolved clickable elements
    /// </summary>
    public class ClickableMessage {
        public string Text { get; set; }
        public List<Clickable> RichElements { get; set; }
    }
}
