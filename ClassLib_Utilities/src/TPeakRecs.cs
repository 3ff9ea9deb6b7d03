/*
 * One detected peak: where it sits and spans in the trace, its height and area, and the sizes and
 * concentrations that sizing and quantification fill in later.
 */
namespace ClassLib_Utilities
{
    /// <summary>
    /// A struct defining one peak of a capillary trace; marker is 0 for a sample peak, 1 or 2 for
    /// the lower or upper marker.
    /// </summary>
    public struct TPeakRecs
    {
        public int pos;
        public int start;
        public int end;
        public int height;
        public int marker;
        public double area;
        public double norm_area;
        public double avgPos;
        public double pcntCV;
        public double size;
        public double avgSize;
        public double startSize;
        public double endSize;
        public double conc_ng_uL;
        public double conc_nmolars;
        public double pcntConc;
    }
}
