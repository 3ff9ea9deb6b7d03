/*
 * Drives the pulse-field generator over a serial port using short ASCII commands that end in CR
 * LF. TurnOn pushes the stored shape, amplitude, offset and frequency in that order, then starts
 * output for non-steady shapes. TurnOff zeroes amplitude and offset before stopping. Every write
 * goes through SendCommand, which also logs to the writer from SetLog when one is set, and About
 * reads the reply through WaitForAck. If the port fails to open, or writes keep failing, connected
 * stays or becomes false and every later command returns false without writing.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsPF2_Serial : clsPF2_Base
    {
        private SerialPort port;
        private bool connected;

        /// <summary>
        /// Counts write failures that are logged before the port is treated as disconnected;
        /// nothing in this class resets the count.
        /// </summary>
        private const int maxErroCount = 3;
        private int errorCount;

        public SerialPort Port { get { return port; } }

        private string cmdStart = "E";
        private string cmdStop = "e";
        private string cmdWaveForm = "W";
        private string cmdOffset = "O";
        private string cmdFrequency = "F";
        private string cmdAmplitude = "A";
        private string cmdAbout = "i";

        private string endCmdStr = "\r\n";

        public clsPF2_Serial(string portName,
                            int baudRate = 230400,
                            Parity parity = Parity.None,
                            int dataBits = 8,
                            StopBits stopBits = StopBits.One,
                            bool rts = true)
        {
            try
            {
                this.port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                this.port.RtsEnable = rts;
                this.port.Open();
                // Stays false when opening throws, so the object is still constructed but sends
                // nothing.
                this.connected = true;
            }
            catch (Exception expt)
            {
                clsLog.ErrorLog(this.GetType().ToString(), "clsPF2_Serial: " + expt.Message);
            }
        }

        public override bool TurnOff()
        {
            bool posted = true;

            // Set zeros for amp and offset to take it down quick, set defaults back in after turning it off.
            this.SetAmplitude(0, 0);
            // An offset of 0 maps to the middle of the 0 to 255 scale, which is 127 with the
            // default range, not to 0.
            this.SetOffset(0);
            

            posted = SendCommand( this.cmdStop + this.endCmdStr );
           
            this.hv_on = false;

            return posted;
        }

        public override bool TurnOn()
        {
            bool posted = true;

            this.SetWaveShape(this.waveShape);
            this.SetAmplitude(this.voltsPos, this.voltsNeg);
            // Only the offset send decides the return value and hv_on; failures of the other three
            // sends are not reported.
            posted = this.SetOffset(this.voltsOffset );
            this.SetFrequency(this.cps);

            // Steady output is set by amplitude and offset alone, so no start command is sent for
            // it.
            if (this.waveShape != WaveShapes.Steady)
            {
                this.SendCommand(this.cmdStart + this.endCmdStr);
            }

            this.hv_on = posted;
            return posted;
        }

        public override string About()
        {
            string info = "Pulse field port not open";

            if (SendCommand( this.cmdAbout + this.endCmdStr))
            {
                // Returns all the text received within one second if it contains the expected
                // identification text, otherwise an empty string.
                info = WaitForAck("*Syscomp");
            }

            return info;
        }

        private bool SetWaveShape(WaveShapes ws)
        {
            bool posted = false;
            // Steady (index 4) sends no waveform command and returns false.
            if (ws < WaveShapes.Steady)
            {
                string cmdStr = this.cmdWaveForm + " " + ((int)this.waveShape).ToString() + this.endCmdStr;
                posted = SendCommand(cmdStr);
            }
            return posted;
        }

        private bool SetAmplitude(int vp, int vn)
        {
            // Adds the magnitudes of both peaks, clamps the sum to maxAmpitude and scales it to 0
            // to 255. For example, 1000 and -200 give 1200 × 255 / 30000 = 10.2, which is sent as
            // 10.
            double amp = Math.Abs(vn) + vp;
            if (amp > this.maxAmpitude)
                amp = this.maxAmpitude;
            int aVal = (int)(amp * (255 / this.maxAmpitude));

            string cmdStr = this.cmdAmplitude + " " + aVal.ToString() + this.endCmdStr;

            return SendCommand(cmdStr);
        }

        private bool SetOffset(int offset)
        {
            double POffset = this.maxAmpitude;

            // Shifts the signed offset by MaxVoltage, so the range -MaxVoltage..+MaxVoltage maps
            // to 0..maxAmpitude and then to 0 to 255. For example, -400 gives 14600 × 255 / 30000
            // = 124.1, which is sent as 124.
            double oVal = offset + this.MaxVoltage;
            if (oVal > POffset)
                oVal = POffset;
            if (oVal < 0)
                oVal = 0;

            int oValI = (int)(oVal * (255 / POffset));

            string cmdStr = this.cmdOffset + " " + oValI.ToString() + this.endCmdStr;

            return SendCommand(cmdStr);
        }

        public override void SetFrequency(int freq)
        {
            base.SetFrequency(freq);
            // The scaled value is truncated to an integer and sent as four decimal bytes, most
            // significant first: 0x00012345 is sent as 0 1 35 69.
            int fVal = (int)(freq / 0.031247735);

            byte f1, f0, f2, f3;
            f3 = (byte)(fVal & 0xFF);
            fVal = fVal / 256;
            f0 = (byte)(fVal & 0xFF);
            fVal = fVal / 256;
            f1 = (byte)(fVal & 0xFF);
            f2 = (byte)((fVal/256) & 0xFF);


            string cmdStr = this.cmdFrequency + " " + f2.ToString() + " " + f1.ToString() + " " + f0.ToString() + " " + f3.ToString() + this.endCmdStr;

            this.SendCommand(cmdStr);
        }


        private bool SendCommand(string Cmd)
        {
            bool posted = false;

            Byte[] c = System.Text.Encoding.ASCII.GetBytes(Cmd);
            
            try
            {
                if (this.connected)
                {
                    // Log sending
                    if (sw != null)
                    {
                        DateTime dt = DateTime.Now;
                        string str = dt.ToString("MM/dd/yyyy HH:mm:ss") + " Sending: " + Cmd;
                        // Tabs and line endings are written as visible markers so that each logged
                        // command stays on one line.
                        str = str.Replace("\t", "[TAB]");
                        str = str.Replace("\n", "[LF]");
                        str = str.Replace("\r", "[CR]");
                        sw.WriteLine(str);
                    }

                    this.port.Write(c, 0, c.Length);

                    posted = true;
                }
            }

            catch (Exception expt)
            {
                // The first three exceptions are logged. The fourth and any later one set
                // connected to false, after which SendCommand and WaitForAck do nothing.
                if(this.errorCount < maxErroCount)
                {
                    clsLog.ErrorLog(this.GetType().ToString(), "SendComm(" + Cmd + ") Error: " + expt.Message);
                    this.errorCount++;
                }
                else
                    this.connected = false;
            }

            return posted;
        }

        private string WaitForAck(string ackOk)
        {
            bool finished = false;

            const int ackWait = 1000;

            string response = "";

            if (this.connected)
            {

                DateTime endTime = DateTime.Now.AddMilliseconds(ackWait);

                // Reads until one second passes, or until a line ending arrives after text that
                // contains ackOk (compared ignoring case). The inner loop still drains any bytes
                // already waiting, and the 10 ms sleeps keep the outer loop from spinning.
                while ((endTime > DateTime.Now) && !finished)
                {
                    // Handle one byte at a time 
                    while (this.port.BytesToRead > 0)
                    {
                        char inchar = (char)this.port.ReadByte();
                        response = response + inchar.ToString();
                        // Look for end of line                        
                        if (inchar == '\r' || inchar == '\n')
                        {
                            // For ACK, look for OK.
                            if (response.ToUpper().Contains(ackOk.ToUpper()))
                            {
                                finished = true;
                            }
                        }
                    }
                    Thread.Sleep(10);
                }

                if (sw != null)
                {
                    string str = response.Replace("\t", "[TAB]");
                    str = str.Replace("\n", "[LF]");
                    str = str.Replace("\r", "[CR]");

                    DateTime dt = DateTime.Now;

                    sw.WriteLine(dt.ToString("MM/dd/yyyy HH:mm:ss") + " Received: " + str);
                }
            }

            // On timeout everything read is discarded, so callers see only an empty string.
            if (!finished)
            {
                response = "";
            }

            return response;
        }

    }
}
