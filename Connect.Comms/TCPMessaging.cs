/*
 * Runs an encrypted debug channel with one controller. Connect listens on an OS-chosen port, a
 * background loop accepts the controller, and a receive task then decrypts packets and parses
 * framed debug messages from them. Each packet is a 16-byte IV followed by AES-CBC ciphertext
 * under Key with zero padding, and outgoing commands use the same format. A plaintext frame is
 * SOM, two length bytes, a level byte, then that many ASCII characters, and it may continue into
 * later packets. Parsed messages and status notices are raised through PassDebugDataToEngines.
 */
using Connect.Library;
using Connect.Comms.Interfaces;
using Connect.Models;
using Connect.Models.Entities;
using Connect.Models.Enums;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Diagnostics;
using Connect.Comms.TCP;




namespace Connect.Comms
{
    public class TCPMessaging
    {
        /// <summary>
        /// Start-of-frame marker in the decrypted stream.
        /// </summary>
        private const int SOM = 0x1E;
        /// <summary>
        /// The header bytes that follow SOM: the first length byte, the second length byte, then
        /// the level byte.
        /// </summary>
        private const int HEADER_SIZE_NO_SOM = 3;
        /// <summary>
        /// The largest accepted text length; a header that announces more is rejected as a parse
        /// error.
        /// </summary>
        private const int DEBUG_STRING_SIZE = 512;
        /// <summary>
        /// Size of the receive buffer; one Receive call reads at most this many bytes.
        /// </summary>
        private const int ENCRYPTED_MSG_SIZE = 544; //16 + 512 + 16  <--- IV + Debug String + padding
        /// <summary>
        /// Used as the accepted socket's ReceiveTimeout, so a silent controller produces a TimedOut
        /// SocketException in the receive loop.
        /// </summary>
        private const int NO_COMMS_TIMEOUT_MS = 30000; //30sec
        /// <summary>
        /// The number of timeouts tolerated before closing. With 30 s timeouts, heartbeats go out
        /// at 30 s and 60 s, and the socket closes after 90 s of silence.
        /// </summary>
        private const int NO_RESPONSE_COUNT = 2;

        /// <summary>
        /// The AES block size, which is also the length of the IV prefixed to every packet.
        /// </summary>
        private const int _blockSize_Bytes = 16;
        private const int _blockSize_Bits = _blockSize_Bytes * 8;

        #region Variables

        private Socket? _listener;
        private Socket? _handler;
        private IPEndPoint _localIpEndPoint;
        private int _portNumber;
        /// <summary>
        /// This default matches the default mode below, so the key made in the constructor is 256
        /// bits (32 bytes).
        /// </summary>
        private int _keySize = 256;
        private EncryptionMode _currentEncryptionMode = EncryptionMode.AES256_CBC_ZerosPadding;
        private bool _controllerConnected = false;
        /// <summary>
        /// Guards _controllerConnected between Connect, Disconnect, the accept loop and the receive
        /// loop.
        /// </summary>
        private readonly Lock _receiveLock = new();
        /// <summary>
        /// Cancellation for the receive loop, checked at the start of each iteration.
        /// </summary>
        private CancellationTokenSource? cancelRcvDataProc;
        private CancellationToken cancelRcvDataTokProc;
        /// <summary>
        /// Cancellation for the accept loop, checked only between Accept calls.
        /// </summary>
        private CancellationTokenSource? cancelWaitForConnProc;
        private CancellationToken cancelWaitConnTokProc;

        #endregion

        /// <summary>
        /// Handlers run synchronously on the raising thread; for parsed messages that thread is the
        /// receive task.
        /// </summary>
        internal event PassDebugDataFromController PassDebugDataToEngines;
        internal delegate void PassDebugDataFromController(DebugMessage msg);

        /// <summary>
        /// The shared secret for both directions. It is set only in the constructor and in
        /// Reconnect.
        /// </summary>
        internal byte[] Key { get; private set; }

        internal EncryptionMode CurrentEncryptionMode
        {
            get => _currentEncryptionMode;
            set
            {
                // Only _keySize changes here, and Key keeps its length until Reconnect generates a
                // new key at the new size. Any other enum value leaves _keySize unchanged.
                _currentEncryptionMode = value;
                switch (value)
                {
                    case EncryptionMode.AES128_CBC_ZerosPadding:
                        _keySize = 128;
                        break;
                    case EncryptionMode.AES192_CBC_ZerosPadding:
                        _keySize = 192;
                        break;
                    case EncryptionMode.AES256_CBC_ZerosPadding:
                        _keySize = 256;
                        break;
                }
            }
        }

        public TCPMessaging()
        {
            Key = GenerateRandomKey();
        }

        public bool Connect(IPAddress ipAddress)
        {
            try
            {
                // Port 0 lets the OS pick a free port, which is read back below for GetPortNumber.
                _localIpEndPoint = new IPEndPoint(ipAddress, 0);
                _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _listener.Bind(_localIpEndPoint);
                _listener.Listen();
                _portNumber = (_listener.LocalEndPoint as IPEndPoint)?.Port ?? 0;
            }
            catch (SocketException)
            {
                // If bind or listen fails, the new listener is disposed and no accept loop is
                // started.
                _listener?.Dispose();
                return false;
            }

            // A fresh token source is made on each Connect, so an earlier Disconnect's
            // cancellation does not stop the new accept loop.
            cancelWaitForConnProc = new CancellationTokenSource();
            cancelWaitConnTokProc = cancelWaitForConnProc.Token;
            using (_receiveLock.EnterScope())
            {
                _controllerConnected = false;
            }

            // Connect returns at once. The connection is accepted in the background and reported
            // as a "Controller Connected!" debug message.
            _ = Task.Run(() => WaitForConnection());
            return true;
        }

        internal bool Reconnect(IPAddress ipAddress)
        {
            // While a controller is connected nothing is recreated and false is returned.
            if (_controllerConnected)
            {
                return false;
            }
            // The new key is sized by the current _keySize, so a change to CurrentEncryptionMode
            // takes effect here.
            Key = GenerateRandomKey();
            if (Connect(ipAddress))
            {
                var msg = new DebugMessage("Recreated debug socket successfully with new encryption key.\n", DebugMessage_Levels.Debug);
                OnDebugDataRecieved(msg);
                return true;
            }
            else
            {
                var msg = new DebugMessage("Failed to recreate debug socket.\n", DebugMessage_Levels.Error);
                OnDebugDataRecieved(msg);
                return false;
            }
        }

        public bool Disconnect()
        {
            using (_receiveLock.EnterScope())
            {
                _controllerConnected = false;
            }
            cancelRcvDataProc?.Cancel();
            cancelRcvDataProc?.Dispose();
            cancelRcvDataProc = null;
            cancelWaitForConnProc?.Cancel();
            cancelWaitForConnProc?.Dispose();
            cancelWaitForConnProc = null;

            try
            {
                _handler?.Close();
                _handler?.Dispose();
                _handler = null;

                _listener?.Close();
                _listener?.Dispose();
                _listener = null;
            }
            catch
            {
                return false;
            }
            return true;
        }

        internal void TransmitMessage(string msg)
        {
            try
            {
                var debugMsg = new DebugMessage($"Sending Command: {msg} to the controller\n", DebugMessage_Levels.Debug);
                OnDebugDataRecieved(debugMsg);
                var encryptedMessage = Encrypt(msg);
                // With no accepted connection _handler is null, so nothing is sent and no error
                // notice is raised.
                _handler?.Send(encryptedMessage);
            }
            catch (Exception ex)
            {
                // Failures in encryption or sending are reported as Error-level debug messages
                // rather than thrown.
                var debugMsg = new DebugMessage($"Transmit Message Error! Exception: {ex}\n", DebugMessage_Levels.Error);
                OnDebugDataRecieved(debugMsg);
            }
        }

        public int GetPortNumber()
        {
            return _portNumber;
        }

        private void ReceiveDataTask()
        {
            bool controllerConnected;
            var noResponseCount = 0;
            // headerLengthToFind, msgLength and formattedMessage live outside the loop. This lets
            // a frame cut off at the end of one packet be finished from the next packet.
            var headerLengthToFind = 0;
            var msgLength = 0;
            DebugMessage? formattedMessage = null;

            using (_receiveLock.EnterScope())
            {
                controllerConnected = _controllerConnected;
            }

            while (controllerConnected)
            {
                var msgLen = 0;
                var bytes = new byte[ENCRYPTED_MSG_SIZE];

                if (cancelRcvDataTokProc.IsCancellationRequested)
                {
                    return;
                }
                try
                {
                    // Receive returns 0 when the peer has closed the connection. A null handler
                    // also gives 0, and both are handled below as a closed connection.
                    msgLen = _handler?.Receive(bytes, ENCRYPTED_MSG_SIZE, SocketFlags.None) ?? 0;
                    if (msgLen != 0)
                    {
                        // The first 16 bytes are the IV. The remaining 528 bytes (33 whole blocks)
                        // are always decrypted, while parsing stays within msgLen.
                        var iv = bytes.Take(_blockSize_Bytes).ToArray();
                        var data2 = bytes[_blockSize_Bytes..];
                        try
                        {
                            // msgLen now counts plaintext bytes. For example, a 48-byte packet
                            // leaves 32, its two cipher blocks, because zero padding is not
                            // removed on decryption.
                            msgLen -= _blockSize_Bytes;
                            var decryptedData = Decrypt(data2, iv);
                            var byteOffset = 0;

                            var startOfMessage = -1;
                            // Example: plaintext 1E 05 00 02 'Hello', with msgLen 9 and nothing
                            // pending. SOM is at 0, so the second branch copies bytes 1..8.
                            // ProcessMessageData reads length 5, level 2 and "Hello", raises the
                            // message and returns true. byteOffset then becomes 9, which ends the
                            // loop.
                            do
                            {
                                startOfMessage = Array.FindIndex(decryptedData, byteOffset, x => x == SOM);
                                // While a frame is pending, the bytes up to the next SOM, or to
                                // the end of the data, are fed into the unfinished frame.
                                if (headerLengthToFind > 0 || msgLength > 0)
                                {
                                    //keep looking for rest of packet header/msg information
                                    var endOfData = startOfMessage == -1 ? msgLen : startOfMessage;
                                    var newByte = new byte[endOfData - byteOffset];
                                    Buffer.BlockCopy(decryptedData, byteOffset, newByte, 0, newByte.Length);
                                    // Counters with no frame object cannot be completed, so the
                                    // segment is dropped. continue jumps to the while test, and
                                    // scanning resumes at endOfData.
                                    if (formattedMessage is null)
                                    {
                                        var msg = new DebugMessage("Corrupted Packet Header!\n", DebugMessage_Levels.Error);
                                        OnDebugDataRecieved(msg);
                                        headerLengthToFind = 0;
                                        msgLength = 0;
                                        byteOffset = endOfData;
                                        continue;
                                    }

                                    if (ProcessMessageData(newByte, ref headerLengthToFind, ref msgLength, ref formattedMessage))
                                    {
                                        formattedMessage = null;
                                    }
                                    else if (startOfMessage != -1)
                                    {
                                        // A new SOM arrived while the previous frame still needed
                                        // bytes, so that frame is abandoned and the counters are
                                        // cleared.
                                        if (headerLengthToFind > 0 || msgLength > 0)
                                        {
                                            var msg = new DebugMessage("Missing Message Data!\n", DebugMessage_Levels.Error);
                                            OnDebugDataRecieved(msg);
                                            headerLengthToFind = 0;
                                            msgLength = 0;
                                        }
                                    }
                                    byteOffset = endOfData;
                                }

                                // With no frame pending and a SOM found, a new frame starts from
                                // the bytes after the SOM, up to the next SOM or the end of the
                                // data.
                                if (headerLengthToFind <= 0 && msgLength <= 0 && startOfMessage != -1)
                                {
                                    //found the beginning of a message
                                    var startOfMessageData = Array.FindIndex(decryptedData, startOfMessage + 1, x => x == SOM);
                                    var endOfData = startOfMessageData == -1 ? msgLen : startOfMessageData;
                                    // This steps past the SOM when byteOffset sits on it, so the
                                    // copy starts at the first length byte.
                                    byteOffset++;
                                    var newByte = new byte[endOfData - byteOffset];
                                    Buffer.BlockCopy(decryptedData, byteOffset, newByte, 0, newByte.Length);
                                    headerLengthToFind = HEADER_SIZE_NO_SOM;
                                    msgLength = 0;
                                    var hdr1 = new DebugMessage("", DebugMessage_Levels.Debug);
                                    // A false result means the frame needs more bytes or its
                                    // header was rejected. The frame is kept either way, and the
                                    // counters decide whether the continuation branch resumes it.
                                    if (!ProcessMessageData(newByte, ref headerLengthToFind, ref msgLength, ref hdr1))
                                    {
                                        formattedMessage = hdr1;
                                    }
                                    byteOffset = endOfData;
                                }
                                else if (startOfMessage == -1)
                                {
                                    break;
                                }
                            } while (byteOffset < msgLen);
                        }
                        catch (Exception ex)
                        {
                            var msg = new DebugMessage($"Decryption Exception: {ex.Message}\n", DebugMessage_Levels.Error);
                            OnDebugDataRecieved(msg);
                        }
                        // Any received packet resets the timeout count, even one that failed to
                        // decrypt or parse.
                        noResponseCount = 0;
                    }
                    else
                    {
                        var msg = new DebugMessage($"Connection was closed by the controller.\nClosing socket!\n", DebugMessage_Levels.Error);
                        OnDebugDataRecieved(msg);
                        Disconnect();
                        break;
                    }
                }
                catch (SocketException SktEx)
                {
                    // Each ReceiveTimeout expiry sends an encrypted "Heartbeat" until
                    // NO_RESPONSE_COUNT consecutive expiries have passed; the next expiry closes
                    // the socket.
                    if (SktEx.SocketErrorCode == SocketError.TimedOut)
                    {
                        if (noResponseCount >= NO_RESPONSE_COUNT)
                        {
                            var msg = new DebugMessage($"No response from controller!\nClosing socket!\n", DebugMessage_Levels.Error);
                            OnDebugDataRecieved(msg);
                            Disconnect();
                            break;
                        }
                        TransmitMessage("Heartbeat");
                        noResponseCount++;
                    }
                    else if (SktEx.SocketErrorCode == SocketError.ConnectionReset)
                    {
                        var msg = new DebugMessage($"Connection was reset.\nClosing socket!\n", DebugMessage_Levels.Error);
                        OnDebugDataRecieved(msg);
                        Disconnect();
                        break;
                    }
                    else
                    {
                        var msg = new DebugMessage($"Socket Error: {SktEx.SocketErrorCode}\nClosing socket!\n", DebugMessage_Levels.Error);
                        OnDebugDataRecieved(msg);
                        Disconnect();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    var msg = new DebugMessage($"Recieve Data Task Error! Exception: {ex.Message}\n", DebugMessage_Levels.Error);
                    OnDebugDataRecieved(msg);
                    Disconnect();
                    break;
                }
                using (_receiveLock.EnterScope())
                {
                    controllerConnected = _controllerConnected;
                }
            }
        }

        private async Task WaitForConnection()
        {
            // Accept blocks until a client connects, so the cancellation check below runs only
            // between accepts.
            while (!_controllerConnected)
            {
                if (cancelWaitConnTokProc.IsCancellationRequested)
                {
                    var msg = new DebugMessage("Canceled Waiting For Connection!\n", DebugMessage_Levels.Debug);
                    OnDebugDataRecieved(msg);
                    return;
                }
                _handler = _listener?.Accept();
                if (_handler is not null)
                {
                    // Sets the 30 s receive timeout that drives the heartbeat logic in
                    // ReceiveDataTask.
                    _handler.ReceiveTimeout = NO_COMMS_TIMEOUT_MS;
                    using (_receiveLock.EnterScope())
                    {
                        _controllerConnected = true;
                    }
                }
            }

            cancelRcvDataProc = new CancellationTokenSource();
            cancelRcvDataTokProc = cancelRcvDataProc.Token;
            _ = Task.Run(() => ReceiveDataTask());

            var connMsg = new DebugMessage("Controller Connected!\n", DebugMessage_Levels.Debug);
            OnDebugDataRecieved(connMsg);
        }

        /// <summary>
        /// Fills formattedMsg from one segment. missingHeaderLen counts down 3, 2, 1 as each header
        /// byte is read. The first length byte gives bits 0–7 and the second gives bits 8–15, so
        /// bytes 05 01 mean 5 | 256 = 261 characters. Returns true only when the text is complete
        /// and the message has been raised.
        /// </summary>
        private bool ProcessMessageData(byte[] data, ref int missingHeaderLen, ref int missingMsgLen, ref DebugMessage? formattedMsg)
        {
            var msgDataOffset = 0;
            if (missingHeaderLen == HEADER_SIZE_NO_SOM)
            {
                GetMessageLengthByte(data, msgDataOffset, out int lengthHigh);
                missingMsgLen = lengthHigh;
                missingHeaderLen--;
                msgDataOffset++;
            }
            if (missingHeaderLen == HEADER_SIZE_NO_SOM - 1)
            {
                GetMessageLengthByte(data, msgDataOffset, out int lengthLow);
                missingMsgLen |= lengthLow << 8;
                missingHeaderLen--;
                msgDataOffset++;
            }
            if (missingHeaderLen == HEADER_SIZE_NO_SOM - 2)
            {
                GetMessageLevelFromHeader(data, msgDataOffset, out DebugMessage_Levels msgLvl);
                formattedMsg.MessageLevel = msgLvl;
                missingHeaderLen--;
                msgDataOffset++;
            }

            // If a header byte is still missing or the length is over 512, both counters are reset
            // and an error is reported; the partial message is not raised.
            if (missingHeaderLen > 0 || missingMsgLen > DEBUG_STRING_SIZE)
            {
                var msg = new DebugMessage($"Message Header Parsing Error!  Missing Header Bytes: {missingHeaderLen} Msg Len: {missingMsgLen}\n", DebugMessage_Levels.Error);
                OnDebugDataRecieved(msg);
                missingMsgLen = 0;
                missingHeaderLen = 0;
                return false;
            }

            // Only the characters present in this segment are appended, and the rest stays in
            // missingMsgLen for the next packet.
            missingMsgLen -= GetMessageStringInformation(data, msgDataOffset, missingMsgLen, ref formattedMsg);
            if (missingMsgLen > 0)
            {
                //Waiting for additional msg data. Save for next receive
                return false;
            }
            OnDebugDataRecieved(formattedMsg);
            return true; //msg processed
        }

        /// <summary>
        /// Reads the level byte at colorOffset. A byte greater than the number of
        /// DebugMessage_Levels members minus one becomes 0. A missing byte gives Unspecified and
        /// returns false.
        /// </summary>
        private static bool GetMessageLevelFromHeader(byte[] msgData, int colorOffset, out DebugMessage_Levels msgLevel)
        {
            if (msgData.Length <= colorOffset)
            {
                msgLevel = DebugMessage_Levels.Unspecified;
                return false;
            }
            var msgColor = msgData[colorOffset];
            if (msgColor < 0 || msgColor > Enum.GetValues<DebugMessage_Levels>().Length - 1)
            {
                msgColor = 0; //level to 'code'
            }
            msgLevel = (DebugMessage_Levels)msgColor;
            return true;
        }

        /// <summary>
        /// Reads one length byte from the header. A segment that is too short gives 0 and returns
        /// false, and ProcessMessageData ignores that return value.
        /// </summary>
        private static bool GetMessageLengthByte(byte[] msgData, int lengthOffset, out int msgLength)
        {
            if (msgData.Length <= lengthOffset)
            {
                msgLength = 0;
                return false;
            }
            msgLength = msgData[lengthOffset];
            return true;
        }

        /// <summary>
        /// Appends up to stringLenNeeded ASCII characters starting at dataOffset and returns how
        /// many were taken. For example, needing 10 with 6 bytes left takes 6 and returns 6.
        /// </summary>
        private static int GetMessageStringInformation(byte[] msgData, int dataOffset, int stringLenNeeded, ref DebugMessage? formattedMessage)
        {
            var stringLenToPull = stringLenNeeded;
            var remainingData = msgData.Length - dataOffset;
            if (stringLenNeeded > remainingData)
            {
                stringLenToPull = remainingData;
            }
            var ascii = Encoding.ASCII.GetString(msgData, dataOffset, stringLenToPull);
            formattedMessage.Message += ascii;
            return stringLenToPull;
        }

        private void OnDebugDataRecieved(DebugMessage msg)
        {
            PassDebugDataToEngines?.Invoke(msg);
        }

        /// <summary>
        /// FlushFinalBlock pushes the final block through the transform before the memory stream is
        /// read.
        /// </summary>
        private static byte[] PerformCryptography(byte[] data, ICryptoTransform cryptoTransform)
        {
            using var ms = new MemoryStream();
            using var cryptoStream = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Write);
            cryptoStream.Write(data, 0, data.Length);
            cryptoStream.FlushFinalBlock();
            return ms.ToArray();
        }

        /// <summary>
        /// The output is a fresh random IV followed by the ciphertext, the layout ReceiveDataTask
        /// expects. For example, "Heartbeat" is 9 UTF-8 bytes, zero-padded to one 16-byte block, so
        /// 32 bytes are sent.
        /// </summary>
        private byte[] Encrypt(string msg)
        {
            var messageBytes = Encoding.UTF8.GetBytes(msg);
            using Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.KeySize = _keySize;
            aes.BlockSize = _blockSize_Bits;
            aes.Padding = PaddingMode.Zeros;
            aes.Key = Key;
            aes.IV = GenerateRandomIV();
            using ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
            var encryptedData = PerformCryptography(messageBytes, encryptor);
            var fullData = new byte[encryptedData.Length + aes.IV.Length];
            Buffer.BlockCopy(aes.IV, 0, fullData, 0, aes.IV.Length);
            Buffer.BlockCopy(encryptedData, 0, fullData, aes.IV.Length, encryptedData.Length);
            return fullData;
        }

        /// <summary>
        /// With PaddingMode.Zeros the padding is not stripped. The output has the same length as
        /// the input and may end in zero bytes.
        /// </summary>
        private byte[] Decrypt(byte[] data, byte[] iv)
        {
            using Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.KeySize = _keySize;
            aes.BlockSize = _blockSize_Bits;
            aes.Padding = PaddingMode.Zeros;
            aes.Key = Key;
            aes.IV = iv;
            using ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
            return PerformCryptography(data, decryptor);
        }

        private byte[] GenerateRandomKey()
        {
            using var aes = Aes.Create();
            aes.KeySize = _keySize;
            aes.GenerateKey();
            return aes.Key;
        }

        private static byte[] GenerateRandomIV()
        {
            using var aes = Aes.Create();
            aes.BlockSize = _blockSize_Bits;
            aes.GenerateIV();
            return aes.IV;
        }
    }
}
