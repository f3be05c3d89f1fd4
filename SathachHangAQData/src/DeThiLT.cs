/*
 * Holds three plain integers, SLCauHoi, CauHoiMin and CauHoiMax, each a property over its own
 * private field.
 */
namespace SathachHangAQData
{
    public class DeThiLT {
        public int SLCauHoi { get { return slCauHoi; } set { slCauHoi = value; } }
        public int CauHoiMin { get { return cauHoiMin; } set { cauHoiMin = value; } }
        public int CauHoiMax { get { return cauHoiMax; } set { cauHoiMax = value; } }
        int slCauHoi,cauHoiMin,cauHoiMax;
        /// <summary>
        /// Sets all three to zero, the same value the fields would hold by default.
        /// </summary>
        public DeThiLT() {
            SLCauHoi = 0;
            CauHoiMin = 0;
            CauHoiMax = 0;
        }
    }
}
