//FTDI (USB) based version of HV board
using System;
using ClassLib_Utilities;
//////////////////////////////////////////////////////////////////
namespace ClassLib_HW
{
  /// <summary>
  /// Drives the high-voltage board over a shared clsFTDI link and replaces the in-memory behaviour
  /// of clsHVBase with board commands. All operations share one escalation scheme: each failure
  /// increments consecErrors and is logged; once it reaches MaxConsecErrors, later failures try
  /// Reconnect, up to MaxResets times; after that the link is closed.
  /// </summary>
  public class clsHV_FTDI : clsHVBase
  {
    clsFTDI FTDXX_Usb;

    const string hvOff = "HV_DISABLE";
    const string hvOn = "HV_ENABLE";
    const string hvGetCurrent = "HV_C";
    const string hvGetInterloc = "HV_I";
    const string hvGetV = "HV_V";

    /// <summary>
    /// The count is shared by all operations, so failures of different commands add up, and any
    /// success resets it to 0. A link found disconnected jumps it straight to MaxConsecErrors, so
    /// "Connection Error" is logged once and not on every poll.
    /// </summary>
    int consecErrors;                  //0 means everything is OK - keep trying
    //3 means fatal problem - stop trying
    //1-2 means problems on certain commands - keep trying for limited time
    int resetCount;

    const int MaxConsecErrors = 3;
    /// <summary>
    /// Counts successful reconnects over the object's life. Once it reaches MaxResets, or a
    /// Reconnect fails, escalation closes the link instead.
    /// </summary>
    const int MaxResets = 3;    //number of times we'll try to reestablish communication with board


    /////////////////////////////////////////////////////////////////////
    public string HvSetV_command
    {
      get { return hvSetV; }
      set { hvSetV = value; }
    }
    /// <summary>
    /// Prefix for SetVoltage; the setpoint in millivolts is appended, so "HVSET" with 5000 mV
    /// becomes "HVSET5000".
    /// </summary>
    string hvSetV = "HVSET";

    /////////////////////////////////////////////////////////////////////
    public clsHV_FTDI(clsFTDI usbCon)
    {
      FTDXX_Usb = usbCon;
      // maxHV is in volts and caps SetVoltage.
      maxHV = 15000;
    }

    #region HV base       ////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////
    public override void SetHVEnable(THVEnables enable)
    {
      // With no link, every operation here is a no-op; ReadCurrent, ReadVoltage and SetVoltage
      // even report success with zero values.
      if (FTDXX_Usb == null)
        return;

      int loopMax = 2;
      bool result = false;
      string command = hvOff;

      if (FTDXX_Usb.Connected)
      {
        if (enable == THVEnables.HV_ON)
          command = hvOn;

        //Try a couple times in case the ack isn't immediate
        do
        {
          // The board acknowledges by echoing the command name, so the command doubles as the
          // expected ack.
          if (FTDXX_Usb.SendCommand(command, command))
          {
            hvEnable = enable;
            result = true;
            consecErrors = 0;
          }
          else
          {
            // ErrorMsg holds "FT_" when it carries a driver status name from clsFTDI. A
            // driver-level fault will not clear on a retry, so the loop ends at once.
            if (FTDXX_Usb.ErrorMsg.Contains("FT_") == true)
            {
              loopMax = 0;                    //no point in waiting - this is a coms problem
            }
            System.Threading.Thread.Sleep(100);         //0.1 sec
          }
          //
          loopMax--;
        } while (loopMax > 0 && result == false);

        // Escalation trace: the first three failed calls each log and increment. Later failures
        // try Reconnect up to three successful times. After that, or when Reconnect fails, the
        // link is closed, and later calls take the disconnected branch.
        if (result == false)
        {
          if (consecErrors < MaxConsecErrors)
          {
            consecErrors++;
            clsLog.ErrorLog("HV VOLTAGE", "Error sending command: " + command);
          }
          else if (resetCount < MaxResets && FTDXX_Usb.Reconnect())     // communications lost, try again to reopen
          {
            resetCount++;
            clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
          }
          else
          {
            FTDXX_Usb.CloseConnection();
          }
        }
      }
      else if (consecErrors < MaxConsecErrors)
      {
        // A dropped link gets one log entry and one Reconnect attempt. After that consecErrors
        // equals the maximum and this branch stays silent.
        consecErrors = MaxConsecErrors;
        clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
        FTDXX_Usb.Reconnect();
      }
    }

    /////////////////////////////////////////////////////////////////////
    //This is the primary status check - don't need to do the others unless
    //we care isolate a bad result.
    public override bool ReadCurrent(out double uA_val)
    {
      if (FTDXX_Usb == null)
      {
        uA_val = 0;
        return true;
      }

      bool result = false;
      int loopMax = 2;
      uA_val = 0;

      if (FTDXX_Usb.Connected)
      {
        do
        {
          int iVal;
          if (GetInt(hvGetCurrent, out iVal))
          {
            result = true;
            // Negative readings are clamped to 0 before they are stored.
            if (iVal < 0)
              iVal = 0;
            uAmps = iVal;
            consecErrors = 0;
          }
          else
          {
            if (FTDXX_Usb.ErrorMsg.Contains("FT_") == true)
              loopMax = 0;
          }

          loopMax--;
        } while (loopMax > 0 && result == false);

        if (result == false)
        {
          uAmps = 0;
          if (consecErrors < MaxConsecErrors)
          {
            consecErrors++;
            clsLog.ErrorLog("HV CURRENT", FTDXX_Usb.ErrorMsg);
          }
          else if (resetCount < MaxResets && FTDXX_Usb.Reconnect())     // communications lost, try again to reopen
          {
            resetCount++;
            clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
            // After a reconnect, if HV was on with a positive setpoint, the enable and setpoint
            // are sent again to drive the board back to its last commanded state.
            if (hvEnable == THVEnables.HV_ON && LastVSet > 0)
            {
              SetHVEnable(THVEnables.HV_ON);
              SetVoltage(LastVSet);
            }
          }
          else
          {
            FTDXX_Usb.CloseConnection();
          }
        }
      }
      else
      {
        uAmps = 0;
        if (consecErrors < MaxConsecErrors)
        {
          consecErrors = MaxConsecErrors;
          clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
        }
      }
      // LastCurrent reports 0 whenever hvEnable is HV_OFF, and after a failure uAmps was zeroed,
      // so failures read as 0 µA.
      uA_val = LastCurrent;

      return result;
    }

    /////////////////////////////////////////////////////////////////////
    public override bool ReadVoltage(out double Volts)
    {
      if (FTDXX_Usb == null)
      {
        Volts = 0.0;
        return true;
      }

      bool result = false;
      Volts = 0.0;
      int loopMax = 2;
      //
      if (FTDXX_Usb.Connected)
      {
        // Each voltage read also refreshes the Interlock property; the interlock result itself is
        // not used here.
        ReadInterloc();
        do
        {
          int iVal;
          if (GetInt(hvGetV, out iVal))
          {
            // Stored as millivolts; LastVRead divides by 1000, so 12500 reads back as 12.5.
            curVolts_mv = iVal;
            result = true;
            consecErrors = 0;
          }
          else
          {
            if (FTDXX_Usb.ErrorMsg.Contains("FT_") == true)
              loopMax = 0;      //no point in waiting
          }

          loopMax--;
        } while (loopMax > 0 && result == false);

        if (result == false)
        {
          curVolts_mv = 0;

          if (consecErrors < MaxConsecErrors)
          {
            consecErrors++;
            clsLog.ErrorLog("HV VOLTAGE", FTDXX_Usb.ErrorMsg);
          }
          else if (resetCount < MaxResets && FTDXX_Usb.Reconnect())     // communications lost, try again to reopen
          {
            resetCount++;
            clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
            if (hvEnable == THVEnables.HV_ON && LastVSet > 0)
            {
              SetHVEnable(THVEnables.HV_ON);
              SetVoltage(LastVSet);
            }
          }
          else
          {
            FTDXX_Usb.CloseConnection();
          }
        }

        // Volts is set only on the connected path; while disconnected it stays 0.0.
        Volts = LastVRead;
      }
      else
      {
        curVolts_mv = 0;

        if (consecErrors < MaxConsecErrors)
        {
          consecErrors = MaxConsecErrors;
          clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
        }
      }

      return result;
    }

    /////////////////////////////////////////////////////////////////////
    public override bool SetVoltage(double Volts)
    {
      if (FTDXX_Usb == null)
        return true;

      string command;
      bool result = false;
      int loopMax = 2;

      if (FTDXX_Usb.Connected)
      {
        // Compares volts truncated to an integer, so 15000.9 passes a 15000 limit. An over-limit
        // request sends nothing, logs nothing and returns false.
        if (maxHV >= (int)Volts)
        {
          // Example: 5000 V gives setVolts_mv 5000000 and the command "HVSET5000000".
          setVolts_mv = (int)(Volts * 1000);
          command = hvSetV + setVolts_mv;

          while (loopMax > 0 && result == false)
          {
            FTDXX_Usb.ClearErrors();
            // GetString accepts any reply. Success requires the reply to echo the HVSET prefix and
            // not be a reset banner.
            string temp = FTDXX_Usb.GetString(command);
            if (!IsReset(temp) && temp.ToUpper().Contains(hvSetV.ToUpper()))
              result = true;

            if (result == false)
            {
              loopMax--;
              if (FTDXX_Usb.ErrorMsg.Contains("FT_") == true)
                loopMax = 0;
            }
          }

          if (result == false)
          {
            if (consecErrors < MaxConsecErrors)
            {
              consecErrors++;
              clsLog.ErrorLog("HV VOLTAGE", "Error setting HV " + (Volts / 1000).ToString("##0.00") + "KV");
            }
            else
            {
              // Unlike the read methods, a persistent set failure closes the link without trying
              // Reconnect.
              FTDXX_Usb.CloseConnection();
            }
          }
          else
          {
            System.Threading.Thread.Sleep(200);   //gives module time to stabilize before we read

            consecErrors = 0;
          }
        }
      }
      else if (consecErrors < MaxConsecErrors)
      {
        consecErrors = MaxConsecErrors;
        clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
      }

      return result;
    }

    #endregion            ////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////
    public override bool ReadInterloc()
    {
      if (FTDXX_Usb == null)
        return false;
      else if (FTDXX_Usb.Connected)
      {
        FTDXX_Usb.ClearErrors();
        string temp = FTDXX_Usb.GetString(hvGetInterloc);
        if (!IsReset(temp))
        {
          // After a clean read, a reply longer than one character sets interlock to whether it
          // contains " C". For example, "[Nothing]" sets it false. Empty or one-character replies
          // keep the previous value.
          if (FTDXX_Usb.Error != UsbErrors.No_Error)
          {
            if (consecErrors < MaxConsecErrors)
            {
              consecErrors++;
              clsLog.ErrorLog("HV INTERLOCK", FTDXX_Usb.ErrorMsg);
            }
            else if (resetCount < MaxResets && FTDXX_Usb.Reconnect())     // communications lost, try again to reopen
            {
              resetCount++;
              clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
            }
            else
            {
              FTDXX_Usb.CloseConnection();
            }
          }
          else if (temp.Length > 1)
            interlock = temp.Contains(" C");
        }
      }
      else
      {
        if (consecErrors < MaxConsecErrors)
        {
          consecErrors = MaxConsecErrors;
          clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
          FTDXX_Usb.Reconnect();
        }
      }

      // On errors this returns the last known interlock value, not a fresh reading.
      return interlock;
    }

    /////////////////////////////////////////////////////////////////////
    private bool GetInt(string cmd, out int val)
    {
      val = 0;
      bool result = false;

      if (FTDXX_Usb.Connected)
      {
        FTDXX_Usb.ClearErrors();
        string temp = FTDXX_Usb.GetString(cmd);

        // Expects an echo such as "*HV_C=12". Removing "*HV_C" and "=" leaves "12", which parses
        // to 12. A reply that does not parse as an integer returns false with val 0.
        if (FTDXX_Usb.Error == UsbErrors.No_Error && !IsReset(temp) && temp.ToUpper().Contains("*" + cmd.ToUpper()))	//ack's start with "*"
        {
          temp = temp.Replace("*" + cmd.ToUpper(), "");
          temp = temp.Replace("=", "");
          if (int.TryParse(temp.Trim(), out val))
          {
            result = true;
          }
        }
      }
      return result;
    }

    /////////////////////////////////////////////////////////////////////
    //Will set hvEnable = HV_OFF if reset detected in string.
    private bool IsReset(string s)
    {
      bool result = false;

      // "STARTING" anywhere in a reply marks a board restart. Setting HV_OFF makes LastCurrent and
      // LastVRead report 0 and stops the post-reconnect re-enable in the read methods.
      if (s.ToUpper().Contains("STARTING"))
      {
        hvEnable = THVEnables.HV_OFF;
        clsLog.ErrorLog("HV VOLTAGE", "Reset");
        clsLog.TxtLog(clsLog.FilePath, "HV Board reset!");
        result = true;
      }

      return result;
    }


  }
}
