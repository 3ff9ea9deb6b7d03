/*
 * Carries run and sample details into a report header as one value. Copying it copies the fields,
 * but the copies' SampleNames and WellNames still refer to the same arrays.
 */
namespace ClassLib_Utilities.AutoDataProcessing
{
    /// <summary>
    /// A structure to contain specific header information to be used in the createReport subroutine of the WriteAutoDataReport class
    /// </summary>
    public struct THeaderInfo
    {
        public string dataFileName;
        public string sOperator;
        public string methodName;
        public int framesPerSec;
        public int numCapillaries;

        // The following were added to support writing the names of the Samples and wells to the excel cell's underneath the tables
        public string[] SampleNames;
        public string[] WellNames;

        // The following were added to support writing the notes of the samples and wells to the excel cell's underneath the table
        public string notes;
    }
}
