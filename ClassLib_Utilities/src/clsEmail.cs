/*
 * Keeps one shared set of SMTP settings, loaded from the "SMTP Settings" INI section when the
 * singleton is first built, and uses them to send plain-text mail or to probe a server. Callers
 * change the values in memory with setSettings and persist them with writeSettings. SendMsg always
 * uses whatever the fields hold at the moment of the call. TestConnection ignores the stored
 * settings: it opens a raw TCP socket to the host and port it is given, then checks the greeting
 * and HELO replies through SendData and CheckResponse.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ClassLib_Utilities
{
    using RALMENEX.Utility.Files;

    public class clsEmail
    {
        /// <summary>
        /// Created eagerly when the type is first used, so readSettings has already run before any
        /// caller can reach Instance.
        /// </summary>
        private static clsEmail self = new clsEmail();

        // Private constants for INI file access
        private const string section = "SMTP Settings";
        private const string KeyUser = "User ID";
        private const string KeySender = "Sender Address";
        private const string KeyPassword = "Password";
        private const string KeyHost = "Host";
        private const string KeyPort = "Port";
        private const string KeySSL = "Enable SSL";

        /// <summary>
        /// Used as the port when the INI file has no Port entry.
        /// </summary>
        public const int DefaultPort = 587;
        public const int GooglePort = 465;

        // Private vars
        private string mUser;
        private string mPassword;
        private string mSender;
        private string mHost;
        private int mPort;
        private bool mSSL;

        // Public Properties
        public string User
        {
            get { return mUser; }
        }
        public string Password
        {
            get { return mPassword; }
        }
        public string Sender
        {
            get { return mSender; }
        }
        public string Host
        {
            get { return mHost; }
        }
        public int Port
        {
            get { return mPort; }
        }
        public bool SSL
        {
            get { return mSSL; }
        }

        // Constructor for singleton class
        public static clsEmail Instance
        {
            get { return self; }
        }

        /// <summary>
        /// A read failure is logged inside readSettings and not thrown, so Instance is still
        /// returned, holding whatever values were read before the error.
        /// </summary>
        private clsEmail()
        {
            readSettings();
        }

        /// <summary>
        /// Only replaces the in-memory values. Nothing is validated and the result is always true.
        /// Call writeSettings afterwards to keep the values across restarts.
        /// </summary>
        public bool setSettings(string server, int port, string sender, string user, string password, bool ssl)
        {
            mUser = user;
            mPassword = password;
            mSender = sender;
            mHost = server;
            mPort = port;
            mSSL = ssl;

            return true;
        }

        public bool writeSettings()
        {
            // The password is written to the INI file only after CoEncode, and readSettings passes
            // the stored text through CoDecode. Exceptions from this method are not caught and
            // reach the caller.
            string sPass = clsPasswordUtils.CoEncode(mPassword);

            CIniFile ini = new CIniFile();
            ini.IniWriteValue(section, KeyUser, mUser);
            ini.IniWriteValue(section, KeyPassword, sPass);
            ini.IniWriteValue(section, KeySender, mSender);
            ini.IniWriteValue(section, KeyHost, mHost);
            ini.IniWriteValue(section, KeyPort, mPort.ToString());
            ini.IniWriteValue(section, KeySSL, mSSL.ToString());

            return true;
        }
        /// <summary>
        /// Missing keys fall back to empty strings, port 587 and SSL off. Any exception is logged
        /// through clsLog and makes the method return false, and fields assigned before the failure
        /// keep their new values.
        /// </summary>
        public bool readSettings()
        {
            bool ok = false;
            try
            {
                CIniFile ini = new CIniFile();
                mUser = ini.IniReadStr(section, KeyUser, "");
                string pass = ini.IniReadStr(section, KeyPassword, "");
                mSender = ini.IniReadStr(section, KeySender, "");
                mHost = ini.IniReadStr(section, KeyHost, "");
                mPort = ini.IniReadInt(section, KeyPort, DefaultPort);
                mSSL = ini.IniReadBool(section, KeySSL, false);
                // An empty stored password stays empty and is never passed to CoDecode.
                mPassword = "";
                if (pass.Length > 0)
                {
                    mPassword = clsPasswordUtils.CoDecode(pass);
                }
                ok = true;
            }
            catch (Exception eX)
            {
                clsLog.ErrorLog("Email", "Error Reading configuration, " + eX.Message);
            }
            return ok;
        }
        /// <summary>
        /// Returns false without trying when no host is set. One malformed recipient, a null list
        /// or a send failure throws inside the try. In each case nothing is sent, the error is
        /// logged and the result is false.
        /// </summary>
        public bool SendMsg(List<string> recips, string subj, string msg)
        {
            bool ok = false;
            if (Host.Length > 0)
            {
                MailMessage mail = null;
                SmtpClient SmtpServer = null;
                try
                {
                    mail = new MailMessage();
                    // Read the email server settings
                    SmtpServer = new SmtpClient(mHost, mPort);
                    // Credentials are always attached, even when user and password are empty.
                    SmtpServer.Credentials = new System.Net.NetworkCredential(mUser, mPassword);
                    SmtpServer.EnableSsl = mSSL;
                    // SmtpClient.Timeout is in milliseconds, so the synchronous Send gets 60
                    // seconds.
                    SmtpServer.Timeout = 60*1000;
                    // From
                    mail.From = new MailAddress(mSender);
                    // Add recipients
                    for (int ii = 0; ii < recips.Count; ii++)
                    {
                        mail.To.Add(recips[ii]);
                    }
                    // Subject
                    mail.Subject = subj;
                    // Message
                    mail.Body = msg;

                    // And send it
                    SmtpServer.Send(mail);
                    ok = true;
                }
                catch (Exception eX)
                {
                    clsLog.ErrorLog("Email", "Error sending email, " + eX.Message);
                }
                finally
                {
                    if (SmtpServer != null)
                    {
                        SmtpServer.Dispose();
                    }
                    if (mail != null)
                    {
                        mail.Dispose();
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Only the first address returned by DNS is tried. Resolution, connection and socket
        /// errors all give false instead of an exception. The using block closes the socket on
        /// every path.
        /// </summary>
        public bool TestConnection(string smtpServerAddress, int port)
        {
            try
            {
                IPEndPoint serverEndPoint = new IPEndPoint(Dns.GetHostEntry(smtpServerAddress).AddressList[0], port);

                using (Socket clientSocket = new Socket(serverEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                {
                    // The server speaks first: an SMTP server sends a 220 greeting on connect, and
                    // a 250 reply is expected only after HELO.
                    clientSocket.Connect(serverEndPoint);

                    // Wait for the 220 response.
                    if (!CheckResponse(clientSocket, 220))
                    {
                        return false;
                    }

                    // Send HELO command and get server response.
                    SendData(clientSocket, string.Format("HELO {0}\r\n", Dns.GetHostName()));
                    // Dns.GetHostName supplies this machine's name as the HELO argument.
                    if (!CheckResponse(clientSocket, 250))
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Encodes as ASCII, which covers the plain SMTP command text sent here.
        /// </summary>
        private void SendData(Socket socket, string data)
        {
            byte[] dataArray = Encoding.ASCII.GetBytes(data);
            socket.Send(dataArray, 0, dataArray.Length, SocketFlags.None);
        }

        /// <summary>
        /// Polls every 100 ms until data is waiting or 30 seconds pass. It then reads until the
        /// last line of the reply arrives or the time limit passes, and parses the first three
        /// characters as an integer. For example, a reply
        /// beginning "250 " matches an expectedCode of 250. A timeout gives false. A non-numeric
        /// start throws FormatException, which TestConnection turns into false.
        /// </summary>
        private bool CheckResponse(Socket socket, int expectedCode)
        {
            // Timeout in 30 seconds so if there is not proper response we don't wait forever
            DateTime timeoutLimit = DateTime.Now.AddSeconds(30);
            bool expired = false;

            while (socket.Available == 0 && expired == false)
            {
                Thread.Sleep(100);
                if (timeoutLimit < DateTime.Now)
                {
                    expired = true;
                }
            }

            bool responseOk = false;

            if (!expired)
            {
                // Check response
                byte[] responseBytes = new byte[1024];
                StringBuilder response = new StringBuilder();
                // Keeps reading until the last complete line is the final line of the reply.
                while (!IsFinalReply(response.ToString()) && timeoutLimit >= DateTime.Now)
                {
                    if (socket.Available > 0)
                    {
                        int read = socket.Receive(responseBytes, 0, Math.Min(socket.Available, responseBytes.Length), SocketFlags.None);
                        response.Append(Encoding.ASCII.GetString(responseBytes, 0, read));
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
                if (Convert.ToInt32(response.ToString().Substring(0, 3)) == expectedCode)
                {
                    responseOk = true;
                }
            }
            return responseOk;
        } // CheckResponse

        private static bool IsFinalReply(string text)
        {
            if (!text.EndsWith("\n"))
            {
                return false;
            }
            string[] lines = text.TrimEnd('\r', '\n').Split('\n');
            string last = lines[lines.Length - 1].TrimEnd('\r');
            return last.Length < 4 || last[3] != '-';
        }
    }
}
