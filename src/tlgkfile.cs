/*
 * Decodes an LGK byte image into a THeaderFile and a list of TRecordBase records, then flags
 * measurements that fall outside the limits in force. Explode reads the header at fixed offsets,
 * then reads variable-length strings and parameters. It jumps to SizeofHeader and walks eight-byte
 * records to the end of the buffer, converting temperatures to Fahrenheit when the setup asks for
 * it. Afterwards it appends six parameter records built from header values and scans the list
 * backwards to set DataError. A read past the buffer or a bad index throws out of Explode, and
 * ImportSequence then drops the whole file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;
using IHaccpChart;
using WinRecorderStore.Database;
using WinRecorderStore.Multilanguage;

namespace WinRecorderStore
{
    public class TLGKFile : IDisposable
    {
        /// <summary>
        /// Raw file content. Explode reads it from offset 0 and never changes it.
        /// </summary>
        public byte[] StreamBuffer { get; set; }
        public string FileName { get; set; }
        public THeaderFile HeaderFile { get; set; }
        /// <summary>
        /// Filled by Explode in file order, followed by the six parameter records it appends.
        /// </summary>
        public List<TRecordBase> Records;
        TTranslate Translate = new TTranslate(true);

        public TLGKFile(string FileName, byte[] Buffer)
        {
            this.FileName = FileName;
            this.StreamBuffer = Buffer;
            Records = new List<TRecordBase>();
        }

        public void Explode()
        {
            try
            {
                // Fixed part: bytes 0-5 hold three ushorts in the machine's byte order
                // (little-endian on Windows), and bytes 6-13 are single bytes, mostly lengths and
                // counts for what follows.
                this.HeaderFile = new THeaderFile();
                this.HeaderFile.SizeofHeader = BitConverter.ToUInt16(StreamBuffer, 0);
                this.HeaderFile.FileFormatType = BitConverter.ToUInt16(StreamBuffer, 2);
                this.HeaderFile.Hw_Model = BitConverter.ToUInt16(StreamBuffer, 4);
                this.HeaderFile.RevisionMinor = StreamBuffer[6];
                this.HeaderFile.RevisionMajor = StreamBuffer[7];
                this.HeaderFile.FirmwareTagSize = StreamBuffer[8];
                this.HeaderFile.MainIDLen = StreamBuffer[9];
                this.HeaderFile.SubIDLen = StreamBuffer[10];
                this.HeaderFile.SNLen = StreamBuffer[11];
                this.HeaderFile.NPar = StreamBuffer[12];
                this.HeaderFile.NMaxAlarm = StreamBuffer[13];
                int BufferPos = 14;
                // Strings follow back to back from offset 14, each taking exactly its stated
                // length. For example, a tag length of 8 and a MainID length of 6 put MainID at 22
                // and SubID at 28.
                this.HeaderFile.FirmawareTag = StringBuild(StreamBuffer, ref BufferPos, this.HeaderFile.FirmwareTagSize);
                this.HeaderFile.MainID = StringBuild(StreamBuffer, ref BufferPos, this.HeaderFile.MainIDLen);
                this.HeaderFile.SubID = StringBuild(StreamBuffer, ref BufferPos, this.HeaderFile.SubIDLen);
                this.HeaderFile.SN = StringBuild(StreamBuffer, ref BufferPos, this.HeaderFile.SNLen);
                this.HeaderFile.Par = new List<short>();
                // NPar signed 16-bit values, two bytes each.
                for (int i = 0; i < this.HeaderFile.NPar; i++)
                {
                    this.HeaderFile.Par.Add(BitConverter.ToInt16(StreamBuffer, BufferPos));
                    BufferPos += 2;
                }

                this.HeaderFile.AlarmActive = BitConverter.ToUInt32(StreamBuffer, BufferPos); BufferPos += 4;
                this.HeaderFile.AlarmNoAck = BitConverter.ToUInt32(StreamBuffer, BufferPos); BufferPos += 4;
                // Both times are stored as minute counts; see GetDataUInt32.
                this.HeaderFile.CurrTime = GetDataUInt32(StreamBuffer, ref BufferPos);
                this.HeaderFile.StarTime = GetDataUInt32(StreamBuffer, ref BufferPos);

                // The MSISDN and PIN block is read only if the header still has room after the
                // times. All four MSISDN strings share one length byte.
                if (BufferPos < this.HeaderFile.SizeofHeader)
                {
                    this.HeaderFile.Msisdn_Len = StreamBuffer[BufferPos++];
                    this.HeaderFile.Pin_Len = StreamBuffer[BufferPos++];
                    this.HeaderFile.Msisdn = new List<string>();
                    this.HeaderFile.Msisdn.Add(StringBuild(StreamBuffer, ref BufferPos, this.HeaderFile.Msisdn_Len));
                    this.HeaderFile.Msisdn.Add(StringBuild(StreamBuffer, ref BufferPos, this.HeaderFile.Msisdn_Len));
                    this.HeaderFile.Msisdn.Add(StringBuild(StreamBuffer, ref BufferPos, this.HeaderFile.Msisdn_Len));
                    this.HeaderFile.Msisdn.Add(StringBuild(StreamBuffer, ref BufferPos, this.HeaderFile.Msisdn_Len));
                    this.HeaderFile.Pin = StringBuild(StreamBuffer, ref BufferPos, this.HeaderFile.Pin_Len);
                }

                // Records always start at SizeofHeader, whatever the parsing above consumed.
                BufferPos = this.HeaderFile.SizeofHeader;
                TRecordBase CurrentRecord = new TRecordBase();


                // Par[1] to Par[4] are converted before they serve as limits below. Par[5] and
                // Par[6] are not, matching channel 2's unconverted values.
                if (TConfigFile.Setup.IsFahrenheit == true)
                {
                    this.HeaderFile.Par[1] = System.Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(this.HeaderFile.Par[1]));
                    this.HeaderFile.Par[2] = System.Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(this.HeaderFile.Par[2]));
                    this.HeaderFile.Par[3] = System.Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(this.HeaderFile.Par[3]));
                    this.HeaderFile.Par[4] = System.Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(this.HeaderFile.Par[4]));
                }
                while (BufferPos < StreamBuffer.Length)
                {
                    // Each record is a four-byte time offset and a type byte, then three bytes
                    // whose meaning depends on the type: eight bytes in all.
                    int OffsetDate = BitConverter.ToInt32(StreamBuffer, BufferPos);
                    BufferPos += 4;
                    byte Type = StreamBuffer[BufferPos];
                    BufferPos += 1;

                    if (Type == TTypeRecord.Measure)
                    {
                        // Consecutive measure entries with the same time offset are merged into
                        // one record, one channel slot each. For example, entries for channels 0
                        // and 1 at offset 500 give one record with DataPresent true, true, false.
                        if (OffsetDate == CurrentRecord.OffsetDate && CurrentRecord.Type == TTypeRecord.Measure)
                        {
                            // The channel byte indexes the three-slot lists of TRecordBase, so a
                            // value above 2 throws and rejects the file.
                            byte Cursore = StreamBuffer[BufferPos];
                            BufferPos += 1;
                            short Value = BitConverter.ToInt16(StreamBuffer, BufferPos);
                            // Channel 2 is the humidity, judged by the Hr% limits: it is not converted.
                            if (TConfigFile.Setup.IsFahrenheit == true && Cursore != 2)
                            {
                                Value = System.Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(Value));
                            }
                            CurrentRecord.Data[Cursore] = Value;
                            CurrentRecord.DataPresent[Cursore] = true;
                            BufferPos += 2;
                        }
                        else
                        {
                            CurrentRecord = new TRecordBase()
                            {
                                OffsetDate = OffsetDate,
                                Type = Type,
                            };
                            byte Cursore = StreamBuffer[BufferPos];
                            BufferPos += 1;
                            short Value = BitConverter.ToInt16(StreamBuffer, BufferPos);
                            if (TConfigFile.Setup.IsFahrenheit == true && Cursore != 2)
                            {
                                Value = System.Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(Value));
                            }
                            CurrentRecord.Data[Cursore] = Value;
                            CurrentRecord.DataPresent[Cursore] = true;
                            BufferPos += 2;

                            // Only the first entry of a group adds the record. Later entries with
                            // the same offset fill the object already in the list.
                            Records.Add(CurrentRecord);
                        }
                    }
                    else
                    {
                        CurrentRecord = new TRecordBase()
                        {
                            OffsetDate = OffsetDate,
                            Type = Type,
                            IDRecord = StreamBuffer[BufferPos++],
                        };
                        if (CurrentRecord.Type == TTypeRecord.Alarm)
                        {
                            // Alarm records keep one data byte and skip the next, which keeps the
                            // eight-byte length.
                            CurrentRecord.Data[0] = StreamBuffer[BufferPos++];
                            CurrentRecord.DataPresent[0] = true;
                            BufferPos += 1;
                        }
                        else
                        {
                            Int16 Value = BitConverter.ToInt16(StreamBuffer, BufferPos);
                            if (TConfigFile.Setup.IsFahrenheit == true)
                            {
                                // Only these parameter IDs are converted. 68 and 69, which the
                                // scan below uses as the channel 2 limits, stay as stored.
                                switch (CurrentRecord.IDRecord)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                    case 64:
                                    case 65:
                                    case 66:
                                    case 67:
                                        {
                                            Value = System.Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(Value));
                                        }
                                        break;
                                }
                            }
                            CurrentRecord.Data[0] = Value;
                            CurrentRecord.DataPresent[0] = true;
                            BufferPos += 2;
                        }
                        Records.Add(CurrentRecord);
                    }
                }
                CurrentRecord = new TRecordBase();
                // Six parameter records restate the header limits Par[1] to Par[6] as IDs 64 to
                // 69, stamped with the header's current time as minutes since 1 Jan 2000, rounded
                // by Convert.ToInt32. They sit last in the list, so the backward scan meets them
                // first. Par needs at least seven entries here, or the index throws.
                CurrentRecord.OffsetDate = Convert.ToInt32(this.HeaderFile.CurrTime.Subtract(new DateTime(2000, 1, 1)).TotalMinutes);
                CurrentRecord.Type = TTypeRecord.Param;
                CurrentRecord.IDRecord = 64;
                CurrentRecord.Data[0] = this.HeaderFile.Par[1];
                Records.Add(CurrentRecord);
                CurrentRecord = new TRecordBase();
                CurrentRecord.OffsetDate = Convert.ToInt32(this.HeaderFile.CurrTime.Subtract(new DateTime(2000, 1, 1)).TotalMinutes);
                CurrentRecord.Type = TTypeRecord.Param;
                CurrentRecord.IDRecord = 65;
                CurrentRecord.Data[0] = this.HeaderFile.Par[2];
                Records.Add(CurrentRecord);
                CurrentRecord = new TRecordBase();
                CurrentRecord.OffsetDate = Convert.ToInt32(this.HeaderFile.CurrTime.Subtract(new DateTime(2000, 1, 1)).TotalMinutes);
                CurrentRecord.Type = TTypeRecord.Param;
                CurrentRecord.IDRecord = 66;
                CurrentRecord.Data[0] = this.HeaderFile.Par[3];
                Records.Add(CurrentRecord);
                CurrentRecord = new TRecordBase();
                CurrentRecord.OffsetDate = Convert.ToInt32(this.HeaderFile.CurrTime.Subtract(new DateTime(2000, 1, 1)).TotalMinutes);
                CurrentRecord.Type = TTypeRecord.Param;
                CurrentRecord.IDRecord = 67;
                CurrentRecord.Data[0] = this.HeaderFile.Par[4];
                Records.Add(CurrentRecord);
                CurrentRecord = new TRecordBase();
                CurrentRecord.OffsetDate = Convert.ToInt32(this.HeaderFile.CurrTime.Subtract(new DateTime(2000, 1, 1)).TotalMinutes);
                CurrentRecord.Type = TTypeRecord.Param;
                CurrentRecord.IDRecord = 68;
                CurrentRecord.Data[0] = this.HeaderFile.Par[5];
                Records.Add(CurrentRecord);
                CurrentRecord = new TRecordBase();
                CurrentRecord.OffsetDate = Convert.ToInt32(this.HeaderFile.CurrTime.Subtract(new DateTime(2000, 1, 1)).TotalMinutes);
                CurrentRecord.Type = TTypeRecord.Param;
                CurrentRecord.IDRecord = 69;
                CurrentRecord.Data[0] = this.HeaderFile.Par[6];
                Records.Add(CurrentRecord);

                // Index 0, 1 and 2 of these arrays hold the high and low limits for channels 0, 1
                // and 2, seeded from the header.
                short[] HighTHTL = new short[3];
                short[] LowTHTL = new short[3];
                HighTHTL[0] = this.HeaderFile.Par[1];
                LowTHTL[0] = this.HeaderFile.Par[2];
                HighTHTL[1] = this.HeaderFile.Par[3];
                LowTHTL[1] = this.HeaderFile.Par[4];
                HighTHTL[2] = this.HeaderFile.Par[5];
                LowTHTL[2] = this.HeaderFile.Par[6];

                // Switches MessageInfo to counted progress, which the import window's timer reads.
                MessageInfo.OnlyText = false; 
                MessageInfo.Text = Translate.TXT19; 
                MessageInfo.Maximun = Records.Count; 
                // Walks from the end of the list to the start. A measurement is therefore checked
                // against the limits set by the parameter records that follow it in the list, or
                // by the header if none do.
                for (int i = Records.Count - 1; i >= 0; i--)
                {
                    // Current counts up from 1 to Records.Count as i counts down.
                    MessageInfo.Current = Records.Count - i; 
                    TRecordBase RO = Records[i];
                    switch (RO.Type)
                    {
                        case TTypeRecord.Measure:
                            for (int x = 0; x < 3; x++)
                            {
                                // A value on a limit counts as out of range: with low 20 and high
                                // 80, both 20 and 80 are errors and 50 is not. Slots without data
                                // keep DataError false.
                                if (RO.DataPresent[x])
                                    RO.DataError[x] = ((LowTHTL[x] >= RO.Data[x]) || (RO.Data[x] >= HighTHTL[x]));
                            }
                            break;
                        case TTypeRecord.Param:
                            // A parameter record changes the limit for every record still to be
                            // checked, all of which are earlier in the list.
                            switch (RO.IDRecord)
                            {
                                case 64: { HighTHTL[0] = RO.Data[0]; } break;
                                case 65: { LowTHTL[0] = RO.Data[0]; } break;
                                case 66: { HighTHTL[1] = RO.Data[0]; } break;
                                case 67: { LowTHTL[1] = RO.Data[0]; } break;
                                case 68: { HighTHTL[2] = RO.Data[0]; } break;
                                case 69: { LowTHTL[2] = RO.Data[0]; } break;
                            }
                            break;
                    }
                }
            }

            catch
            {
                // A file that can't be read whole reaches the caller, which imports none of it.
                throw;
            }
        }
        /// <summary>
        /// Reads a four-byte unsigned minute count at Start and advances Start by 4. The result is
        /// midnight of 1 Jan 2000, passed through ConvertTime to UTC, plus those minutes, converted
        /// to local time. For example, 1440 gives one day after that base.
        /// </summary>
        private DateTime GetDataUInt32(byte[] Buffer, ref int Start)
        {
            int temp = Start;
            Start = Start + 4;
            return TimeZoneInfo.ConvertTime(TimeZoneInfo.ConvertTime(new DateTime(2000, 1, 1, 0, 0, 0), TimeZoneInfo.Utc).AddMinutes(BitConverter.ToUInt32(Buffer, temp)), TimeZoneInfo.Local);
        }

        /// <summary>
        /// Copies Lenght bytes into chars one to one, so each byte becomes the character with the
        /// same code, and cuts the text at the first NUL: bytes 'A','B',0,'C' give "AB". Start
        /// advances by the full Lenght even when the text is cut, and a range past the buffer end
        /// throws.
        /// </summary>
        private string StringBuild(byte[] Buffer, ref int Start, int Lenght)
        {
            System.Text.StringBuilder SB = new StringBuilder();
            char[] chars = new char[Lenght];
            Array.Copy(Buffer, Start, chars, 0, Lenght);
            SB.Append(chars);
            String stringa = SB.ToString();
            int Input = stringa.IndexOf('\0');
            if (Input >= 0)
                stringa = stringa.Remove(Input, stringa.Length - Input); 
            Start = Start + Lenght;
            SB.Clear(); 
            SB = null; 
            return stringa; 
        }
        /// <summary>
        /// Clears the record list, disposes the header and removes this object's TTranslate from
        /// TTranslate.TranslateList. The file content and the records are gone afterwards.
        /// </summary>
        public void Dispose()
        {
            FileName = string.Empty;
            if (Records != null)
                Records.Clear();
            Records = null;
            StreamBuffer = null;
            if (HeaderFile != null)
                HeaderFile.Dispose();
            TTranslate.TranslateList.Remove(Translate);
            if (Translate != null)
                GC.SuppressFinalize(Translate);
            Translate = null;
            GC.SuppressFinalize(this);
        }
    }
}
