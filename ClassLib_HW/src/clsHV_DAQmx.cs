/*
 * Drives a high-voltage supply through four DAQmx tasks that the constructor builds once: a
 * digital line that enables it, an analog output that sets its voltage, and two analog inputs read
 * for voltage and current. Set points in supply volts are multiplied by one scale factor to get
 * output volts. Readings are averaged over a block of samples and multiplied by other factors to
 * get supply units. Results are cached in inherited fields (setVolts_mv, curVolts_mv, uAmps). The
 * constructor must succeed before any other member is used; if it fails, it logs and throws.
 */
using System;
using System.IO;
using System.Linq;

using System.Threading;

using ClassLib_Utilities;

using NationalInstruments.DAQmx;


namespace ClassLib_HW
{
    /// <summary>
    /// This class defines an interface to a PowerSupply board with DAQmx control & communication.
    /// </summary>
    public class clsHV_DAQmx : clsHVBase
    {
        #region Private Members

        //General class name
        private const string cName = "PowerSupplyDAQmx";
        
        //A variety of conversion values
        private double _minPSVolt;
        /// <summary>
        /// Supply-side limits are derived from the output limits by dividing by the scale. For
        /// example, an output range of 0 to 10 V with a scale of 0.01 gives a supply range of 0 to
        /// 1000 V.
        /// </summary>
        private double _maxPSVolt;
        /// <summary>
        /// Output volts = supply volts × this factor; SetVoltage applies it after checking the
        /// range.
        /// </summary>
        private double _scaleDACrangeToPSVrange;
        /// <summary>
        /// Supply volts = averaged input volts × this factor, used in ReadVoltage.
        /// </summary>
        private double _scalePSVrangeToADCrange;
        /// <summary>
        /// Amps = averaged input volts × this factor, used in ReadCurrent before conversion to
        /// microamps.
        /// </summary>
        private double _scalePSIrangeToADCrange;

        //Private DAQmx objects
        private Task _TskPS;            //Acquisition Task
        /// <summary>
        /// Each task owns one channel; the readers and writers below are bound to these tasks'
        /// streams.
        /// </summary>
        private Task _TskPSReadV;       //Monitor the Voltage
        private Task _TskPSSetV;        //Set the Voltage
        private Task _TskPSReadI;       //Monitor the Current
        /// <summary>
        /// Writes a one-element bool array because the enable channel is created with one channel
        /// per line.
        /// </summary>
        private DigitalSingleChannelWriter _WriterPS;   //Enable
        private AnalogSingleChannelWriter _WriterPSSetV;
        private AnalogSingleChannelReader _ReaderPSReadV;
        private AnalogSingleChannelReader _ReaderPSReadI;

        //Input and output flags for mapping to proper state
        private readonly bool _PowerSupplyEnableMapOff;
        /// <summary>
        /// This initialiser is always overwritten in the constructor; both flags are readonly, so
        /// the polarity is fixed for the object's lifetime.
        /// </summary>
        private readonly bool _PowerSupplyEnableMapOn = true;
        
        //Internal error flag
        private bool _Error;
        
        #endregion  //Private Members

        #region Public Methods
        /// <summary>
        /// Returns the most recent reading of the current from the power supply, assuming it is floating.
        /// The HV board can only ever read zero current.
        /// </summary>
        public double CurrentRead { get { return uAmps / 1000000; } }

        /// <summary>
        /// Returns the internal error flag, which is true on any unrecovered error in the
        /// HV power supply interface
        /// </summary>
        public bool Error
        {
            get
            {
                return _Error;
            }
        }

        /// <summary>
        /// This constructor calibrates the power supply using line descriptors and range
        /// scalers supplied by the invoker, which is generally the 'factory' method in
        /// the HV board manager.
        /// </summary>
        /// <param name="DOEnableLine">e.g., PXI1Slot9/port1/line1  DO enable line descriptor</param>
        /// <param name="MapOnState">true/false state to write to enable the power supply</param>
        /// <param name="AOSetVoltageLine">e.g., PXI1Slot9/ao2 AO set voltage line descriptor</param>
        /// <param name="minSetVolt">minimum set point for hardware range</param>
        /// <param name="maxSetVolt">maximum set point for hardware range</param>
        /// <param name="scaleDACrangeToPSVrange">scaling between AO and power supply range</param>
        /// <param name="AIGetVoltageLine">e.g., Dev1/ai25 AI read voltage line descriptor</param>
        /// <param name="minGetVolt">lowest reading</param>
        /// <param name="maxGetVolt">highest reading</param>
        /// <param name="scalePSVrangeToADCrange">scaling between AI and power supply range</param>
        /// <param name="AIGetCurrentLine">e.g., Dev1/ai29 AI read current line descriptor</param>
        /// <param name="minGetCurrent">lowest reading</param>
        /// <param name="maxGetCurrent">highest reading</param>
        /// <param name="scalePSIrangeToADCrange">scaling between AI and current range</param>
        public clsHV_DAQmx(string DOEnableLine, bool MapOnState,
            string AOSetVoltageLine, double minSetVolt, double maxSetVolt, double scaleDACrangeToPSVrange,
            string AIGetVoltageLine, double minGetVolt, double maxGetVolt, double scalePSVrangeToADCrange,
            string AIGetCurrentLine, double minGetCurrent, double maxGetCurrent, double scalePSIrangeToADCrange)
        {
            // Any failure while configuring a channel lands in the catch, which logs it and throws
            // a wrapped exception, so the caller never receives a partly configured object.
            try
            {
                #region Initialize Digital Enable

                // MapOnState lets the enable line be active-high or active-low; the off level is
                // always its inverse.
                _PowerSupplyEnableMapOn = MapOnState;
                _PowerSupplyEnableMapOff = !(MapOnState);

                #endregion Initialize Digital Enable

                #region Initialize Write/Read Values

                // The incoming limits are in output volts; dividing turns them into the supply
                // volts that SetVoltage compares against.
                _minPSVolt = minSetVolt / scaleDACrangeToPSVrange;
                _maxPSVolt = maxSetVolt / scaleDACrangeToPSVrange;
                _scaleDACrangeToPSVrange = scaleDACrangeToPSVrange;
                _scalePSVrangeToADCrange = scalePSVrangeToADCrange;
                _scalePSIrangeToADCrange = scalePSIrangeToADCrange;

                #endregion Initialize Write/Read Values

                #region Initialize DAQ Tasks

                //Enable
                _TskPS = new Task("PowerSupplyDAQmxEnable");
                // Verify on the next line checks this line name against the installed hardware, so
                // a wrong descriptor fails here rather than at the first write.
                _TskPS.DOChannels.CreateChannel(DOEnableLine, "PowerSupplyEnable", ChannelLineGrouping.OneChannelForEachLine);
                _TskPS.Control(TaskAction.Verify);

                //Set Voltage
                _TskPSSetV = new Task("PowerSupplyDAQmxSetV");
                // The output channel's range is the raw minSetVolt..maxSetVolt. SetVoltage's range
                // check keeps every scaled write inside it.
                _TskPSSetV.AOChannels.CreateVoltageChannel(AOSetVoltageLine, "Set PS Voltage",
                    minSetVolt, maxSetVolt, AOVoltageUnits.Volts);
                _TskPSSetV.Control(TaskAction.Verify);

                //Read Voltage: this monitors the power supply - an easily observed representation
                //of the true supply voltage of the event detector
                _TskPSReadV = new Task("PowerSupplyDAQmxReadV");
                // RSE measures the input against the card's ground; minGetVolt..maxGetVolt bound
                // the expected input voltage.
                _TskPSReadV.AIChannels.CreateVoltageChannel(AIGetVoltageLine, "Read PS Voltage",
                    AITerminalConfiguration.Rse, minGetVolt, maxGetVolt, AIVoltageUnits.Volts);
                _TskPSReadV.Control(TaskAction.Verify);
                // The conversion rate is set after Verify and applies to every ReadMultiSample on
                // this task.
                _TskPSReadV.Timing.AIConvertRate = 200000;  //sets the clock to 200kHz

                //Read current
                //While the hardware is not able to measure the current for the HV board,
                //it's good programming to implement this for consistency of #'s coming from the 
                //HV board who-knows-where, so we can do a sanity check on those #'s.
                _TskPSReadI = new Task("PowerSupplyDAQmxReadI");
                // The current channel reads a voltage; ReadCurrent turns it into amps with
                // _scalePSIrangeToADCrange.
                _TskPSReadI.AIChannels.CreateVoltageChannel(AIGetCurrentLine, "Read PS Current",
                    AITerminalConfiguration.Rse, minGetCurrent, maxGetCurrent, AIVoltageUnits.Volts);
                _TskPSReadI.Control(TaskAction.Verify);
                _TskPSReadI.Timing.AIConvertRate = 200000;

                #endregion Initialize DAQ Tasks

                #region Initialize DAQ Stream Readers

                // These stream objects are the only handles that the public methods use to reach
                // the hardware.
                _WriterPS = new DigitalSingleChannelWriter(_TskPS.Stream);
                _ReaderPSReadI = new AnalogSingleChannelReader(_TskPSReadI.Stream);
                _ReaderPSReadV = new AnalogSingleChannelReader(_TskPSReadV.Stream);
                _WriterPSSetV = new AnalogSingleChannelWriter(_TskPSSetV.Stream);

                #endregion  //Initialize DAQ Stream Readers
            }
            catch (Exception ex)
            {
                //Log the error, pass the issue to the caller
                clsLog.ErrorLog(cName, "PowerSupplyDAQmxInterface(params...): " + ex.Message);
                if (_TskPS != null) _TskPS.Dispose();
                if (_TskPSSetV != null) _TskPSSetV.Dispose();
                if (_TskPSReadV != null) _TskPSReadV.Dispose();
                if (_TskPSReadI != null) _TskPSReadI.Dispose();
                // The original DAQmx exception is kept as the inner exception so the caller can
                // see the underlying cause.
                throw new Exception("PowerSupplyDAQmx Initialization Failed", ex);
            }
        }

        /// <summary>
        /// Enable the event detector high voltage power supply using the DIO DAQmx Write task.
        /// </summary>
        /// <param name="enable">Enable(HV_ON) / Disable(HV_OFF) the PS power</param>
        public override void SetHVEnable(THVEnables enable)
        {
            // Writes happen only through the stream writer; without it, the method records a
            // connection error instead.
            if (_WriterPS != null)  //_WriterPS is set at class initialization, not by member methods
            {
                // Only HV_ON writes the on level; any other enum value writes the off level.
                if (enable == THVEnables.HV_ON)
                {
                    // The first argument auto-starts the task, so no separate Start call is needed
                    // before writing.
                    _WriterPS.WriteSingleSampleMultiLine(true, new bool[1] { _PowerSupplyEnableMapOn });
                }
                else
                {
                    _WriterPS.WriteSingleSampleMultiLine(true, new bool[1] { _PowerSupplyEnableMapOff });
                }
            }
            else
            {
                // The error is logged only once. No shown code clears _Error, so the Error
                // property stays true afterwards.
                if (!_Error)
                {
                    clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                    _Error = true;
                }
            }
        }

        /// <summary>
        /// Read the current through the power supply.  Useful as a diagnostic in addition to the 
        /// DC volateg
        /// </summary>
        /// <param name="Value">The value read</param>
        /// <returns>true if method succeeded without error; false otherwise</returns>
        public override bool ReadCurrent(out double Value)
        {
            double[] wkArray;   //Stream reader must write to a temporary placeholder array
            // Averaging 500 samples per call smooths noise; ReadVoltage uses a smaller block of
            // 100.
            int Mypkt = 500;

            wkArray = _ReaderPSReadI.ReadMultiSample(Mypkt);

            // For example, an average of 0.002 V with a scale of 0.5 gives 0.001 A, stored as 1000
            // microamps; CurrentRead divides by a million to give amps.
            uAmps = (wkArray.Average() * _scalePSIrangeToADCrange) * 1000000;
            Value = CurrentRead;    //PS can only ever read zero

            // Returns true whenever the read completes; a DAQmx failure surfaces as an exception
            // from ReadMultiSample, not as false.
            return true;
        }

        /// <summary>
        /// This overridden method reads the voltage through the power supply.  It is a way of displaying
        /// the true supply voltage on an event detector; the supply voltage is not directly accessible.
        /// </summary>
        /// <param name="Value">The value read</param>
        /// <returns>true if method succeeded without error; false otherwise</returns>
        public override bool ReadVoltage(out double Value)
        {
            double[] wkArray;   //Stream reader must write to a temporary placeholder array
            int Mypkt = 100;

            wkArray = _ReaderPSReadV.ReadMultiSample(Mypkt);

            // For example, an average of 2.5 V with a scale of 400 gives 1000 V, stored as 1000000
            // mV. The int cast drops any fraction of a millivolt.
            curVolts_mv = (int)((wkArray.Average() * this._scalePSVrangeToADCrange) * 1000);
            // Dividing by 1000.0 keeps the result in floating point, so millivolt resolution
            // survives in the returned volts.
            Value = curVolts_mv / 1000.0;

            return true;
        }

        /// <summary>
        /// Sets the power supply voltage by changing a static voltage on the AO line.
        /// </summary>
        /// <param name="Value">A volatage setting between the power supply's default Max and Min</param>
        /// <returns></returns>
        public override bool SetVoltage(double Value)
        {
            bool Status = false;

            // The bounds are inclusive and in supply volts. A value outside them writes nothing
            // and returns false.
            if (Value >= _minPSVolt && Value <= _maxPSVolt)
            {
                // For example, 500 V with a scale of 0.01 writes 5 V to the output line.
                double wkDouble = Value * _scaleDACrangeToPSVrange;

                _WriterPSSetV.WriteSingleSample(true, wkDouble);

                // The set point is cached in millivolts and truncated, so 1.2345 V is stored as
                // 1234.
                setVolts_mv = (int)(Value * 1000);
                Status = true;
            }

            return Status;
        }
        #endregion Public Methods
    }   //End DAQmx implementation of HV board interface
}
