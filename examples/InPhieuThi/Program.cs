using System;
using System.IO;
using System.Windows.Forms;
using SathachHangAQData;

namespace SathachhangA
{
    /// <summary>
    /// Does the calling program's part: fills the result sheet of one A1 candidate and shows it.
    /// The first argument, when given, is the path of the candidate's photo.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            frmInPhieuThi form = new frmInPhieuThi();
            form.strHoTenThisinh = "Nguyễn Văn An";
            form.strNgaySinh = "12/05/1990";
            form.strSoCMT = "012345678";
            form.strNgayThi = "13/12/2026";
            form.strTenTrungTam = "Trung tâm sát hạch lái xe số 1";
            form.strLoaiBang = "A1";
            form.strSoBaoDanh = "025";
            form.strHoiDongSH = "Hội đồng sát hạch số 1";
            form.strKhoaSathach = "Khóa 12/2026";
            // Of the first 25 questions, every fifth is left unanswered and the one after it is
            // answered wrongly; the other 15 are right.
            form.listTraLoi = new int[25];
            for (int i = 0; i < 25; i++)
            {
                CauHoiLT ch = DSCauHoiLT.DsCauHoi[i];
                form.listCauHoiA1.Add(ch);
                form.listTraLoi[i] = i % 5 == 0 ? 0 : i % 5 == 1 ? (ch.CauDung == 1 ? 2 : 1) : ch.CauDung;
            }
            form.strSoCauTraLoiDung = "15";
            form.strKetQua = "Không đạt";
            if (args.Length > 0)
                form.AnhThiSinh = File.ReadAllBytes(args[0]);
            Application.Run(form);
        }
    }
}
