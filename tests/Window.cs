/*
 * Opens the main window on a single-threaded-apartment thread of its own per test and gives tests
 * user actions and readings: finding controls by name, filling connection and date fields,
 * checking options, clicking the report button, and reading status, caption, viewer and report
 * table. Actions that may open a modal message box go through Do, which closes each box from a
 * timer and returns its title and text.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace FE_Client_Efficiency.Tests
{
    /// <summary>
    /// frmMain as Program creates it, shown on a UI thread of its own, and what a person does to it.
    /// Message boxes that an action opens are closed by a timer, which keeps their titles and texts.
    /// </summary>
    class Window
    {
        readonly frmMain form;

        Window(frmMain form) { this.form = form; }

        public static void Run(Action<Window> body)
        {
            // A failure on the UI thread is kept here and rethrown on the calling thread with its
            // original stack, so the test runner sees the real assertion.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var form = new frmMain())
                    {
                        form.Show();
                        // Lets the form's pending messages run before the test body touches its
                        // controls.
                        Application.DoEvents();
                        body(new Window(form));
                    }
                }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>Forgets the settings held in memory, as a new start of the program would.</summary>
        public static void ReloadSettings()
        {
            // Settings is internal to the program's assembly, so its Default instance is reached
            // by reflection; Reload drops in-memory values and rereads the stored ones.
            var settings = typeof(frmMain).Assembly.GetType("FE_Client_Efficiency.Properties.Settings");
            ((ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null)).Reload();
        }

        public T Get<T>(string name) where T : Control
        {
            // Searches nested controls too; Single throws unless exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        public string Status
        {
            get { return Get<StatusStrip>("statusStrip1").Items["toolStripStatusLabelProgress"].Text; }
        }

        public string Button
        {
            get { return Get<Button>("buttonShowReport").Text; }
        }

        public CrystalReportViewer Viewer
        {
            get { return Get<CrystalReportViewer>("crystalReportViewer1"); }
        }

        public DataTable Report
        {
            // Throws if no report has been handed to the viewer yet.
            get { return ((ReportDocument)Viewer.ReportSource).DataSource.Tables[0]; }
        }

        public void Connect(string server, string database)
        {
            Get<TextBox>("textBoxServerInstance").Text = server;
            Get<TextBox>("textBoxDatabase").Text = database;
        }

        public void Dates(string start, string end)
        {
            Get<DateTimePicker>("dateStart").Value = DateTime.Parse(start);
            Get<DateTimePicker>("dateEnd").Value = DateTime.Parse(end);
        }

        /// <summary>Checks a radio button; returns the message boxes that this opened, as title: text.</summary>
        public List<string> Check(string radioButton)
        {
            return Do(() => Get<RadioButton>(radioButton).Checked = true);
        }

        public List<string> ClickShowReport()
        {
            return Do(() => Get<Button>("buttonShowReport").PerformClick());
        }

        List<string> Do(Action action)
        {
            var boxes = new List<string>();
            var seen = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // A modal box runs its own message loop on this thread, so the timer keeps ticking
            // while the action is blocked inside it.
            timer.Tick += delegate
            {
                // Boxes are spotted by their form type name and read through a private text field;
                // the seen set stops a box still listed while closing from being recorded twice.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && seen.Add(f)).ToList())
                {
                    var text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    boxes.Add(box.Text + ": " + text.GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            action();
            Application.DoEvents();
            timer.Stop();
            timer.Dispose();
            return boxes;
        }
    }
}
