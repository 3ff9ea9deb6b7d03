/*
 * Defines a scanned kit's record and the possible scan outcomes; DEFAULT_FAIL comes first, so an
 * unset BarcodeOutcome reads as a failure.
 */
namespace ClassLib_Utilities
{
    #region BARCODE SCANNER StructsEnums
    public struct KRFTuple
    {
        public string KitType;
        public string KitName;
        public string GelName;
        public int UsedVolumeML;
    }
    public enum BarcodeOutcome { DEFAULT_FAIL, INVALID_BARCODE, DATABASE_FAIL, NEW_BARCODE, KNOWN_BARCODE, KNOWN_BARCODE_TOO_MUCH_VOLUME_ADDED, EXPIRED_BARCODE };
    #endregion BARCODE SCANNER StructsEnums
}
