/*
 * Client that reports a user's login or an error message to a fixed server over TCP. ConnectServer
 * and TransferErrMsgToSever each create a new socket. Each writes the local machine's first
 * resolved IP into the user record and saves it through HarnessAppSettings, then connects and
 * sends one text message tagged with the user's name and id. Sending and receiving are
 * asynchronous: when a send completes, its callback starts a receive, and each received chunk is
 * logged to the console before the next receive starts. The ClientSocket property and the buffer
 * and message fields are shared by the callbacks and overwritten by each connect call.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WiringSystem.Presentor.Management.UserAuthMgr;
using WiringSystem.Model.Connectivity;

namespace WiringSystem.Presentor.Tool.SocketProcess
{
    public class SocketClientProcessor
    {
        /// <summary>
        /// Size of the receive buffer; a reply longer than this arrives across several receive
        /// callbacks, and each chunk is logged separately.
        /// </summary>
        private const int MAX_SIZE = 1024;

        private UserMgr_M m_UserInfo;

        private int nPortNum;
        public Socket ClientSocket { get; set; }
        private int nSize;
        private byte[] byteSendMsg;
        private byte[] byteRecvMsg;
        private String strSendMsg;
        private String strRecvMsg;
        private String s_Log;
        private String s_Err;

        private readonly string SERVER_IP = "";
        private string CLIENT_MESSAGE = "";
        private string ERROR_MESSAGE = "";

        public SocketClientProcessor(UserMgr_M UserInfo)
        {            
            nPortNum = 9090;
            nSize = 0;
            byteSendMsg = new byte[MAX_SIZE];
            byteRecvMsg = new byte[MAX_SIZE];
            strSendMsg = "";
            strRecvMsg = "";
            s_Log = "";
            s_Err = "";

            m_UserInfo = UserInfo;
            SERVER_IP = "203.0.113.10"; // 서버 IP
        }

        public void TransferErrMsgToSever(XtraForm form, string ErrMsg)
        {
            // The socket and the parsed address are created outside the try, so a failure there
            // reaches the caller and no message box is shown.
            ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
            IPAddress address = IPAddress.Parse(SERVER_IP);
            try
            {                
                // The database is updated before Connect, so the stored IP changes even if the
                // connection then fails.
                UpdateUserIPAddressInfoToDb(); // DB IP 갱신                
                ClientSocket.Connect(new IPEndPoint(address, nPortNum));

                // 연결이 되었으면 메시지 보냄
                ERROR_MESSAGE = "[" + m_UserInfo.UserNm + " (" + m_UserInfo.OrgUserId + ")]" + ErrMsg;
                SendMessageToServer(ERROR_MESSAGE);
            }
            catch (Exception e)
            {                
                // On any failure inside the try, the error text is shown to the user instead of
                // being sent.
                XtraMessageBox.Show(ErrMsg);
                Console.WriteLine(e.Message);
            }
        }

        public void ConnectServer()
        {
            ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
            IPAddress address = IPAddress.Parse(SERVER_IP);
            try
            {
                UpdateUserIPAddressInfoToDb(); // DB IP 갱신

                // SERVER와 연결
                // 포착한 IP와 Port 정보를 이용해서 SocketServer와 연결한다.
                ClientSocket.Connect(new IPEndPoint(address, nPortNum));

                // 연결이 되었으면 메시지 보냄
                CLIENT_MESSAGE = "[" + m_UserInfo.UserNm + " (" + m_UserInfo.OrgUserId + ")]" +
                                         " 접속하셨습니다. IP : " + ClientSocket.LocalEndPoint.ToString().Split(':')[0];
                SendMessageToServer();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private void UpdateUserIPAddressInfoToDb()
        {
            // Takes the first address that the local host name resolves to; on a machine with
            // several adapters this can differ from the address the socket uses.
            IPHostEntry host = Dns.GetHostByName(Dns.GetHostName());
            string Ip = host.AddressList[0].ToString();
            m_UserInfo.IpAddress = Ip;
            HarnessAppSettings.UpdateDbUserStatus(m_UserInfo);
        }

        private void SendMessageToServer()
        {
            // The bytes depend on the machine's default encoding, and CallBack_SendMsg decodes
            // them with the same encoding.
            byteSendMsg = Encoding.Default.GetBytes(CLIENT_MESSAGE);
            // BeginSend returns at once; the socket is passed as the state object so the callback
            // can complete the send on it.
            ClientSocket.BeginSend(byteSendMsg, 0, byteSendMsg.Length, SocketFlags.None, new AsyncCallback(CallBack_SendMsg), ClientSocket);
        }

        private void SendMessageToServer(string Msg)
        {
            byteSendMsg = Encoding.Default.GetBytes(Msg);
            ClientSocket.BeginSend(byteSendMsg, 0, byteSendMsg.Length, SocketFlags.None, new AsyncCallback(CallBack_SendMsg), ClientSocket);
        }

        private void CallBack_SendMsg(IAsyncResult ar)
        {
            ClientSocket = (Socket)ar.AsyncState;

            try
            {
                // A zero-byte send closes the socket and clears both buffers, and no receive is
                // started.
                nSize = ClientSocket.EndSend(ar);
                if (nSize == 0)
                {
                    DisConnect();

                    return;
                }

                // Decodes only the nSize bytes that were actually sent.
                strSendMsg = Encoding.Default.GetString(byteSendMsg, 0, nSize);
                ClientSocket.BeginReceive(byteRecvMsg, 0, byteRecvMsg.Length, SocketFlags.None,
                                        new AsyncCallback(CallBack_ReceiveMsg), ClientSocket);

            }
            catch (Exception e)
            {
                s_Err = string.Format("CallBack_SendMsg [ SYSTEM ] : {0}", e.Message);
                Console.WriteLine(s_Err);
            }
        }

        private void CallBack_ReceiveMsg(IAsyncResult ar)
        {
            ClientSocket = (Socket)ar.AsyncState;

            try
            {
                // Zero bytes means the server has closed its side; the receive chain stops here
                // without closing the local socket.
                nSize = ClientSocket.EndReceive(ar);
                if (nSize == 0)
                {
                    return;
                }

                strRecvMsg = Encoding.Default.GetString(byteRecvMsg, 0, nSize);
                s_Log = string.Format("CallBack_ReceiveMsg [ SERVER ] : {0}", strRecvMsg);
                Console.WriteLine(s_Log);

                // Starts the next receive, so the client keeps listening until it reads zero bytes
                // or an exception occurs.
                ClientSocket.BeginReceive(byteRecvMsg, 0, byteRecvMsg.Length, SocketFlags.None,
                                        new AsyncCallback(CallBack_ReceiveMsg), ClientSocket);
            }
            catch (Exception e)
            {
                s_Err = string.Format("CallBack_ReceiveMsg [ SYSTEM ] : {0}", e.Message);
                Console.WriteLine(s_Err);
            }
        }

        private void DisConnect()
        {
            // Closes the socket and clears both buffers; the receive buffer is allocated only in
            // the constructor.
            ClientSocket.Close();
            byteRecvMsg = null;
            byteSendMsg = null;
        }
    }
}
