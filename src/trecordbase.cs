/*
 * One decoded entry of an LGK file: a time offset, a type, an IDRecord used by non-measure
 * entries, and three parallel slots of value, presence and out-of-range flag. Measure records use
 * the slots as channels 0 to 2, and the other kinds use slot 0 only.
 */
using System;
using System.Collections.Generic;

namespace WinRecorderStore
{
    public class TRecordBase: IDisposable
    {
        /// <summary>
        /// All three lists start with exactly three entries, so Explode can index slots 0 to 2
        /// directly.
        /// </summary>
        public TRecordBase()
        {
            Data = new List<short>(); 
            Data.Add(0);
            Data.Add(0); 
            Data.Add(0);
            DataPresent = new List<bool>();
            DataPresent.Add(false);
            DataPresent.Add(false);
            DataPresent.Add(false);
            DataError = new List<bool>();
            DataError.Add(false);
            DataError.Add(false);
            DataError.Add(false);
        }
        public int OffsetDate { get; set; }
        public byte Type { get; set; }
        public byte IDRecord { get; set; }
        public List<short> Data { get; set; }
        public List<bool> DataPresent { get; set; }
        public List<bool> DataError { get; set; }
        public void Dispose()
        {
            Data.Clear();
            Data = null; 
            DataPresent.Clear();
            DataPresent = null; 
            DataError.Clear();
            DataError = null; 
            GC.SuppressFinalize(this);
        }
    }
}
