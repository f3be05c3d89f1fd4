/*
 * Shows a printable exam result sheet in a ReportViewer that renders an embedded local report. The
 * caller fills the public fields (candidate details, the question list for the licence class, and
 * the chosen answers), and all of them are read when the form loads. On Load the text fields
 * become report parameters and the photo becomes a dtThiSinh row. Each answer is compared with its
 * question's correct options to build a 25×4 grid of marks, which is transposed into four
 * dtCauHoi1 rows, one per option. The viewer also caps zooming so that 500 percent drops back to
 * 200.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace SathachhangA
{
    public class frmInPhieuThi : Form
    {
        #region Declare
        /// <summary>
        /// Each string field from here through strSoCauTraLoiDung is read only in
        /// frmInPhieuThi_Load and passed as a report parameter. strHoiDongSH and strKhoaSathach are
        /// upper-cased there, so they must be non-null before the form loads.
        /// </summary>
        public string strHoTenThisinh;
        /// <summary>
        /// Encoded candidate image. When it is null or empty no dtThiSinh row is added. Otherwise
        /// it is decoded and re-encoded as JPEG bytes before going into the report.
        /// </summary>
        public byte[] AnhThiSinh = null;
        public string strNgaySinh;
        public string strNgayThi;
        public string strSoCMT;
        public string strTenTrungTam;
        public string strLoaiBang;
        public string strSoBaoDanh;
        public string strKetQua;
        public string strHoiDongSH;
        public string strKhoaSathach;
        public string strSoCauTraLoiDung;
        /// <summary>
        /// Only the list matching strLoaiBang is read: this one for "A1", the next for "A2", and
        /// the A34 list for "A3" or "A4".
        /// </summary>
        public List<SathachHangAQData.CauHoiLT> listCauHoiA1 = new List<SathachHangAQData.CauHoiLT>();
        public List<Esmart.A2BDData.CauHoiLT> listCauHoiA2 = new List<Esmart.A2BDData.CauHoiLT>();
        public List<SathachlythuyetA34QData.CauHoiLT> listCauHoiA34 = new List<SathachlythuyetA34QData.CauHoiLT>();
        /// <summary>
        /// Parallel to the chosen question list, one entry per question. Each entry is a bit mask
        /// where 1, 2, 4 and 8 select options one to four, and 0 means unanswered. It must have at
        /// least as many entries as that list.
        /// </summary>
        public int[] listTraLoi;

        #endregion

        public frmInPhieuThi()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent because rv only exists once that has run.
            rv.ZoomChange += rv_ZoomChange;
        }
        
        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Binds two BindingSources over the typed dsHangA1 tables and registers them as report
        /// data sources named dtThiSinh and dtCauHoi1. Those names must match the datasets the
        /// embedded report expects. The Load handler that fills the tables is also hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.dtThiSinhBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsHangA1 = new SathachhangA.dsHangA1();
            this.dtCauHoi1BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rv = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.dtThiSinhBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsHangA1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCauHoi1BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dtThiSinhBindingSource
            // 
            this.dtThiSinhBindingSource.DataMember = "dtThiSinh";
            this.dtThiSinhBindingSource.DataSource = this.dsHangA1;
            // 
            // dsHangA1
            // 
            this.dsHangA1.DataSetName = "dsHangA1";
            this.dsHangA1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dtCauHoi1BindingSource
            // 
            this.dtCauHoi1BindingSource.DataMember = "dtCauHoi1";
            this.dtCauHoi1BindingSource.DataSource = this.dsHangA1;
            // 
            // rv
            // 
            this.rv.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "dtThiSinh";
            reportDataSource1.Value = this.dtThiSinhBindingSource;
            reportDataSource2.Name = "dtCauHoi1";
            reportDataSource2.Value = this.dtCauHoi1BindingSource;
            this.rv.LocalReport.DataSources.Add(reportDataSource1);
            this.rv.LocalReport.DataSources.Add(reportDataSource2);
            this.rv.LocalReport.ReportEmbeddedResource = "SathachhangA.KetQuaThiA12.rdlc";
            this.rv.Location = new System.Drawing.Point(0, 0);
            this.rv.Margin = new System.Windows.Forms.Padding(4);
            this.rv.Name = "rv";
            this.rv.ShowBackButton = false;
            this.rv.ShowFindControls = false;
            this.rv.ShowPageNavigationControls = false;
            this.rv.ShowStopButton = false;
            this.rv.Size = new System.Drawing.Size(1188, 746);
            this.rv.TabIndex = 0;
            // 
            // frmInPhieuThi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1188, 746);
            this.Controls.Add(this.rv);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.Name = "frmInPhieuThi";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "In phieu thi";
            this.Load += new System.EventHandler(this.frmInPhieuThi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtThiSinhBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsHangA1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCauHoi1BindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private void rv_ZoomChange(object sender, ZoomChangeEventArgs e)
        {
            // Any zoom change that lands on 500 percent is reset to 200, so the viewer never stays
            // at 500.
            if (rv.ZoomPercent == 500)
            {
                rv.ZoomPercent = 200;
            }
        }
        private void frmInPhieuThi_Load(object sender, EventArgs e)
        {
            // An empty ID number is sent as a single space instead of an empty string. A null
            // value is not replaced.
            if (strSoCMT == string.Empty) strSoCMT = " ";
            // Each SetParameters call sets one named parameter. The names must match parameters
            // declared in the embedded report.
            this.rv.LocalReport.SetParameters(new ReportParameter("HoTen", strHoTenThisinh));
            this.rv.LocalReport.SetParameters(new ReportParameter("NgaySinh", strNgaySinh));
            this.rv.LocalReport.SetParameters(new ReportParameter("SoCMT", strSoCMT));
            this.rv.LocalReport.SetParameters(new ReportParameter("NgayThi", strNgayThi));
            this.rv.LocalReport.SetParameters(new ReportParameter("TrungTam", strTenTrungTam));
            this.rv.LocalReport.SetParameters(new ReportParameter("Hang", strLoaiBang));
            this.rv.LocalReport.SetParameters(new ReportParameter("SoBaoDanh", strSoBaoDanh));
            this.rv.LocalReport.SetParameters(new ReportParameter("SoDiem", strSoCauTraLoiDung));
            this.rv.LocalReport.SetParameters(new ReportParameter("KetQua", strKetQua));
            this.rv.LocalReport.SetParameters(new ReportParameter("HoiDong", strHoiDongSH.ToUpper()));
            this.rv.LocalReport.SetParameters(new ReportParameter("KhoaSH", strKhoaSathach.ToUpper()));
            // Adds a single-value row holding the JPEG bytes, so the photo row exists only when
            // image data was supplied.
            if (AnhThiSinh != null && AnhThiSinh.Length != 0)
                dsHangA1.Tables["dtThiSinh"].Rows.Add(Helper.Media.Picture.ImageToByteArray(Helper.Media.Picture.ImageFromData(AnhThiSinh),System.Drawing.Imaging.ImageFormat.Jpeg));

            // One row per question (at most 25) and one column per option. Cells left null print
            // blank. The chosen question list must not exceed 25 entries, or indexing past row 24
            // throws.
            string[,] listDanhDau = new string[25,4];
            // Any strLoaiBang other than A1, A2, A3 or A4 leaves the grid empty, so all four
            // answer rows print blank.
            if (strLoaiBang=="A1")
            {
                for (int i = 0; i < listCauHoiA1.Count; i++)
                {
                    SathachHangAQData.CauHoiLT ch = listCauHoiA1[i];
                    int traloi = listTraLoi[i];
                    // Unanswered questions keep all four cells null.
                    if (traloi == 0)
                        continue;
                    // A fully correct answer marks each correct option "X". For example, CauDung 6
                    // has bits 2 and 4 set, so columns 1 and 2 get "X".
                    if (traloi==ch.CauDung)
                    {
                        if ((ch.CauDung & 1) == 1)
                        {
                            listDanhDau[i, 0] = "X";
                        }
                        if ((ch.CauDung & 2) == 2)
                        {
                            listDanhDau[i, 1] = "X";
                        }
                        if ((ch.CauDung & 4) == 4)
                        {
                            listDanhDau[i, 2] = "X";
                        }
                        if ((ch.CauDung & 8) == 8)
                        {
                            listDanhDau[i, 3] = "X";
                        }
                    }
                    else
                    {
                        // A wrong answer first marks every correct option "Đ". The chosen options
                        // are applied afterwards, and that order is needed: the null test below
                        // tells a chosen wrong option from a chosen correct one only because "Đ"
                        // is already written.
                        if ((ch.CauDung & 1) == 1)
                        {
                            listDanhDau[i, 0] = "Đ";
                        }
                        if ((ch.CauDung & 2) == 2)
                        {
                            listDanhDau[i, 1] = "Đ";
                        }
                        if ((ch.CauDung & 4) == 4)
                        {
                            listDanhDau[i, 2] = "Đ";
                        }
                        if ((ch.CauDung & 8) == 8)
                        {
                            listDanhDau[i, 3] = "Đ";
                        }
                        // A chosen option that is not correct gets "S". A chosen option that is
                        // also correct turns its "Đ" into "X". For example, CauDung 2 and traloi 3
                        // give "S" in column 0 and "X" in column 1, leaving a correct but unchosen
                        // option as "Đ".
                        if ((traloi & 1) == 1)
                        {
                            if (listDanhDau[i, 0] == null) listDanhDau[i, 0] = "S";
                            else listDanhDau[i, 0] = "X";
                        }
                        if ((traloi & 2) == 2)
                        {
                            if (listDanhDau[i, 1] == null) listDanhDau[i, 1] = "S";
                            else listDanhDau[i, 1] = "X";
                        }
                        if ((traloi & 4) == 4)
                        {
                            if (listDanhDau[i, 2] == null) listDanhDau[i, 2] = "S";
                            else listDanhDau[i, 2] = "X";
                        }
                        if ((traloi & 8) == 8)
                        {
                            if (listDanhDau[i, 3] == null) listDanhDau[i, 3] = "S";
                            else listDanhDau[i, 3] = "X";
                        }
                    }
                }
            }
            else if (strLoaiBang=="A2")
            {
                // The same marking rules as the A1 branch, applied to the A2 question type.
                for (int i = 0; i < listCauHoiA2.Count; i++)
                {
                    Esmart.A2BDData.CauHoiLT ch = listCauHoiA2[i];
                    int traloi = listTraLoi[i];
                    if (traloi == 0)
                        continue;
                    if (traloi == ch.CauDung)
                    {
                        if ((ch.CauDung & 1) == 1)
                        {
                            listDanhDau[i, 0] = "X";
                        }
                        if ((ch.CauDung & 2) == 2)
                        {
                            listDanhDau[i, 1] = "X";
                        }
                        if ((ch.CauDung & 4) == 4)
                        {
                            listDanhDau[i, 2] = "X";
                        }
                        if ((ch.CauDung & 8) == 8)
                        {
                            listDanhDau[i, 3] = "X";
                        }
                    }
                    else
                    {
                        if ((ch.CauDung & 1) == 1)
                        {
                            listDanhDau[i, 0] = "Đ";
                        }
                        if ((ch.CauDung & 2) == 2)
                        {
                            listDanhDau[i, 1] = "Đ";
                        }
                        if ((ch.CauDung & 4) == 4)
                        {
                            listDanhDau[i, 2] = "Đ";
                        }
                        if ((ch.CauDung & 8) == 8)
                        {
                            listDanhDau[i, 3] = "Đ";
                        }
                        if ((traloi & 1) == 1)
                        {
                            if (listDanhDau[i, 0] == null) listDanhDau[i, 0] = "S";
                            else listDanhDau[i, 0] = "X";
                        }
                        if ((traloi & 2) == 2)
                        {
                            if (listDanhDau[i, 1] == null) listDanhDau[i, 1] = "S";
                            else listDanhDau[i, 1] = "X";
                        }
                        if ((traloi & 4) == 4)
                        {
                            if (listDanhDau[i, 2] == null) listDanhDau[i, 2] = "S";
                            else listDanhDau[i, 2] = "X";
                        }
                        if ((traloi & 8) == 8)
                        {
                            if (listDanhDau[i, 3] == null) listDanhDau[i, 3] = "S";
                            else listDanhDau[i, 3] = "X";
                        }
                    }
                }
            }
            else if (strLoaiBang == "A3" || strLoaiBang=="A4")
            {

                // The same marking rules again for A3 and A4, which share one question list.
                for (int i = 0; i < listCauHoiA34.Count; i++)
                {
                    SathachlythuyetA34QData.CauHoiLT ch = listCauHoiA34[i];
                    int traloi = listTraLoi[i];
                    if (traloi == 0)
                        continue;
                    if (traloi == ch.CauDung)
                    {
                        if ((ch.CauDung & 1) == 1)
                        {
                            listDanhDau[i, 0] = "X";
                        }
                        if ((ch.CauDung & 2) == 2)
                        {
                            listDanhDau[i, 1] = "X";
                        }
                        if ((ch.CauDung & 4) == 4)
                        {
                            listDanhDau[i, 2] = "X";
                        }
                        if ((ch.CauDung & 8) == 8)
                        {
                            listDanhDau[i, 3] = "X";
                        }
                    }
                    else
                    {
                        if ((ch.CauDung & 1) == 1)
                        {
                            listDanhDau[i, 0] = "Đ";
                        }
                        if ((ch.CauDung & 2) == 2)
                        {
                            listDanhDau[i, 1] = "Đ";
                        }
                        if ((ch.CauDung & 4) == 4)
                        {
                            listDanhDau[i, 2] = "Đ";
                        }
                        if ((ch.CauDung & 8) == 8)
                        {
                            listDanhDau[i, 3] = "Đ";
                        }
                        if ((traloi & 1) == 1)
                        {
                            if (listDanhDau[i, 0] == null) listDanhDau[i, 0] = "S";
                            else listDanhDau[i, 0] = "X";
                        }
                        if ((traloi & 2) == 2)
                        {
                            if (listDanhDau[i, 1] == null) listDanhDau[i, 1] = "S";
                            else listDanhDau[i, 1] = "X";
                        }
                        if ((traloi & 4) == 4)
                        {
                            if (listDanhDau[i, 2] == null) listDanhDau[i, 2] = "S";
                            else listDanhDau[i, 2] = "X";
                        }
                        if ((traloi & 8) == 8)
                        {
                            if (listDanhDau[i, 3] == null) listDanhDau[i, 3] = "S";
                            else listDanhDau[i, 3] = "X";
                        }
                    }
                }
            }
            // Transposes the grid so each report row is one option. A row holds the 25 question
            // cells for option i, then the option number i+1, then a fixed label. The values are
            // positional, so their order must match the dtCauHoi1 column order.
            for (int i = 0; i < 4; i++)
            {
                dsHangA1.Tables["dtCauHoi1"].Rows.Add(new object[]
                    {
                        listDanhDau[0, i],
                        listDanhDau[1, i],
                        listDanhDau[2, i],
                        listDanhDau[3, i],
                        listDanhDau[4, i],
                        listDanhDau[5, i],
                        listDanhDau[6, i],
                        listDanhDau[7, i],
                        listDanhDau[8, i],
                        listDanhDau[9, i],
                        listDanhDau[10, i],
                        listDanhDau[11, i],
                        listDanhDau[12, i],
                        listDanhDau[13, i],
                        listDanhDau[14, i],
                        listDanhDau[15, i],
                        listDanhDau[16, i],
                        listDanhDau[17, i],
                        listDanhDau[18, i],
                        listDanhDau[19, i],
                        listDanhDau[20, i],
                        listDanhDau[21, i],
                        listDanhDau[22, i],
                        listDanhDau[23, i],
                        listDanhDau[24, i],
                        i+1,
                        "Trả lời"
                    });
            }
            // Runs after both tables are filled, so the report renders with the parameters and
            // rows set above.
            rv.RefreshReport();
        }
        #region Variables

        private System.ComponentModel.IContainer components = null;
        private Microsoft.Reporting.WinForms.ReportViewer rv;
        private BindingSource dtThiSinhBindingSource;
        /// <summary>
        /// Typed dataset behind both binding sources. Rows added during Load are what the report
        /// displays.
        /// </summary>
        private dsHangA1 dsHangA1;
        private BindingSource dtCauHoi1BindingSource;
        #endregion


    }
}
