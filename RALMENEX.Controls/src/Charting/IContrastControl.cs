/*
 * Declares a contrast contract: integer low and high values plus a ContrastChanged event using the
 * delegate below.
 */
namespace RALMENEX.Controls.Charting
{
    public delegate void ContrastControlEvent(object sender, ContrastControlEventArguments e);
    interface IContrastControl
    {
        int ValueLow { get; set; }
        int ValueHigh { get; set; }
        event ContrastControlEvent ContrastChanged;
    }
}
