namespace Esmart.A2BDData
{
    /// <summary>
    /// A class A2 question: CauDung holds its right options as bits, as in SathachHangAQData.CauHoiLT.
    /// </summary>
    public class CauHoiLT {
        public int CauDung { get { return cauDung; } set { cauDung = value; } }
        int cauDung;
    }
}
