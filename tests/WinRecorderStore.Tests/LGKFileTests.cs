using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

namespace WinRecorderStore.Tests
{
    public class LGKFileTests : TestFolder
    {
        // Limits of the header: T1 high 30.0 and low 0.0, T2 high 80.0 and low 10.0, Hr 90.0 and 10.0.
        static readonly short[] Par = { 15, 300, 0, 800, 100, 900, 100 };

        internal static byte[] Build(params byte[][] Records)
        {
            List<byte> Body = new List<byte>();
            Body.AddRange(BitConverter.GetBytes((ushort)0x4001));
            Body.AddRange(new byte[] { 2, 1, 4, 2, 2, 2, (byte)Par.Length, 16 });
            Body.AddRange(Encoding.ASCII.GetBytes("CRS1M1S1SN"));
            foreach (short P in Par)
            {
                Body.AddRange(BitConverter.GetBytes(P));
            }
            Body.AddRange(BitConverter.GetBytes(9u));
            Body.AddRange(BitConverter.GetBytes(0u));
            Body.AddRange(BitConverter.GetBytes(14000000u));
            Body.AddRange(BitConverter.GetBytes(13000000u));
            List<byte> File = new List<byte>();
            File.AddRange(BitConverter.GetBytes((ushort)(Body.Count + 4)));
            File.AddRange(BitConverter.GetBytes((ushort)1));
            File.AddRange(Body);
            foreach (byte[] Record in Records)
            {
                File.AddRange(Record);
            }
            return File.ToArray();
        }

        static byte[] Record(int OffsetDate, byte Type, byte Id, short Value)
        {
            List<byte> Bytes = new List<byte>(BitConverter.GetBytes(OffsetDate)) { Type, Id };
            Bytes.AddRange(BitConverter.GetBytes(Value));
            return Bytes.ToArray();
        }

        [Fact]
        public void ExplodeReadsHeaderAndRecords()
        {
            TLGKFile File = new TLGKFile("A.LGK", Build(
                Record(1000, 0, 0, 300), Record(1000, 0, 1, 500),
                Record(1001, 0, 0, 0),
                Record(1002, 0, 0, 150), Record(1002, 0, 2, 500),
                Record(1003, 1, 2, 1),
                Record(1004, 2, 5, 42)));

            File.Explode();

            Assert.Equal(0x4001, File.HeaderFile.Hw_Model);
            Assert.Equal((1, 2), (File.HeaderFile.RevisionMajor, File.HeaderFile.RevisionMinor));
            Assert.Equal(("CRS1", "M1", "S1", "SN"), (File.HeaderFile.FirmawareTag, File.HeaderFile.MainID, File.HeaderFile.SubID, File.HeaderFile.SN));
            Assert.Equal(Par, File.HeaderFile.Par);
            Assert.Equal(9u, File.HeaderFile.AlarmActive);

            // Three analog records (samples of one date grouped), a digital and a parameter
            // record, then the six header limits as parameter records 64 to 69.
            Assert.Equal(11, File.Records.Count);
            TRecordBase First = File.Records[0];
            Assert.Equal(new short[] { 300, 500, 0 }, First.Data);
            Assert.Equal(new[] { true, true, false }, First.DataPresent);
            // The limits are inclusive: 30.0 is at T1's high limit, 0.0 at its low limit.
            Assert.Equal(new[] { true, false, false }, First.DataError);
            Assert.True(File.Records[1].DataError[0]);
            Assert.Equal(new[] { false, false, false }, File.Records[2].DataError);
            Assert.Equal((1, 2, 1), (File.Records[3].Type, File.Records[3].IDRecord, File.Records[3].Data[0]));
            Assert.Equal((2, 5, 42), (File.Records[4].Type, File.Records[4].IDRecord, File.Records[4].Data[0]));
            Assert.Equal(new byte[] { 64, 65, 66, 67, 68, 69 }, File.Records.Skip(5).Select(Record => Record.IDRecord));
            Assert.Equal(Par.Skip(1), File.Records.Skip(5).Select(Record => Record.Data[0]));

            // A file cut inside its last record fails whole, so that none of it is imported.
            byte[] Cut = Build(Record(1000, 0, 0, 300));
            Assert.ThrowsAny<Exception>(() => new TLGKFile("B.LGK", Cut.Take(Cut.Length - 1).ToArray()).Explode());
        }

        [Fact]
        public void LaterLimitRecordJudgesTheOlderSamples()
        {
            // The record at 1001 lowers T1's high limit to 20.0 for the samples before it.
            TLGKFile File = new TLGKFile("A.LGK", Build(Record(1000, 0, 0, 250), Record(1001, 2, 64, 200), Record(1002, 0, 0, 250)));

            File.Explode();

            Assert.True(File.Records[0].DataError[0]);
            Assert.False(File.Records[2].DataError[0]);
        }

        [Fact]
        public void ExplodeConvertsToFahrenheit()
        {
            TConfigFile.Setup.IsFahrenheit = true;
            TLGKFile File = new TLGKFile("A.LGK", Build(Record(1000, 0, 0, 100), Record(1000, 0, 2, 500), Record(1001, 2, 1, 0), Record(1002, 2, 5, 42)));

            File.Explode();

            Assert.Equal(new short[] { 15, 860, 320, 1760, 500, 900, 100 }, File.HeaderFile.Par);
            Assert.Equal(500, File.Records[0].Data[0]);
            // The third channel is the humidity: it keeps its value and is judged by the Hr limits.
            Assert.Equal((500, false), (File.Records[0].Data[2], File.Records[0].DataError[2]));
            Assert.Equal(320, File.Records[1].Data[0]);
            Assert.Equal(42, File.Records[2].Data[0]);
        }
    }
}
