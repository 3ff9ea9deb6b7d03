/*
 * Turns an array of peaks into a sampled trace, drawing each peak as a Gaussian bump of its own
 * height centred on its rounded time, with PeakW as the spread.
 */
using System;

namespace ClassLib_Utilities {
  public class clsMakeGaussian {
    public struct TPeak {
      public double height;
      public double time;
    }
    // Gaussian distribution amplitude = E^-(x-µ)²/2 x Stdev²
    // µ = time
    // Stdev = PeakW
    static public double[] ToGaussian(TPeak[] peakRecs, int PeakW, int traceLength) {
      double[] gdata;
      double yVal, H, hld;
      int X, iX;
      // Fewer than two peaks, or a last peak earlier than time 4, returns null. A PeakW below 1
      // becomes 4. A traceLength below 1 becomes the last peak's time, truncated, plus 20; a time
      // of 50.7 gives 70.
      int Maxtime = peakRecs.Length - 1;
      if (Maxtime < 1)
        return null;
      if (peakRecs[Maxtime].time < 4)
        return null;

      if (PeakW < 1)
        PeakW = 4;
      if (traceLength < 1)
        traceLength = (int)peakRecs[Maxtime].time + 20;
      gdata = new double[traceLength];

      for (X = 0; X < peakRecs.Length; X++) {
        hld = Math.Round(peakRecs[X].time);
        H = peakRecs[X].height;   // Peak height
        // Each peak fills the indices within two PeakW of its centre, clipped to the array. Where
        // bumps overlap, the later peak's value replaces the earlier one. Example: PeakW 4 and
        // height 100 at time 10.4 fill indices 2 to 18, with about 60.7 at 14 and 13.5 at 18.
        for (iX = (int)(hld - (PeakW * 2)); iX <= (hld + (PeakW * 2)); iX++)
          if (iX >= 0 && iX < gdata.Length) {
            yVal = H * Math.Exp(-((hld - iX) * (hld - iX)) / (2 * (PeakW * PeakW)));  // µ-x)²
            gdata[iX] = yVal;
          }
      }
      return gdata;
    }
  }
}
