using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;


namespace FE_Client_Efficiency
{
    partial class frmMain
    {


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusReleaseDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelProgress = new System.Windows.Forms.ToolStripStatusLabel();
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.label1 = new System.Windows.Forms.Label();
            this.dateStart = new System.Windows.Forms.DateTimePicker();
            this.dateEnd = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxServerInstance = new System.Windows.Forms.TextBox();
            this.textBoxDatabase = new System.Windows.Forms.TextBox();
            this.labelServerInstance = new System.Windows.Forms.Label();
            this.labelDatabase = new System.Windows.Forms.Label();
            this.buttonShowReport = new System.Windows.Forms.Button();
            this.radioButtonSortEmployeeID = new System.Windows.Forms.RadioButton();
            this.groupBoxSortOrder = new System.Windows.Forms.GroupBox();
            this.radioButtonSortDeptName = new System.Windows.Forms.RadioButton();
            this.radioButtonSortEmployeeName = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxEmployees = new System.Windows.Forms.ListBox();
            this.radioButtonEmployeeSelected = new System.Windows.Forms.RadioButton();
            this.radioButtonEmployeesAll = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listBoxPayTypes = new System.Windows.Forms.ListBox();
            this.radioButtonPayTypesSpecific = new System.Windows.Forms.RadioButton();
            this.radioButtonPayTypesAll = new System.Windows.Forms.RadioButton();
            this.statusStrip1.SuspendLayout();
            this.groupBoxSortOrder.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusVersion,
            this.toolStripStatusReleaseDate,
            this.toolStripStatusLabelProgress});
            this.statusStrip1.Location = new System.Drawing.Point(0, 486);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1160, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusVersion
            // 
            this.toolStripStatusVersion.Name = "toolStripStatusVersion";
            this.toolStripStatusVersion.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
            this.toolStripStatusVersion.Size = new System.Drawing.Size(103, 17);
            this.toolStripStatusVersion.Text = "Version 1.0.5";
            // 
            // toolStripStatusReleaseDate
            // 
            this.toolStripStatusReleaseDate.Name = "toolStripStatusReleaseDate";
            this.toolStripStatusReleaseDate.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
            this.toolStripStatusReleaseDate.Size = new System.Drawing.Size(102, 17);
            this.toolStripStatusReleaseDate.Text = "21-Feb-2017";
            // 
            // toolStripStatusLabelProgress
            // 
            this.toolStripStatusLabelProgress.Name = "toolStripStatusLabelProgress";
            this.toolStripStatusLabelProgress.Size = new System.Drawing.Size(112, 17);
            this.toolStripStatusLabelProgress.Text = "toolStripStatusLabel";
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer1.Location = new System.Drawing.Point(12, 127);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ShowCopyButton = false;
            this.crystalReportViewer1.ShowGroupTreeButton = false;
            this.crystalReportViewer1.ShowLogo = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(1123, 356);
            this.crystalReportViewer1.TabIndex = 3;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewer1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Date Range:";
            // 
            // dateStart
            // 
            this.dateStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateStart.Location = new System.Drawing.Point(83, 1);
            this.dateStart.Name = "dateStart";
            this.dateStart.Size = new System.Drawing.Size(80, 20);
            this.dateStart.TabIndex = 5;
            // 
            // dateEnd
            // 
            this.dateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateEnd.Location = new System.Drawing.Point(83, 27);
            this.dateEnd.Name = "dateEnd";
            this.dateEnd.Size = new System.Drawing.Size(80, 20);
            this.dateEnd.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(52, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "thru";
            // 
            // textBoxServerInstance
            // 
            this.textBoxServerInstance.Location = new System.Drawing.Point(794, 24);
            this.textBoxServerInstance.Name = "textBoxServerInstance";
            this.textBoxServerInstance.Size = new System.Drawing.Size(187, 20);
            this.textBoxServerInstance.TabIndex = 9;
            // 
            // textBoxDatabase
            // 
            this.textBoxDatabase.Location = new System.Drawing.Point(794, 63);
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Size = new System.Drawing.Size(100, 20);
            this.textBoxDatabase.TabIndex = 11;
            // 
            // labelServerInstance
            // 
            this.labelServerInstance.AutoSize = true;
            this.labelServerInstance.Location = new System.Drawing.Point(791, 8);
            this.labelServerInstance.Name = "labelServerInstance";
            this.labelServerInstance.Size = new System.Drawing.Size(87, 13);
            this.labelServerInstance.TabIndex = 12;
            this.labelServerInstance.Text = "Server\\Instance:";
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new System.Drawing.Point(791, 47);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Size = new System.Drawing.Size(56, 13);
            this.labelDatabase.TabIndex = 13;
            this.labelDatabase.Text = "Database:";
            // 
            // buttonShowReport
            // 
            this.buttonShowReport.Location = new System.Drawing.Point(55, 55);
            this.buttonShowReport.Name = "buttonShowReport";
            this.buttonShowReport.Size = new System.Drawing.Size(96, 23);
            this.buttonShowReport.TabIndex = 14;
            this.buttonShowReport.Text = "Show Report";
            this.buttonShowReport.UseVisualStyleBackColor = true;
            this.buttonShowReport.Click += new System.EventHandler(this.buttonShowReport_Click);
            // 
            // radioButtonSortEmployeeID
            // 
            this.radioButtonSortEmployeeID.AutoSize = true;
            this.radioButtonSortEmployeeID.Location = new System.Drawing.Point(6, 19);
            this.radioButtonSortEmployeeID.Name = "radioButtonSortEmployeeID";
            this.radioButtonSortEmployeeID.Size = new System.Drawing.Size(85, 17);
            this.radioButtonSortEmployeeID.TabIndex = 16;
            this.radioButtonSortEmployeeID.TabStop = true;
            this.radioButtonSortEmployeeID.Text = "Employee ID";
            this.radioButtonSortEmployeeID.UseVisualStyleBackColor = true;
            // 
            // groupBoxSortOrder
            // 
            this.groupBoxSortOrder.Controls.Add(this.radioButtonSortDeptName);
            this.groupBoxSortOrder.Controls.Add(this.radioButtonSortEmployeeName);
            this.groupBoxSortOrder.Controls.Add(this.radioButtonSortEmployeeID);
            this.groupBoxSortOrder.Location = new System.Drawing.Point(673, 8);
            this.groupBoxSortOrder.Name = "groupBoxSortOrder";
            this.groupBoxSortOrder.Size = new System.Drawing.Size(112, 96);
            this.groupBoxSortOrder.TabIndex = 18;
            this.groupBoxSortOrder.TabStop = false;
            this.groupBoxSortOrder.Text = "Sort Order";
            // 
            // radioButtonSortDeptName
            // 
            this.radioButtonSortDeptName.AutoSize = true;
            this.radioButtonSortDeptName.Location = new System.Drawing.Point(6, 63);
            this.radioButtonSortDeptName.Name = "radioButtonSortDeptName";
            this.radioButtonSortDeptName.Size = new System.Drawing.Size(105, 17);
            this.radioButtonSortDeptName.TabIndex = 18;
            this.radioButtonSortDeptName.TabStop = true;
            this.radioButtonSortDeptName.Text = "Dept/Emp Name";
            this.radioButtonSortDeptName.UseVisualStyleBackColor = true;
            // 
            // radioButtonSortEmployeeName
            // 
            this.radioButtonSortEmployeeName.AutoSize = true;
            this.radioButtonSortEmployeeName.Location = new System.Drawing.Point(6, 42);
            this.radioButtonSortEmployeeName.Name = "radioButtonSortEmployeeName";
            this.radioButtonSortEmployeeName.Size = new System.Drawing.Size(102, 17);
            this.radioButtonSortEmployeeName.TabIndex = 17;
            this.radioButtonSortEmployeeName.TabStop = true;
            this.radioButtonSortEmployeeName.Text = "Employee Name";
            this.radioButtonSortEmployeeName.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxEmployees);
            this.groupBox1.Controls.Add(this.radioButtonEmployeeSelected);
            this.groupBox1.Controls.Add(this.radioButtonEmployeesAll);
            this.groupBox1.Location = new System.Drawing.Point(169, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 117);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Employees";
            // 
            // listBoxEmployees
            // 
            this.listBoxEmployees.FormattingEnabled = true;
            this.listBoxEmployees.Location = new System.Drawing.Point(10, 36);
            this.listBoxEmployees.Name = "listBoxEmployees";
            this.listBoxEmployees.Size = new System.Drawing.Size(216, 69);
            this.listBoxEmployees.TabIndex = 19;
            // 
            // radioButtonEmployeeSelected
            // 
            this.radioButtonEmployeeSelected.AutoSize = true;
            this.radioButtonEmployeeSelected.Location = new System.Drawing.Point(52, 17);
            this.radioButtonEmployeeSelected.Name = "radioButtonEmployeeSelected";
            this.radioButtonEmployeeSelected.Size = new System.Drawing.Size(63, 17);
            this.radioButtonEmployeeSelected.TabIndex = 18;
            this.radioButtonEmployeeSelected.TabStop = true;
            this.radioButtonEmployeeSelected.Text = "Specific";
            this.radioButtonEmployeeSelected.UseVisualStyleBackColor = true;
            // 
            // radioButtonEmployeesAll
            // 
            this.radioButtonEmployeesAll.AutoSize = true;
            this.radioButtonEmployeesAll.Location = new System.Drawing.Point(10, 17);
            this.radioButtonEmployeesAll.Name = "radioButtonEmployeesAll";
            this.radioButtonEmployeesAll.Size = new System.Drawing.Size(36, 17);
            this.radioButtonEmployeesAll.TabIndex = 17;
            this.radioButtonEmployeesAll.TabStop = true;
            this.radioButtonEmployeesAll.Text = "All";
            this.radioButtonEmployeesAll.UseVisualStyleBackColor = true;
            this.radioButtonEmployeesAll.CheckedChanged += new System.EventHandler(this.radioButtonEmployeesAll_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listBoxPayTypes);
            this.groupBox2.Controls.Add(this.radioButtonPayTypesSpecific);
            this.groupBox2.Controls.Add(this.radioButtonPayTypesAll);
            this.groupBox2.Location = new System.Drawing.Point(407, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(260, 117);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pay Types";
            // 
            // listBoxPayTypes
            // 
            this.listBoxPayTypes.FormattingEnabled = true;
            this.listBoxPayTypes.Location = new System.Drawing.Point(6, 36);
            this.listBoxPayTypes.Name = "listBoxPayTypes";
            this.listBoxPayTypes.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxPayTypes.Size = new System.Drawing.Size(248, 69);
            this.listBoxPayTypes.TabIndex = 19;
            // 
            // radioButtonPayTypesSpecific
            // 
            this.radioButtonPayTypesSpecific.AutoSize = true;
            this.radioButtonPayTypesSpecific.Location = new System.Drawing.Point(48, 17);
            this.radioButtonPayTypesSpecific.Name = "radioButtonPayTypesSpecific";
            this.radioButtonPayTypesSpecific.Size = new System.Drawing.Size(63, 17);
            this.radioButtonPayTypesSpecific.TabIndex = 18;
            this.radioButtonPayTypesSpecific.TabStop = true;
            this.radioButtonPayTypesSpecific.Text = "Specific";
            this.radioButtonPayTypesSpecific.UseVisualStyleBackColor = true;
            // 
            // radioButtonPayTypesAll
            // 
            this.radioButtonPayTypesAll.AutoSize = true;
            this.radioButtonPayTypesAll.Location = new System.Drawing.Point(6, 17);
            this.radioButtonPayTypesAll.Name = "radioButtonPayTypesAll";
            this.radioButtonPayTypesAll.Size = new System.Drawing.Size(36, 17);
            this.radioButtonPayTypesAll.TabIndex = 17;
            this.radioButtonPayTypesAll.TabStop = true;
            this.radioButtonPayTypesAll.Text = "All";
            this.radioButtonPayTypesAll.UseVisualStyleBackColor = true;
            this.radioButtonPayTypesAll.CheckedChanged += new System.EventHandler(this.radioButtonPayTypesAll_CheckedChanged);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1160, 508);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxSortOrder);
            this.Controls.Add(this.buttonShowReport);
            this.Controls.Add(this.labelDatabase);
            this.Controls.Add(this.labelServerInstance);
            this.Controls.Add(this.textBoxDatabase);
            this.Controls.Add(this.textBoxServerInstance);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateEnd);
            this.Controls.Add(this.dateStart);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.crystalReportViewer1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "frmMain";
            this.Text = "DALBEVEL Client Efficiency Reporter";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBoxSortOrder.ResumeLayout(false);
            this.groupBoxSortOrder.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusVersion;
        private ToolStripStatusLabel toolStripStatusReleaseDate;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private Label label1;
        private DateTimePicker dateStart;
        private DateTimePicker dateEnd;
        private Label label2;
        private TextBox textBoxServerInstance;
        private TextBox textBoxDatabase;
        private Label labelServerInstance;
        private Label labelDatabase;
        private Button buttonShowReport;
        private ToolStripStatusLabel toolStripStatusLabelProgress;
        private RadioButton radioButtonSortEmployeeID;
        private GroupBox groupBoxSortOrder;
        private RadioButton radioButtonSortDeptName;
        private RadioButton radioButtonSortEmployeeName;
        private GroupBox groupBox1;
        private ListBox listBoxEmployees;
        private RadioButton radioButtonEmployeeSelected;
        private RadioButton radioButtonEmployeesAll;
        private GroupBox groupBox2;
        private ListBox listBoxPayTypes;
        private RadioButton radioButtonPayTypesSpecific;
        private RadioButton radioButtonPayTypesAll;
    }
}
