namespace WinRecorderStore.Modbus
{
    /// <summary>
    /// Commands written to the command register 23, where 0 means no command. The device's own
    /// codes are not in the sources: these numbers are chosen.
    /// </summary>
    public enum EModbusCommand
    {
        Start_Recording = 1,
        Stop_Recording = 2,
        Reset_Alarm = 3,
        Delete_Data_Memory = 4,
        Load_Default_Params = 5,
        Begin_Partial_Download = 6,
        Begin_Total_Download = 7,
        End_Download = 8
    }
}
