/*
 * Wraps one FTDI USB serial device and runs a text command/reply exchange over it. The device is
 * opened by description or by index, and that choice is remembered so Reconnect reopens it the
 * same way. Every command is framed as LF + text + CR. SendCommand writes the command, then calls
 * CheckAck up to twice, looking for a reply that contains the expected acknowledge text, and
 * leaves the matched text in rcvAck for GetInt, GetFloat and GetString to parse. CheckAck polls
 * the receive buffer; when one read holds several replies, it keeps the rest in nextAck for the
 * next call. Failures never propagate as exceptions: they set Error and ErrorMsg, and a rolling
 * history of recent traffic is written to the error log only when something fails.
 */
using FTD2XX_NET;
using System;
using ClassLib_Utilities;
using System.Collections.Generic;
//////////////////////////////////////////////////////////////////
namespace ClassLib_HW
//////////////////////////////////////////////////////////////////
{
  public class clsFTDI
  {
    /// <summary>
    /// LF goes before each command and ends a reply in CheckAck. Any character with a code at or
    /// below CR is treated as control junk and dropped from replies.
    /// </summary>
    readonly char NEWLINE = (char)10;
    readonly char CARRIAGE_RETURN = (char)(13);

    /// <summary>
    /// Sentinel for myIndex when the device was opened by description; Reconnect tests for it to
    /// choose OpenByDescription instead of OpenByIndex.
    /// </summary>
    private const uint InvalidIdx = 99999;        //Library requires idx < MaxUintVal
    string ackChar = "*";                         //Prefix of acknowledge strings

    uint deviceCount;
    bool connected = false;
    /// <summary>
    /// Set by SendCommand for ABOUT commands. The next CheckAck read returns the whole raw buffer
    /// with only CRs removed and then clears this flag.
    /// </summary>
    bool aboutCmd = false;
    FTDI.FT_STATUS status;

    uint myIndex = InvalidIdx;                    //Our device index
    string myDescription = "";                    //Our device description

    /// <summary>
    /// Stays set until ClearErrors, so a caller must clear it before a call to see that call's
    /// outcome alone.
    /// </summary>
    UsbErrors error;
    string rcvAck = "";                           //returned from CheckAck, used locally only
    /// <summary>
    /// Holds the unread remainder of a buffer that held more than one reply. CheckAck uses it
    /// before reading the hardware, and ClearBuf empties it.
    /// </summary>
    string nextAck = string.Empty;                //used by CheckAck to handle multiple returns

    FTDI usbDevice = new FTDI();

    public bool Connected
    {
      get { return connected; }
    }

    public UsbErrors Error
    {
      get { return error; }
    }

    string errorMsg = string.Empty;
    public string ErrorMsg
    {
      get { return errorMsg; }
    }

    int ackPause = 100;
    public int AckPause
    {
      get { return ackPause; }
      // Also records prevPause, so SendCommand can return to this value after an ABOUT command has
      // raised ackPause to 300 ms.
      set { ackPause = value; prevPause = ackPause; }
    }

    int prevPause = 100;                          //Save initial setting

    /// <summary>
    /// Never throws. On failure Connected is false, Error is Connect_Error and ErrorMsg holds the
    /// reason.
    /// </summary>
    public clsFTDI(string devName)
    {
      try
      {
        error = UsbErrors.No_Error;
        status = usbDevice.OpenByDescription(devName);

        if (status == FTDI.FT_STATUS.FT_OK)
        {
          connected = true;

          myIndex = InvalidIdx;             //use this so we reconnect correctly
          myDescription = devName;          //save our given device name
        }
        else
        {
          throw new Exception("Device " + devName + " cannot be opened");
        }
      }
      catch (Exception ex)
      {
        connected = false;
        error = UsbErrors.Connect_Error;
        errorMsg = ex.Message;
      }
    }

    public string MyDescription
    {
      get { return myDescription; }
    }

    /////////////////////////////////////////////////////////////////////
    //constructor uses the device index, not a description

    object mLock = new object();
    /// <summary>
    /// Counts devices first, so an empty bus reports "No FTDI Device detected" instead of an open
    /// failure. The index is kept so Reconnect can use OpenByIndex.
    /// </summary>
    public clsFTDI(uint idx)
    {
      try
      {
        status = usbDevice.GetNumberOfDevices(ref deviceCount);

        if (status != FTDI.FT_STATUS.FT_OK)
        {
          string name = GetType().Name;
          string comName = clsFTDI_ErrorExpert.GetComponentName(name);

          throw new Exception("Cannot establish communication with " + comName + ": Ftdi error #" + status.ToString());
        }
        else if (deviceCount <= 0)
        {
          throw new Exception("No FTDI Device detected");
        }

        status = usbDevice.OpenByIndex(idx);
        if (status == FTDI.FT_STATUS.FT_OK)
        {
          connected = true;
          myIndex = idx;
          myDescription = "";         //don't need this
        }
        else
        {
          throw new Exception("Device " + idx.ToString() + " cannot be opened");
        }
      }
      catch (Exception ex)
      {
        connected = false;
        error = UsbErrors.Connect_Error;
        errorMsg = ex.Message;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public bool SetBaud(uint baud)
    {
      // Returns false without touching the device when not connected, and also when the driver
      // rejects the rate.
      bool result = false;

      if (connected)
      {
        status = usbDevice.SetBaudRate(baud);
        if (status == FTDI.FT_STATUS.FT_OK)
          result = true;
      }

      return result;
    }

    /////////////////////////////////////////////////////////////////////
    ~clsFTDI()
    {
      // Runs on the finalizer thread and releases an open handle that was never closed.
      if (connected)
        CloseConnection();
      usbDevice = null;
    }

    /////////////////////////////////////////////////////////////////////
    // For debugging low-level data transfer
    bool debugLogFlag = false;
    clsTxtLog debugLog;
    public void StartDebugLog(string path)
    {
      // An empty path only turns debug logging off; any existing debugLog object is left in place
      // but no longer written.
      if (path != string.Empty)
      {
        debugLog = new clsTxtLog(path);
        debugLogFlag = true;
      }
      else
        debugLogFlag = false;
    }

    /////////////////////////////////////////////////////////////////////
    // For a general log of Io errors - not for normal transactions
    clsTxtLog ioErrorLog;
    List<string> ioList;
    /// <summary>
    /// An empty path nulls both the log and the buffer, which turns BufferIoMessage and
    /// WriteIoMessages into no-ops.
    /// </summary>
    public void StartErrorLog(string path)
    {
      if (path != string.Empty)
      {
        ioErrorLog = new clsTxtLog(path);
        ioList = new List<string>();
      }
      else
      {
        ioErrorLog = null;
        ioList = null;
      }
    }
    ////
    void BufferIoMessage(string txt)
    {
      lock (mLock)
      {
        if (ioList != null)
        {
          // Each entry is timestamped when it is buffered, not when it is written. The list acts as
          // a ring of the newest 40 entries: adding a 41st drops the oldest.
          ioList.Add("[" + DateTime.Now.ToString("G") + "] " + txt);
          //do not let it become too long
          if (ioList.Count > 40)
            ioList.RemoveAt(0);
        }
      }
    }
    ////
    // This is called when we have an error - caller needs to 
    // write some detail using the BufferIoMessage function 
    void WriteIoMessages()
    {
      // Dumps the buffered history oldest first, so the log shows the traffic that led up to a
      // failure. The buffer is then cleared even when no log file is set, so the next failure logs
      // only newer entries.
      lock (mLock)
      {
        if (ioErrorLog != null && ioList != null && ioList.Count > 0)
        {
          for (int i = 0; i < ioList.Count; i++)
            ioErrorLog.Log(ioList[i]);
        }

        if (ioList != null && ioList.Count > 0)
          ioList.Clear();
      }
    }
    #region Connection
    /////////////////////////////////////////////////////////////////////
    public bool CloseConnection()
    {
      bool result = false;

      try
      {
        // Connected is set false even when Close fails, so later sends skip device I/O until
        // Reconnect succeeds. The failure reason is left in Error and ErrorMsg.
        status = usbDevice.Close();

        if (status != FTDI.FT_STATUS.FT_OK)
        {
          string name = GetType().Name;
          string comName = clsFTDI_ErrorExpert.GetComponentName(name);

          throw new Exception("Lost communication with " + comName + ": Ftdi error #" + status.ToString() + " closing connection.");
        }
        result = true;
      }
      catch (Exception ex)
      {
        error = UsbErrors.Connect_Error;
        errorMsg = ex.Message;
      }
      connected = false;

      return result;
    }

    /////////////////////////////////////////////////////////////////////
    public bool Reconnect()
    {
      // Names the device in the failure message: the index by default, replaced by the description
      // when the device was opened by description.
      string temp = myIndex.ToString();

      // Closes the existing handle first, so the reopen does not meet a device that is still held
      // open.
      if (connected)
        CloseConnection();

      try
      {
        if (myIndex == InvalidIdx)
        {
          temp = myDescription;
          status = usbDevice.OpenByDescription(myDescription);
        }
        else
          status = usbDevice.OpenByIndex(myIndex);

        if (status == FTDI.FT_STATUS.FT_OK)
        {
          connected = true;
        }
        else
        {
          throw new Exception("Device " + temp + " cannot be opened");
        }

      }
      catch (Exception ex)
      {
        connected = false;
        error = UsbErrors.Connect_Error;
        errorMsg = ex.Message;
        clsLog.TxtLog(ex.ToString());
      }

      return connected;
    }
    #endregion
    #region Write
    /////////////////////////////////////////////////////////////////////
    //Send the command, don't look for immediate response - get later using CheckAck
    public bool FastSend(string command)
    {
      uint byteWrote = 0U;
      // Framing example: "HV_V" becomes LF,H,V,_,V,CR, and all six characters are written.
      string str = NEWLINE + command + CARRIAGE_RETURN;
      bool result = false;

      // mLock serializes writes and purges between threads. Replies sent with FastSend are read
      // later through CheckAck, which takes no lock.
      lock (mLock)
      {
        try
        {
          if (connected)
          {
            // Purging the receive side discards stale bytes, so the next CheckAck sees only
            // replies to this command.
            usbDevice.Purge(FTDI.FT_PURGE.FT_PURGE_RX);
            nextAck = string.Empty;

            status = usbDevice.Write(str, str.Length, ref byteWrote);
            if (status != FTDI.FT_STATUS.FT_OK)
            {
              string name = GetType().Name;
              string comName = clsFTDI_ErrorExpert.GetComponentName(name);

              throw new Exception("Lost communication with " + comName + ": Ftdi error #" + status.ToString() + " sending: " + command);
            }

            result = true;

            // The log form shows control characters as markers, for example "[lf]HV_V[cr]".
            string txt = str.Replace("\r", "[cr]");
            txt = txt.Replace("\n", "[lf]");
            if (debugLogFlag)
              debugLog.Log("Sending: " + txt);
            BufferIoMessage(txt);
          }
        }
        catch (Exception ex)
        {
          error = UsbErrors.Write_Error;
          errorMsg = ex.Message;
          string txtLog = "Send command exception: " + errorMsg;

          if (debugLogFlag)
            debugLog.Log(txtLog);
          BufferIoMessage(txtLog);
          clsLog.TxtLog(ex.ToString());
          // Flushing after the exception text has been buffered makes the logged history end with
          // the failure itself.
          WriteIoMessages();
        }
      }

      return result;
    }

    ///////////////////////////////////////////////////////////////////
    //Command sent, expect reply with associated reply string to indicate success or failure
    //Input ack string is expected string after "NL<cmd>CR" if success and may or may not be empty.
    public bool SendCommand(string command, string ack)
    {
      bool result = false;
      uint byteWrote = 0;
      string str = NEWLINE + command + CARRIAGE_RETURN;
      // At most two CheckAck calls. Each one waits ackPause and then polls up to about 2.5 s, so a
      // silent device can hold mLock for several seconds.
      int loopMax = 2;                      //2 attempts before giving up
      string txtLog;

      lock (mLock)
      {
        try
        {
          if (connected)
          {
            usbDevice.Purge(FTDI.FT_PURGE.FT_PURGE_RX);
            nextAck = string.Empty;
            status = usbDevice.Write(str, str.Length, ref byteWrote);
            if (status != FTDI.FT_STATUS.FT_OK)
            {
              string name = GetType().Name;
              string comName = clsFTDI_ErrorExpert.GetComponentName(name);

              throw new Exception("Lost communication with " + comName + ": Ftdi error #" + status.ToString() + " sending: " + command);
            }

            string txt = str.Replace("\r", "[cr]");
            txt = txt.Replace("\n", "[lf]");
            if (debugLogFlag)
              debugLog.Log("Sending: " + txt);
            BufferIoMessage(txt);
            ////
            if (command.ToUpper().Contains("ABOUT"))
            {
              ackPause = 300; aboutCmd = true;
            }
            else
              ackPause = prevPause;

            do
            {
              rcvAck = CheckAck();
              rcvAck = rcvAck.ToUpper();

              // With an empty ack, any non-empty text from CheckAck counts as success, including
              // its "[Nothing]" placeholder.
              if (ack.Length < 1 && rcvAck.Length > 0)      //no requirement for any specific response
                result = true;
              else if (rcvAck.Length > 0)
              {
                // Both sides are uppercased, so the match ignores case. Example: ack "hv_v" and
                // reply "XX*HV_V=1234" give pos 3, and rcvAck becomes "HV_V=1234", losing the
                // leading junk and the "*".
                int pos = rcvAck.IndexOf(ack.ToUpper());
                if (pos >= 0)
                {
                  rcvAck = rcvAck.Substring(pos);          //strip off front junk 
                  result = true;
                }
              }
              loopMax--;
            } while (result == false && loopMax > 0);
          }
        }
        catch (Exception ex)
        {
          error = UsbErrors.Write_Error;
          errorMsg = ex.Message;
          txtLog = "Send command exception: " + errorMsg;

          if (debugLogFlag)
            debugLog.Log(txtLog);
          BufferIoMessage(txtLog);
          WriteIoMessages();
          clsLog.TxtLog(ex.ToString());
        }
      }
      ////
      txtLog = "Returned: " + result;

      // The outcome is buffered on every call. A false result also flushes the history, so the log
      // shows the command sent, what was read and the failure.
      if (debugLogFlag)
        debugLog.Log(txtLog);

      lock (mLock)
      {
        BufferIoMessage(txtLog);
        ////
        if (!result)
          WriteIoMessages();
      }

      return result;
    }
    #endregion
    #region Read
    /////////////////////////////////////////////////////////////////////
    public long GetInt(string command)
    {
      // Uses the command as its own ack and strips "*", the command name and "=" from rcvAck.
      // Example: "hv_v" with rcvAck "HV_V=1234" leaves "1234", giving 1234. Any failure returns 0
      // and sets Read_Error, so a 0 result must be checked against Error.
      long theValue = 0;
      string tempText = "";

      try
      {
        if (SendCommand(command, command))
        {
          tempText = rcvAck.Replace(ackChar, "");
          tempText = tempText.Replace(command.ToUpper(), "");
          tempText = tempText.Replace("=", "");
          theValue = long.Parse(tempText.Trim());
        }
        else
          throw new Exception("Negative Acknowledge sending: " + command);
      }
      catch (Exception ex)
      {
        error = UsbErrors.Read_Error;
        errorMsg = "Error reading int '" + tempText + "' " + ex.Message;
        string txtLog = "Get string exception: " + errorMsg;

        if (debugLogFlag)
          debugLog.Log(txtLog);
        BufferIoMessage(txtLog);
        WriteIoMessages();
        clsLog.TxtLog(ex.ToString());
      }

      return theValue;
    }

    /////////////////////////////////////////////////////////////////////
    public double GetFloat(string command)
    {
      // Same parsing as GetInt, but double.Parse follows the current culture's decimal separator.
      // Example: "RATE" with reply "*RATE=2.5" gives 2.5. On failure it returns 0.0 with
      // Read_Error set.
      double theValue = 0.0;
      string tempText = "";

      try
      {
        if (SendCommand(command, command))
        {
          tempText = rcvAck.Replace(ackChar, "");
          tempText = tempText.Replace(command.ToUpper(), "");
          tempText = tempText.Replace("=", "");
          theValue = double.Parse(tempText.Trim());
        }
        else
          throw new Exception("Negative Acknowledge sending: " + command);
      }
      catch (Exception ex)
      {
        error = UsbErrors.Read_Error;
        errorMsg = "Error reading double '" + tempText + "' " + ex.Message;
        string txtLog = "Get double exception: " + errorMsg;

        if (debugLogFlag)
          debugLog.Log(txtLog);
        BufferIoMessage(txtLog);
        WriteIoMessages();
        clsLog.TxtLog(ex.ToString());
      }

      return theValue;
    }
    /////////////////////////////////////////////////////////////////////
    //No command echo (unlike GetInt, GetFloat) in reply and no Ack string
    //E.g. "abo" response
    public string GetString(string command)
    {
      // Returns the whole reply trimmed and leaves the parsing to the caller. Because the ack is
      // empty, CheckAck's "[Nothing]" placeholder can come back here as the value.
      string theValue = "";

      try
      {
        if (SendCommand(command, ""))
        {
          theValue = rcvAck.Trim();
        }
        else
          throw new Exception("Negative Acknowledge sending: " + command);
      }
      catch (Exception ex)
      {
        error = UsbErrors.Read_Error;
        errorMsg = "Error reading String '" + command + "' " + ex.Message;
        string txtLog = "Get string exception: " + errorMsg;

        if (debugLogFlag)
          debugLog.Log(txtLog);
        BufferIoMessage(txtLog);
        WriteIoMessages();
        clsLog.TxtLog(ex.ToString());
      }

      return theValue;
    }
    #endregion
    /////////////////////////////////////////////////////////////////////
    public void ClearBuf()
    {
      // Clears the held second reply together with the hardware buffer, so a leftover answer to an
      // earlier command is not taken as the next reply.
      nextAck = "";                     //say nothing in hold about multiple ack strings
      //
      //Drop anything we have in input buffer
      status = usbDevice.Purge(FTDI.FT_PURGE.FT_PURGE_RX);
    }
    /////////////////////////////////////////////////////////////////////
    //Original - not used
    private string QuickCheck()
    {
      // Reads once after a fixed 100 ms wait, with no retry and no split of multiple replies. It
      // keeps characters above CR up to the first LF.
      string result = string.Empty;

      try
      {
        System.Threading.Thread.Sleep(100);
        uint numBytes = 0U;
        status = usbDevice.GetRxBytesAvailable(ref numBytes);
        if (status != FTDI.FT_STATUS.FT_OK)
        {
          error = UsbErrors.Read_Error;
          string txtLog = "usbDevice.GetRxBytesAvailable: " + status.ToString();

          if (debugLogFlag)
            debugLog.Log(txtLog);
          BufferIoMessage(txtLog);
          WriteIoMessages();
        }

        if (numBytes > 0)
        {
          string dataBuffer;
          uint byteRead = 0U;
          status = usbDevice.Read(out dataBuffer, numBytes, ref byteRead);
          if (status != FTDI.FT_STATUS.FT_OK)
          {
            string name = GetType().Name;
            string comName = clsFTDI_ErrorExpert.GetComponentName(name);

            throw new Exception("Lost communication with " + comName + ": Ftdi error #" + status.ToString() + " reading usb data");
          }

          bool exitLoop = false;
          for (int i = 0; i < byteRead && !exitLoop; i++)
          {
            if (dataBuffer[i] == NEWLINE)
              exitLoop = true;
            else if (dataBuffer[i] > CARRIAGE_RETURN)		//remove junk of any kind
              result = result + dataBuffer[i];
          }
        }
      }
      catch (Exception ex)
      {
        error = UsbErrors.Read_Error;
        errorMsg = ex.Message;
        string txtLog = "QuickCheck exception: " + errorMsg;

        if (debugLogFlag)
          debugLog.Log(txtLog);
        BufferIoMessage(txtLog);
        WriteIoMessages();
        clsLog.TxtLog(ex.ToString());
      }

      return result;
    }
    /////////////////////////////////////////////////////////////////////
    //Ignore NL and CR ctrl chars
    //Wait a bit and try again if nothing there the first time
    public string CheckAck()
    {
      string result = string.Empty;         //return value
      // Polling budget. With no data the loop makes 26 polls with 100 ms sleeps between them. The
      // first time data arrives the budget resets to 15, giving the rest of a message time to come
      // in.
      int loopMax = 25;                     //number of retry attempts before exiting with failure
      int loopCntr;
      string txtLog;
      string dataBuffer;
      bool exitLoop = false;

      try
      {
        System.Threading.Thread.Sleep(ackPause);   //wait for hardware to respond

        loopCntr = 0;
        do
        {
          uint numBytes = 0U;
          status = usbDevice.GetRxBytesAvailable(ref numBytes);
          if (status != FTDI.FT_STATUS.FT_OK)
          {
            error = UsbErrors.Read_Error;
            txtLog = "usbDevice.GetRxBytesAvailable: " + status.ToString();

            if (debugLogFlag)
              debugLog.Log(txtLog);
            BufferIoMessage(txtLog);
            WriteIoMessages();
          }

          // A stored nextAck is processed even when the hardware reports no bytes, so a second
          // reply from one read costs no device I/O.
          if (numBytes > 0 || nextAck != string.Empty)
          {
            if (loopCntr == 0)
              loopMax = 15;

            loopCntr++;
            uint byteRead = 0;

            if (nextAck != string.Empty)
            {
              dataBuffer = nextAck;
              byteRead = (uint)(nextAck.Length);
              nextAck = string.Empty;
              status = FTDI.FT_STATUS.FT_OK;
            }
            else
              status = usbDevice.Read(out dataBuffer, numBytes, ref byteRead);

            if (status == FTDI.FT_STATUS.FT_OK)
            {
              // Raw mode covers only the first read after an ABOUT send. exitLoop stays false, so
              // later reads in the same call go through the parsing below and append to result.
              if (aboutCmd)
              {
                aboutCmd = false;
                result = dataBuffer.Replace("\r", "");
              }
              else
              {
                // Example: buffer "*HV_V=5\r\n*HV_I C\r" collects "*HV_V=5" (the CR is skipped).
                // At the LF, control characters are skipped and "*HV_I C\r" is saved in nextAck,
                // and the next call returns "*HV_I C". A remainder shorter than three characters
                // after the LF is discarded.
                for (int i = 0; i < byteRead && !exitLoop; i++)
                {
                  if (dataBuffer[i] == NEWLINE)         // new message or EOL
                  {
                    exitLoop = true;                   // #10
                    if (i + 2 < byteRead)               // ascii strings from laser may contain multiple strings
                    {
                      for (; (i < byteRead) && (dataBuffer[i] <= CARRIAGE_RETURN); i++) ;
                      if (i + 2 < byteRead)
                        nextAck = dataBuffer.Substring(i);  // save for another ack check loop
                    }
                  }
                  else if (dataBuffer[i] > CARRIAGE_RETURN)		//remove junk of any kind
                    result = result + dataBuffer[i];
                }
              }
            }
            else
            {
              string name = GetType().Name;
              string comName = clsFTDI_ErrorExpert.GetComponentName(name);

              throw new Exception("Lost communication with " + comName + ": Ftdi error #" + status.ToString() + " reading usb data");
            }
          }

          // Without an LF the loop keeps reading and appending until the budget runs out, so text
          // split across reads is joined.
          if (!exitLoop)
          {
            if (loopMax-- < 1)
              exitLoop = true;
            else
              System.Threading.Thread.Sleep(100);
          }
        } while (!exitLoop);

        // An empty reply becomes "[Nothing]", which carries no real ack text; this gives the debug
        // log and callers a visible marker.
        if (result.Trim().Length == 0)
          result = "[Nothing]";

        txtLog = "Read: " + result;

        if (debugLogFlag)
          debugLog.Log(txtLog);
        BufferIoMessage(txtLog);
      }
      catch (Exception ex)
      {
        // A driver read failure lands here. result keeps whatever was collected before it,
        // possibly empty, because the "[Nothing]" substitution is skipped.
        error = UsbErrors.Read_Error;
        errorMsg = ex.Message;
        txtLog = "CheckAck exception: " + errorMsg;
        clsLog.TxtLog(ex.ToString());
        if (debugLogFlag)
          debugLog.Log(txtLog);
        BufferIoMessage(txtLog);
        WriteIoMessages();
      }
      return result;
    }

    ///////////////////////////////////////////////////////////////////
    public void ClearErrors()
    {
      // clsHV_FTDI calls this before each query, so Error and ErrorMsg then describe only that
      // query.
      error = UsbErrors.No_Error;
      errorMsg = string.Empty;
    }
  }
}
