////////////////////////////////////////////////////////////////////
using System;
using System.Windows.Forms;

////////////////////////////////////////////////////////////////////
namespace ClassLib_HW
{
  /// <summary>
  /// Holds the state that clsHV_FTDI also uses, and its virtual methods simulate the board entirely
  /// in memory.
  /// </summary>
  public class clsHVBase				//simulation only
  {
    /// <summary>
    /// Voltages are integer millivolts; the properties convert them to volts by dividing by 1000.
    /// </summary>
    protected int curVolts_mv;
    protected int setVolts_mv;
    protected int maxHV = 15000;
    protected double uAmps;
    protected bool interlock;
    protected THVEnables hvEnable;
    ////////////////////////////////////////////////////////////////
    public THVEnables HVEnable
    {
      get { return hvEnable; }
    }

    public bool Enabled
    {
      get { return (HVEnable == THVEnables.HV_ON); }
    }
    ////////////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////////////
    public double LastCurrent
    {
      get
      {
        // Reports 0 whenever HV is off, whatever uAmps holds.
        double uA = uAmps;
        if (hvEnable == THVEnables.HV_OFF)
          uA = 0;
        return uA;
      }
    }
    public double LastVRead
    {
      get
      {
        double volts = curVolts_mv / 1000.0;
        if (hvEnable == THVEnables.HV_OFF)
          volts = 0;
        return volts;
      }
    }
    public double LastVSet
    {
      get
      {
        return (setVolts_mv / 1000.0);
      }
    }
    ////////////////////////////////////////////////////////////////
    //Always store maxHV in Volts
    public int MaxHv
    {
      get { return maxHV; }
      set { maxHV = value; }
    }
    /////////////////////////////////////////////////////////////////////
    public bool Interlock
    {
      get { return interlock; }
    }
    /////////////////////////////////////////////////////////////////////
    public clsHVBase()
    {
    }
    #region Basic methods    ////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////
    public virtual void SetHVEnable(THVEnables enable)
    {
      hvEnable = enable;
    }
    /////////////////////////////////////////////////////////////////////
    public void TurnOff()
    {
      SetHVEnable(THVEnables.HV_OFF);
    }
    /////////////////////////////////////////////////////////////////////
    public void TurnOn()
    {
      SetHVEnable(THVEnables.HV_ON);
    }
    /////////////////////////////////////////////////////////////////////
    public virtual bool ReadCurrent(out double Value)
    {
      bool result = true;
      // A new Random is seeded from the clock on each call, so calls very close together can give
      // the same noise.
      Random ranNum = new Random();

      if (hvEnable == THVEnables.HV_ON)
      {
        // Simulated current is volts/14 plus 0–8 of noise; for example, 14000 V gives 1000 to just
        // under 1008.
        uAmps = (LastVRead / 14.0) + (ranNum.NextDouble() * 8.0);
      }
      else
        uAmps = 0;
      Value = uAmps;
      return result;
    }
    /////////////////////////////////////////////////////////////////////
    public virtual bool ReadVoltage(out double Volts)
    {
      bool result = true;
      Random ranNum = new Random();
      //
      curVolts_mv = (setVolts_mv + ranNum.Next(1000));
      Volts = LastVRead;

      return result;
    }
    /////////////////////////////////////////////////////////////////////
    public virtual bool SetVoltage(double Volts)
    {
      bool result = true;

      // The simulated interlock closes on the first SetVoltage and stays closed.
      interlock = true;

      curVolts_mv = (int)(Volts * 1000);
      setVolts_mv = (int)(Volts * 1000);

      return result;
    }
    #endregion            ////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////
    public virtual bool ReadInterloc()
    {
      return interlock;
    }
  }
}
