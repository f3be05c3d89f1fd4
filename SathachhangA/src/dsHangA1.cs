using System.Data;

namespace SathachhangA
{
    /// <summary>
    /// The result sheet's data: dtThiSinh holds the candidate's photo; dtCauHoi1 has one row per
    /// answer option, with the mark of each of the 25 questions, the option number and a label.
    /// </summary>
    public class dsHangA1 : DataSet
    {
        public dsHangA1()
        {
            Tables.Add("dtThiSinh").Columns.Add("Anh", typeof(byte[]));
            DataTable cauHoi = Tables.Add("dtCauHoi1");
            for (int i = 1; i <= 25; i++)
                cauHoi.Columns.Add("Cau" + i, typeof(string));
            cauHoi.Columns.Add("PhuongAn", typeof(int));
            cauHoi.Columns.Add("TraLoi", typeof(string));
        }
    }
}
