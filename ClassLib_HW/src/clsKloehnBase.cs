/*
 * Simulates a syringe pump with a selector valve for testing without hardware. SetSyringPos
 * records a target position and marks the pump Busy. Each GetStatus call then moves the simulated
 * plunger one step of flowRate/10 toward the target, reports Ready on arrival, and publishes
 * pump/vacuum flags to clsSimData when the valve sits at the reservoir or f-port position.
 * threadFunc repeats GetStatus every 500 ms until the pump is no longer Busy, and Stop ends a move
 * by pinning the target to the current position.
 */
using System.Threading;
///////////////////////////////////////////////////////////////////////////////////////
namespace ClassLib_HW
{
  public class clsKloehnBase
  {
    protected int numValvePositions = 6;
    protected int reservoirPos;
    protected int fportPos = 5;                             //don't need for adjustments, but need for testing port for not being there
    protected int flowRate = 100;
    protected int syringeVol = 2500;
    protected int valvePos;
    /// <summary>
    /// Position uses the same units as syringeVol, since SetSyringPos bounds targets to
    /// 0..syringeVol.
    /// </summary>
    protected double syringPos;
    protected int maxSteps = 48000;
    protected int maxFlowRate = 1000;
    protected short error;
    protected KloehnStatus status;
    protected double targetPos;
    protected Thread thrStatChk;

    public int ReservoirPos
    {
      get { return reservoirPos; }
      set { reservoirPos = value; }
    }
    public int FportPosPos
    {
      get { return fportPos; }
      set { fportPos = value; }
    }
    
    public int NumValvePositions
    {
      get { return numValvePositions; }
    }
    public int ValvePos
    {
      get { return valvePos; }
    }
    public double SyringePos
    {
      get { return syringPos; }
    }
    public double TargetPos
    {
      get { return targetPos; }
    }
    public double FlowRate
    {
      get { return flowRate; }
    }
    public int SyringeVol
    {
      get { return syringeVol; }
      set { syringeVol = value; }
    }
    public int MaxSteps
    {
      get { return maxSteps; }
      set { maxSteps = value; }
    }
    public int MaxFlowRate
    {
      get { return maxFlowRate; }
      set { maxFlowRate = value; }
    }
    public KloehnStatus Status
    {
      get { return status; }
    }
    public short Error
    {
      get { return error; }
    }
    #region Constructors
    /////////////////////////////////////////////////////////////////////
    public clsKloehnBase()
    { }
    #endregion

    #region Local functions    ///////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////
    //re-initialize anytime a connection is established
    //Assume syringe must be empty - if not operator will have to restart  
    public virtual bool InitPump(int posWaste)
    {
      // Sets the valve and zeroes the position instantly, without a simulated move; status and
      // targetPos are left unchanged.
      bool result = true;

      SetValvePos(posWaste);
      syringPos = 0.0;

      return result;
    }
    /////////////////////////////////////////////////////////////////////
    public virtual bool SetValvePos(int vPos)
    {
      bool result = true;
      valvePos = vPos;
      return result;
    }

    /////////////////////////////////////////////////////////////////////
    public virtual int GetValvePos()
    {
      return valvePos;
    }

    /////////////////////////////////////////////////////////////////////
    public virtual int GetValveType()
    {
      return numValvePositions;
    }

    /////////////////////////////////////////////////////////////////////
    //rate in steps per second
    public virtual bool SetFlowRate(int rate)
    {
      bool result = true;
      flowRate = rate;

      // The rate is mirrored into clsSimData so other simulated parts see the same value.
      clsSimData.SetFlRate = rate;
      return result;
    }
    /////////////////////////////////////////////////////////////////////
    public virtual double GetSyringePos()
    {
      return syringPos;
    }
    
    /////////////////////////////////////////////////////////////////////
    public virtual bool SetSyringPos(double vPos)
    {
      bool result = false;

      // The range is inclusive: with syringeVol 2500, both 0 and 2500 are accepted, while 2500.1
      // is rejected and leaves status untouched.
      if (vPos >= 0.0 && vPos <= syringeVol)
      {
        targetPos = vPos;
        status = KloehnStatus.Busy;
        result = true;
      }
      return result;
    }
    /////////////////////////////////////////////////////////////////////
    //Get course position, but not to same level of precision as target - i.e. pos mults of 0.1 microl
    public virtual KloehnStatus GetStatus()
    {
      bool pumping = false;
      bool vacFlow = false;


      // Step trace: flowRate 100 gives 10 per call, so a move from 0 to 25 goes 10, 20, then 25
      // (clamped), and turns Ready on the third call. If Busy with the target already reached, as
      // after Stop, it turns Ready at once.
      if (status == KloehnStatus.Busy)
      {
        if (targetPos > syringPos)
        {
          // Filling (position rising) through the reservoir or f-port counts as vacuum flow, and
          // emptying through them counts as pumping. Moves at other valve positions raise neither
          // flag.
          if (valvePos == reservoirPos || valvePos == fportPos)
            vacFlow = true;
          syringPos += flowRate / 10.0;
          if (targetPos < syringPos)
            syringPos = targetPos;
        }
        else if (targetPos < syringPos)
        {
          if (valvePos == reservoirPos || valvePos == fportPos)
            pumping = true;
          syringPos -= flowRate / 10.0;
          if (targetPos > syringPos)
            syringPos = targetPos;
        }

        if (targetPos == syringPos)
          status = KloehnStatus.Ready;
      }

      // Both flags are written on every call, so they drop to false once the pump is not Busy.
      clsSimData.PumpOn = pumping;
      clsSimData.VacOn = vacFlow;

      return status;
    }

    /////////////////////////////////////////////////////////////////////
    public virtual void Stop()
    {
      // Status remains Busy until the next GetStatus finds target and position equal and sets
      // Ready.
      targetPos = syringPos;
      //
      clsSimData.PumpOn = false;
      clsSimData.VacOn = false;
    }
    #endregion ///////////////////////////////////////////////////////////

    #region Threads            //////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////
    protected virtual void threadFunc()
    {
      // Each pass talvevios one step and, while Busy, sleeps 500 ms; the 0-to-25 move at rate 100
      // takes three passes.
      bool exitLoop = false;

      while (!exitLoop)
      {
        status = GetStatus();

        //
        if (status == KloehnStatus.Busy)
        {
          Thread.Sleep(500);
        }
        else
          exitLoop = true;
      }
    }
    #endregion            ///////////////////////////////////////////////
  }
}
