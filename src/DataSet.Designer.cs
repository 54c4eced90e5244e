namespace FE_Client_Efficiency {


    /// <summary>
    /// The report's typed DataSet: one table, "DataTable", with a row per employee, week and
    /// pay type as BuildDataTable writes it.
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DataSet : global::System.Data.DataSet {

        private DataTableDataTable tableDataTable;

        public DataSet() {
            this.DataSetName = "DataSet";
            this.tableDataTable = new DataTableDataTable();
            this.Tables.Add(this.tableDataTable);
        }

        public DataTableDataTable DataTable {
            get {
                return this.tableDataTable;
            }
        }

        public partial class DataTableDataTable : global::System.Data.DataTable {

            public DataTableDataTable() : base("DataTable") {
                foreach (string name in new string[] { "i_BatchID", "i_EmpID", "i_PayTypeID" }) {
                    this.Columns.Add(name, typeof(int));
                }
                foreach (string name in new string[] { "s_EmpNo", "s_PayType", "s_PayTypeRateType", "s_Comments", "s_Date",
                        "s_EmployeeName", "s_PayTypeDescr", "s_PrimaryDepartment", "s_SortKey" }) {
                    this.Columns.Add(name, typeof(string));
                }
                foreach (string name in new string[] { "m_StdRate", "m_Units", "m_UnitRate", "m_PieceTotalAmount",
                        "m_Hours", "m_HourlyRate", "m_HourlyTotalAmount" }) {
                    this.Columns.Add(name, typeof(double));
                }
            }

            public DataTableRow NewDataTableRow() {
                return ((DataTableRow)(this.NewRow()));
            }

            public void AddDataTableRow(DataTableRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(DataTableRow);
            }
        }

        public partial class DataTableRow : global::System.Data.DataRow {

            internal DataTableRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }
    }
}
