namespace WinRecorderStore
{
    /// <summary>
    /// Values of TTreeViewItem.DeviceStatus, an int. A device without connection is off line.
    /// </summary>
    public static class EDeviceStatus
    {
        public const int Recording = 0;
        public const int Error = 1;
        public const int OFFLine = 2;
        public const int WithoutConnection = 2;
    }
}
