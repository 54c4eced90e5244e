/*
 * Drives the main window through Window.Run, a fresh form per test, and checks what a user sees:
 * status text, button caption, viewer visibility, the message boxes an action opens (as title:
 * text) and the rows of the report's DataTable. Report tests set the connection fields and dates,
 * then click Show Report; a second click hides the report again, which several tests use before
 * changing their inputs. Parallel runs are turned off, so no two tests share the server or the
 * saved settings at once.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FE_Client_Efficiency.Tests
{
    /// <summary>
    /// The program's jobs, through its main window. They run beside the stand-ins that
    /// stubs/stand-ins.sh starts: Server\Instance "localhost" serves the sample database PAYROLL.
    /// </summary>
    public class FrmMainTests
    {
        /// <summary>
        /// Joins one value per row with commas, in the table's row order, so a single string
        /// comparison checks both the values and their order.
        /// </summary>
        static string Rows(DataTable report, Func<DataRow, object> column)
        {
            return string.Join(",", report.Rows.Cast<DataRow>().Select(column));
        }

        /// <summary>
        /// A fresh window must open with every filter on its all option, the department sort chosen
        /// and the viewer hidden until a report is built.
        /// </summary>
        [Fact]
        public void StartsReadyForDatesWithAllEmployeesAllPayTypesAndDepartmentSort()
        {
            Window.Run(w =>
            {
                Assert.Equal("Enter range of dates && click Show Report to start", w.Status);
                Assert.True(w.Get<System.Windows.Forms.RadioButton>("radioButtonEmployeesAll").Checked);
                Assert.True(w.Get<System.Windows.Forms.RadioButton>("radioButtonPayTypesAll").Checked);
                Assert.True(w.Get<System.Windows.Forms.RadioButton>("radioButtonSortDeptName").Checked);
                Assert.False(w.Viewer.Visible);
            });
        }

        [Fact]
        public void BlankConnectionFieldsAreNamedInOneBox()
        {
            Window.Run(w =>
            {
                // A single space counts as blank, and both missing fields come back in one box
                // under one title, their lines joined by Environment.NewLine.
                w.Connect("", " ");
                Assert.Equal(new[] { "Incomplete Configuration: Server\\Instance cannot be left blank." + Environment.NewLine + "Database cannot be left blank." }, w.ClickShowReport());
                w.Connect("localhost", "");
                Assert.Equal(new[] { "Incomplete Configuration: Database cannot be left blank." }, w.ClickShowReport());
                Assert.Equal("Show Report", w.Button);
                Assert.False(w.Viewer.Visible);
            });
        }

        [Fact]
        public void StartDateAfterEndDateIsRefused()
        {
            Window.Run(w =>
            {
                w.Connect("localhost", "PAYROLL");
                // The start date lies after the end date, which must be refused before any report
                // is built or shown.
                w.Dates("2026-03-22", "2026-03-01");
                Assert.Equal(new[] { "Invalid dates: End Date must be greater or equal than Start Date." }, w.ClickShowReport());
                Assert.Equal("Show Report", w.Button);
                Assert.False(w.Viewer.Visible);
            });
        }

        [Fact]
        public void UnknownDatabaseFailsToOpenAndConnectionFieldsComeBackOnNextStart()
        {
            // The tick count makes the name new on each run, so finding it after the reload proves
            // the failed attempt itself saved the fields.
            string database = "NOSUCHDB" + DateTime.Now.Ticks;
            Window.Run(w =>
            {
                w.Connect("localhost", "PAYROLL");
                w.Dates("2026-03-01", "2026-03-22");
                // A good report is built first and the next click hides it, so the failure below
                // starts from the Show Report state.
                Assert.Empty(w.ClickShowReport());
                w.ClickShowReport();
                w.Connect("localhost", database);
                // A database the server does not know fails at login; the test expects the
                // open-failure box, the build-failed status and a hidden viewer.
                Assert.Equal(new[] { "Database Open Failure: Failed to open database.  Check Database setttings." }, w.ClickShowReport());
                Assert.Equal("Internal dataset build failed.", w.Status);
                Assert.Equal("Show Report", w.Button);
                Assert.False(w.Viewer.Visible);
            });
            // Dropping the in-memory settings makes the second window read what was saved, as a
            // restart of the program would.
            Window.ReloadSettings();
            Window.Run(w =>
            {
                Assert.Equal("localhost", w.Get<System.Windows.Forms.TextBox>("textBoxServerInstance").Text);
                Assert.Equal(database, w.Get<System.Windows.Forms.TextBox>("textBoxDatabase").Text);
            });
        }

        [Fact]
        public void SpecificListsComeFromTheDatabase()
        {
            Window.Run(w =>
            {
                w.Connect("localhost", "PAYROLL");
                // Choosing the specific option opens no box and fills the list from the database
                // as name / number entries sorted by name; pay types likewise come as code /
                // description, sorted by code.
                Assert.Empty(w.Check("radioButtonEmployeeSelected"));
                Assert.Equal(new[] { "Ana Garcia / 1001", "Jan Doe / 1005", "Lee SmithJones / 1003", "Tom Baker / 1002", "Wei Chen / 1004" },
                    w.Get<System.Windows.Forms.ListBox>("listBoxEmployees").Items.Cast<string>());
                Assert.Empty(w.Check("radioButtonPayTypesSpecific"));
                Assert.Equal(new[] { "HRS / Hourly Regular", "OT / Overtime", "PCH / Piece Harvest", "PCK / Piece PackingBoxes" },
                    w.Get<System.Windows.Forms.ListBox>("listBoxPayTypes").Items.Cast<string>());
            });
        }

        [Fact]
        public void ShowReportShowsTheFoldedRowsAndHideReportHidesThem()
        {
            Window.Run(w =>
            {
                w.Connect("localhost", "PAYROLL");
                w.Dates("2026-03-01", "2026-03-22");
                Assert.Empty(w.ClickShowReport());
                Assert.Equal("Hide Report", w.Button);
                Assert.Equal("Report built successfully.", w.Status);
                Assert.True(w.Viewer.Visible);
                // Twelve rows fall in this three-week range; the grid shows the same twelve
                // because the viewer's grid adds no blank new-row line.
                Assert.Equal(12, w.Report.Rows.Count);
                var grid = w.Viewer.Controls.OfType<System.Windows.Forms.DataGridView>().Single();
                Assert.Equal(12, grid.Rows.Count);
                var parameters = w.Viewer.Controls.OfType<System.Windows.Forms.Label>().Single().Text;
                // The viewer line holds the two date parameters in index order, each in the
                // current culture's short date format, joined by two spaces.
                Assert.Equal(new DateTime(2026, 3, 1).ToString("d") + "  " + new DateTime(2026, 3, 22).ToString("d"), parameters);
                Assert.Empty(w.ClickShowReport());
                Assert.Equal("Show Report", w.Button);
                Assert.False(w.Viewer.Visible);
            });
        }

        [Fact]
        public void RangeWithoutDataShowsNoReport()
        {
            Window.Run(w =>
            {
                w.Connect("localhost", "PAYROLL");
                // A whole year with no entries yields the no-data box and status instead of an
                // empty report.
                w.Dates("2025-01-01", "2025-12-31");
                Assert.Equal(new[] { "No data matches dates: No data matches dates specified." }, w.ClickShowReport());
                Assert.Equal("No data matches dates specified.", w.Status);
                Assert.Equal("Show Report", w.Button);
            });
        }

        [Fact]
        public void SpecificWithNothingSelectedIsRefused()
        {
            Window.Run(w =>
            {
                w.Connect("localhost", "PAYROLL");
                w.Check("radioButtonEmployeeSelected");
                // Choosing the specific option with no list item selected is refused at click time
                // with its own box; pay types are tried after the employee option is set back to
                // all.
                Assert.Equal(new[] { "Employee not selected.: Select at least one employee." }, w.ClickShowReport());
                w.Check("radioButtonEmployeesAll");
                w.Check("radioButtonPayTypesSpecific");
                Assert.Equal(new[] { "Nothing selected: No Pay Types were selected." }, w.ClickShowReport());
                Assert.Equal("Show Report", w.Button);
            });
        }

        // Ana's first week: two Hourly Regular entries without a standard rate, then three Piece
        // Packing entries with one: 4 hours at rate 0, and 100 and 60 boxes at 0.50.
        [Fact]
        public void OneEmployeeNarrowsTheReportAndEntriesFoldIntoWeeklyRows()
        {
            Window.Run(w =>
            {
                w.Connect("localhost", "PAYROLL");
                w.Dates("2026-03-02", "2026-03-08");
                w.Check("radioButtonEmployeeSelected");
                w.Get<System.Windows.Forms.ListBox>("listBoxEmployees").SelectedItem = "Ana Garcia / 1001";
                Assert.Empty(w.ClickShowReport());
                var report = w.Report;
                // Entries of one group arrive in no set order, so the rows are compared sorted.
                var rows = report.Rows.Cast<DataRow>().Select(r => string.Join(" ", r["s_EmpNo"], r["s_PayType"], r["m_Hours"], r["m_HourlyRate"],
                    r["m_HourlyTotalAmount"], r["m_UnitRate"], r["m_PieceTotalAmount"], r["m_StdRate"])).OrderBy(r => r);
                // Hourly entries stay one row each, with total = hours × rate (7.5 × 15 = 112.5, 8
                // × 15 = 120); the packing entries fold into one row with piece total (100 + 60) ×
                // 0.5 = 80, the 4 hours kept at rate 0.
                Assert.Equal(new[] { "1001 HRS 7.5 15 112.5 0 0 0", "1001 HRS 8 15 120 0 0 0", "1001 PCK 4 0 0 0.5 80 15" }, rows);
                // Every row is dated with the range's last day, in the current culture's short
                // date format.
                Assert.All(report.Rows.Cast<DataRow>(), r => Assert.Equal(new DateTime(2026, 3, 8).ToString("d"), r["s_Date"]));

                // Her last week: a Piece Harvest entry comes between two Piece Packing entries.
                w.ClickShowReport();
                w.Dates("2026-03-23", "2026-03-29");
                Assert.Empty(w.ClickShowReport());
                // The two packing entries on either side of the harvest entry still come out as
                // one packing row, listed before the harvest row.
                Assert.Equal("PCK 30,PCH 33", Rows(w.Report, r => r["s_PayType"] + " " + r["m_PieceTotalAmount"]));
            });
        }

        [Fact]
        public void TwoPayTypesNarrowTheReportToThem()
        {
            Window.Run(w =>
            {
                w.Connect("localhost", "PAYROLL");
                w.Dates("2026-03-01", "2026-03-22");
                w.Check("radioButtonPayTypesSpecific");
                var payTypes = w.Get<System.Windows.Forms.ListBox>("listBoxPayTypes");
                payTypes.SelectedItems.Add("OT / Overtime");
                payTypes.SelectedItems.Add("PCH / Piece Harvest");
                Assert.Empty(w.ClickShowReport());
                // Only the two chosen pay types remain: three harvest rows, then one overtime row,
                // whose piece total is 0.
                Assert.Equal("PCH,PCH,PCH,OT", Rows(w.Report, r => r["s_PayType"]));
                Assert.Equal("60,60,77,0", Rows(w.Report, r => r["m_PieceTotalAmount"]));
            });
        }

        [Theory]
        [InlineData("radioButtonSortEmployeeID", "1001,1002,1003,1004", "1001")]
        [InlineData("radioButtonSortEmployeeName", "1002,1004,1001,1003", "Baker, Tom")]
        [InlineData("radioButtonSortDeptName", "1002,1003,1001,1004", "HarvestBaker, Tom")]
        public void EachSortOrderGivesItsRowOrderAndSortKey(string sortButton, string employees, string firstSortKey)
        {
            Window.Run(w =>
            {
                w.Connect("localhost", "PAYROLL");
                w.Dates("2026-03-01", "2026-03-22");
                w.Check(sortButton);
                Assert.Empty(w.ClickShowReport());
                // Distinct keeps first-appearance order, so the string is the employees' order in
                // the report; only four of the five listed employees have rows in this range.
                Assert.Equal(employees, string.Join(",", w.Report.Rows.Cast<DataRow>().Select(r => r["s_EmpNo"]).Distinct()));
                // The sort key follows the chosen order: the employee number, the name as last,
                // first, or the department name directly followed by that name.
                Assert.Equal(firstSortKey, w.Report.Rows[0]["s_SortKey"]);
            });
        }
    }
}
