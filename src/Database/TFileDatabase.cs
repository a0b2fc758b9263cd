/*
 * Keeps a stream's bytes in memory and saves or loads them as an XML file. The serializer skips
 * the stream and writes the Database property instead, which holds the bytes as Base64. Load lets
 * the setter decode them into a new instance's stream, then copies that stream into this one. Call
 * Close last, since it disposes the stream.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace WinRecorderStore.Database
{
    [Serializable]
    
    public class TFileDatabase
    {
        public TFileDatabase()
        {
            XMLDatabase = new MemoryStream();
        }
        
        [XmlIgnore]
        public Stream XMLDatabase { get; set; }
        
        public string Database
        {
            get
            {
                XMLDatabase.Flush();
                // Rewinding makes the read start at byte 0 wherever earlier writes left the
                // position. For example, 3 bytes give a 4-character Base64 string.
                XMLDatabase.Position = 0;
                byte[] Data = new byte[XMLDatabase.Length];
                XMLDatabase.Read(Data, 0, Data.Length);
                return Convert.ToBase64String(Data);
            }

            set
            {
                byte[] Data = Convert.FromBase64String(value);
                // Writes at the current position, overwriting or extending from there. Rewinding
                // afterwards lets the next read start at the first byte.
                XMLDatabase.Write(Data, 0, Data.Length);
                XMLDatabase.Flush();
                XMLDatabase.Position = 0;
            }
        }

        public void Save(string FileName)
        {
            using (FileStream fStream = new FileStream(FileName, FileMode.Create, FileAccess.Write))
            {
                System.Xml.Serialization.XmlSerializer Serializer = new System.Xml.Serialization.XmlSerializer(typeof(TFileDatabase));
                Serializer.Serialize(fStream, this);
            };
            MyApplication.SharedFile(FileName);
        }

        public void Load(string FileName)
        {
            using (FileStream fStream = new FileStream(FileName, FileMode.Open, FileAccess.Read))
            {
                System.Xml.Serialization.XmlSerializer Serializer = new System.Xml.Serialization.XmlSerializer(typeof(TFileDatabase));
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fStream, settings))
                {
                    TFileDatabase p = Serializer.Deserialize(reader) as TFileDatabase;
                    // The new instance's setter left its stream at position 0, so CopyTo copies
                    // all of it into this stream at this stream's current position.
                    p.XMLDatabase.CopyTo(XMLDatabase);
                }
            };

        }
        public void Close()
        {
            XMLDatabase.SetLength(0);
            XMLDatabase.Close();
            XMLDatabase.Dispose();
            GC.SuppressFinalize(XMLDatabase);
            GC.SuppressFinalize(this);
        }
    }
}
