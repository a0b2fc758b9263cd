/*
 * Holds the decoded header of an LGK file: fixed sizes and counts, the strings whose lengths those
 * counts give, NPar parameter values, two alarm words, two times, and an optional block of four
 * MSISDN strings and a PIN. TLGKFile.Explode fills the properties, and the object itself does no
 * parsing.
 */
using System;
using System.Collections.Generic;
using WinRecorderStore.Multilanguage;
namespace WinRecorderStore
{
    public class THeaderFile: IDisposable 
    {
        public ushort SizeofHeader { get; set; }
        public ushort FileFormatType { get; set; }
        public ushort Hw_Model { get; set; }
        public byte RevisionMinor { get; set; }
        public byte RevisionMajor { get; set; }
        public byte FirmwareTagSize { get; set; }
        public byte MainIDLen { get; set; }
        public byte SubIDLen { get; set; }
        public byte SNLen { get; set; }
        public byte NPar { get; set; }
        public byte NMaxAlarm { get; set; }
        public string FirmawareTag { get; set; }
        public string MainID { get; set; }
        public string SubID { get; set; }
        public string SN { get; set; }

        public List<short> Par { get; set; }
        public uint AlarmActive { get; set; }
        public uint AlarmNoAck { get; set; }
        public DateTime CurrTime { get; set; }
        public DateTime StarTime { get; set; }
        public byte Msisdn_Len { get; set; }
        public byte Pin_Len { get; set; }
        /// <summary>
        /// Has four entries when the optional block is present. Otherwise it stays null, and so
        /// does Pin.
        /// </summary>
        public List<string> Msisdn { get; set; }
        public string Pin { get; set; }
        
        TTranslate Translate = new TTranslate(true);

        /// <summary>
        /// Removes this header's TTranslate from the static TTranslate.TranslateList and drops all
        /// references. TLGKFile.Dispose calls it.
        /// </summary>
        public void Dispose()
        {
            TTranslate.TranslateList.Remove(Translate);
            Translate = null;
            FirmawareTag = null;
            MainID = null;
            SubID = null;
            SN = null;
            if (Par != null)
                Par.Clear();
            Par = null;
            if (Msisdn != null)
                Msisdn.Clear();
            Msisdn = null;
            Pin = null;
            GC.SuppressFinalize(this);
        }
    }
}
