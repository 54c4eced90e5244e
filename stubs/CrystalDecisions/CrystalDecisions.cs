// Stand-in for the Crystal Reports runtime (CrystalDecisions.*), a Windows-only report renderer
// that no package registry serves. It renders no layout: the viewer shows the report's parameter
// values on one line and the rows of its data source's table in a read-only grid.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        public DataSet DataSource { get; private set; }
        public SortedDictionary<int, object> ParameterValues { get; } = new SortedDictionary<int, object>();

        public void SetDataSource(DataSet dataSet) { DataSource = dataSet; }

        public void SetParameterValue(int index, object value) { ParameterValues[index] = value; }
    }

    public class ReportClass : ReportDocument
    {
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    public enum ToolPanelViewType { None }

    public class CrystalReportViewer : Control
    {
        readonly Label parameters = new Label { Dock = DockStyle.Top, Height = 20 };
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        object reportSource;

        public CrystalReportViewer()
        {
            Controls.Add(grid);
            Controls.Add(parameters);
        }

        public int ActiveViewIndex { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool ShowCopyButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowLogo { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                var report = value as ReportDocument;
                parameters.Text = report == null ? "" : string.Join("  ", report.ParameterValues.Values);
                grid.DataSource = report == null || report.DataSource == null ? null : report.DataSource.Tables[0];
            }
        }
    }
}
