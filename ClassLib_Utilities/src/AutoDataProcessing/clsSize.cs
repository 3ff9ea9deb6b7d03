/*
 * Converts peak positions into fragment sizes against a ladder. GetPeakSizes first maps this
 * capillary's marker positions onto the ladder capillary's first and last peak positions with a
 * straight line, keeping the scale, the offset and an optional polynomial fit in the shared
 * singleton. It then sizes each peak's position, average position, start and end through GetSize.
 * GetSize applies that mapping and then the ladder method picked by CurveFitting, so it always
 * reflects the latest GetPeakSizes call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using DataProcessingLib;

namespace ClassLib_Utilities.AutoDataProcessing
{
    public class clsSize
    {
        /// <summary>
        /// Set only by GetPeakSizes. While it is false, GetSize returns -1.
        /// </summary>
        private bool NormalizeOk = false;
        private double normMult;
        private double normOffset;

        private bool LadderOk = false;
        private double[] coef;

        private clsSize() 
        {
            this.NormalizeOk = false;
            this.LadderOk = false;
            this.normMult = 1.0;
            this.normOffset = 0.0;
        }

        static clsSize instance = new clsSize();
        public static clsSize Instance { get { return instance; } }

        private string errorMsg = "";
        public string ErrorMsg { get { return (this.errorMsg); } }

        /// <summary>
        /// Needs more than one peak, at least one marker and at least three ladder positions.
        /// mSize1 and mSize2 hold the ladder's first and last peak positions, so normalising maps
        /// this run into the ladder capillary's position scale.
        /// </summary>
        public bool GetPeakSizes(TPeakRecs[] peaks, TPeakRecs[] Markers, clsLadder ladderInfo, clsParams mParams)
        {
            double mPos1 = 0.0;
            double mPos2 = 0.0;
            double mSize1 = 0.0;
            double mSize2 = 0.0;

            this.NormalizeOk = false;
            try
            {
                int lLast = 0;
                int ptsSizeLast = ladderInfo.ladderData.PeakPositions.Length - 1;

                if (peaks.Length > 1 && Markers.Length > 0 && ptsSizeLast > 1)
                {
                    mSize1 = ladderInfo.ladderData.PeakPositions[lLast];
                    mSize2 = ladderInfo.ladderData.PeakPositions[ptsSizeLast];
                    mPos1 = Markers[0].pos;
                    if (Markers.Length > 1)
                        mPos2 = Markers[1].pos;
                    else if (mParams.mMarkerData.Use1or2 == 2)
                        mPos2 = Markers[0].pos;

                    // Modes 1 and 2 use one marker each. Any other mode needs two markers,
                    // otherwise NormalizeOk stays false.
                    if (mParams.mMarkerData.Use1or2 == 1)
                    {
                        // One marker gives a scale through the origin with an offset of 0. A first
                        // ladder position of 400 and a marker at 500 give normMult 0.8, so
                        // position 1000 maps to 800.
                        this.normMult = mSize1 / mPos1;
                        this.normOffset = mSize1 - (mPos1 * this.normMult);
                        this.NormalizeOk = true;
                    }
                    else if (mParams.mMarkerData.Use1or2 == 2)
                    {
                        this.normMult = mSize2 / mPos2;
                        this.normOffset = mSize2 - (mPos2 * this.normMult);
                        this.NormalizeOk = true;
                    }
                    else if (Markers.Length > 1)
                    {
                        // Ladder positions 400 and 2400 with markers at 420 and 2460 give normMult
                        // 2000/2040 ≈ 0.980 and normOffset ≈ -11.8, so 2460 maps to 2400.
                        this.normMult = (mSize2 - mSize1) / (mPos2 - mPos1);
                        this.normOffset = mSize1 - (mPos1 * this.normMult);
                        this.NormalizeOk = true;
                    }

                    // Fits ladder sizes against ladder positions, using only the pairs present in
                    // both arrays.
                    if(mParams.mSizeCal.CurveFitting == 1 && ladderInfo.ladderData.LadderSizes.Length > 1)
                    {
                        List<PointF> pts = new List<PointF>();
                        int numLadderPts = Math.Min(ladderInfo.ladderData.PeakPositions.Length, ladderInfo.ladderData.LadderSizes.Length);
                        for (int n = 0; n < numLadderPts; n++)
                        {
                            float x = (float)ladderInfo.ladderData.PeakPositions[n];
                            float y = (float)ladderInfo.ladderData.LadderSizes[n];
                            pts.Add(new PointF(x, y));
                        }
                        this.coef = clsCurveFunctions.FindPolynomialLeastSquaresFit(pts, mParams.mSizeCal.Order);
                    }
                    else
                        this.coef = null;
                }
                else if (peaks.Length <= 1 || ptsSizeLast <= 1)
                    this.errorMsg = "No ladder peaks";
                else if (Markers.Length < 1)
                    this.errorMsg = "No marker peaks";

                // This loop also runs when normalising failed, and then every size is -1.
                for (int n = 0; n < peaks.Length; n++)
                {
                    peaks[n].size =  GetSize(peaks[n].pos, ladderInfo, mParams);
                    peaks[n].avgSize =  GetSize(peaks[n].avgPos, ladderInfo, mParams);
                    peaks[n].startSize =  GetSize(peaks[n].start, ladderInfo, mParams);
                    peaks[n].endSize =  GetSize(peaks[n].end, ladderInfo, mParams);
                }

            }
            catch (Exception ex)
            {
                this.errorMsg = "GetPeakSizes:, " + ex.Message;
                this.NormalizeOk = false;
            }
            return (this.NormalizeOk);
        }

        public double GetSize(double peakPos, clsLadder ladderInfo, clsParams mParams)
        {
            double size = -1.0;
            double normPos;
            int lLast = ladderInfo.ladderData.LadderSizes.Length;
            // CurveFitting 0 picks point-to-point and 1 picks the polynomial. Any other value
            // picks the two-chord method.
            bool P2P = mParams.mSizeCal.CurveFitting == 0;
            bool INTERP = mParams.mSizeCal.CurveFitting == 1;

            if (lLast > 1 && this.NormalizeOk)
            {
                normPos = (peakPos * this.normMult) + normOffset;
                if (P2P)
                    size = getSize_P2P(normPos, ladderInfo);
                else if (INTERP)
                    size = GetSize_Curve(normPos, mParams);
                else
                    size = getSize_SL(normPos, ladderInfo);
            }

            return (size);
        }


        /// <summary>
        /// Line through both reference points, extrapolating beyond them: (100,50) and (200,100)
        /// give 75 at x = 150.
        /// </summary>
        private double LinInterp(double ptx, double ref1x, double ref1y, double ref2x, double ref2y)
        {
            return (ref1y + ((ref2y - ref1y) * (ptx - ref1x) / (ref2x - ref1x)));
        }


        /// <summary>
        /// Averages two overlapping chords inside the ladder and uses a single segment line in the
        /// first and last segments and beyond the ends. PeakPositions must ascend and be at least
        /// as long as LadderSizes. With fewer than two sizes it returns 0.
        /// </summary>
        private double getSize_SL(double x, clsLadder ladderInfo)
        {
            double size = 0;
            double zSize;
            int xr, p;
            bool found = false;

            if (ladderInfo != null && ladderInfo.ladderData.LadderSizes.Length > 1)
            {
                int lLast = ladderInfo.ladderData.LadderSizes.Length - 1;

                for (int i = 1; i < ladderInfo.ladderData.LadderSizes.Length && !found; i++)
                {
                    if (x == ladderInfo.ladderData.PeakPositions[i - 1])
                    {
                        size = ladderInfo.ladderData.LadderSizes[i - 1];
                        found = true;
                    }
                    else if (x == ladderInfo.ladderData.PeakPositions[i])
                    {
                        size = ladderInfo.ladderData.LadderSizes[i];
                        found = true;
                    }
                    else if (x < ladderInfo.ladderData.PeakPositions[i - 1] || ((x < ladderInfo.ladderData.PeakPositions[i]) && (i == 1)))
                    { // Beyond end point
                        size = LinInterp(x, ladderInfo.ladderData.PeakPositions[i - 1], ladderInfo.ladderData.LadderSizes[i - 1],
                            ladderInfo.ladderData.PeakPositions[i], ladderInfo.ladderData.LadderSizes[i]);
                        found = true;
                    }
                    else if (i == lLast)
                    { // Beyond end point
                        size = LinInterp(x, ladderInfo.ladderData.PeakPositions[i - 1], ladderInfo.ladderData.LadderSizes[i - 1],
                            ladderInfo.ladderData.PeakPositions[i], ladderInfo.ladderData.LadderSizes[i]);
                        found = true;
                    }
                    else if (x < ladderInfo.ladderData.PeakPositions[i])
                    { //   General case  --  use the average of two fits
                        // Positions 100, 200, 300, 400 with sizes 10, 20, 40, 80 and x = 250 reach
                        // here at i = 2. The chord from 100 to 300 gives 32.5 and the chord from
                        // 200 to 400 gives 35, so the size is 33.75.
                        xr = i - 2;
                        if (xr < 0) xr = 0;
                        double y1 = LinInterp(x, ladderInfo.ladderData.PeakPositions[xr], ladderInfo.ladderData.LadderSizes[xr], ladderInfo.ladderData.PeakPositions[i], ladderInfo.ladderData.LadderSizes[i]);

                        xr = i - 1;
                        p = i + 1;
                        if (p > lLast) p = lLast;
                        zSize = LinInterp(x, ladderInfo.ladderData.PeakPositions[xr], ladderInfo.ladderData.LadderSizes[xr], ladderInfo.ladderData.PeakPositions[p], ladderInfo.ladderData.LadderSizes[p]);
                        size = (y1 + zSize) / 2;
                        found = true;
                    }
                }
            }
            return (size);
        }


        /// <summary>
        /// Interpolates between the two ladder points around x, using the first segment below the
        /// ladder and the last segment above it. For the ladder above, x = 250 gives 30.
        /// </summary>
        private double getSize_P2P(double x, clsLadder ladderInfo)
        {
            double size = 0.0;
            bool found = false;

            if (ladderInfo != null && ladderInfo.ladderData.LadderSizes.Length > 1)
            {
                int lLast = ladderInfo.ladderData.LadderSizes.Length - 1;
                for (int i = 1; i < ladderInfo.ladderData.LadderSizes.Length && !found; i++)
                {
                    if (x == ladderInfo.ladderData.PeakPositions[i - 1])
                    {
                        size = ladderInfo.ladderData.LadderSizes[i - 1];
                        found = true;
                    }
                    else if (x == ladderInfo.ladderData.PeakPositions[i])
                    {
                        size = ladderInfo.ladderData.LadderSizes[i];
                        found = true;
                    }
                    else if ((x < ladderInfo.ladderData.PeakPositions[i]) || (i >= lLast))
                    {
                        size = LinInterp(x, ladderInfo.ladderData.PeakPositions[i - 1], ladderInfo.ladderData.LadderSizes[i - 1],
                            ladderInfo.ladderData.PeakPositions[i], ladderInfo.ladderData.LadderSizes[i]);
                        found = true;
                    }
                }
            }
            return (size);
        }

        /// <summary>
        /// Evaluates the polynomial fitted in GetPeakSizes at the normalised position, and returns
        /// 0 when there is no fit with more than one coefficient.
        /// </summary>
        private double GetSize_Curve(double x, clsParams mParams)
        {
            double size = 0;

            if (this.coef != null && this.coef.Length > 1)
                size = clsCurveFunctions.F(coef, x);

            return (size);
        }

    }

}
