namespace WinRecorderStore.Database
{
    /// <summary>
    /// The record type byte of TDBRecords.Type: 0 analog samples, 1 digital events, 2 recorder
    /// parameters.
    /// </summary>
    public static class TTypeRecord
    {
        public const byte Measure = 0;
        public const byte Alarm = 1;
        public const byte Param = 2;
    }
}
