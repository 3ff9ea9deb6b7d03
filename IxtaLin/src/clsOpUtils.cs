/*
 * Zeroes the pressure transducer by averaging raw readings and storing their negated mean as
 * Pressure_Offset, and does nothing unless pressure hardware is connected. ZeroPressure first
 * vents the line through the waste and reservoir vent valves, while ZeroOffsets reads in place
 * without touching any valve. Both block the calling thread with sleeps while they sample.
 */
using System.Windows.Forms;
using System.Threading;
using ClassLib_HW;
using ClassLib_Utilities;

namespace IxtaLin
{
    static class clsOpUtils
    {
        //Zero the pressure reading by:
        //Open waste valve completely
        //open pressure supply valve
        //average the pressure reading
        //store as offset for future reference
        public static void ZeroPressure()
        {
            if (AppInfo.PressureConnected)
            {
                double press;
                double sum = 0;

                // Each valve gets a one-second settle before sampling; afterwards the waste valve
                // is left open and only the vent is closed.
                AppInfo.ValveWaste.ValveOpen();
                Thread.Sleep(1000);
                AppInfo.ValveResVent.ValveOpen();
                Thread.Sleep(1000);

                for (int i = 0; i < 5; i++)
                {
                    AppInfo.PressTrans.ReadPressure(out press);  //dummy read to set range properly
                    Thread.Sleep(100);
                    sum += AppInfo.PressTrans.Raw_PSI;
                }

                // Five samples are taken 100 ms apart, so a mean raw reading of 0.2 psi gives an
                // offset of -0.2.
                AppInfo.PressTrans.Pressure_Offset = -sum / 5;
                AppInfo.ValveResVent.ValveClose();
            }
        }

        // Zero the pressure transducer and other offsets
        public static void ZeroOffsets()
        {
            double pressure, lpress = 0.0;
            double sum = 0.0;
            if (AppInfo.PressureConnected)
            {
                //two dummy reads to set ranges
                for (int i = 0; i < 4; i++)
                {
                    AppInfo.PressTrans.ReadPressure(out pressure);
                    Thread.Sleep(80);
                    sum += AppInfo.PressTrans.Raw_PSI;
                    AppInfo.PressTrans.ReadLowPress(out lpress);
                    Thread.Sleep(80);
                }
                AppInfo.PressTrans.Pressure_Offset = -sum / 4;
            }
        }
    }
}
