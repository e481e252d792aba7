namespace Bellanex.Client.AndroidClient.Notifications {
    /// <summary>
    /// The push service that registered this device, as kept in Main.Settings "PushProvider"
    /// </summary>
    public enum PushProvider {
        JiGuang = 0,
        HuaWei = 1,
        XiaoMi = 2
    }
}
