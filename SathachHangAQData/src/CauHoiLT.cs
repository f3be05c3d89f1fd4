/*
 * Holds one theory question: its number, its count of options and its right options as bits,
 * option n being 1 << (n - 1), with a note.
 */
namespace SathachHangAQData
{
    public class CauHoiLT {
        public int ID { get { return id; } set { id = value; } }
        public int SoCauHoi { get { return soCauHoi; } set { soCauHoi = value; } }
        public int CauDung { get { return cauDung; } set { cauDung = value; } }
        public string GhiChu { get { return ghiChu; } set { ghiChu = value; } }
        int id,soCauHoi,cauDung;
        string ghiChu;
    }
}
