using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Threading;
using WinRecorderStore.Multilanguage;
using WinRecorderStore.Database;
using System.IO.Ports;
using System.IO;

namespace WinRecorderStore.Modbus
{
    /// <summary>
    /// Classe que gerencia o Módulo de Comunicação sem Fio para atualização de firmware de Devices do WinRecorderStore 
    /// </summary>
    public class WirelessModbusManager : INotifyPropertyChanged
    {
        #region Variáveis
        #region INotifyPropertyChanged
        /// <summary>
        /// Responsável por Notificar a mudança de conteúdos no Interface
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Responsável por Notificar mudanças de propriedades no Interface
        /// </summary>
        /// <param name="info"></param>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion
        /// <summary>
        /// Tabela de Idiomas
        /// </summary>
        private TTranslate Translate = new TTranslate(true);
        /// <summary>
        /// Buffer de Envio
        /// </summary>
        private List<byte> SendBuffer;
        /// <summary>
        /// Mensagem Enviar Versão do Módulo de Atualização Wireless Modbus
        /// </summary>
        private List<byte> SendMessage65 = new List<byte>() { 0xF9, 0x41, 0x83, 0xD0 };
        /// <summary>
        /// Mensagem Enviar Configuração da Atualização (65536Bytes)
        /// </summary>
        private List<byte> SendMessage67 = new List<byte>() { 0xF9, 0x43, 0x0, 0x90, 0xC1 };
        /// <summary>
        /// Mensagem Enviar Identificação do Módulo
        /// </summary>
        private List<byte> SendStartMessage = new List<byte>() { 0xF9, 0x3, 0x0, 0x0, 0x0, 0x3, 0x10, 0x73 };
        /// <summary>
        /// Buffer de Recebimento e Gerencia de Buffer de Recebimento para Importação dentro do Field
        /// </summary>
        private List<byte> FileBuffer;
        /// <summary>
        /// Ponteiro do Arquivo que foi feito Upload
        /// </summary>
        int FilePointer;
        /// <summary>
        /// Listener de Comunicação Estabilizado para evitar tráfego de mesage em barramento simultaneos
        /// </summary>
        private int CommunicationStep;
        /// <summary>
        /// Variável de Gerenciamento de Estatus de Recepção
        /// </summary>
        private bool ReceiveData;
        /// <summary>
        /// Timeout Configurável
        /// </summary>
        public int WTimeout { get; set; }
        /// <summary>
        /// Numérico de Número de Reescritura em caso de Falha
        /// </summary>
        public Int16 WAttempts { get; set; }
        /// <summary>
        /// Turn ON : Registra o Time Começo de Escrita 
        /// </summary>
        private DateTime WriteTimeStart;
        /// <summary>
        /// Porta Serial
        /// </summary>
        public System.IO.Ports.SerialPort WCOM { get; set; }
        /// <summary>
        /// Gerenciador de MutiThreading
        /// </summary>
        private ManualResetEvent NextStep;
        /// <summary>
        /// Número de Envio
        /// </summary>
        private Int16 SendsNumber;
        /// <summary>
        /// Interface da variável _Model
        /// </summary>
        private string _Model;
        /// <summary>
        /// Retorna o Modelo do Módulo
        /// </summary>
        public string Model
        {
            get
            {
                return _Model;
            }
            set
            {
                _Model = value;
                NotifyPropertyChanged("Model");
            }
        }
        /// <summary>
        /// Interface da variável _FirmwareVersion
        /// </summary>
        private string _FirmwareVersion;
        public string FirmwareVersion
        {
            get
            {
                return _FirmwareVersion;
            }
            set
            {
                _FirmwareVersion = value;
                NotifyPropertyChanged("FirmwareVersion");
            }
        }
        /// <summary>
        /// Interface da variável _Status
        /// </summary>
        private byte _Status;
        /// <summary>
        /// Retorna o Status do Módulo [From 0 to 3]
        /// </summary>
        public byte Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
                NotifyPropertyChanged("StatusString");
            }
        }
        /// <summary>
        /// Retorna o Status em String
        /// </summary>
        public string StatusString
        {
            get
            {
                switch (Status)
                {
                    case 1:
                        return Translate.TXT318; // "The module is not responding to request.";
                    case 2:
                        return Translate.TXT319; // "Modules found -- Waiting Command...";
                    case 3:
                        // Status 3 shows the bytes downloaded so far, which is why chunk handling
                        // raises StatusString.
                        return string.Format("{0} [{1} bytes]", Translate.TXT320, FilePointer); // "Upload File...";
                    default:
                        return "---";
                }
            }
        }

        /// <summary>
        /// Retorna a Porta COM Selecionada pelo Usuário
        /// </summary>
        public string WCOMPortName
        {
            get { return WCOM.PortName; }
            // Changes to the port name and baud rate are ignored while the port is open.
            set { if (WCOM.IsOpen) return; WCOM.PortName = value; }
        }
        /// <summary>
        /// Retorna o BaudRate Selecionado pelo Usuário
        /// </summary>
        public int WBaudRate
        {
            get { return WCOM.BaudRate; }
            set { if (WCOM.IsOpen) return; WCOM.BaudRate = value; }
        }
        #endregion

        /// <summary>
        /// Construtor da Classe
        /// </summary>
        public WirelessModbusManager()
        {
            WCOM = new SerialPort();
            WCOM.PortName = "COM1";
            WCOM.BaudRate = 38400;
            WCOM.DataBits = 8;
            WCOM.Parity = Parity.None;
            WCOM.StopBits = StopBits.One;
            WCOM.DataReceived += new SerialDataReceivedEventHandler(WCOM_DataReceived);

            // The defaults are three attempts of 500 ms each per frame.
            WAttempts = 3;
            WTimeout = 500;

            Model = "----";
            FirmwareVersion = "-----";
            Status = 0;
        }

        /// <summary>
        /// Método Chamado para notifica recepção de mensagens
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WCOM_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // This only raises the flag; AnswerManager reads the bytes.
            ReceiveData = true;
            if (TWirelessModbusLog.CANSave)
                TWirelessModbusLog.Current.DateReceive = DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString("000");
        }

        /// <summary>
        /// Responsável por escrever na porta serial
        /// </summary>
        /// <param name="SendBuffer"></param>
        private void WriteCOMBuffer(ref List<byte> SendBuffer)
        {
            // This does nothing while the port is closed.
            if (WCOM.IsOpen == false) return;
            // Input is discarded and the flag cleared before writing, so only bytes arriving after
            // this frame count as its reply. WriteTimeStart is taken after Write, and both the
            // timeouts and LifeCheck measure from it.
            WCOM.DiscardInBuffer();
            WCOM.DiscardOutBuffer();
            ReceiveData = false;
            if (TWirelessModbusLog.Working)
            {
                TWirelessModbusLog CurrentTrace = new TWirelessModbusLog();
                CurrentTrace.Send = SendBuffer;
            }
            WCOM.Write(SendBuffer.ToArray(), 0, SendBuffer.Count);
            WriteTimeStart = DateTime.Now;
        }

        /// <summary>
        /// Realiza a leiutra do Canal Escrito e aguarda 20ms pelo timeout de quadro.
        /// </summary>
        /// <param name="ReceiveBuffer">Variável de Retorno do Buffer dentro de uma Lista de Bytes</param>
        /// <returns>Retorna o Buffer através de um byte[]</returns>
        private byte[] ReadCOMBuffer(ref List<byte> ReceiveBuffer)
        {
            int QuietChecks = 0, LastNumBytes = 0;
            // This returns once BytesToRead has stayed the same for five 4 ms polls, about 20 ms
            // of silence. A leading 0x00 byte is dropped.
            while (QuietChecks < 5)
            {
                Thread.Sleep(4);
                if (LastNumBytes != WCOM.BytesToRead)
                {
                    QuietChecks = 0;
                    LastNumBytes = WCOM.BytesToRead;
                    if (TWirelessModbusLog.Working)
                    {
                        TWirelessModbusLog.Current.Receive = ReceiveBuffer;
                        TWirelessModbusLog.Current.ReceivePack++;
                    }
                }
                else QuietChecks++;
            }

            byte[] buffer = new byte[WCOM.BytesToRead];
            WCOM.Read(buffer, 0, buffer.Length);
            ReceiveBuffer.AddRange(buffer);
            if (ReceiveBuffer[0] == 0x0) ReceiveBuffer.RemoveAt(0);
            return ReceiveBuffer.ToArray();
        }

        /// <summary>
        /// Realiza o Controle do Status da Porta. Fechada ou Aberta.
        /// </summary>
        public void WCOMPortStatus()
        {
            // Closing ends the Polling and LifeCheck loops, since both run only while the port is
            // open. It also resets the displayed module data.
            if (WCOM.IsOpen == true) // Porta Aberta
            {
                WCOM.Close();

                if (TConfigFile.Setup.WirelessModbusLogRequest)
                    TWirelessModbusLog.Stop();

                Status = 0;
                Model = "----";
                FirmwareVersion = "----";
                if (NextStep != null) // Wakes Polling, which sees the port closed and leaves its loop
                    NextStep.Set();
            }
            else // Porta Fechada
            {
                try
                {
                    WCOM.Open(); // Se não existe Hardware ele joga Exceção
                    // The first frame after opening is the start message.
                    CommunicationStep = 3;
                    Thread th = new Thread(Polling); // Polling é o While da Comunicação SOFT
                    th.Name = "Wireless Polling";
                    th.Start();
                    Thread th1 = new Thread(LifeCheck); // LifeCheck verifica se há processos abertos
                    // WriteTimeStart is set before LifeCheck starts. Its default value would
                    // already be more than 10 s old and would force step 0 at once.
                    WriteTimeStart = DateTime.Now;
                    th1.Name = "Wireless LifeCheck";
                    th1.Start();

                    if (TConfigFile.Setup.WirelessModbusLogRequest)
                        TWirelessModbusLog.Run();
                }
                catch (System.IO.IOException ex)
                {
                    TConfigFile.Setup.WirelessIsConnected = false;
                    WRSMessageBox.Show(EEventlog.Warning, ex.Message, "WinRecorderStore", "Wireless Modbus Module");
                }
                catch (Exception ex)
                {
                    TConfigFile.Setup.WirelessIsConnected = false;
                    WRSMessageBox.Show(EEventlog.Error, ex.Message, "WinRecorderStore", "Wireless Modbus Module");
                }
            }
        }

        /// <summary>
        /// Keep Alive Function
        /// </summary>
        private void LifeCheck()
        {
            while (WCOM.IsOpen)
            {
                // Every write updates WriteTimeStart, so this fires only when no frame has gone
                // out for 10 s. It then forces the identification step and releases Polling.
                if (DateTime.Now.Subtract(WriteTimeStart).TotalSeconds >= 10)
                {
                    CommunicationStep = 0;
                    if (NextStep != null)
                        NextStep.Set(); // Signal FreeWay
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Gerencia todo Fluxo de Escrita da Influência Externa.
        /// </summary>
        private void Polling()
        {
            // Polling waits for the application to finish loading and gives up if the port is
            // closed meanwhile.
            while (MyApplication.ApplicationLoad == false)
                if (WCOM.IsOpen == false) return;
                else Thread.Sleep(100);

            // Each pass sends one frame for the current CommunicationStep, starts AnswerManager,
            // then blocks on NextStep until AnswerManager or LifeCheck sets it. Step 0 is the
            // identification poll, 1 reads file data at FilePointer, 2 sends SendMessage67 and 3
            // sends the start message. The reply decides the next step.
            while (WCOM.IsOpen)
            {
                // The attempt count restarts for every new frame.
                SendsNumber = 0;
                switch (CommunicationStep)
                {
                    case 0: // Realiza a Leitura de Identificação -- LOOP
                        // SendBuffer points at the shared message list itself, so resends use the
                        // same bytes. These lists must never be edited or passed to ModbusCRC.
                        SendBuffer = SendMessage65;
                        WriteCOMBuffer(ref SendMessage65);
                        break;
                    case 1: // Uniciar Upload da STREAM do File .LGK de Envio Ramdon
                        SendBuffer = new List<byte>();
                        SendBuffer.Add(0xF9);
                        SendBuffer.Add(0x42);
                        // Only the low three bytes of FilePointer are sent, least significant
                        // first, so offsets up to 0xFFFFFF (16,777,215) fit. For example, 70000 is
                        // 0x011170 and is sent as 70 11 01.
                        byte[] b = BitConverter.GetBytes(FilePointer);
                        SendBuffer.Add(b[0]);
                        SendBuffer.Add(b[1]);
                        SendBuffer.Add(b[2]);
                        // The two zero bytes are the slots that ModbusCRC fills.
                        SendBuffer.Add(0x00);
                        SendBuffer.Add(0x00);
                        ModbusCRC(ref SendBuffer);
                        WriteCOMBuffer(ref SendBuffer);
                        break;
                    case 2: // Reboot Modem e Inicia o Envio da gravação para as massas seletivas.
                        SendBuffer = SendMessage67;
                        WriteCOMBuffer(ref SendMessage67);
                        break;
                    case 3: // Mensagem de Bootup
                        SendBuffer = SendStartMessage;
                        WriteCOMBuffer(ref SendBuffer);
                        break;
                }

                // The event exists before AnswerManager starts, so its Set cannot be lost.
                NextStep = new ManualResetEvent(false);
                NextStep.Reset();
                Thread th = new Thread(AnswerManager); // Responsável em Aguardar respotas para cessar o Buffer da Vez
                th.Start();

                NextStep.WaitOne();
            }
        }

        /// <summary>
        /// Responsável por todas respostas do Stand Alone Wireless Upgrade Module
        /// </summary>
        private void AnswerManager()
        {
            while (true)
            {
                // Each attempt waits up to WTimeout from the last write. After WAttempts attempts
                // without data the module is marked not responding, which with the defaults (3 ×
                // 500 ms) takes about 1.5 s.
                while (SendsNumber < WAttempts && ReceiveData == false)
                {
                    while ((DateTime.Now.Subtract(WriteTimeStart).TotalMilliseconds < WTimeout && ReceiveData == false))
                        Thread.Sleep(5);

                    if (ReceiveData == true)
                        break;

                    SendsNumber++;
                    if (SendsNumber >= WAttempts)
                    {
                        if (WCOM.IsOpen == true)
                        {
                            // The message box is shown only on the change into status 1, so a
                            // module that stays silent is reported once.
                            if (Status != 1) // Not Response -- Report Detail only if Previous Status is Different to this.
                                WRSMessageBox.Show(EEventlog.Error, Translate.TXT302, "Wireless", "Wireless Module");
                            Status = 1;     // Atribui Não Responsivo 
                            CommunicationStep = 3; // Realiza a Leitura de Identificação
                            SendsNumber = 0;
                            Model = "----";
                            FirmwareVersion = "----";
                        }
                        // Attempts Ended
                        CommunicationStep = 3;
                        NextStep.Set(); // Signal FreeWay
                        return;
                    }
                    WriteCOMBuffer(ref SendBuffer); // Reenvia Msg da Vez
                }

                try
                {
                    List<byte> ReceiveBuffer = new List<byte>();
                    ReadCOMBuffer(ref ReceiveBuffer);
                    if (ReceiveBuffer.Count > 0)
                    {
                        ReceiveBuffer.Add(0x0); ReceiveBuffer.Add(0x0);
                        ModbusManager.ModbusCRC(ref ReceiveBuffer, false);
                        UInt16 ValideCRC = BitConverter.ToUInt16(ReceiveBuffer.ToArray(), ReceiveBuffer.Count - 2);
                        byte FunctionID = ReceiveBuffer[1];
                        // On a bad CRC the flag is cleared and waiting resumes on the same frame.
                        // Once its timeout has run out, the frame is resent as a new attempt.
                        if (ValideCRC != 0x0) // Verificar Erro de Link de Comunicação
                        {
                            ReceiveData = false;
                            continue;
                        }
                        switch (FunctionID)
                        {
                            case 0x03:  // Read Model and Version
                                Status = 2;
                                // Model comes from bytes 3 and 4, high byte first, so 0x12, 0x34
                                // gives "0x1234". The version shows bytes 5 and 6 in hex and bytes
                                // 7 and 8 as one word.
                                Model = string.Format("0x{0:X4}", (ReceiveBuffer[3] * 256 + ReceiveBuffer[4]));
                                FirmwareVersion = string.Format("Ver {0:X2}.{1:X2} Modbus[{2:X4}]", ReceiveBuffer[5], ReceiveBuffer[6], ReceiveBuffer[7] * 256 + ReceiveBuffer[8]);
                                CommunicationStep = 0;
                                break;
                            case 0x41: // Fill Send Buffer with ramdon stream .LGK File
                                Status = 3;
                                // A 0x41 reply starts a download from offset 0 into a new buffer.
                                FilePointer = 0;
                                CommunicationStep = 1;
                                FileBuffer = new List<byte>();
                                break;
                            case 0xC1: // Found Device and display
                                Status = 2;
                                CommunicationStep = 0;
                                break;
                            case 0x42: // Buffering DataStream
                                // Bytes 2 to 4 echo the requested offset, least significant first.
                                // Byte 5 is the chunk length (0 to 255) and the data starts at
                                // byte 6.
                                byte[] FP = new byte[4]{ReceiveBuffer[2], ReceiveBuffer[3], ReceiveBuffer[4], 0x00};
                                // A reply for another offset is dropped and FilePointer stays the
                                // same, so the same offset is asked for again.
                                if (BitConverter.ToInt32(FP, 0) != FilePointer) // Verifica se está respondendo ao Request Local se não envia request again.
                                    continue; //Resenda o pacote para o device ou um Exception
                                // For example, a 128-byte chunk at offset 0 moves FilePointer to
                                // 128, which the next step 1 frame requests. A zero length ends
                                // the file.
                                if (ReceiveBuffer[5] != 0x00)
                                {
                                    FilePointer += ReceiveBuffer[5];
                                    byte[] part = new byte[ReceiveBuffer[5]];
                                    System.Array.Copy(ReceiveBuffer.ToArray(), 6, part, 0, part.Length);
                                    FileBuffer.AddRange(part);
                                    NotifyPropertyChanged("StatusString");
                                }
                                else
                                {
                                    // The import runs on its own thread so polling goes on.
                                    // FileBuffer is replaced only when a new download starts with
                                    // 0x41.
                                    Thread th = new Thread(ImportFile);
                                    th.Start();
                                    CommunicationStep = 2; // Reset Device
                                }
                                break;
                            case 0xC2: // Request Device Update
                                FilePointer = 0;
                                Status = 2;
                                CommunicationStep = 0;
                                break;
                            case 0x43: // Device Reseted
                                Status = 2;
                                CommunicationStep = 0;
                                break;
                        }
                    }
                }
                catch
                {
                }
                // Only one reply is handled per frame; NextStep then releases Polling to send the
                // frame for the new step.
                break;
            }

            NextStep.Set(); // Signal FreeWay
        }


        /// <summary>
        /// Realiza a Importação o File na var FileBuffer
        /// </summary>
        private void ImportFile()
        {
            TLGKFile CurrentFile = new TLGKFile("Modem Wireless", FileBuffer.ToArray());
            try
            {
                CurrentFile.Explode();
                Database.Devices.DBDevice.DSApplication.ImportLGKFile(CurrentFile);
            }
            catch
            {
                // A file that can't be read whole is not imported.
            }
            CurrentFile.Dispose(); // Limpa memoria para performace.
        }

        /// <summary>
        /// Realiza o CRC na mensagem enviada.
        /// </summary>
        /// <param name="Buffer">Buffer da Mensagem por referencia</param>
        public static void ModbusCRC(ref List<byte> Buffer)
        {
            int crc = 0xFFFF, crcfull = 0xFFFF;
            // This is CRC-16 as used by Modbus: it starts at 0xFFFF and uses the reflected
            // polynomial 0xA001 over every byte except the last two. The result goes into those
            // two bytes low byte first, so the caller must append two placeholder bytes. With only
            // the two placeholders, the loop does not run and FF FF is written.
            for (int i = 0; i < Buffer.Count - 2; i++)
            {
                crc = crcfull ^ Buffer[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 0x1) == 1)
                    {
                        // Dividing a non-negative int by 2 is a one-bit right shift.
                        crc = crc / 0x2;
                        crc = crc ^ 0xA001;
                    }
                    else
                        crc = crc / 0x2;
                }
                crcfull = crc;
            }
            // GetBytes gives four bytes, low first on little-endian machines. The upper two are
            // zero because the CRC fits in 16 bits.
            byte[] res = BitConverter.GetBytes(crc);
            Buffer[Buffer.Count - 2] = res[0];
            Buffer[Buffer.Count - 1] = res[1];
        }
    } //End Class
} //End Namespace
