namespace Bellanex.Client.AndroidClient.Activities
{
    /// <summary>
    /// Modes of <see cref="ScratchPad"/> beyond its ShootMode and ScanMode.
    /// </summary>
    public enum ScratchPadMode
    {
        LogsMode = 3,
    }
}
