/*
 * Checks the Modbus framing helpers and a few conversions. These are the CRC of the wired and
 * wireless managers against the Modbus RTU CRC, the error path of a recorder's extra ID read, and
 * TConfigFile's temperature conversions in tenths of a degree.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using WinRecorderStore.Modbus;
using Xunit;

namespace WinRecorderStore.Tests
{
    public class ModbusFramingTests
    {
        [Fact]
        public void PollRequestGetsTheModbusRtuCrc()
        {
            // Read 10 holding registers from address 0 of slave 1: the CRC of Modbus RTU is C5 CD.
            List<byte> Request = new List<byte> { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0, 0 };
            // With true, the CRC of the first six bytes goes into the two trailing zero bytes, low
            // byte first.
            ModbusManager.ModbusCRC(ref Request, true);
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD }, Request.ToArray());
        }

        [Fact]
        public void ReplyCheckGivesZeroOnlyWhenIntact()
        {
            List<byte> Reply = new List<byte> { 0x05, 0x03, 0x04, 0x00, 0xFA, 0x01, 0x2C, 0, 0 };
            ModbusManager.ModbusCRC(ref Reply, false);

            // The receive threads append two zero bytes and run the CRC over the whole reply.
            List<byte> Intact = new List<byte>(Reply) { 0, 0 };
            // A Modbus RTU CRC run over a frame together with its own CRC gives zero. That result
            // lands in the two bytes appended here.
            ModbusManager.ModbusCRC(ref Intact, false);
            Assert.Equal(0, System.BitConverter.ToInt16(Intact.ToArray(), Intact.Count - 2));

            List<byte> Changed = new List<byte>(Reply) { 0, 0 };
            // Flipping a single bit of a data byte must give a nonzero result.
            Changed[4] ^= 0x01;
            ModbusManager.ModbusCRC(ref Changed, false);
            Assert.NotEqual(0, System.BitConverter.ToInt16(Changed.ToArray(), Changed.Count - 2));
        }

        [Fact]
        public void WirelessCrcAgreesWithTheNetworkCrc()
        {
            List<byte> Start = new List<byte> { 0xF9, 0x03, 0x00, 0x00, 0x00, 0x03, 0, 0 };
            List<byte> Same = new List<byte>(Start);
            WirelessModbusManager.ModbusCRC(ref Start);
            ModbusManager.ModbusCRC(ref Same, true);
            // The wireless helper takes no flag, yet must give the same frame as the wired helper
            // called with true.
            Assert.Equal(new byte[] { 0x10, 0x73 }, Start.GetRange(6, 2).ToArray());
            Assert.Equal(Same, Start);
        }

        [Fact]
        public void ExtraIdReadThatFailsReleasesTheScan()
        {
            // The scan thread waits on WaitExtraData while the reader asks a recorder for its IDs.
            // Here the reply has come (ReceiveData) but reading the port fails.
            TPlayAndPlay Scan = (TPlayAndPlay)RuntimeHelpers.GetUninitializedObject(typeof(TPlayAndPlay));
            // The object was made without running its constructor, so only the three fields set
            // below hold values.
            BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            ManualResetEvent Wait = new ManualResetEvent(false);
            // The port is never opened.
            typeof(TPlayAndPlay).GetField("COM", Private).SetValue(Scan, new System.IO.Ports.SerialPort());
            typeof(TPlayAndPlay).GetField("ReceiveData", Private).SetValue(Scan, true);
            typeof(TPlayAndPlay).GetField("WaitExtraData", Private).SetValue(Scan, Wait);
            typeof(TPlayAndPlay).GetMethod("ReceiveExtraDataManager", Private).Invoke(Scan, null);
            // WaitOne(0) returns at once; true means the failing read already set the event.
            Assert.True(Wait.WaitOne(0));
        }

        [Fact]
        public void TemperaturesConvertInTenthsBothWays()
        {
            // Values are tenths of a degree: 0.0 °C is 32.0 °F.
            Assert.Equal(320, TConfigFile.CelsiusToFahrenheit(0));
            // -40 reads the same on both scales.
            Assert.Equal(-400, TConfigFile.CelsiusToFahrenheit(-400));
            // 37.5 °C is 99.5 °F, and the next line converts it back.
            Assert.Equal(995, TConfigFile.CelsiusToFahrenheit(375));
            Assert.Equal(375, TConfigFile.FahrenheitToCelsius(995));
            Assert.Equal(0, TConfigFile.FahrenheitToCelsius(320));
        }
    }
}
