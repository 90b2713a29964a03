using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Boutique2._0.Tests
{
    /// <summary>
    /// Each test gets the shop server stand-in on 127.0.0.1:80 over a fresh copy of its seed data,
    /// and a main window. Every message box shown is closed and its text kept in shown.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        protected readonly Boutique main = new Boutique();
        protected readonly List<string> shown = new List<string>();
        /// <summary>
        /// A modal message box runs its own message loop, so this UI-thread timer still fires and
        /// closes the box, letting the call that showed it return.
        /// </summary>
        private readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// A GUID in the name gives each test its own data file, which reaches the server through
        /// ESHOP_DATA.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), "eshop-" + Guid.NewGuid() + ".json");
        private string failingRoot => data + ".root";
        private readonly string stubs = AppDomain.CurrentDomain.BaseDirectory;
        private Process server;

        protected WindowTest()
        {
            while (!Directory.Exists(Path.Combine(stubs, "stubs"))) stubs = Path.GetDirectoryName(stubs);
            stubs = Path.Combine(stubs, "stubs");
            Serve(stubs);
            boxCloser.Tick += (sender, e) =>
            {
                // Message boxes are found by the name of their form type, and their text is read
                // from a non-public field. ToList copies the set first because Close changes
                // Application.OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    shown.Add(Field<string>(box, "msgbox_text"));
                    box.Close();
                }
            };
            boxCloser.Start();
            // The window is shown and pumped because PerformClick does nothing on a button that
            // cannot be selected, which requires its window to be visible.
            main.Show();
            Pump();
        }

        /// <summary>
        /// Restarts the shop server with an_inv.php answering every request with the given HTTP
        /// status, or, with no status, the stand-in itself. stockapi.php stays the stand-in's.
        /// </summary>
        protected void Serve(int? status = null)
        {
            string root = stubs;
            if (status != null)
            {
                // The failing root holds only two scripts. an_inv.php returns the given status
                // with an empty body, and stockapi.php includes the real script by absolute path
                // so stock reads still work.
                root = failingRoot;
                Directory.CreateDirectory(Path.Combine(root, "eshop_admin"));
                File.WriteAllText(Path.Combine(root, "eshop_admin", "an_inv.php"), "<?php http_response_code(" + status + ");");
                File.WriteAllText(Path.Combine(root, "eshop_admin", "stockapi.php"), "<?php require '" + Path.Combine(stubs, "eshop_admin", "stockapi.php") + "';");
            }
            Serve(root);
        }

        private void Serve(string root)
        {
            StopServer();
            // php -S runs PHP's built-in server on port 80 with root as the document root.
            var start = new ProcessStartInfo("php", "-S 127.0.0.1:80 -t \"" + root + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            start.EnvironmentVariables["ESHOP_DATA"] = data;
            server = Process.Start(start);
            // Reading both streams in the background keeps the server from blocking on a full
            // output pipe.
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // This polls the port until a connection succeeds, sleeping 50 ms between tries. After
            // 100 failed tries, about 5 s, the filter turns false and the SocketException fails
            // the test.
            for (int tries = 0; ; tries++)
            {
                try { new TcpClient("127.0.0.1", 80).Close(); break; }
                catch (SocketException) when (tries < 100) { Thread.Sleep(50); }
            }
        }

        protected void StopServer()
        {
            if (server == null) return;
            // Waiting for the exit frees the port before Serve starts the next server.
            server.Kill();
            server.WaitForExit();
            server = null;
        }

        public void Dispose()
        {
            main.Close();
            main.Dispose();
            boxCloser.Dispose();
            StopServer();
            File.Delete(data);
            // failingRoot exists only if Serve ran with a status.
            if (Directory.Exists(failingRoot)) Directory.Delete(failingRoot, true);
        }

        protected static void Pump()
        {
            // Twenty rounds of DoEvents with 5 ms sleeps, about 100 ms in all, let timers, close
            // handlers and queued grid work run.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        protected static T Field<T>(object owner, string name)
        {
            // The field is looked up on the object's runtime type, public or not, so private
            // fields declared only on a base class are not found.
            return (T)owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static void Click(object owner, string button)
        {
            Field<Button>(owner, button).PerformClick();
            Pump();
        }

        protected static void PressEnter(object owner, string box)
        {
            // OnKeyDown is protected, so reflection raises KeyDown with Enter directly on the box.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Field<TextBox>(owner, box), new object[] { new KeyEventArgs(Keys.Return) });
            Pump();
        }

        protected static DataGridView Grid(Form window)
        {
            return Field<DataGridView>(window, "dataGridViewItems");
        }

        protected static List<DataGridViewRow> Lines(Form window)
        {
            return Grid(window).Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).ToList();
        }

        protected static string[] Cells(DataGridViewRow row)
        {
            return row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value)).ToArray();
        }

        /// <summary>The order-product ids (Ref., the last column) of the grid's lines.</summary>
        protected static string Refs(Form window)
        {
            return string.Join(",", Lines(window).Select(row => Cells(row).Last()));
        }

        /// <summary>Starts editing a status cell and picks value in its list, as a user does.</summary>
        protected static void Pick(Form window, int row, int column, string value)
        {
            DataGridView grid = Grid(window);
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // BeginEdit(true) creates the combo box editing control. Setting SelectedItem changes
            // the pending value, which then counts as an edit still in progress.
            grid.BeginEdit(true);
            ((ComboBox)grid.EditingControl).SelectedItem = value;
            Pump();
        }

        /// <summary>Moves on to the first cell of the row being edited, which ends the edit.</summary>
        protected static void MoveOn(Form window)
        {
            DataGridView grid = Grid(window);
            grid.CurrentCell = grid.CurrentRow.Cells[0];
            Pump();
        }

        /// <summary>A product's stock, read from the shop server as a return of none.</summary>
        protected static string Stock(string model)
        {
            // This posts the XML body and returns the response text as the count, for example "3"
            // for RG100 before any return.
            using (var client = new WebClient())
                return client.UploadString("http://127.0.0.1/eshop_admin/stockapi.php",
                    "<xmlRequest><action>RETURN</action><products_model>" + model + "</products_model><quantity>0</quantity></xmlRequest>");
        }
    }
}
