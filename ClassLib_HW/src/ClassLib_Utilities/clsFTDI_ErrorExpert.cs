/*
 * Maps a class name string to a readable hardware component label for error messages. Only names
 * containing "FTDI" are checked, and each check is a substring test, so the first branch whose
 * text occurs anywhere in the name wins. Names that match no branch, including every name without
 * "FTDI", come back unchanged.
 */
using System;
using System.Linq;

namespace ClassLib_Utilities
{
    public class clsFTDI_ErrorExpert
    {
        //This method specifies the hardware when an FTDI error occurs 
        public static string GetComponentName(string FTDIclassName)
        {

            // The input is the default result, so an unrecognised name still gives the caller
            // something to show; a null argument throws NullReferenceException at the first
            // Contains call.
            string component = FTDIclassName;

            // This outer test rules out names without "FTDI" before the eleven specific
            // comparisons run.
            if (FTDIclassName.Contains("FTDI"))
            {
                if (FTDIclassName.Contains("clsHV_FTDI"))
                {
                    component = "High Voltage Board";
                }
                else if (FTDIclassName.Contains("clsKloehn_FTDI"))
                {
                    component = "Kloehn Pump Board";
                }
                else if (FTDIclassName.Contains("clsLaser_FTDI"))
                {
                    component = "Laser";
                }
                else if (FTDIclassName.Contains("clsLED_FTDI"))
                {
                    component = "LED";
                }
                else if (FTDIclassName.Contains("clsMotor_FTDI"))
                {
                    component = "2D Motor Board";
                }
                else if (FTDIclassName.Contains("clsPressure_FTDI"))
                {
                    component = "Pressure Sensor";
                }
                else if (FTDIclassName.Contains("clsPressure2_FTDI"))
                {
                    component = "Pressure Sensor";
                }
                else if (FTDIclassName.Contains("clsPulseFld_FTDI"))
                {
                    component = "Pulse Field";
                }
                else if (FTDIclassName.Contains("clsPump_FTDI"))
                {
                    component = "Pump Board";
                }
                else if (FTDIclassName.Contains("clsReadADC_FTDI"))
                {
                    component = "Read ADC Board";
                }
                else if (FTDIclassName.Contains("clsStageXL_FTDI"))
                {
                    component = "3D Motor Board";
                }
                else if (FTDIclassName.Contains("clsValve_FTDI"))
                {
                    component = "Valve";
                }
                else if (FTDIclassName.Contains("clsXpos_FTDI"))
                {
                    component = "X Position Sensor";
                }
            }
            return component;
        }
    }
}
