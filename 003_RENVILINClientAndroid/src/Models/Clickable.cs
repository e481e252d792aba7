/*
 * Plain value holding a clicked item's position, id and ClickableType.
 */
namespace Bellanex.Client.AndroidClient.Models {
    public struct Clickable {
        public int Position { get; set; }
        public long Id { get; set; }
        public ClickableType Type { get; set; }
    }
}
