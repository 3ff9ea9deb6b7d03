/*
 * Computes a concentration, a nanomolar value and a percent share for each sample peak.
 * GetPeakConc reads the quantification settings and gets the marker and inner-area totals from the
 * saved ladder (getLadderAreas) and from the sample (getSampAreas). It scales each peak's
 * norm_area by the chosen marker area. It then derives conc_nmolars from conc_ng_uL, and pcntConc
 * from the sample inner area. Results are written in place into the caller's TPeakRecs array, and
 * failures are reported through the ErrorMsg of the single shared Instance.
 */
using System;

using System.Data.SqlServerCe;

namespace ClassLib_Utilities.AutoDataProcessing
{
    public class clsGetConc
    {
        public static clsGetConc Instance { get { return instance; } }
        public string ErrorMsg { get { return errorMsg; } }
        private string errorMsg = "";
        private static clsGetConc instance = new clsGetConc();
        private clsGetConc()
        {
        }
        /// <summary>
        /// Returns true only when errorMsg is empty after every step. When it returns false,
        /// ErrorMsg holds the reason.
        /// </summary>
        public bool GetPeakConc(TPeakRecs[] peaks, TPeakRecs[] Markers, clsLadder ladderInfo, clsParams mParams)
        {
            bool ret = false;
            errorMsg = "";
            double conc = mParams.mQualification.Conc;
            double dilution = mParams.mQualification.DilutionFactor;
            int whichMarker = mParams.mQualification.WhichMarker;

            // This throw sits before the try block, so an empty Markers array reaches the caller
            // as an exception instead of setting errorMsg.
            if (Markers.Length < 1)
            {
                throw new Exception("No markers for quantification");
            }
            try
            {
                double SampLMA, SampIA, SampUMA;
                double ladderLMA, ladderIA, ladderUMA;

                // Both helpers must run before the loop because their out values are the divisors.
                // A helper that finds nothing leaves its areas at 0 and sets errorMsg, and the
                // loop still runs.
                if (!getLadderAreas(ladderInfo, out ladderLMA, out ladderUMA, out ladderIA, mParams) && whichMarker == 2)
                {
                    errorMsg = "Ladder areas not found";
                }
                if (!getSampAreas(peaks, Markers, out SampLMA, out SampUMA, out SampIA, mParams))
                {
                    errorMsg = "Sample marker areas not found";
                }
                for (int i = 0; i < peaks.Length; i++)
                {
                    // Marker peaks are taken as undiluted, so only sample peaks get the configured
                    // dilution factor.
                    if (peaks[i].marker > 0)
                    {
                        dilution = 1.0;
                    }
                    else
                    {
                        dilution = mParams.mQualification.DilutionFactor;
                    }
                    // Example for case 0: norm_area 50, SampLMA 25, dilution 2 and conc 1 give
                    // (50/25)*2*1 = 4.0. Case 2 also multiplies by the ladder's lower-marker to
                    // inner-area ratio. Any other WhichMarker leaves conc_ng_uL as it was.
                    switch (whichMarker)
                    {
                        case 0:
                            peaks[i].conc_ng_uL = (peaks[i].norm_area / SampLMA) * dilution * conc;
                            break;
                        case 1:
                            peaks[i].conc_ng_uL = (peaks[i].norm_area / SampUMA) * dilution * conc;
                            break;
                        case 2:
                            peaks[i].conc_ng_uL = (peaks[i].norm_area / SampLMA) * (ladderLMA / ladderIA) * dilution * conc;
                            break;
                        default:
                            continue;
                    }
                }
                if (peaks.Length < 1)
                {
                    errorMsg = "No peaks to process";
                }
                else
                {
                    // getNMolars reads conc_ng_uL, so it must run after the loop above.
                    // getPcntConc uses only norm_area and SampIA.
                    if (!getNMolars(peaks))
                    {
                        errorMsg = "Calculate nmolars failed";
                    }
                    if (!getPcntConc(peaks, Markers, SampIA))
                    {
                        errorMsg = "Get concentration percent failed";
                    }
                }
                ret = (errorMsg.Length < 1);
            }
            catch (Exception ex)
            {
                errorMsg = "GetPeakConc: " + ex.Message;
                clsLog.ErrorLog("Exception", ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Treats the first saved ladder area as the lower marker, the last as the upper marker,
        /// and the sum of those in between as the inner area. At least two areas are needed;
        /// otherwise all three stay 0 and false is returned. Example: areas 10, 20, 30, 40 give LMA
        /// 10, UMA 40 and IA 50.
        /// </summary>
        private bool getLadderAreas(clsLadder ladderInfo, out double ladderLMA, out double ladderUMA, out double ladderIA, clsParams mParams)
        {
            bool ret = false;
            ladderLMA = 0.0;
            ladderUMA = 0.0;
            ladderIA = 0.0;

            try
            {
                if (ladderInfo.ladderData.PeakNormAreas != null && ladderInfo.ladderData.PeakNormAreas.Length > 1)
                {
                    int n = ladderInfo.ladderData.PeakNormAreas.Length;
                    ladderLMA = ladderInfo.ladderData.PeakNormAreas[0];
                    ladderUMA = ladderInfo.ladderData.PeakNormAreas[n - 1];
                    for (int i = 1; i < n-1; i++)
                    {
                        ladderIA += ladderInfo.ladderData.PeakNormAreas[i];
                    }
                    // With one marker, the unused end peak counts as ladder rather than marker.
                    // Use1or2 == 1 moves the upper area into IA (50 becomes 90), and values above
                    // 1 move the lower area instead, matching which marker getSampAreas reads.
                    if (mParams.mMarkerData.Use1or2 == 1)
                    {
                        ladderIA += ladderUMA;
                        ladderUMA = 0.0;
                    }
                    else if (mParams.mMarkerData.Use1or2 > 1)
                    {
                        ladderIA += ladderLMA;
                        ladderLMA = 0.0;
                    }

                    ret = true;
                }
            }
            catch (Exception ex)
            {
                errorMsg = "getLadderAreas: " + ex.Message;
                clsLog.ErrorLog("Exception", ex.ToString());
            }
            return ret;
        }
        private bool getNMolars(TPeakRecs[] peaks)
        {
            for (int i = 0; i < peaks.Length; i++)
            {
                // Example: conc_ng_uL 1 and avgSize 100 give 1,000,000 / (100*607.4 + 157.9) =
                // 1,000,000 / 60,897.9, about 16.42.
                peaks[i].conc_nmolars = (peaks[i].conc_ng_uL * 1000000.0) / ((peaks[i].avgSize * 607.4) + 157.9);
            }
            return true;
        }
        /// <summary>
        /// Marker peaks get 0. Every other peak gets its share of SampIA, which getSampAreas sums
        /// from exactly these non-marker peaks, so the shares add to 100. Example: areas 30 and 70
        /// give 30 and 70.
        /// </summary>
        private bool getPcntConc(TPeakRecs[] peaks, TPeakRecs[] Markers, double SampIA)
        {
            for (int i = 0; i < peaks.Length; i++)
            {
                peaks[i].pcntConc = 0.0;
                if (peaks[i].marker < 1)
                {
                    peaks[i].pcntConc = (peaks[i].norm_area * 100) / SampIA;
                }
            }
            return true;
        }
        /// <summary>
        /// Use1or2 0 needs two markers: Markers[0] is the lower and Markers[1] the upper. With one
        /// marker, Markers[0] is the lower area when Use1or2 is 1 and the upper area when it is
        /// above 1, and the other stays 0. If no branch matches, every output stays 0 and false is
        /// returned.
        /// </summary>
        private bool getSampAreas(TPeakRecs[] peaks, TPeakRecs[] Markers, out double SampLMA, out double SampUMA, out double SampIA, clsParams mParams)
        {
            bool ret = false;
            SampLMA = 0;
            SampUMA = 0;
            SampIA = 0;

            try
            {
                if (mParams.mMarkerData.Use1or2 == 0 && Markers.Length > 1)
                {
                    SampLMA = Markers[0].norm_area;
                    SampUMA = Markers[1].norm_area;
                    for (int i = 0; i < peaks.Length; i++)
                    {
                        if (peaks[i].marker < 1)
                        {
                            SampIA += peaks[i].norm_area;
                        }
                    }
                    ret = true;
                }
                else if (mParams.mMarkerData.Use1or2 > 0 && Markers.Length > 0)
                {
                    if (mParams.mMarkerData.Use1or2 == 1)
                    {
                        SampLMA = Markers[0].norm_area;
                    }
                    else
                    {
                        SampUMA = Markers[0].norm_area;
                    }
                    for (int i = 0; i < peaks.Length; i++)
                    {
                        if (peaks[i].marker < 1)
                        {
                            SampIA += peaks[i].norm_area;
                        }
                    }
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                errorMsg = "getLadderAreas: " + ex.Message;
                clsLog.ErrorLog("Exception", ex.ToString());
            }
            return ret;
        }

    }
}
