/*
 * Buffer LED state. LED_OFF comes first, so a new LED is off; LED_FAIL is set by clsLED_FTDI after
 * a failed send. LEDON and LEDOFF are the names the application uses.
 */
namespace ClassLib_HW
{
    /// <summary>
    /// Buffer LED status
    /// </summary>
    public enum TLEDStat { LED_OFF, LED_ON, LED_FAIL, LEDOFF = LED_OFF, LEDON = LED_ON }
}
