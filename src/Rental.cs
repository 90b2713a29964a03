/*
 * Lists rental invoice lines from a local server in a grid and lets staff mark lines as returned,
 * which also puts the stock back. Each search path clears the grid and every search box except the
 * one in use, then calls searchRentalInvoice, which posts the four boxes as an XML request and
 * adds a row for each line with a style number. Editing the Return column triggers CellEndEdit,
 * which posts the new status and, on the first successful "Yes", calls ModifyStock to add the
 * quantity back. httpPost is shared by all requests and reports failures through
 * httpResponseStatus. parentForm must be set before the form is shown, because every request and
 * the close handler read it.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;

namespace Boutique2._0
{
    public partial class Rental : Form
    {
        /// <summary>
        /// Written by httpPost and read by callers right after each call, because the next call
        /// resets it; "" means the last request got a response.
        /// </summary>
        public string httpResponseStatus = "";
        public Rental()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Grid setup has to finish before the first search, because searchRentalInvoice adds ten
        /// values per row and relies on this column layout.
        /// </summary>
        private void Rental_Shown(object sender, EventArgs e)
        {
            // Nine text columns (0-8) are created here; inserting the combo box at index 8 below
            // pushes the ninth one to index 9, which gives ten columns in all.
            dataGridViewItems.ColumnCount = 9;
            // Column 3 (Product) gets a fixed width and wraps text, while columns 0-2 and 4-7 size
            // themselves to the cells on screen.
            dataGridViewItems.Columns[3].Width = 380;
            dataGridViewItems.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[6].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[7].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewItems.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // With the grid's default add-row, this leaves only the new-row placeholder, which
            // clearAll never removes.
            dataGridViewItems.RowCount = 1;
            dataGridViewItems.Columns[0].HeaderText = "Invoice No.";
            dataGridViewItems.Columns[1].HeaderText = "Purchased Date";
            dataGridViewItems.Columns[2].HeaderText = "Style No.";
            dataGridViewItems.Columns[3].HeaderText = "Product";
            dataGridViewItems.Columns[4].HeaderText = "Order Qty. (pc)";
            dataGridViewItems.Columns[5].HeaderText = "Paid";
            dataGridViewItems.Columns[6].HeaderText = "VIP Name";
            dataGridViewItems.Columns[7].HeaderText = "Phone";

            DataGridViewComboBoxColumn cbc = new DataGridViewComboBoxColumn();
            cbc.HeaderText = "Return";
            cbc.Items.Add("Yes");
            cbc.Items.Add("No");
            // The Return column is a combo box limited to "Yes" and "No", and it is the only
            // column the click handlers leave editable.
            dataGridViewItems.Columns.Insert(8, cbc);

            // This is the former column 8. It holds orders_products_id, which CellEndEdit sends to
            // identify the line.
            dataGridViewItems.Columns[9].HeaderText = "Ref.";

            dataGridViewItems.RowHeadersDefaultCellStyle.BackColor = Color.White;
            dataGridViewItems.RowHeadersDefaultCellStyle.ForeColor = Color.Black;

            // The four boxes are still empty here, so the first request carries empty filter
            // elements.
            searchRentalInvoice();

            textBoxBarcode.Focus();
            textBoxBarcode.SelectAll();
        }
        /// <summary>
        /// Appends rows without clearing the grid, so every caller except Rental_Shown runs
        /// clearAll first.
        /// </summary>
        private void searchRentalInvoice()
        {
            // Only the typed filter values are passed through SecurityElement.Escape, so
            // characters such as < or & in a box cannot break the XML request.
            string post_param = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<xmlRequest>\r\n<action>searchRentalInvoice</action>\r\n<email>" + parentForm.email + "</email>\r\n<productkey1>" + parentForm.productkey1 + "</productkey1>\r\n<productkey2>" + parentForm.productkey2 + "</productkey2>\r\n<pcname>" + System.Environment.MachineName + "</pcname>\r\n<username>" + System.Environment.UserName + "</username>\r\n<invoiceType>P</invoiceType>\r\n<products_barcode>" + SecurityElement.Escape(textBoxBarcode.Text) + "</products_barcode>\r\n<products_model>" + SecurityElement.Escape(textBoxSKU.Text) + "</products_model>\r\n<orders_id>" + SecurityElement.Escape(textBoxInvoice.Text) + "</orders_id>\r\n<customer_mobile>" + SecurityElement.Escape(textBoxPhone.Text) + "</customer_mobile>\r\n</xmlRequest>";
            // Next(876543210) gives 0 to 876543209, and this value is appended as r so each
            // request URL differs.
            System.Random randnum = new System.Random();
            string responseFromServer = httpPost("http://127.0.0.1/eshop_admin/an_inv.php?r=" + randnum.Next(876543210).ToString(), post_param);
            // Escapes ampersands so XDocument.Parse accepts text fields from the server; this also
            // turns an existing "&amp;" into "&amp;amp;".
            responseFromServer = responseFromServer.Replace("&", "&amp;");
            // httpResponseStatus names the failure of this request, if any, so a failed search adds
            // no rows.
            if (httpResponseStatus.Equals("") && !responseFromServer.Equals(""))
            {
                XDocument xmldoc = null;
                try
                {
                    // A body that still fails to parse ends the search quietly, leaving the grid
                    // as clearAll left it.
                    xmldoc = XDocument.Parse(responseFromServer);
                }
                catch
                {
                    return;
                }
                // Each list collects one field across all order elements in document order, and
                // the loop below pairs the lists by index. Entry i matches across lists only if
                // every order carries every field.
                List<string> xl_orders_id = xmldoc.Root.Elements("orders").Elements("order").Elements("orders_id").Select(element => element.Value).ToList();
                List<string> xl_orders_status_name = xmldoc.Root.Elements("orders").Elements("order").Elements("orders_status_name").Select(element => element.Value).ToList();
                List<string> xl_customers_fullname = xmldoc.Root.Elements("orders").Elements("order").Elements("customers_fullname").Select(element => element.Value).ToList();
                List<string> xl_customers_telephone = xmldoc.Root.Elements("orders").Elements("order").Elements("customers_telephone").Select(element => element.Value).ToList();
                List<string> xl_orders_products_id = xmldoc.Root.Elements("orders").Elements("order").Elements("orders_products_id").Select(element => element.Value).ToList();
                List<string> xl_products_name = xmldoc.Root.Elements("orders").Elements("order").Elements("products_name").Select(element => element.Value).ToList();
                List<string> xl_products_model = xmldoc.Root.Elements("orders").Elements("order").Elements("products_model").Select(element => element.Value).ToList();

                List<string> xl_final_price = xmldoc.Root.Elements("orders").Elements("order").Elements("final_price").Select(element => element.Value).ToList();
                List<string> xl_products_discount = xmldoc.Root.Elements("orders").Elements("order").Elements("products_discount").Select(element => element.Value).ToList();
                List<string> xl_products_quantity = xmldoc.Root.Elements("orders").Elements("order").Elements("products_quantity").Select(element => element.Value).ToList();
                List<string> xl_products_return = xmldoc.Root.Elements("orders").Elements("order").Elements("products_return").Select(element => element.Value).ToList();
                List<string> xl_date_purchased = xmldoc.Root.Elements("orders").Elements("order").Elements("date_purchased").Select(element => element.Value).ToList();

                // The count of products_name sets the loop, so a shorter companion list throws
                // ArgumentOutOfRangeException on indexing.
                for (int i = 0; i < xl_products_name.Count; i++)
                {
                    // Lines with an empty products_model are skipped. For example, three orders
                    // with models "A1", "" and "B2" add two rows.
                    if (xl_products_model[i] != "")
                    {
                        // Rows.Add returns the new row's index. The values follow the column order
                        // 0-9, with the return status in the combo column 8 and orders_products_id
                        // in column 9.
                        int row = dataGridViewItems.Rows.Add(new string[] { xl_orders_id[i], xl_date_purchased[i], xl_products_model[i], xl_products_name[i], xl_products_quantity[i], xl_orders_status_name[i], xl_customers_fullname[i], xl_customers_telephone[i], xl_products_return[i], xl_orders_products_id[i] });
                        // The Return cell's Tag is "Yes" once the line's stock is back, as it is
                        // for a line the server already has as returned.
                        dataGridViewItems.Rows[row].Cells[8].Tag = xl_products_return[i];
                    }
                }

            }
        }
        /// <summary>
        /// Posts postData as UTF-8 bytes to fullURL and returns the body, or "" on any failure. A
        /// connection error shows a message; every failure is recorded in httpResponseStatus, which
        /// a success leaves empty.
        /// </summary>
        public string httpPost(string fullURL, string postData)
        {
            // Resetting first means a failure from an earlier call can't leak into this one.
            httpResponseStatus = "";
            WebRequest request = HttpWebRequest.Create(fullURL);
            request.Method = "POST";
            // Create POST data and convert it to a byte array.

            byte[] byteArray = Encoding.UTF8.GetBytes(postData);
            request.ContentType = "application/x-www-form-urlencoded";
            // The length is counted in UTF-8 bytes, not characters; "é" counts as 2.
            request.ContentLength = byteArray.Length;
            Stream dataStream = null;
            try
            {
                // A failure while opening or writing the request stream is treated as no
                // connection: a message is shown and "" comes back at once.
                dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();
            }
            catch
            {
                httpResponseStatus = "ConnectionError";
                MessageBox.Show("Connection Error ...");
                return "";
            }
            WebResponse response = null;
            string responseFromServer = "";
            try
            {
                // Get the original response.
                response = request.GetResponse();

                // The status line and the body are both echoed to the console.
                Console.WriteLine(((HttpWebResponse)response).StatusDescription);

                // Get the stream containing all content returned by the requested server.
                dataStream = response.GetResponseStream();

                // Open the stream using a StreamReader for easy access.
                StreamReader reader = new StreamReader(dataStream);

                // Read the content fully up to the end.
                responseFromServer = reader.ReadToEnd();

                Console.WriteLine(responseFromServer);

                // Clean up the streams.
                reader.Close();
                // Exceptions other than WebException in this block are not caught here and reach
                // the caller.
                dataStream.Close();
                response.Close();
            }
            catch (WebException ex)
            {
                // This exception will be raised if the server didn't return 200 - OK
                // Try to retrieve more information about the network error
                HttpWebResponse errorResponse = (HttpWebResponse)ex.Response;

                // The HTTP status, such as "NotFound", or else the failure, such as "Timeout".
                httpResponseStatus = errorResponse != null ? errorResponse.StatusCode.ToString() : ex.Status.ToString();
                // After a WebException the result is still "", because the body is only assigned
                // after a full read.
                if (errorResponse != null) errorResponse.Close();
                if (response != null) response.Close();
            }
            return responseFromServer;
        }
        /// <summary>
        /// Closing this form also closes every sibling form that the parent tracks, and nulls each
        /// reference so the parent will open fresh ones later.
        /// </summary>
        private void Rental_FormClosed(object sender, FormClosedEventArgs e)
        {
            parentForm.rentalForm = null;

            if (parentForm.cashierForm != null)
            {
                parentForm.cashierForm.Close();
                parentForm.cashierForm = null;
            }
            if (parentForm.memberForm != null)
            {
                parentForm.memberForm.Close();
                parentForm.memberForm = null;
            }
            if (parentForm.productForm != null)
            {
                parentForm.productForm.Close();
                parentForm.productForm = null;
            }
            if (parentForm.stockForm != null)
            {
                parentForm.stockForm.Close();
                parentForm.stockForm = null;
            }
            if (parentForm.reservationForm != null)
            {
                parentForm.reservationForm.Close();
                parentForm.reservationForm = null;
            }
            if (parentForm.staffForm != null)
            {
                parentForm.staffForm.Close();
                parentForm.staffForm = null;
            }
            if (parentForm.summaryForm != null)
            {
                parentForm.summaryForm.Close();
                parentForm.summaryForm = null;
            }
            // Button colours are refreshed once, after all the references are cleared.
            parentForm.changeButtonColor("allForm");
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // No box is named "", so all four boxes are emptied.
            clearAll("");
        }
        private void clearAll(string exclude)
        {
            // The row count is taken once and row 0 is removed on each pass. Example: three data
            // rows plus the new row gives count 4; three removals follow, and the fourth pass sees
            // the new row and skips it.
            for (int count = dataGridViewItems.Rows.Count, i = 0; i < count; i++)
            {
                if (!dataGridViewItems.Rows[0].IsNewRow)
                {
                    dataGridViewItems.Rows.RemoveAt(0);
                }
            }
            // exclude names the box whose text becomes the search filter. For example,
            // clearAll("textBoxSKU") keeps the style number and empties barcode, invoice and
            // phone, so the search filters on the style number alone.
            if (exclude != "textBoxBarcode") { textBoxBarcode.Text = ""; }
            if (exclude != "textBoxSKU") { textBoxSKU.Text = ""; }
            if (exclude != "textBoxInvoice") { textBoxInvoice.Text = ""; }
            if (exclude != "textBoxPhone") { textBoxPhone.Text = ""; }
        }
        private void buttonScan_Click(object sender, EventArgs e)
        {
            // The barcode text is selected so the next scan replaces it rather than being
            // appended.
            textBoxBarcode.Focus();
            textBoxBarcode.SelectAll();
        }

        private void textBoxBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Barcode Enter searches directly and then reselects the box, ready for the next
                // scan.
                clearAll("textBoxBarcode");
                searchRentalInvoice();
                textBoxBarcode.Focus();
                textBoxBarcode.SelectAll();
            }
        }

        private void textBoxSKU_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter goes through the Call button, so keyboard and mouse follow the same
                // clear-then-search path.
                buttonCallSKU.PerformClick();
            }
        }
        private void textBoxInvoice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buttonCallInvoice.PerformClick();
            }
        }
        private void textBoxPhone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buttonCallCustomer.PerformClick();
            }
        }
        /// <summary>
        /// The same clear-then-search pattern is used for the invoice and phone buttons below, each
        /// keeping its own box.
        /// </summary>
        private void buttonCallSKU_Click(object sender, EventArgs e)
        {
            clearAll("textBoxSKU");
            searchRentalInvoice();
        }
        private void buttonCallInvoice_Click(object sender, EventArgs e)
        {
            clearAll("textBoxInvoice");
            searchRentalInvoice();
        }
        private void buttonCallCustomer_Click(object sender, EventArgs e)
        {
            clearAll("textBoxPhone");
            searchRentalInvoice();
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, which raises CellEndEdit. For a pending Return
            // choice, this is what sends it to the server.
            dataGridViewItems.EndEdit();
        }

        /// <summary>
        /// Every column except 8 is locked on each click, because rows added by later searches come
        /// in editable.
        /// </summary>
        private void dataGridViewItems_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dataRow in dataGridViewItems.Rows)
            {
                dataRow.Cells[0].ReadOnly = true;
                dataRow.Cells[1].ReadOnly = true;
                dataRow.Cells[2].ReadOnly = true;
                dataRow.Cells[3].ReadOnly = true;
                dataRow.Cells[4].ReadOnly = true;
                dataRow.Cells[5].ReadOnly = true;
                dataRow.Cells[6].ReadOnly = true;
                dataRow.Cells[7].ReadOnly = true;
                dataRow.Cells[9].ReadOnly = true;
            }
        }

        /// <summary>
        /// Double-click applies the same locking, so an edit can't start on another column before a
        /// click has run.
        /// </summary>
        private void dataGridViewItems_DoubleClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dataRow in dataGridViewItems.Rows)
            {
                dataRow.Cells[0].ReadOnly = true;
                dataRow.Cells[1].ReadOnly = true;
                dataRow.Cells[2].ReadOnly = true;
                dataRow.Cells[3].ReadOnly = true;
                dataRow.Cells[4].ReadOnly = true;
                dataRow.Cells[5].ReadOnly = true;
                dataRow.Cells[6].ReadOnly = true;
                dataRow.Cells[7].ReadOnly = true;
                dataRow.Cells[9].ReadOnly = true;
            }
        }

        /// <summary>
        /// Only a finished edit in the Return column reaches the server. It sends the line id from
        /// column 9, the chosen value and the quantity from column 4.
        /// </summary>
        private void dataGridViewItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 8)
            {
                return;
            }
            // Cell values are concatenated as they are, so a null value becomes an empty element.
            string post_param = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<xmlRequest>\r\n<action>updateRentalStatus</action>\r\n<email>" + parentForm.email + "</email>\r\n<productkey1>" + parentForm.productkey1 + "</productkey1>\r\n<productkey2>" + parentForm.productkey2 + "</productkey2>\r\n<pcname>" + System.Environment.MachineName + "</pcname>\r\n<username>" + System.Environment.UserName + "</username>\r\n<invoiceType>P</invoiceType>\r\n<orders_products_id>" + dataGridViewItems.Rows[e.RowIndex].Cells[9].Value + "</orders_products_id>\r\n<products_return>" + dataGridViewItems.Rows[e.RowIndex].Cells[8].Value + "</products_return>\r\n<products_quantity>" + dataGridViewItems.Rows[e.RowIndex].Cells[4].Value + "</products_quantity>\r\n</xmlRequest>";
            System.Random randnum = new System.Random();
            string responseFromServer = httpPost("http://127.0.0.1/eshop_admin/an_inv.php?r=" + randnum.Next(876543210).ToString(), post_param);
            responseFromServer = responseFromServer.Replace("&", "&amp;");
            // "Updated ..." appears only when the request succeeded and the reply body is empty.
            if (httpResponseStatus.Equals("") && responseFromServer.Equals(""))
            {
                MessageBox.Show("Updated ...");
            }
            //return item, stock +, once for each line and only when the return was recorded
            DataGridViewCell returnCell = dataGridViewItems.Rows[e.RowIndex].Cells[8];
            // The status checked here is the one from the status update, before ModifyStock posts
            // again. Example: a row loaded as "No" has Tag "No"; choosing "Yes" adds stock and
            // sets Tag to "Yes". Changing to "No" and back to "Yes" later adds nothing, and "No"
            // never removes stock.
            if (httpResponseStatus.Equals("") && "Yes".Equals(returnCell.Value) && !"Yes".Equals(returnCell.Tag))
            {
                ModifyStock("RETURN", e.RowIndex);
                returnCell.Tag = "Yes";
            }
        }

        /// <summary>
        /// Returns false without posting only when column 0 is empty, as it is in the new-row
        /// placeholder. Otherwise it returns true whatever the server answered.
        /// </summary>
        private bool ModifyStock(string action, int rowIndex)
        {
            if (dataGridViewItems.Rows[rowIndex].Cells[0].Value == null)
            {
                return false;
            }
            string quan = "";
            if (action.Equals("RETURN"))
            {
                // Parsing normalises the quantity, for example " 3" becomes "3". A non-integer
                // such as "2.5", or an empty cell, throws. Actions other than RETURN send an empty
                // quantity.
                quan = int.Parse(dataGridViewItems.Rows[rowIndex].Cells[4].Value.ToString()).ToString();
            }

            // The stock line is identified only by the style number from column 2; the barcode
            // element and currentAction element are sent empty.
            string post_param = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<xmlRequest>\r\n<action>" + action + "</action>\r\n<currentAction></currentAction>\r\n<email>" + parentForm.email + "</email>\r\n<productkey1>" + parentForm.productkey1 + "</productkey1>\r\n<productkey2>" + parentForm.productkey2 + "</productkey2>\r\n<pcname>" + System.Environment.MachineName + "</pcname>\r\n<username>" + System.Environment.UserName + "</username>\r\n<products_model>" + dataGridViewItems.Rows[rowIndex].Cells[2].Value + "</products_model>\r\n<products_barcode></products_barcode>\r\n<quantity>" + quan + "</quantity>\r\n</xmlRequest>";
            System.Random randnum = new System.Random();
            string responseFromServer = httpPost("http://127.0.0.1/eshop_admin/stockapi.php?r=" + randnum.Next(876543210).ToString(), post_param);
            responseFromServer = responseFromServer.Replace("&", "&amp;");

            return true;
        }
    }
}
