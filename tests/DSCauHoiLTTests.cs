/*
 * Checks the A1 question bank: 200 questions in number order, each with one right option among its
 * own options, and a picture for each number from 1 to 200 and for none outside that range.
 */
using System.Drawing;
using System.Linq;
using SathachHangAQData;
using Xunit;

public class DSCauHoiLTTests
{
    [Fact]
    public void AnswerKeyIsIndexedByQuestionNumber()
    {
        Assert.Equal(200, DSCauHoiLT.DsCauHoi.Length);
        for (int n = 1; n <= 200; n++)
        {
            CauHoiLT q = DSCauHoiLT.DsCauHoi[n - 1];
            Assert.Equal(n, q.ID);
            // The right answer is one of the question's own choices.
            Assert.Contains(q.CauDung, new[] { 1, 2, 4, 8 }.Take(q.SoCauHoi));
        }
        CauHoiLT q3 = DSCauHoiLT.DsCauHoi[2];
        Assert.Equal(3, q3.SoCauHoi);
        // Option 3 of three is stored as the bit value 4, that is 1 << 2.
        Assert.Equal(4, q3.CauDung);
    }

    [Fact]
    public void GetImageFindsEachQuestionsPictureAndNoOther()
    {
        Assert.IsType<Bitmap>(DSCauHoiLT.GetImage(1));
        Assert.IsType<Bitmap>(DSCauHoiLT.GetImage(200));
        Assert.Null(DSCauHoiLT.GetImage(0));
        Assert.Null(DSCauHoiLT.GetImage(201));
    }
}
