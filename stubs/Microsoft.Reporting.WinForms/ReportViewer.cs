// Stand-in for Microsoft's ReportViewer for Windows Forms (Microsoft.Reporting.WinForms), which
// no package registry serves. It is not a report renderer: it holds the members the print forms
// use, shows the report's parameters and data-source rows as text, checks parameter names
// against the .rdlc file, renders one blank EMF page per report and raises Print from its own
// print button.
namespace Microsoft.Reporting.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public delegate void ReportPrintEventHandler(object sender, ReportPrintEventArgs e);

    /// <summary>
    /// This stub gives the class no members, unlike the library class, which exposes the
    /// PrinterSettings used for the print job.
    /// </summary>
    public class ReportPrintEventArgs : CancelEventArgs
    {
    }

    public enum ZoomMode
    {
        Percent,
        FullPage,
        PageWidth
    }

    public sealed class Warning
    {
        public string Message { get; internal set; }
    }

    public sealed class ServerReport
    {
        public string BearerToken { get; set; }
    }

    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }

        public List<string> Values { get; } = new List<string>();
    }

    public sealed class ReportParameterInfo
    {
        internal ReportParameterInfo(string name, IList<string> values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; }

        public IList<string> Values { get; }
    }

    public sealed class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public sealed class LocalReport
    {
        private readonly Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();

        public string ReportPath { get; set; }

        public string ReportEmbeddedResource { get; set; }

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        private string declaredPath;
        private List<KeyValuePair<string, List<string>>> declared;

        /// <summary>
        /// Parameter names and default values declared in the report definition at ReportPath,
        /// read once per path.
        /// </summary>
        private List<KeyValuePair<string, List<string>>> Declared()
        {
            if (declaredPath != ReportPath)
            {
                XDocument rdl = XDocument.Load(ReportPath);
                declared = rdl.Descendants().Where(x => x.Name.LocalName == "ReportParameter").Select(p =>
                    new KeyValuePair<string, List<string>>((string)p.Attribute("Name"),
                        p.Elements().Where(d => d.Name.LocalName == "DefaultValue").Descendants()
                            .Where(v => v.Name.LocalName == "Value").Select(v => v.Value).ToList())).ToList();
                declaredPath = ReportPath;
            }
            return declared;
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            List<string> names = Declared().Select(x => x.Key).ToList();
            foreach (ReportParameter parameter in parameters)
            {
                if (!names.Contains(parameter.Name))
                {
                    throw new ArgumentException(string.Format("An attempt was made to set a report parameter '{0}' that is not defined in this report.", parameter.Name));
                }
                values[parameter.Name] = parameter.Values.ToList();
            }
        }

        public IList<ReportParameterInfo> GetParameters()
        {
            return Declared().Select(x => new ReportParameterInfo(x.Key, values.ContainsKey(x.Key) ? values[x.Key] : x.Value)).ToList();
        }

        /// <summary>
        /// Writes one EMF page into a stream from the callback: a header and an end record,
        /// sized as a 1024 x 768 pixel page.
        /// </summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            Declared();
            // format and deviceInfo are ignored, so every call writes this same blank page
            // whatever format is asked for, unlike LocalReport.Render, which draws the report's
            // content in the requested format.
            Stream stream = createStream("Page1", "emf", null, "image/x-emf", true);
            BinaryWriter w = new BinaryWriter(stream);
            int[] header =
            {
                1, 108, 0, 0, 1023, 767, 0, 0, 32000, 24000, 0x464D4520, 0x10000, 128, 2,
                1, 0, 0, 0, 1024, 768, 320, 240, 0, 0, 0, 320000, 240000
            };
            foreach (int value in header)
            {
                w.Write(value);
            }
            foreach (int value in new[] { 14, 20, 0, 16, 20 })
            {
                w.Write(value);
            }
            w.Flush();
            warnings = new Warning[0];
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
        private readonly Button printButton = new Button { Text = "打印", Name = "print", Dock = DockStyle.Top };
        private PageSettings pageSettings;

        public ReportViewer()
        {
            Controls.Add(text);
            Controls.Add(printButton);
            // This stub only raises Print and sends nothing to a printer, whereas the library
            // prints the report unless a handler sets Cancel.
            printButton.Click += (sender, e) => Print?.Invoke(this, new ReportPrintEventArgs());
        }

        public event ReportPrintEventHandler Print;

        public LocalReport LocalReport { get; } = new LocalReport();

        public ServerReport ServerReport { get; } = new ServerReport();

        /// <summary>
        /// ZoomMode and ZoomPercent are stored but change nothing on screen in this stub, unlike
        /// the library control, which rescales the rendered page.
        /// </summary>
        public ZoomMode ZoomMode { get; set; }

        public int ZoomPercent { get; set; }

        public PageSettings GetPageSettings()
        {
            // When none were set, this stub returns default PageSettings, whereas the library
            // takes them from the report definition's page setup.
            return pageSettings ?? (pageSettings = new PageSettings());
        }

        public void SetPageSettings(PageSettings settings)
        {
            pageSettings = settings;
        }

        /// <summary>
        /// Shows the report's parameters, then the rows of each data source, as plain text.
        /// </summary>
        public void RefreshReport()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Path.GetFileName(LocalReport.ReportPath));
            foreach (ReportParameterInfo parameter in LocalReport.GetParameters())
            {
                sb.AppendLine(parameter.Name + ": " + string.Join(", ", parameter.Values));
            }
            foreach (ReportDataSource source in LocalReport.DataSources)
            {
                sb.AppendLine(source.Name + ":");
                if (source.Value is DataTable table)
                {
                    sb.AppendLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                    foreach (DataRow row in table.Rows)
                    {
                        sb.AppendLine(string.Join("\t", row.ItemArray));
                    }
                }
            }
            text.Text = sb.ToString();
        }
    }
}
