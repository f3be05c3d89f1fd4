// Stand-in for Microsoft's ReportViewer control (Microsoft.Reporting.WinForms), which no registry here
// serves; on Windows the real ReportViewer package takes its place. It shows the report plainly: the
// parameters as "prompt: value", each data source's rows as a text grid and its pictures, scaled by
// the zoom chosen in the box above it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public delegate void ZoomChangedEventHandler(object sender, ZoomChangeEventArgs e);

    public class ZoomChangeEventArgs : EventArgs { }

    public class ReportViewer : Control
    {
        static readonly int[] zooms = { 500, 200, 150, 100, 75, 50, 25 };
        readonly ComboBox zoomBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly PictureBox page = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize };
        int zoomPercent = 100;
        bool shown;

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            Panel pane = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray };
            pane.Controls.Add(page);
            Controls.Add(pane);
            Controls.Add(zoomBox);
            foreach (int zoom in zooms)
                zoomBox.Items.Add(zoom + "%");
            zoomBox.SelectedIndex = Array.IndexOf(zooms, zoomPercent);
            zoomBox.SelectedIndexChanged += delegate { if (zoomBox.SelectedIndex >= 0) ZoomPercent = zooms[zoomBox.SelectedIndex]; };
        }

        public LocalReport LocalReport { get; private set; }
        /// <summary>
        /// These four flags are stored but change nothing in this stub, unlike the real control,
        /// where they show or hide items of its toolbar.
        /// </summary>
        public bool ShowBackButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowPageNavigationControls { get; set; }
        public bool ShowStopButton { get; set; }
        public event ZoomChangedEventHandler ZoomChange;

        public int ZoomPercent
        {
            get { return zoomPercent; }
            set
            {
                if (value == zoomPercent) return;
                zoomPercent = value;
                zoomBox.SelectedIndex = Array.IndexOf(zooms, value);
                if (shown) Draw();
                if (ZoomChange != null) ZoomChange(this, new ZoomChangeEventArgs());
            }
        }

        public void RefreshReport()
        {
            shown = true;
            Draw();
        }

        /// <summary>
        /// Draws the report's lines and pictures one under another on a white page, or the error
        /// that stops the report from being shown.
        /// </summary>
        void Draw()
        {
            List<object> items;
            try { items = LocalReport.Render(); }
            catch (Exception ex) { items = new List<object> { ex.Message }; }
            float scale = zoomPercent / 100f, width = 0, height = 0;
            List<SizeF> sizes = new List<SizeF>();
            using (Font font = new Font(FontFamily.GenericMonospace, 10))
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics measure = Graphics.FromImage(probe))
            {
                foreach (object item in items)
                {
                    SizeF size = item is Image ? (SizeF)((Image)item).Size : measure.MeasureString((string)item, font);
                    sizes.Add(size);
                    width = Math.Max(width, size.Width);
                    height += size.Height;
                }
                Bitmap bitmap = new Bitmap((int)((width + 20) * scale) + 1, (int)((height + 20) * scale) + 1);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.ScaleTransform(scale, scale);
                    float y = 10;
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (items[i] is Image) g.DrawImage((Image)items[i], 10, y, sizes[i].Width, sizes[i].Height);
                        else g.DrawString((string)items[i], font, Brushes.Black, 10, y);
                        y += sizes[i].Height;
                    }
                }
                if (page.Image != null) page.Image.Dispose();
                page.Image = bitmap;
            }
        }
    }
}
