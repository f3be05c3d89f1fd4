namespace SathachlythuyetA34QData
{
    /// <summary>
    /// A class A3/A4 question: CauDung holds its right options as bits, as in SathachHangAQData.CauHoiLT.
    /// </summary>
    public class CauHoiLT {
        public int CauDung { get { return cauDung; } set { cauDung = value; } }
        int cauDung;
    }
}
