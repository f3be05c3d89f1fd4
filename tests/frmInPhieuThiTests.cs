/*
 * Fills frmInPhieuThi as a calling program does, shows it and reads back the tables it hands to
 * the report viewer. Answers and right options are bit sets, so A2's answer 3 means options 1 and
 * 2. A mark grid shows X on a right option that was chosen, S on a wrong option that was chosen
 * and Đ on a right option that was not chosen. An unanswered question gets no marks, and neither
 * does class B1. The tests also check the photo table and the zoom.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SathachHangAQData;
using SathachhangA;
using Xunit;

// Mono's WinForms and System.Drawing start up once per process; the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class frmInPhieuThiTests
{
    /// <summary>
    /// Shows the sheet as a calling program does and returns its viewer.
    /// </summary>
    static ReportViewer Show(string hang, int[] traLoi, Action<frmInPhieuThi> fill)
    {
        frmInPhieuThi form = new frmInPhieuThi { strLoaiBang = hang, listTraLoi = traLoi, strHoiDongSH = "hđ", strKhoaSathach = "k1" };
        fill(form);
        form.Show();
        // The viewer is expected to be the form's first control.
        return (ReportViewer)form.Controls[0];
    }

    static DataView Table(ReportViewer viewer, string name)
    {
        // Each data source's value must be a BindingSource over a DataView, or the casts throw.
        return (DataView)((BindingSource)viewer.LocalReport.DataSources.First(s => s.Name == name).Value).List;
    }

    /// <summary>
    /// The marks of one question on options 1 to 4.
    /// </summary>
    static string Marks(ReportViewer viewer, int question)
    {
        DataView grid = Table(viewer, "dtCauHoi1");
        // Rows are options 1 to 4 and the first 25 columns are the questions, so question n's mark
        // is column n - 1 of each row.
        return string.Join(",", Enumerable.Range(0, 4).Select(option => grid[option][question - 1]));
    }

    [Fact]
    public void A1MarksRightWrongAndUnansweredQuestions()
    {
        // Question 1's right option is 2, question 3's is 3; question 2 is not answered.
        ReportViewer viewer = Show("A1", new[] { 2, 0, 1 }, f => f.listCauHoiA1.AddRange(DSCauHoiLT.DsCauHoi.Take(3)));
        Assert.Equal(",X,,", Marks(viewer, 1));
        Assert.Equal(",,,", Marks(viewer, 2));
        Assert.Equal("S,,Đ,", Marks(viewer, 3));
        DataView grid = Table(viewer, "dtCauHoi1");
        // Columns 25 and 26 come after the 25 question columns: the option number 1 to 4, then the
        // label that the fourth row holds.
        Assert.Equal(new object[] { 1, 2, 3, 4 }, Enumerable.Range(0, 4).Select(i => grid[i][25]));
        Assert.Equal("Trả lời", grid[3][26]);
    }

    [Fact]
    public void A2A4AndOtherClassesReadTheirOwnLists()
    {
        Assert.Equal("X,S,Đ,", Marks(Show("A2", new[] { 3 }, f => f.listCauHoiA2.Add(new Esmart.A2BDData.CauHoiLT { CauDung = 5 })), 1));
        Assert.Equal(",,,X", Marks(Show("A4", new[] { 8 }, f => f.listCauHoiA34.Add(new SathachlythuyetA34QData.CauHoiLT { CauDung = 8 })), 1));
        Assert.Equal(",,,", Marks(Show("B1", new[] { 2 }, f => f.listCauHoiA1.Add(DSCauHoiLT.DsCauHoi[0])), 1));
    }

    [Fact]
    public void PhotoIsHandedOnAsJpegOnlyWhenGiven()
    {
        // PNG bytes go in, so the JPEG check below shows that the form re-encodes the photo rather
        // than passing the bytes through.
        byte[] png = Helper.Media.Picture.ImageToByteArray(new Bitmap(4, 4), ImageFormat.Png);
        DataView photo = Table(Show("A1", new int[0], f => f.AnhThiSinh = png), "dtThiSinh");
        Assert.Single(photo);
        Assert.Equal(ImageFormat.Jpeg.Guid, Image.FromStream(new MemoryStream((byte[])photo[0][0])).RawFormat.Guid);
        // With no photo given, dtThiSinh has no row at all.
        Assert.Empty(Table(Show("A1", new int[0], f => { }), "dtThiSinh"));
    }

    [Fact]
    public void ZoomingTo500IsSetBackTo200()
    {
        ReportViewer viewer = Show("A1", new int[0], f => { });
        // The viewer's setter stores 500 and then raises ZoomChange, so the drop to 200 is made by
        // a ZoomChange handler.
        viewer.ZoomPercent = 500;
        Assert.Equal(200, viewer.ZoomPercent);
    }
}
