/*
 * Carries one kit's fields; UsedML holds consumed millilitres in database rows but the kit's total
 * volume in reference-file entries.
 */
using System;

namespace ClassLib_Utilities
{
    public class KitProperties
    {
        public String KitType { get; set; }
        public String LotNumber { get; set; }
        public String Serial { get; set; }
        public int UsedML { get; set; }
        public String Barcode { get; set; }

        public String KitName { get; set; }
        public String GelName { get; set; }
    }
}
