/*
 * Holds a ladder calibration as parallel arrays of size, normalised area, height and position.
 * SetData builds it from detected ladder peaks, and Write and Read save it to or load it from an
 * XML file with XmlSerializer. getLadderAreas in clsGetConc reads PeakNormAreas from it, so the
 * array order follows the peak order.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace ClassLib_Utilities.AutoDataProcessing
{
    public class clsLadder
    {
        public clsLadderData ladderData { get; set; }
        public clsLadder()
        {
            ladderData = new clsLadderData();
        }
        /// <summary>
        /// Replaces ladderData even when it fails, which leaves all arrays null. It succeeds only
        /// when the peak count equals the configured ladder size count, so entry i pairs the i-th
        /// ladder size with the i-th peak.
        /// </summary>
        public bool SetData(TPeakRecs[] peaks, clsParams parameters)
        {
            bool ret = false;
            try
            {
                ladderData = new clsLadderData();
                if (peaks != null && peaks.Length == parameters.mSizeCal.LadderSizes.Length)
                {
                    ladderData.LadderSizes = new double[peaks.Length];
                    ladderData.PeakNormAreas = new double[peaks.Length];
                    ladderData.PeakHeights = new double[peaks.Length];
                    ladderData.PeakPositions = new double[peaks.Length];
                    for (int i = 0; i < peaks.Length; i++)
                    {
                        ladderData.LadderSizes[i] = parameters.mSizeCal.LadderSizes[i];
                        ladderData.PeakNormAreas[i] = peaks[i].norm_area;
                        ladderData.PeakHeights[i] = peaks[i].height;
                        ladderData.PeakPositions[i] = peaks[i].pos;
                    }
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Exception", ex.ToString());
            }
            return ret;

        }
        public bool Write(string fname)
        {
            bool ret = false;
            try
            {
                // A null LadderSizes array makes this check throw, and the catch turns that into a
                // false return, as in the explicit empty case.
                if (ladderData == null || ladderData.LadderSizes.Length < 1)
                {
                    throw new Exception("No data to save");

                }
                XmlSerializer serializer = new XmlSerializer(typeof(clsLadderData));
                using (StreamWriter objStreamWriter = new StreamWriter(fname))
                {
                    serializer.Serialize(objStreamWriter, ladderData);
                    objStreamWriter.Close();
                }
                ret = true;
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Exception",ex.ToString());
            }
            return ret;
        }
        /// <summary>
        /// On any read or parse failure ladderData is reset to an empty instance, so no partial
        /// data is kept from a failed read.
        /// </summary>
        public bool Read(string fname)
        {
            bool ret = false;
            try
            {
                using (StreamReader myReader = new StreamReader(fname))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(clsLadderData));
                    System.Xml.XmlReader objStreamReader = System.Xml.XmlReader.Create(myReader);
                    Object obj = serializer.Deserialize(objStreamReader);
                    ladderData = obj as clsLadderData;
                    objStreamReader.Close();
                }
                ret = true;
            }
            catch (Exception ex)
            {
                ladderData = new clsLadderData();
                clsLog.ErrorLog("Exception", ex.ToString());
            }
            return ret;
        }
    }
    /// <summary>
    /// XmlSerializer writes and reads these public get/set properties. All four arrays start null,
    /// and clsLadder.SetData fills them with equal lengths.
    /// </summary>
    [Serializable]
    public class clsLadderData
    {
        public double[] PeakPositions { get; set; }
        public double[] LadderSizes { get; set; }
        public double[] PeakHeights { get; set; }
        public double[] PeakNormAreas { get; set; }

        public clsLadderData()
        {
            PeakPositions = null;
            LadderSizes = null;
            PeakHeights = null;
            PeakNormAreas = null;
        }
    }
}
