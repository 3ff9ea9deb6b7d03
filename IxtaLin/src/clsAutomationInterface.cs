/*
 * Remote control of the instrument by a host computer, over a serial port or a TCP listener. A
 * receive thread reads text lines (ended by CR or LF) and keeps each request until the main
 * window's timer polls it with the Got/Check/Start members. Commands, first word in any case:
 *   TRAY <name>      set the tray name (loads its sample file)
 *   OUT <n>          move drawer n (1-5) out
 *   STORE            move the capillaries to storage
 *   RUN <method>     queue and start the separation method <method>.mthds
 *   CALRUN [<path>]  the next RUN creates a ladder file, at <path> if given
 *   LADDER <path>    the next RUN uses the ladder file <path>
 *   STATUS           answers *Ready, *Running, *Pending or *Error
 *   ABORT            aborts the running method
 * Accepted commands are answered "*OK"; errors "!1, ..." (unknown command, or TRAY, OUT or LADDER
 * without a valid argument) and "!2, ..." (RUN's method missing or unreadable). A RUN refused for
 * low solution answers "!5, Low solution"; a run ends with "*Complete[, datapath]" or "!6".."!10, msg".
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ClassLib_Utilities;
using IxtaLin.MethodClasses;
using IxtaLin.FS10K_Controls;

namespace IxtaLin
{
    public class clsAutomationInterface
    {
        private SerialPort port;
        private TcpListener listener;
        private TcpClient client;
        private Stream link;
        private Thread thread;
        private volatile bool running;
        private readonly object lockReq = new object();

        private string trayName, methodFile, ladderFile;
        private int outDrawer;
        private bool store, calRun;

        /// <summary>
        /// Gives STATUS and ABORT the run control.
        /// </summary>
        public ctrlRunMethod CtrlRunMethod1 { get; set; }

        /// <summary>
        /// Ladder path of the last CALRUN; empty when none was given.
        /// </summary>
        public string LadderFile { get; private set; } = "";

        /// <summary>
        /// Serial link. A port that cannot be opened is logged; the constructor never throws.
        /// </summary>
        public clsAutomationInterface(string portName, int baud, Parity parity, int dataBits, StopBits stopBits)
        {
            try
            {
                port = new SerialPort(portName, baud, parity, dataBits, stopBits);
                port.Open();
                link = port.BaseStream;
                Start(delegate { ReadLines(link); });
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Automation", "Serial port " + portName + ": " + ex.Message);
            }
        }

        /// <summary>
        /// TCP listener on the address and port; one host at a time. Never throws.
        /// </summary>
        public clsAutomationInterface(string ipAddress, int portNumber)
        {
            try
            {
                listener = new TcpListener(IPAddress.Parse(ipAddress), portNumber);
                listener.Start();
                Start(ListenLoop);
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Automation", "TCP " + ipAddress + ":" + portNumber + ": " + ex.Message);
            }
        }

        private void Start(ThreadStart work)
        {
            running = true;
            thread = new Thread(work);
            thread.IsBackground = true;
            thread.Start();
        }

        private void ListenLoop()
        {
            while (running)
            {
                try
                {
                    client = listener.AcceptTcpClient();
                    link = client.GetStream();
                    ReadLines(link);
                }
                catch (Exception) { }
                if (client != null) client.Close();
                link = null;
            }
        }

        /// <summary>
        /// Reads until the link closes, handing each complete line to Execute.
        /// </summary>
        private void ReadLines(Stream s)
        {
            StringBuilder line = new StringBuilder();
            byte[] buf = new byte[256];
            int n;
            while (running && (n = s.Read(buf, 0, buf.Length)) > 0)
            {
                foreach (char c in Encoding.ASCII.GetString(buf, 0, n))
                {
                    if (c != '\r' && c != '\n') { line.Append(c); continue; }
                    if (line.ToString().Trim().Length > 0) SendResponse(Execute(line.ToString().Trim()));
                    line.Length = 0;
                }
            }
        }

        /// <summary>
        /// Records one command and returns its answer.
        /// </summary>
        private string Execute(string cmd)
        {
            int sp = cmd.IndexOf(' ');
            string word = (sp < 0 ? cmd : cmd.Substring(0, sp)).ToUpperInvariant();
            string arg = sp < 0 ? "" : cmd.Substring(sp + 1).Trim();
            int n;
            lock (lockReq)
            {
                switch (word)
                {
                    case "TRAY":
                        if (arg.Length == 0) return "!1, Tray name missing";
                        trayName = arg;
                        return "*OK";
                    case "OUT":
                        if (!int.TryParse(arg, out n) || n < 1 || n > 5) return "!1, Drawer must be 1 to 5";
                        outDrawer = n;
                        return "*OK";
                    case "STORE":
                        store = true;
                        return "*OK";
                    case "RUN":
                        string file = AppInfo.SepMethodPath + arg + AppInfo.ExtSepMtd;
                        if (arg.Length == 0 || !File.Exists(file)) return "!2, Method not found: " + arg;
                        methodFile = file;
                        return "*OK";
                    case "CALRUN":
                        calRun = true;
                        LadderFile = arg;
                        return "*OK";
                    case "LADDER":
                        if (arg.Length == 0) return "!1, Ladder file missing";
                        ladderFile = arg;
                        return "*OK";
                    case "STATUS":
                        return CtrlRunMethod1 == null ? "*Ready" : "*" + CtrlRunMethod1.Status;
                    case "ABORT":
                        ctrlRunMethod r = CtrlRunMethod1;
                        if (r != null) r.BeginInvoke((MethodInvoker)delegate { r.AbortMethod("by automation"); });
                        return "*OK";
                }
            }
            return "!1, Unknown command: " + word;
        }

        public bool GotTray(out string name)
        {
            lock (lockReq) { name = trayName; trayName = null; }
            return name != null;
        }

        /// <summary>
        /// The drawer (1-5) requested out, once; 0 when none.
        /// </summary>
        public int CheckOutReceived()
        {
            lock (lockReq) { int n = outDrawer; outDrawer = 0; return n; }
        }

        public bool CheckStoreReceived()
        {
            lock (lockReq) { bool b = store; store = false; return b; }
        }

        /// <summary>
        /// Loads the separation method named by the last RUN, once.
        /// </summary>
        public bool StartCommand(out clsMethod m)
        {
            string file;
            lock (lockReq) { file = methodFile; methodFile = null; }
            m = null;
            if (file == null) return false;
            try
            {
                m = new clsMethodSep(file);
            }
            catch (Exception ex)
            {
                SendResponse("!2, " + ex.Message);
            }
            return m != null;
        }

        /// <summary>
        /// True once after CALRUN; LadderFile then holds its path.
        /// </summary>
        public bool GotCalRun
        {
            get { lock (lockReq) { bool b = calRun; calRun = false; return b; } }
        }

        public bool GotLadder(out string path)
        {
            lock (lockReq) { path = ladderFile; ladderFile = null; }
            return path != null;
        }

        /// <summary>
        /// Writes one line to the host; a lost link is ignored.
        /// </summary>
        public void SendResponse(string msg)
        {
            try
            {
                byte[] b = Encoding.ASCII.GetBytes(msg + "\r\n");
                Stream s = link;
                if (s != null) s.Write(b, 0, b.Length);
            }
            catch (Exception) { }
        }

        public void Cleanup()
        {
            closeConnection();
        }

        public void closeConnection()
        {
            running = false;
            try
            {
                if (port != null) port.Close();
                if (listener != null) listener.Stop();
                if (client != null) client.Close();
            }
            catch (Exception) { }
        }
    }
}
