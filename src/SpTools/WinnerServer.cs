using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Velnera.Utils;
using log4net;

namespace SpTools
{
    public class WinnerServer
    {
        #region Private Field

        /// <summary>
        /// The single current connection on 18585; Accept replaces it, Close releases it, and Send
        /// reads it from the caller's thread.
        /// </summary>
        private TcpClient _tcpClient;
        /// <summary>
        /// Reused for each policy connection in turn; only one is served at a time.
        /// </summary>
        private TcpClient _policyClient;

        private NetworkStream _networkStream;
        private NetworkStream _policyStream;

        private TcpListener _listener;
        private TcpListener _policyListener;

        private static readonly ILog log = LogManager.GetLogger(typeof(WinnerServer));

        #endregion

        /// <summary>
        /// Both threads are foreground threads by default, so a pending accept keeps the process
        /// alive until Dispose stops its listener. A failure on port 843, such as the port already
        /// being in use, is logged and does not prevent the 18585 listener from starting.
        /// </summary>
        public WinnerServer()
        {
            try
            {
                //监听Flash里tcpSocket的策略文件！
                try
                {
                    _policyListener = new TcpListener(new IPEndPoint(IPAddress.Parse("127.0.0.1"), 843));
                    _policyListener.Start();
                    Thread listenPolicyFileRequest = new Thread(PolicyFileRequest);
                    listenPolicyFileRequest.Start();
                }
                catch (Exception exc)
                {
                    log.Error(exc);
                }

                _listener = new TcpListener(new IPEndPoint(IPAddress.Parse("127.0.0.1"), 18585));
                _listener.Start();
                Thread threadAccept = new Thread(Accept);
                threadAccept.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        
        /// <summary>
        /// 处理策略文件请求！
        /// </summary>
        private void PolicyFileRequest()
        {
            try
            {
                // Serves one connection per iteration; the loop ends only when AcceptTcpClient
                // throws, for example after Dispose stops the listener.
                while (true)
                {
                    _policyClient = _policyListener.AcceptTcpClient();
                    if (_policyClient.Connected)
                    {
                        _policyStream = _policyClient.GetStream();
                        try
                        {
                            //获取client发送的字节
                            string clientSent = Receive(_policyStream);
                            // Matched case-insensitively through ToLower; any other request gets
                            // no reply, and the connection is simply closed.
                            if (clientSent.ToLower().StartsWith("<policy-file-request/>"))
                            {
                                // Ends with \0 because the reading side treats a zero byte as the
                                // end of a message, just as Receive does here.
                                string policy = "<?xml version=\"1.0\"?>" +
                                   "    <cross-domain-policy>" +
                                   "    <site-control permitted-cross-domain-policies=\"master-only\"/>" +
                                   "    <allow-access-from domain=\"*\" to-ports=\"18585\" />" +
                                   "</cross-domain-policy>\0";

                                // Encode the data string into a byte array.
                                Byte[] policyBytes = System.Text.Encoding.UTF8.GetBytes(policy);
                                // Send the data to the connected TcpServer.
                                _policyStream.Write(policyBytes, 0, policyBytes.Length);
                            }
                        }
                        catch (Exception exc)
                        {
                            log.Error(exc);
                        }
                        finally
                        {
                            // Each policy connection is closed after a single request and answer.
                            if (_policyStream != null)
                            {
                                _policyStream.Dispose();
                            }

                            if (_policyClient != null)
                            {
                                _policyClient.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }


        /// <summary>
        /// Waits for one connection, then starts a fresh thread for the next one, so only one
        /// accept is pending at a time. If AcceptTcpClient throws, for instance after the listener
        /// is stopped, the chain of threads ends.
        /// </summary>
        private void Accept()
        {
            try
            {
                TcpClient tcpClient = _listener.AcceptTcpClient();
                if (tcpClient.Connected)
                {
                    NetworkStream networkStream = tcpClient.GetStream();
                    // Releases the previous connection before the fields are overwritten, so
                    // earlier clients do not stay open.
                    Close();

                    _tcpClient = tcpClient;
                    _networkStream = networkStream;

                    Thread threadAccept = new Thread(Accept);
                    threadAccept.Start();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Reads one byte at a time until a zero byte or end of stream (ReadByte returns -1),
        /// mapping each byte straight to a char. For example, the bytes 'a', 'b', 0 give "ab". The
        /// call blocks until a terminator arrives or the stream ends.
        /// </summary>
        private string Receive(NetworkStream streamToClient)
        {
            string received = "";

            int b = streamToClient.ReadByte();

            while (b > 0)
            {
                received += (char)b;

                b = streamToClient.ReadByte();
            }

            return received;
        }

        /// <summary>
        /// Each step catches and logs separately, so a failure closing the stream still lets the
        /// client be closed. Nulling the fields makes Send see no connection.
        /// </summary>
        private void Close()
        {
            if (_networkStream != null)
            {
                try
                {
                    _networkStream.Close();
                    _networkStream.Dispose();
                    _networkStream = null;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }

            if (_tcpClient != null)
            {
                try
                {
                    _tcpClient.Close();
                    _tcpClient = null;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Order: policy connection, policy listener, main connection, main listener. Stopping each
        /// listener makes its blocked accept throw, which ends that thread.
        /// </summary>
        public void Dispose()
        {
            if (_policyStream != null)
            {
                try
                {
                    _policyStream.Close();
                    _policyStream.Dispose();
                    _policyStream = null;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            if (_policyClient != null)
            {
                try
                {
                    _policyClient.Close();
                    _policyClient = null;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            try
            {
                if (_policyListener != null)
                {
                    _policyListener.Stop();
                    _policyListener = null;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            Close();
            try
            {
                if (_listener != null)
                {
                    _listener.Stop();
                    _listener = null;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// When the connection is live, writes str as UTF-8 followed by a zero byte; for example
        /// "ok" is sent as 6F 6B 00. Write errors are not caught here and reach the caller.
        /// </summary>
        public void Send(frmProduct frmProduct, string str)
        {
            // Connected tells only how the last operation went: a socket that polls readable with
            // nothing to read has been closed by the client.
            if (_tcpClient != null && _tcpClient.Connected && _networkStream != null &&
                !(_tcpClient.Client.Poll(0, SelectMode.SelectRead) && _tcpClient.Available == 0))
            {
                // Encode the data string into a byte array.
                byte[] msg = System.Text.Encoding.UTF8.GetBytes(str + "\0");

                // Send the data to the connected TcpServer.
                _networkStream.Write(msg, 0, msg.Length);
            }
            else
            {
                // Reached when no client has connected yet, the last connection was closed, or the
                // client hung up.
                MyMessageBox.MessageBoxShowInformation(frmProduct,"亲，快去SuperWinner里的【元件选型】猛击【天下选型】激活后再来添加元件吧！");
            }
        }

    }
}
