// The layout classes in Binding reach the one Resource class as global::Resource or plain Resource.
internal sealed class Resource : Bellanex.Client.AndroidClient.Resource {
}
