/*
 * Pairs a calibration peak's number and position with its known size as one calibration point.
 */
namespace ClassLib_Utilities
{
    /// <summary>
    /// A struct defining information on capillary calibration
    /// </summary>
    public struct TpkCalInfo
    {
        public int pkNumber;
        public int pkPos;
        public double pkSize;
    }
}
