/*
 * Stand-in for National Instruments DAQmx (NationalInstruments.DAQmx.dll and the
 * AnalogWaveform<T> of NationalInstruments.Common), which need the NI driver and a DAQ card. Only
 * the members clsHV_DAQmx and CameraHamamutusuC5964 call. Tasks, channels and timing are set up
 * inert; anything that would reach the card (Verify, Start, reads, writes) throws DaqException,
 * as the driver does when no device is found. Stop and Dispose do nothing.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments
{
    public class AnalogWaveform<T>
    {
        private T[] data = new T[0];
        public T[] GetRawData() { return data; }
    }
}

namespace NationalInstruments.DAQmx
{
    public enum TaskAction { Verify }
    public enum ChannelLineGrouping { OneChannelForEachLine }
    public enum AITerminalConfiguration { Rse, Differential }
    public enum AIVoltageUnits { Volts }
    public enum AOVoltageUnits { Volts }
    public enum COPulseFrequencyUnits { Hertz }
    public enum COPulseIdleState { Low }
    public enum SampleQuantityMode { ContinuousSamples, FiniteSamples }
    public enum SampleClockActiveEdge { Rising }

    public class DaqException : Exception
    {
        public DaqException(string message) : base(message) { }
        internal static DaqException NoDevice() { return new DaqException("NI-DAQmx not available: no device found"); }
    }

    public class Task : IDisposable
    {
        public Task() { }
        public Task(string name) { }
        public AIChannelCollection AIChannels { get; } = new AIChannelCollection();
        public AOChannelCollection AOChannels { get; } = new AOChannelCollection();
        public DOChannelCollection DOChannels { get; } = new DOChannelCollection();
        public COChannelCollection COChannels { get; } = new COChannelCollection();
        public Timing Timing { get; } = new Timing();
        public DaqStream Stream { get; } = new DaqStream();
        public void Control(TaskAction action) { throw DaqException.NoDevice(); }
        public void Start() { throw DaqException.NoDevice(); }
        public void Stop() { }
        public void Dispose() { }
    }

    public class DaqStream { }
    public class AIChannel { }
    public class AOChannel { }
    public class DOChannel { }

    public class COChannel
    {
        public double PulseFrequency { get; set; }
        public double PulseDutyCycle { get; set; }
    }

    public class AIChannelCollection
    {
        /// <summary>
        /// This and the other channel Create methods below never throw here. Apart from the
        /// counter's frequency and duty cycle, they keep none of their arguments. The NI driver, by
        /// contrast, already rejects a physical channel on a device that is not present.
        /// </summary>
        public AIChannel CreateVoltageChannel(string physicalChannel, string name, AITerminalConfiguration terminal,
            double min, double max, AIVoltageUnits units) { return new AIChannel(); }
    }

    public class AOChannelCollection
    {
        public AOChannel CreateVoltageChannel(string physicalChannel, string name, double min, double max,
            AOVoltageUnits units) { return new AOChannel(); }
    }

    public class DOChannelCollection
    {
        public DOChannel CreateChannel(string lines, string name, ChannelLineGrouping grouping) { return new DOChannel(); }
    }

    public class COChannelCollection
    {
        private Dictionary<string, COChannel> channels = new Dictionary<string, COChannel>();

        public COChannel this[string name] { get { return channels[name]; } }

        public COChannel CreatePulseChannelFrequency(string counter, string name, COPulseFrequencyUnits units,
            COPulseIdleState idleState, double initialDelay, double frequency, double dutyCycle)
        {
            COChannel ch = new COChannel { PulseFrequency = frequency, PulseDutyCycle = dutyCycle };
            channels[name] = ch;
            return ch;
        }
    }

    public class Timing
    {
        public double AIConvertRate { get; set; }
        /// <summary>
        /// Both timing calls ignore their arguments in this stub, whereas DAQmx records them on the
        /// task and checks them against the device when the task is verified or started.
        /// </summary>
        public void ConfigureImplicit(SampleQuantityMode mode, int samplesPerChannel) { }
        public void ConfigureSampleClock(string source, double rate, SampleClockActiveEdge edge,
            SampleQuantityMode mode, int samplesPerChannel) { }
    }

    public class AnalogSingleChannelReader
    {
        public AnalogSingleChannelReader(DaqStream stream) { }
        public double[] ReadMultiSample(int samples) { throw DaqException.NoDevice(); }
    }

    public class AnalogSingleChannelWriter
    {
        public AnalogSingleChannelWriter(DaqStream stream) { }
        public void WriteSingleSample(bool autoStart, double value) { throw DaqException.NoDevice(); }
    }

    public class DigitalSingleChannelWriter
    {
        public DigitalSingleChannelWriter(DaqStream stream) { }
        public void WriteSingleSampleMultiLine(bool autoStart, bool[] data) { throw DaqException.NoDevice(); }
    }

    public class AnalogMultiChannelReader
    {
        public AnalogMultiChannelReader(DaqStream stream) { }
        public bool SynchronizeCallbacks { get; set; }
        public IAsyncResult BeginReadWaveform(int samples, AsyncCallback callback, object state) { throw DaqException.NoDevice(); }
        public AnalogWaveform<double>[] EndReadWaveform(IAsyncResult result) { throw DaqException.NoDevice(); }
    }
}
