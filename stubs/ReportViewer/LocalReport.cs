// Stand-in for the local report of Microsoft's ReportViewer control (Microsoft.Reporting.WinForms),
// which no registry here serves; on Windows the real ReportViewer package takes its place. It reads
// the report definition (RDLC) for its parameters and data sets, and hands the report's contents to
// the stand-in ReportViewer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        internal readonly string Name, Value;

        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    public class LocalReport
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public LocalReport()
        {
            DataSources = new List<ReportDataSource>();
        }

        /// <summary>
        /// The manifest resource name of the report definition in a loaded assembly.
        /// </summary>
        public string ReportEmbeddedResource { get; set; }
        public IList<ReportDataSource> DataSources { get; private set; }

        public void SetParameters(ReportParameter parameter)
        {
            if (!Declared("ReportParameter").Any(p => (string)p.Attribute("Name") == parameter.Name))
                throw new ArgumentException("The report declares no parameter " + parameter.Name + ".");
            values[parameter.Name] = parameter.Value;
        }

        /// <summary>
        /// The report's contents from top to bottom, as lines of text and pictures: each parameter in
        /// the definition's order, then each data set from the data source of its name.
        /// </summary>
        internal List<object> Render()
        {
            List<object> items = new List<object>();
            foreach (XElement parameter in Declared("ReportParameter"))
            {
                string name = (string)parameter.Attribute("Name"), value;
                values.TryGetValue(name, out value);
                items.Add((string)parameter.Element(parameter.Name.Namespace + "Prompt") + ": " + value);
            }
            foreach (XElement dataSet in Declared("DataSet"))
            {
                string name = (string)dataSet.Attribute("Name");
                ReportDataSource source = DataSources.FirstOrDefault(s => s.Name == name);
                if (source == null)
                    throw new InvalidOperationException("No data source has been supplied for the data set " + name + ".");
                items.Add(" ");
                items.AddRange(Grid(source.Value));
            }
            return items;
        }

        IEnumerable<XElement> Declared(string kind)
        {
            Stream stream = null;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (stream == null && !assembly.IsDynamic && ReportEmbeddedResource != null)
                    stream = assembly.GetManifestResourceStream(ReportEmbeddedResource);
            if (stream == null)
                throw new InvalidOperationException("The report definition " + ReportEmbeddedResource + " has not been found.");
            using (stream)
            {
                XElement report = XDocument.Load(stream).Root;
                return report.Descendants(report.Name.Namespace + kind).ToList();
            }
        }

        /// <summary>
        /// A list's rows as lines of padded columns under a line of column names, then the pictures
        /// that its byte[] columns hold.
        /// </summary>
        static IEnumerable<object> Grid(object list)
        {
            PropertyDescriptor[] all = ListBindingHelper.GetListItemProperties(list).Cast<PropertyDescriptor>().ToArray();
            PropertyDescriptor[] columns = all.Where(c => c.PropertyType != typeof(byte[])).ToArray();
            List<string[]> rows = new List<string[]> { columns.Select(c => c.Name).ToArray() };
            List<object> pictures = new List<object>();
            foreach (object row in (IEnumerable)ListBindingHelper.GetList(list))
            {
                rows.Add(columns.Select(c => Convert.ToString(c.GetValue(row))).ToArray());
                foreach (PropertyDescriptor column in all)
                    if (column.GetValue(row) is byte[])
                        pictures.Add(Image.FromStream(new MemoryStream((byte[])column.GetValue(row))));
            }
            if (columns.Length == 0) return pictures;
            int[] widths = columns.Select((c, i) => rows.Max(r => r[i].Length)).ToArray();
            return rows.Select(r => (object)string.Join(" ", r.Select((cell, i) => cell.PadRight(widths[i])))).Concat(pictures);
        }
    }
}
