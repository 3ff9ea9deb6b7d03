/*
 * Last error of a clsFTDI link. No_Error comes first, so a new link has no error; noError is the
 * name the application uses for it.
 */
namespace ClassLib_HW
{
    /// <summary>
    /// USB communication errors
    /// </summary>
    public enum UsbErrors { No_Error, Connect_Error, Read_Error, Write_Error, noError = No_Error }
}
