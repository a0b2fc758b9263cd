using System;

namespace WinRecorderStore.Modbus
{
    /// <summary>
    /// The two CRS-NET models, which report no Main/Sub ID.
    /// </summary>
    public enum TModbusModels : UInt16
    {
        MultyChannel1_3_4 = 0x3000,
        MultyChannel2_5_6 = 0x3001
    }
}
