/*
 * Checks whether a network target answers. One method sends a web request to a URI and reports
 * whether any response came back. The other tries a TCP connection to a literal IP address and
 * port. Bad input is shown in a message box and reported as false, while an unanswered target
 * gives false quietly.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DevExpress.XtraEditors;

namespace Lemonade
{
    public static class NetUtil
    {
        public static bool IsReachableUri(string uriInput, int timeOut = 15000)
        {
            WebRequest webRequest = null;
            try
            {
                // Creation fails for an empty, null or badly formed URI or an unsupported scheme,
                // leaving webRequest null.
                webRequest = WebRequest.Create(uriInput);
                // Timeout is in milliseconds, so the default 15000 waits up to 15 seconds for a
                // response.
                webRequest.Timeout = timeOut;
            }
            catch (NotSupportedException nse)
            {
                XtraMessageBox.Show(nse.Message);
            }
            catch (ArgumentNullException ane)
            {
                XtraMessageBox.Show(ane.Message);
            }
            catch (System.Security.SecurityException se)
            {
                XtraMessageBox.Show(se.Message);
            }
            catch (UriFormatException ufe)
            {
                XtraMessageBox.Show(ufe.Message);
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message);
            }
            // A null request means creation failed, and the message was already shown above.
            if (webRequest == null)
                return false;

            bool success;
            WebResponse webResponse;
            try
            {
                // Any response counts as reachable. HttpWebRequest throws WebException for error
                // statuses such as 404, so such a server reads as unreachable here.
                webResponse = webRequest.GetResponse();
                success = true;
                webResponse.Close();
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// IP port를 확인하여 열려있는 포트인지 확인한다.
        /// </summary>
        /// <param name="address"> IP주소 </param>
        /// <param name="port"> port 번호</param>
        public static bool IsValidateIP(string address, int port)
        {
            TcpClient tcpClient = new TcpClient();
            try
            {
                // Only literal addresses parse; a host name throws FormatException and ends in the
                // outer catch with its message box.
                IPAddress ipAddress = IPAddress.Parse(address);
                Boolean success = true;
                try
                {
                    tcpClient.Connect(ipAddress, port);
                    Console.WriteLine("Connection open, host active");
                }
                catch (SocketException e)
                {
                    // A refused or timed-out connection gives false, logged to the console without
                    // a message box.
                    success = false;
                    Console.WriteLine("Connection could not be established due to: \n" + e.Message);
                }
                finally
                {
                    tcpClient.Close();
                }
                if (success) tcpClient.Close();
                return success;
            }
            catch (Exception)
            {
                XtraMessageBox.Show("[ERROR] address : " + address + " port : " + port);
                return false;
            }
        }
    }
}
