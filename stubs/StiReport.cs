// Stand-in for the report engine that ShowReport uses (Stimulsoft Reports, not to be had here).
// It keeps the tables registered with RegData and, on Show, opens a plain window with the report
// name as its title and a grid per table.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Stimulsoft.Report
{
    public class StiReport
    {
        private readonly List<DataTable> _tables = new List<DataTable>();

        public string ReportName { get; set; }

        public void RegData(string name, DataTable table)
        {
            DataTable copy = table.Copy();
            copy.TableName = name;
            _tables.Add(copy);
        }

        public void Show()
        {
            Form viewer = new Form { Text = ReportName, Width = 1000, Height = 700 };
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            foreach (DataTable table in _tables)
            {
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / _tables.Count));
                DataGridView grid = new DataGridView { Name = table.TableName, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                grid.DataSource = table;
                layout.Controls.Add(grid);
            }
            viewer.Controls.Add(layout);
            viewer.Show();
        }
    }
}
