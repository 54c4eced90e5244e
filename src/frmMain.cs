/*
 * Runs a reporting form. The user picks a date range, optionally one employee and a set of pay
 * types, a sort order and a server and database. Show Report then validates the input, queries
 * time batch entries, rolls them up into a typed dataset and hands that dataset to a report shown
 * in the viewer. Control runs from buttonShowReport_Click to ShowReport, which calls
 * Save_Settings, BuildDataTable (which itself uses Connect_Database, GetSQLQuery and
 * Disconnect_Database) and then RunReport. The fields sqlconn, ds1 and i_dataset_rows carry state
 * between those calls. The employee and pay type lists are filled from the database on first use,
 * and GetSQLQuery parses their item text back, so the two formats must stay in step.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace FE_Client_Efficiency
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Shared by every database method. Connect_Database assigns a new connection here on each
        /// call, so each caller closes it through Disconnect_Database before another method
        /// connects.
        /// </summary>
        SqlConnection sqlconn;
        public frmMain()
        {
            InitializeComponent();
        }
 
        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Replaced by BuildDataTable on each build and read by RunReport as the report's data
        /// source.
        /// </summary>
        DataSet ds1;
        /// <summary>
        /// Number of rows BuildDataTable added to ds1. ShowReport treats zero as no matching data
        /// and builds no report.
        /// </summary>
        Int32 i_dataset_rows;

        /// <summary>
        /// The caption doubles as the show/hide state. A successful ShowReport flips it to Hide
        /// Report, and a failed one leaves it at Show Report so the next click tries again. Hiding
        /// only hides the viewer and leaves ds1 and the report source as they are.
        /// </summary>
        private void buttonShowReport_Click(object sender, EventArgs e)
        {
            if (buttonShowReport.Text == "Show Report")
            {
                if (ShowReport())
                {
                    buttonShowReport.Text = "Hide Report";
                }
            }
            else
            {
                crystalReportViewer1.Hide();
                buttonShowReport.Text = "Show Report";
            }
        }
        /// <summary>
        /// Validates the form, saves the connection settings, builds ds1 from the database and
        /// binds it to the viewer. It returns false on any validation, dataset, empty-result or
        /// report failure, and the caller then leaves the button caption unchanged.
        /// </summary>
        bool ShowReport()
        {
            String S_MessageTitle;
            String S_MessageText;

            S_MessageText = "";
            // Both blank fields are collected before anything is shown. For example, an empty
            // server and an empty database give one box with two lines joined by a newline.
            if (textBoxServerInstance.Text.Trim().Length == 0)
            {
                S_MessageText = "Server\\Instance cannot be left blank.";
            }
            if (textBoxDatabase.Text.Trim().Length == 0)
            {
                if (S_MessageText.Length > 0)
                { S_MessageText += System.Environment.NewLine; }
                S_MessageText += "Database cannot be left blank.";
            }
            if (S_MessageText.Length > 0)
            {
                S_MessageTitle = "Incomplete Configuration";
                MessageBox.Show(S_MessageText, S_MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Checked only when Specific is chosen. With All,
            // radioButtonEmployeesAll_CheckedChanged has cleared and disabled the list.
            if (radioButtonEmployeeSelected.Checked)
            {
                if (listBoxEmployees.SelectedIndex < 0)
                {
                    S_MessageText = "Select at least one employee.";
                    S_MessageTitle = "Employee not selected.";
                    MessageBox.Show(S_MessageText, S_MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Refresh repaints the strip at once, because the work that follows runs on the UI
            // thread and would otherwise hold back the update.
            toolStripStatusLabelProgress.Text = "";
            statusStrip1.Refresh();

            /* Start Date Ok? */
            if (dateStart.Value.Date > dateEnd.Value.Date)
            {
                // Reached only when the start day is after the end day. Only the Date parts are
                // compared, so the same day for both is accepted and selects a single day.
                S_MessageText = "End Date must be greater or equal than Start Date.";
                S_MessageTitle = "Invalid dates";
                MessageBox.Show(S_MessageText, S_MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }



            // The pay type list allows several picks (MultiSimple), and at least one is required
            // when Specific is chosen.
            if (radioButtonPayTypesSpecific.Checked)
            {
                if (listBoxPayTypes.SelectedItems.Count == 0)
                {
                    S_MessageText = "No Pay Types were selected.";
                    S_MessageTitle = "Nothing selected";
                    MessageBox.Show(S_MessageText, S_MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            }


            /* Save Current Configuration */
            Save_Settings();

            // Settings were saved just above, so the server and database are kept even if this
            // build fails. BuildDataTable shows its own error boxes, so only the status text is
            // set here.
            if (BuildDataTable())
            {
                toolStripStatusLabelProgress.Text = "Internal dataset built successfully.";
                statusStrip1.Refresh();
            }
            else
            {
                toolStripStatusLabelProgress.Text = "Internal dataset build failed.";
                statusStrip1.Refresh();
                return false;
            }

            /* Check Records */
            if (i_dataset_rows == 0)
            {
                // Zero rows means the query matched nothing, or no group had positive hours or
                // units and no row had a zero standard rate.
                S_MessageText = "No data matches dates specified.";
                S_MessageTitle = "No data matches dates";
                MessageBox.Show(S_MessageText, S_MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStripStatusLabelProgress.Text = S_MessageText;
                statusStrip1.Refresh();
                return false;
            }

            bool b_result;
            // The click handler sets the button caption from this result.
            b_result = RunReport();
            if (b_result)
            {
                toolStripStatusLabelProgress.Text = "Report built successfully.";
                statusStrip1.Refresh();
            }
            else
            {
                toolStripStatusLabelProgress.Text = "Report build failed.";
                statusStrip1.Refresh();
            }
            return b_result;
        }
        /// <summary>
        /// Shows the viewer, binds ds1 to a new CrystalReport and passes the chosen dates as
        /// culture short-date strings.
        /// </summary>
        bool RunReport()
        {
            bool b_result = true;

            crystalReportViewer1.Show();

            CrystalReport rpt = new CrystalReport();

            rpt.SetDataSource(ds1);


            // Parameters are set by position, so indexes 0 and 1 must match the order of the
            // report's own parameter definitions.
            rpt.SetParameterValue(0, dateStart.Value.Date.ToString("d"));
            rpt.SetParameterValue(1, dateEnd.Value.Date.ToString("d"));



            // Replaces whatever report an earlier click put in the viewer.
            crystalReportViewer1.ReportSource = rpt;

            return b_result;
        }
        /// <summary>
        /// Reads the time entries and collapses consecutive rows into one output row per employee,
        /// batch end date and pay type. This depends on the ORDER BY in GetSQLQuery, which keeps
        /// each employee's rows together by end date, rate type and pay type. If that ordering is
        /// changed, groups split into several output rows.
        /// </summary>
        bool BuildDataTable()
        {
            bool b_result = true;

            SqlCommand cmd;
            SqlDataReader dataReader;
      
            DataSet.DataTableRow newRow;

            // Set on the first row read so the key comparison below does not treat that row as a
            // break. If it is still true after the loop, the reader returned no rows.
            bool b_FirstRecord = true;

            // Each return path below puts the cursor back to Default.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            /* Connect to Database */

            toolStripStatusLabelProgress.Text = "Connecting to Database...";
            statusStrip1.Refresh();
            // A failed connection ends the build before ds1 is replaced, so any earlier dataset is
            // left in place.
            b_result = Connect_Database();
            if (!b_result)
            {
                toolStripStatusLabelProgress.Text = "Failed to Connect to database.";
                statusStrip1.Refresh();
                MessageBox.Show("Failed to open database.  Check Database setttings.", "Database Open Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                b_result = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return b_result;
            }


            string queryString;
            cmd = new SqlCommand();
            // GetSQLQuery also adds the date, employee and pay type parameters to cmd, so the text
            // and the parameters must go on this same command.
            queryString = GetSQLQuery(cmd);

            /* Execute SQL Query */

            cmd.CommandText = queryString;
            cmd.Connection = sqlconn;

            // A fresh typed dataset per build, so rows from an earlier report never carry over.
            ds1 = new DataSet();

            // Placeholder only. The first row overwrites it, together with the previous employee
            // and pay type IDs.
            var l_date_prev = DateTime.Today;

            // The _prev variables hold the key and descriptive fields of the group being summed.
            // The hour and unit accumulators below hold its totals until a key change writes the
            // group out.
            Int32 i_BatchID, i_BatchID_prev, i_EmpID, i_EmpID_prev, i_PayTypeID_prev;
            i_BatchID = i_BatchID_prev = i_EmpID = i_EmpID_prev = i_PayTypeID_prev = 0;

            double d_HourRate, d_Hours, d_HourTotalAmount;
            double d_UnitRate, d_Units, d_UnitTotalAmount;
            d_UnitRate = d_Units = d_UnitTotalAmount = .00;
            d_HourRate = d_Hours = d_HourTotalAmount = .00;

            string s_EmpNo = "", s_EmpNo_prev = "";

            string s_Comments = "", s_Comments_prev = "";
            String s_EmployeeName = "", s_PayTypeDescr = "", s_PrimaryDepartment = "";
            String s_EmployeeName_prev = "";
            String s_PayType_prev = "", s_PayTypeRateType_prev = "", s_PayTypeDescr_prev = "", s_PrimaryDepartment_prev = "";
            double d_StdRate_prev = 0, d_Units_prev = 0;
            String s_SortKey = "", s_SortKey_prev = "";


            toolStripStatusLabelProgress.Text = "Building Internal Dataset.";
            statusStrip1.Refresh();

            // The count restarts for each build, because ShowReport reads it right after this
            // method returns.
            i_dataset_rows = 0;
            try
            {
                // Any exception from here on lands in the catch below. That includes a Convert
                // failure on a null key, amount or date column.
                dataReader = cmd.ExecuteReader();

                while (dataReader.Read())
                {
                    i_BatchID = System.Convert.ToInt32(dataReader["BatchID"]);

                    s_EmpNo = dataReader["EmpNo"].ToString();
                    i_EmpID = System.Convert.ToInt32(dataReader["EmpID"]);
                    Int32 i_PayTypeID;
                    string s_PayType;
                    string s_PayTypeRateType;
                    i_PayTypeID = System.Convert.ToInt32(dataReader["PayTypeID"]);
                    s_PayType = dataReader["PayType"].ToString();
                    s_PayTypeRateType = dataReader["PayTypeRateType"].ToString();
                    string s_RateDesc;
                    s_RateDesc = dataReader["RateDescr"].ToString();
                    Double m_Units;
                    Double m_Rate;
                    Double m_TotalAmount;
                    m_Units = System.Convert.ToDouble(dataReader["Units"]);
                    m_Rate = System.Convert.ToDouble(dataReader["Rate"]);
                    m_TotalAmount = System.Convert.ToDouble(dataReader["TotalAmount"]);
                    s_Comments = dataReader["Comments"].ToString();
                    DateTime batchStartDate;
                    DateTime batchEndDate;
                    // The query returns these dates as yyyy-mm-dd text (CONVERT style 126), which
                    // Convert.ToDateTime parses back into dates with no time of day.
                    batchStartDate = System.Convert.ToDateTime(dataReader["BatchStartDate"]);
                    batchEndDate = System.Convert.ToDateTime(dataReader["BatchEndDate"]);
                    s_PrimaryDepartment = dataReader["PrimaryDepartment"].ToString();
                    Double m_StdRate;
                    // StandardRate comes from a text attribute through a left join, so it can be
                    // null or non-numeric. Either makes Convert throw, the rate becomes 0, and the
                    // row takes the unsummed path below.
                    try { m_StdRate = System.Convert.ToDouble(dataReader["StandardRate"]); }
                    catch { m_StdRate = 0; }
                    s_EmployeeName = dataReader["EmployeeName"].ToString();
                    s_PayTypeDescr = dataReader["PayTypeDescription"].ToString();
                    s_SortKey = dataReader["SortKey"].ToString();

                    /* Did Week Ended Date change? */
                    if (b_FirstRecord) { l_date_prev = batchEndDate; i_EmpID_prev = i_EmpID; i_PayTypeID_prev = i_PayTypeID; b_FirstRecord = false; }
                    // A group ends when the end date, employee or pay type changes. A zero
                    // standard rate forces a break so that row stands alone. Example: two rows for
                    // the same employee, pay type and week stay in one group, and the first row
                    // with another pay type closes it.
                    if (l_date_prev != batchEndDate || i_EmpID_prev != i_EmpID || i_PayTypeID_prev != i_PayTypeID || m_StdRate == 0)
                    {
                        // Only a group that summed positive hours or units is written. Right after
                        // the first row, or after a zero-standard-rate row, both are 0, so nothing
                        // is flushed.
                        if (d_Hours > 0 || d_Units > 0)
                        {



                            // The flushed row is built from the _prev values, meaning the finished
                            // group's last row, not the row that caused the break.
                            newRow = this.ds1.DataTable.NewDataTableRow();
                            newRow["i_BatchID"] = i_BatchID_prev;
                            newRow["s_EmpNo"] = s_EmpNo_prev;
                            newRow["i_EmpID"] = i_EmpID_prev;
                            newRow["i_PayTypeID"] = i_PayTypeID_prev;
                            newRow["s_PayType"] = s_PayType_prev;
                            newRow["s_PayTypeRateType"] = s_PayTypeRateType_prev;
                            newRow["s_Comments"] = s_Comments_prev;
                            newRow["s_Date"] = l_date_prev.ToString("d");
                            newRow["s_EmployeeName"] = s_EmployeeName_prev;
                            newRow["s_PayTypeDescr"] = s_PayTypeDescr_prev;
                            newRow["s_PrimaryDepartment"] = s_PrimaryDepartment_prev;
                            newRow["m_StdRate"] = d_StdRate_prev;
                            newRow["m_Units"] = d_Units_prev;
                            newRow["m_UnitRate"] = d_UnitRate;
                            newRow["m_PieceTotalAmount"] = d_UnitTotalAmount;
                            newRow["m_Hours"] = d_Hours;
                            newRow["m_HourlyRate"] = d_HourRate;
                            newRow["m_HourlyTotalAmount"] = d_HourTotalAmount;
                            newRow["s_SortKey"] = s_SortKey_prev;
                            this.ds1.DataTable.AddDataTableRow(newRow);
                            i_dataset_rows++;
                        }

                        // A row with a zero standard rate is written by itself as hours. Its Units
                        // become m_Hours and m_HourlyTotalAmount is Units times Rate, so 8 units
                        // at 12.5 give 100. The continue then skips the accumulation and the _prev
                        // updates below.
                        if (m_StdRate == 0)
                        {
                            newRow = this.ds1.DataTable.NewDataTableRow();
                            newRow["i_BatchID"] = i_BatchID;
                            newRow["s_EmpNo"] = s_EmpNo;
                            newRow["i_EmpID"] = i_EmpID;
                            newRow["i_PayTypeID"] = i_PayTypeID;
                            newRow["s_PayType"] = s_PayType;
                            newRow["s_PayTypeRateType"] = s_PayTypeRateType;
                            newRow["m_Units"] = 0;
                            newRow["m_PieceTotalAmount"] = 0;
                            newRow["s_Comments"] = s_Comments;
                            newRow["s_Date"] = batchEndDate.ToString("d");
                            newRow["s_EmployeeName"] = s_EmployeeName;
                            newRow["s_PayTypeDescr"] = s_PayTypeDescr;
                            newRow["s_PrimaryDepartment"] = s_PrimaryDepartment;
                            newRow["m_Hours"] = m_Units;
                            newRow["m_HourlyRate"] = m_Rate;
                            newRow["m_UnitRate"] = 0;
                            newRow["m_HourlyTotalAmount"] = m_Units * m_Rate;
                            newRow["m_StdRate"] = 0;
                            newRow["s_SortKey"] = s_SortKey;
                            this.ds1.DataTable.AddDataTableRow(newRow);
                            i_dataset_rows++;

                            // Only the keys and the two counters are reset, so the next row starts
                            // a group without writing this one a second time.
                            l_date_prev = batchEndDate;
                            i_EmpID_prev = i_EmpID;
                            i_PayTypeID_prev = i_PayTypeID;
                            d_Hours = d_Units = 0;
                            continue;
                        }
                        else
                        {

                            // Start a new group: clear the totals and move the key to the current
                            // row.
                            d_HourRate = d_Hours = d_HourTotalAmount = .00;
                            d_UnitRate = d_Units = d_UnitTotalAmount = .00;
                            l_date_prev = batchEndDate;
                            i_EmpID_prev = i_EmpID;
                            i_PayTypeID_prev = i_PayTypeID;

                        }
                    }

                    // A zero entry rate counts the units as hours with no money, and any other
                    // rate counts them as pieces. Example: hour rows of 3 and 5 give d_Hours 8.
                    // Piece rows of 100 and 120 at 0.50 give d_UnitTotalAmount 50 + 60 = 110 and
                    // d_UnitRate 0.50, the last rate seen.
                    if (m_Rate == 0)
                    {
                        d_Hours += m_Units;
                        d_HourRate = d_HourTotalAmount = 0;
                    }
                    else
                    {
                        d_Units += m_Units;
                        d_UnitRate = m_Rate;
                        d_UnitTotalAmount += m_Units * m_Rate;
                    }

                    // Copy the current row into the _prev fields so the next break, or the final
                    // flush, can write this group.
                    i_BatchID_prev = i_BatchID;
                    s_EmpNo_prev = s_EmpNo;
                    i_EmpID_prev = i_EmpID;
                    i_PayTypeID_prev = i_PayTypeID;
                    s_PayType_prev = s_PayType;
                    s_PayTypeRateType_prev = s_PayTypeRateType;
                    s_Comments_prev = s_Comments;
                    l_date_prev = batchEndDate;
                    s_EmployeeName_prev = s_EmployeeName;
                    s_PayTypeDescr_prev = s_PayTypeDescr;
                    d_StdRate_prev = m_StdRate;
                    d_Units_prev = m_Units;
                    s_PrimaryDepartment_prev = s_PrimaryDepartment;
                    s_SortKey_prev = s_SortKey;
                }


                /* Write out Last Row ? */
                if (!b_FirstRecord)
                {

                    // The loop writes a group only when the next row arrives, so the last group is
                    // written here. With no rows at all, b_FirstRecord is still true and this
                    // block is skipped.
                    if (d_Hours > 0 || d_Units > 0)
                    {

                        newRow = this.ds1.DataTable.NewDataTableRow();
                        newRow["i_BatchID"] = i_BatchID_prev;
                        newRow["s_EmpNo"] = s_EmpNo_prev;
                        newRow["i_EmpID"] = i_EmpID_prev;
                        newRow["i_PayTypeID"] = i_PayTypeID_prev;
                        newRow["s_PayType"] = s_PayType_prev;
                        newRow["s_PayTypeRateType"] = s_PayTypeRateType_prev;
                        newRow["s_Comments"] = s_Comments_prev;
                        newRow["s_Date"] = l_date_prev.ToString("d");
                        newRow["s_EmployeeName"] = s_EmployeeName_prev;
                        newRow["s_PayTypeDescr"] = s_PayTypeDescr_prev;
                        newRow["s_PrimaryDepartment"] = s_PrimaryDepartment_prev;
                        newRow["m_StdRate"] = d_StdRate_prev;
                        newRow["m_Units"] = d_Units_prev;
                        newRow["m_UnitRate"] = d_UnitRate;
                        newRow["m_PieceTotalAmount"] = d_UnitTotalAmount;
                        newRow["m_Hours"] = d_Hours;
                        newRow["m_HourlyRate"] = d_HourRate;
                        newRow["m_HourlyTotalAmount"] = d_HourTotalAmount;
                        newRow["s_SortKey"] = s_SortKey_prev;
                        this.ds1.DataTable.AddDataTableRow(newRow);
                        i_dataset_rows++;
                    }

                }

                // Closes the reader before Disconnect_Database closes the connection below.
                dataReader.Close();

            }
            catch (System.Exception excep)
            {
                // The full exception text and then a short message are shown. Closing the
                // connection here also closes the reader.
                Disconnect_Database();
                MessageBox.Show(excep.ToString());
                MessageBox.Show(excep.Message, "Failed to Query Database.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                b_result = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return b_result;
            }


            toolStripStatusLabelProgress.Text = "Disconnecting from Database...";
            statusStrip1.Refresh();

            /* Disconnect from Database */
            b_result = Disconnect_Database();
            // A close failure still returns false, and ShowReport then stops even though ds1 was
            // fully built.
            if (!b_result)
            {
                toolStripStatusLabelProgress.Text = "Failed to Disconnect from Database.";
                statusStrip1.Refresh();
                MessageBox.Show("Failed to close database.  Contact support.", "Database Close Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                b_result = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return b_result;
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            return b_result;
        }



        /// <summary>
        /// Builds the query text and also adds its parameters to cmd, so the caller must execute
        /// that same command. The text is appended in order: the fixed select list, one SORTKEY
        /// column, the joins and date filter, then the optional employee and pay type filters and
        /// the ORDER BY.
        /// </summary>
        string GetSQLQuery(SqlCommand cmd)
        {
            string s_query;

            // The select list ends in a comma, so one SORTKEY expression below must follow.
            // frmMain_Load checks the department sort, and the three buttons share one group box,
            // so one of them stays checked.
            s_query =
            "select \r" +
            "PY7TIMEBATCHENTRY.PY7TIMEBATCHID as BatchID, \r" +
            "PY7EMPLOYEES.USERDEFINEDID as EmpNo, \r" +
            "PY7TIMEBATCHENTRY.PY7EMPLOYEESID as EmpID, \r" +
            "PY7TIMEBATCHENTRY.PY7COMPENSATIONTYPESID as PayTypeID, \r" +
            "PY7COMPTYPES.USERDEFINEDID as PayType, \r" +
            "PY7COMPTYPES.RATETYPE as PayTypeRateType, \r" +
            "CASE PY7COMPTYPES.RATETYPE \r" +
            "     WHEN 3 THEN 'Hourly' \r" +
            "     WHEN 4 THEN 'Piece Rate' END as RateDescr,  \r" +
            "PY7TIMEBATCHENTRY.NUMUNITS as Units, \r" +
            "PY7TIMEBATCHENTRY.RATE as Rate, \r" +
            "PY7TIMEBATCHENTRY.TOTALAMOUNT as TotalAmount, \r" +
            "PY7TIMEBATCHENTRY.COMMENTS as Comments, \r" +
            "CONVERT(char(10), PY7TIMEBATCH.STARTDATE, 126) as BatchStartDate, \r" +
            "CONVERT(char(10), PY7TIMEBATCH.ENDDATE, 126) as BatchEndDate, \r" +
            "PY7COMPTYPESATTRIBUTES.TEXT as StandardRate, \r" +
            "PY7EMPLOYEES.EMPLOYEENAME as EmployeeName, \r" +
            "PY7COMPTYPES.DESCRIPTION as PayTypeDescription, \r" +
            "PY7DEPARTMENTS.DESCRIPTION as PrimaryDepartment, \r" +
            " \r";

            if (radioButtonSortEmployeeID.Checked)
            {
                s_query = s_query + " PY7EMPLOYEES.USERDEFINEDID  as SORTKEY ";
            }
            if (radioButtonSortEmployeeName.Checked)
            {
                s_query = s_query + " PY7EMPLOYEES.EMPLOYEENAME  as SORTKEY ";
            }
            if (radioButtonSortDeptName.Checked)
            {
                // Department and name are joined into one string, so the key sorts by department
                // and then by employee name within it.
                s_query = s_query + " CONCAT(PY7DEPARTMENTS.DESCRIPTION, PY7EMPLOYEES.EMPLOYEENAME)  as SORTKEY ";
            }

            // The plain join on employee attributes keeps only employees that have that attribute
            // row. The other joins are left outer, but the WHERE on rate type and batch end date
            // drops rows where those joins found nothing.
            s_query = s_query +
            "from PY7TIMEBATCHENTRY \r" +
            "left outer join PY7TIMEBATCH on PY7TIMEBATCHENTRY.PY7TIMEBATCHID = PY7TIMEBATCH.PY7TIMEBATCHID \r" +
            "left outer join PY7EMPLOYEES  on PY7TIMEBATCHENTRY.PY7EMPLOYEESID = PY7EMPLOYEES.PY7EMPLOYEESID \r" +
            "left outer join PY7EMPDEPARTMENTSPOSITIONS on PY7EMPDEPARTMENTSPOSITIONS.PY7EMPLOYEESID = PY7EMPLOYEES.PY7EMPLOYEESID  \r" +
            "  and PY7EMPDEPARTMENTSPOSITIONS.ISPRIMARY = -1 \r" +
            "left outer join PY7DEPARTMENTS ON PY7DEPARTMENTS.PY7DEPARTMENTSID = PY7EMPDEPARTMENTSPOSITIONS.PY7DEPARTMENTSID \r" +
            "left outer join PY7COMPTYPES  on PY7TIMEBATCHENTRY.PY7COMPENSATIONTYPESID  = PY7COMPTYPES.PY7COMPTYPESID  \r" +
            "left outer join PY7COMPTYPESATTRIBUTES on  PY7COMPTYPESATTRIBUTES.PARENTID = PY7COMPTYPES.PY7COMPTYPESID \r" +
            "  and PY7COMPTYPESATTRIBUTES.ATTRIBUTETYPESID = (select ATTRIBUTETYPESID from PY7ATTRIBUTETYPES \r" +
            "where DESCRIPTION = 'Standard Piece Rate Per Hour') \r" +
            "join PY7EMPLOYEESATTRIBUTES on PY7EMPLOYEESATTRIBUTES.PARENTID = PY7EMPLOYEES.PY7EMPLOYEESID \r" +
            "and PY7EMPLOYEESATTRIBUTES.TABLEENTRIESID = 428 \r" +
            "where \r" +
            "PY7COMPTYPES.RATETYPE in  (3,4)\r" +
            "and PY7TIMEBATCH.ENDDATE >= @DateStart" +
            " and PY7TIMEBATCH.ENDDATE <= @DateEnd" +
            " ";
            // Both bounds are midnight dates, so the range includes batch end dates stored without
            // a time of day on either boundary day.
            cmd.Parameters.Add("@DateStart", SqlDbType.DateTime).Value = dateStart.Value.Date;
            cmd.Parameters.Add("@DateEnd", SqlDbType.DateTime).Value = dateEnd.Value.Date;

            string sEmpNo;
            int iPosn;
            sEmpNo = "";
            // Employee items look like "Name / EmpNo", and LoadEmployeeList strips slashes from
            // the name, so the first slash is the separator. Example: in "Crew A / 1042" the slash
            // is at 7, Substring(8) is " 1042", and Trim below gives "1042".
            if (radioButtonEmployeeSelected.Checked)
            {
                if (listBoxEmployees.SelectedIndex > -1)
                {
                    var p_item = listBoxEmployees.GetItemText(listBoxEmployees.SelectedItem);
                    iPosn = p_item.IndexOf("/");
                    // A slash at index 0 (an empty name), or no slash at all, leaves sEmpNo empty,
                    // and then no employee filter is added.
                    if (iPosn > 0) { sEmpNo = p_item.Substring(iPosn + 1); }
                    else { sEmpNo = ""; }
                }
            }


            if (sEmpNo.Length > 0)
            {
                s_query = s_query + " and PY7EMPLOYEES.USERDEFINEDID  = @EmpNo";
                // The number goes in as a parameter value rather than being spliced into the text.
                cmd.Parameters.AddWithValue("@EmpNo", sEmpNo.Trim());
            }



            string sPayType;
            string sPayTypeList;
            int iParam = 0;
            sPayType = "";
            sPayTypeList = "";
            // Pay type items look like "Code / Description". Each selected item becomes its own
            // numbered parameter. For example, "REG / Regular" and "OT / Overtime" give @PayType0
            // = REG, @PayType1 = OT and the list "@PayType0,@PayType1".
            if (radioButtonPayTypesSpecific.Checked)
            {

                foreach (var item in listBoxPayTypes.SelectedItems)
                {
                    var p_item = listBoxPayTypes.GetItemText(item);
                    iPosn = p_item.IndexOf("/");
                    if (iPosn > 0) {
                        // iPosn - 1 drops the space before the slash, and Replace removes any
                        // spaces left in the code. "REG / Regular" has the slash at 4, so
                        // Substring(0, 3) is "REG".
                        sPayType = p_item.Substring(0, iPosn - 1);
                        sPayType = sPayType.Replace(" ", "");
                        if (sPayTypeList.Length > 0) { sPayTypeList += ","; }
                        sPayTypeList += "@PayType" + iParam;
                        cmd.Parameters.AddWithValue("@PayType" + iParam, sPayType);
                        iParam++;
                    }

                }
            }

            


            // sPayType holds the last parsed code, so the IN clause is added once a selected item
            // has been parsed.
            if (sPayType.Length > 0)
            {
                s_query = s_query + " and PY7COMPTYPES.USERDEFINEDID  in (" + sPayTypeList + ")";
            }


            // BuildDataTable relies on this ordering: employee, then end date, then rate type and
            // pay type, so each employee/week/pay type group arrives in consecutive rows. The name
            // and department sorts still break ties by employee number.
            if (radioButtonSortEmployeeID.Checked)
            {
                s_query = s_query + " order by PY7EMPLOYEES.USERDEFINEDID, BatchEndDate, PY7COMPTYPES.RATETYPE, PY7TIMEBATCHENTRY.PY7COMPENSATIONTYPESID ";
            }
            if (radioButtonSortEmployeeName.Checked)
            {
                s_query = s_query + " order by PY7EMPLOYEES.EMPLOYEENAME, PY7EMPLOYEES.USERDEFINEDID, BatchEndDate, PY7COMPTYPES.RATETYPE, PY7TIMEBATCHENTRY.PY7COMPENSATIONTYPESID ";
            }
            if (radioButtonSortDeptName.Checked)
            {
                s_query = s_query + " order by PY7DEPARTMENTS.DESCRIPTION, PY7EMPLOYEES.USERDEFINEDID, BatchEndDate, PY7COMPTYPES.RATETYPE, PY7TIMEBATCHENTRY.PY7COMPENSATIONTYPESID ";
            }

            return s_query;
        }
        /// <summary>
        /// Opens a new connection into sqlconn with Windows integrated authentication, using the
        /// server and database text exactly as typed. Any exception while building or opening the
        /// connection returns false instead of propagating, and the callers show the message.
        /// </summary>
        bool Connect_Database()
        {
            bool b_ConnectionSuccess;
            try
            {
                string sConnection;
                sConnection =
                  "server=" + textBoxServerInstance.Text +
                  "; Trusted_Connection=yes; database=" + textBoxDatabase.Text;
                b_ConnectionSuccess = true;
                sqlconn = new SqlConnection(sConnection);
                sqlconn.Open();
            }
            catch
            {
                b_ConnectionSuccess = false;
            }
            return b_ConnectionSuccess;
        }
        /// <summary>
        /// Closes sqlconn and returns false on any exception, including when no connection was ever
        /// assigned.
        /// </summary>
        bool Disconnect_Database()
        {
            bool b_DisconnectionSuccess;
            try
            {
                b_DisconnectionSuccess = true;
                sqlconn.Close();
            }
            catch
            {
                b_DisconnectionSuccess = false;
            }
            return b_DisconnectionSuccess;
        }
        /// <summary>
        /// Persists the server and database so frmMain_Load restores them on the next start.
        /// ShowReport calls this only after validation passes.
        /// </summary>
        void Save_Settings()
        {
            FE_Client_Efficiency.Properties.Settings.Default.ServerInstance = textBoxServerInstance.Text;
            FE_Client_Efficiency.Properties.Settings.Default.Database = textBoxDatabase.Text;
            FE_Client_Efficiency.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Restores the saved settings and sets the defaults. Checking the All buttons from their
        /// unchecked designer state raises their CheckedChanged handlers, which clear and disable
        /// the lists. The department sort is preselected so GetSQLQuery has a SORTKEY column.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)

        {
            textBoxServerInstance.Text = FE_Client_Efficiency.Properties.Settings.Default.ServerInstance;
            textBoxDatabase.Text = FE_Client_Efficiency.Properties.Settings.Default.Database;
            toolStripStatusLabelProgress.Text = "Enter range of dates && click Show Report to start";
            radioButtonEmployeesAll.Checked = true;
            radioButtonSortDeptName.Checked = true;
            listBoxEmployees.Enabled = false;
            radioButtonPayTypesAll.Checked = true;
            listBoxPayTypes.Enabled = false;

        }
        /// <summary>
        /// Fills the employee list on first use. A list that already has items returns true without
        /// a query. Each item is "display name / USERDEFINEDID", with slashes removed from the name
        /// so GetSQLQuery can split on the first slash. If the load fails or returns nothing, the
        /// list stays empty and the next switch to Specific queries again.
        /// </summary>
        bool LoadEmployeeList()
        {
            SqlCommand cmd;
            SqlDataReader dataReader;
            bool b_result = true;

            if (listBoxEmployees.Items.Count != 0)
            {
                return b_result;
            }

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;


            /* Connect to Database */

            toolStripStatusLabelProgress.Text = "Connecting to Database...";
            statusStrip1.Refresh();
            b_result = Connect_Database();
            if (!b_result)
            {
                toolStripStatusLabelProgress.Text = "Failed to Connect to database.";
                statusStrip1.Refresh();
                MessageBox.Show("Failed to open database.  Check Database setttings.", "Database Open Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                b_result = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return b_result;
            }


            string queryString;
            queryString = "select USERDEFINEDID, EMPLOYEENAME_FORDISPLAY from PY7EMPLOYEES order by EMPLOYEENAME_FORDISPLAY;";
            cmd = new SqlCommand(queryString, sqlconn);

            try
            {

                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    string s_item;
                    s_item = dataReader[1].ToString().Replace("/", "") + " / " + dataReader[0];
                    listBoxEmployees.Items.Add(s_item);
                }
                dataReader.Close();
                Disconnect_Database();

            }
            catch
            {
                // A query failure is reported only in the status strip. No message box is shown
                // here.
                Disconnect_Database();
                toolStripStatusLabelProgress.Text = "Failed to Execute SQL Reader.";
                statusStrip1.Refresh();
                b_result = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return b_result;
            }




            System.Windows.Forms.Cursor.Current = Cursors.Default;
            return b_result;

        }
        /// <summary>
        /// Same one-time fill as LoadEmployeeList, but the code comes first. Items read
        /// "USERDEFINEDID / description", with slashes removed from the description, and
        /// GetSQLQuery takes the text before the slash.
        /// </summary>
        bool LoadPayTypeList()
        {
            SqlCommand cmd;
            SqlDataReader dataReader;
            bool b_result = true;

            if (listBoxPayTypes.Items.Count != 0)
            {
                return b_result;
            }

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;


            /* Connect to Database */

            toolStripStatusLabelProgress.Text = "Connecting to Database...";
            statusStrip1.Refresh();
            b_result = Connect_Database();
            if (!b_result)
            {
                toolStripStatusLabelProgress.Text = "Failed to Connect to database.";
                statusStrip1.Refresh();
                MessageBox.Show("Failed to open database.  Check Database setttings.", "Database Open Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                b_result = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return b_result;
            }


            string queryString;
            queryString = "select USERDEFINEDID, DESCRIPTION from PY7COMPTYPES where RECORDTYPE = 2 order by USERDEFINEDID;";
            cmd = new SqlCommand(queryString, sqlconn);

            try
            {

                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    string s_item;
                    s_item = dataReader[0] + " / " + dataReader[1].ToString().Replace("/", "");
                    listBoxPayTypes.Items.Add(s_item);
                }
                dataReader.Close();
                Disconnect_Database();

            }
            catch
            {
                Disconnect_Database();
                toolStripStatusLabelProgress.Text = "Failed to Execute SQL Reader.";
                statusStrip1.Refresh();
                b_result = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return b_result;
            }




            System.Windows.Forms.Cursor.Current = Cursors.Default;
            return b_result;

        }

        /// <summary>
        /// Runs both when All is checked and when choosing Specific unchecks it, so the else branch
        /// means Specific. Clearing the selection on All means a later switch to Specific starts
        /// with nothing picked, and ShowReport rejects that until an employee is chosen. The list
        /// is loaded before it is enabled.
        /// </summary>
        private void radioButtonEmployeesAll_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonEmployeesAll.Checked)
            {
                listBoxEmployees.ClearSelected();
                listBoxEmployees.Enabled = false;
            }
            else
            {
                LoadEmployeeList();
                listBoxEmployees.Enabled = true;
            }

        }

        /// <summary>
        /// Same pattern as the employee handler. LoadPayTypeList queries only while the list is
        /// empty, so later switches reuse the loaded items.
        /// </summary>
        private void radioButtonPayTypesAll_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPayTypesAll.Checked)
            {
                listBoxPayTypes.ClearSelected();
                listBoxPayTypes.Enabled = false;
            }
            else
            {
                LoadPayTypeList();
                listBoxPayTypes.Enabled = true;
            }

        }
    }
}
