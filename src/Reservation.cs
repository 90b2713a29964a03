/*
 * Shows reservation order lines fetched from a local HTTP endpoint, and lets staff change each
 * line's arrival and take status. When the form is shown, it builds the grid's eleven columns and
 * runs a search with the four search fields still empty. Each search control calls clearAll,
 * keeping only its own field, and then searchReservationInvoice, which posts an XML request
 * through httpPost and adds one row per returned order line. Ending an edit in one of the two
 * combo-box columns posts updateReservationStatus for that row. Both requests share httpPost and
 * its httpResponseStatus field, and parentForm must be assigned before the form is shown.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data;
using System.Media;
using System.Security;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;

namespace Boutique2._0
{
    public class Reservation : Form
    {
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewItems;
        private Panel panel1;
        private Button buttonScan;
        private Button buttonCallCustomer;
        private Label labelPhone;
        private TextBox textBoxPhone;
        private Button buttonCallSKU;
        private Button buttonCallInvoice;
        private Label labelInvoice;
        private TextBox textBoxInvoice;
        private Button buttonClear;
        private Label labelBarcode;
        private TextBox textBoxBarcode;
        private Label labelSKU;
        private TextBox textBoxSKU;
        private Button buttonUpdate;

        /// <summary>
        /// Supplies the credentials sent in every request, and tracks the other open forms that
        /// FormClosed closes. It is dereferenced without a null check in Shown, FormClosed and both
        /// requests.
        /// </summary>
        public Boutique parentForm;
        public Reservation childForm;
        /// <summary>
        /// Holds the outcome of the last httpPost call. Empty means success; otherwise it holds
        /// "ConnectionError", an HTTP status name or a WebExceptionStatus name. Callers read it
        /// right after the call, because the next call overwrites it.
        /// </summary>
        public string httpResponseStatus = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid on the left, the panel of search fields on the right and the Update
        /// button above the grid, and wires every handler. No grid columns are created here;
        /// Reservation_Shown builds them.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewItems = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonScan = new System.Windows.Forms.Button();
            this.buttonCallCustomer = new System.Windows.Forms.Button();
            this.labelPhone = new System.Windows.Forms.Label();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.buttonCallSKU = new System.Windows.Forms.Button();
            this.buttonCallInvoice = new System.Windows.Forms.Button();
            this.labelInvoice = new System.Windows.Forms.Label();
            this.textBoxInvoice = new System.Windows.Forms.TextBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.labelBarcode = new System.Windows.Forms.Label();
            this.textBoxBarcode = new System.Windows.Forms.TextBox();
            this.labelSKU = new System.Windows.Forms.Label();
            this.textBoxSKU = new System.Windows.Forms.TextBox();
            this.buttonUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewItems)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewItems
            // 
            this.dataGridViewItems.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightPink;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightPink;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewItems.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewItems.Location = new System.Drawing.Point(12, 142);
            this.dataGridViewItems.Name = "dataGridViewItems";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewItems.RowTemplate.Height = 24;
            this.dataGridViewItems.Size = new System.Drawing.Size(1033, 559);
            this.dataGridViewItems.TabIndex = 1;
            this.dataGridViewItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewItems_CellEndEdit);
            this.dataGridViewItems.Click += new System.EventHandler(this.dataGridViewItems_Click);
            this.dataGridViewItems.DoubleClick += new System.EventHandler(this.dataGridViewItems_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonScan);
            this.panel1.Controls.Add(this.buttonCallCustomer);
            this.panel1.Controls.Add(this.labelPhone);
            this.panel1.Controls.Add(this.textBoxPhone);
            this.panel1.Controls.Add(this.buttonCallSKU);
            this.panel1.Controls.Add(this.buttonCallInvoice);
            this.panel1.Controls.Add(this.labelInvoice);
            this.panel1.Controls.Add(this.textBoxInvoice);
            this.panel1.Controls.Add(this.buttonClear);
            this.panel1.Controls.Add(this.labelBarcode);
            this.panel1.Controls.Add(this.textBoxBarcode);
            this.panel1.Controls.Add(this.labelSKU);
            this.panel1.Controls.Add(this.textBoxSKU);
            this.panel1.Location = new System.Drawing.Point(1051, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(312, 734);
            this.panel1.TabIndex = 3;
            // 
            // buttonScan
            // 
            this.buttonScan.BackColor = System.Drawing.Color.Lavender;
            this.buttonScan.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonScan.ForeColor = System.Drawing.Color.Black;
            this.buttonScan.Location = new System.Drawing.Point(161, 131);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(68, 31);
            this.buttonScan.TabIndex = 38;
            this.buttonScan.Text = "Scan";
            this.buttonScan.UseVisualStyleBackColor = false;
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // buttonCallCustomer
            // 
            this.buttonCallCustomer.BackColor = System.Drawing.Color.Lavender;
            this.buttonCallCustomer.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonCallCustomer.ForeColor = System.Drawing.Color.Black;
            this.buttonCallCustomer.Location = new System.Drawing.Point(234, 98);
            this.buttonCallCustomer.Name = "buttonCallCustomer";
            this.buttonCallCustomer.Size = new System.Drawing.Size(66, 31);
            this.buttonCallCustomer.TabIndex = 25;
            this.buttonCallCustomer.Text = "Call";
            this.buttonCallCustomer.UseVisualStyleBackColor = false;
            this.buttonCallCustomer.Click += new System.EventHandler(this.buttonCallCustomer_Click);
            // 
            // labelPhone
            // 
            this.labelPhone.AutoSize = true;
            this.labelPhone.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelPhone.Location = new System.Drawing.Point(15, 106);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.Size = new System.Drawing.Size(71, 17);
            this.labelPhone.TabIndex = 24;
            this.labelPhone.Text = "VIP Phone";
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.BackColor = System.Drawing.Color.White;
            this.textBoxPhone.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBoxPhone.ForeColor = System.Drawing.Color.Black;
            this.textBoxPhone.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxPhone.Location = new System.Drawing.Point(92, 100);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(136, 29);
            this.textBoxPhone.TabIndex = 23;
            this.textBoxPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPhone_KeyDown);
            // 
            // buttonCallSKU
            // 
            this.buttonCallSKU.BackColor = System.Drawing.Color.Lavender;
            this.buttonCallSKU.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonCallSKU.ForeColor = System.Drawing.Color.Black;
            this.buttonCallSKU.Location = new System.Drawing.Point(233, 35);
            this.buttonCallSKU.Name = "buttonCallSKU";
            this.buttonCallSKU.Size = new System.Drawing.Size(66, 31);
            this.buttonCallSKU.TabIndex = 22;
            this.buttonCallSKU.Text = "Call";
            this.buttonCallSKU.UseVisualStyleBackColor = false;
            this.buttonCallSKU.Click += new System.EventHandler(this.buttonCallSKU_Click);
            // 
            // buttonCallInvoice
            // 
            this.buttonCallInvoice.BackColor = System.Drawing.Color.Lavender;
            this.buttonCallInvoice.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonCallInvoice.ForeColor = System.Drawing.Color.Black;
            this.buttonCallInvoice.Location = new System.Drawing.Point(233, 67);
            this.buttonCallInvoice.Name = "buttonCallInvoice";
            this.buttonCallInvoice.Size = new System.Drawing.Size(66, 31);
            this.buttonCallInvoice.TabIndex = 21;
            this.buttonCallInvoice.Text = "Call";
            this.buttonCallInvoice.UseVisualStyleBackColor = false;
            this.buttonCallInvoice.Click += new System.EventHandler(this.buttonCallInvoice_Click);
            // 
            // labelInvoice
            // 
            this.labelInvoice.AutoSize = true;
            this.labelInvoice.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelInvoice.Location = new System.Drawing.Point(15, 72);
            this.labelInvoice.Name = "labelInvoice";
            this.labelInvoice.Size = new System.Drawing.Size(51, 17);
            this.labelInvoice.TabIndex = 20;
            this.labelInvoice.Text = "Invoice";
            // 
            // textBoxInvoice
            // 
            this.textBoxInvoice.BackColor = System.Drawing.Color.White;
            this.textBoxInvoice.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBoxInvoice.ForeColor = System.Drawing.Color.Black;
            this.textBoxInvoice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxInvoice.Location = new System.Drawing.Point(92, 68);
            this.textBoxInvoice.Name = "textBoxInvoice";
            this.textBoxInvoice.Size = new System.Drawing.Size(135, 29);
            this.textBoxInvoice.TabIndex = 19;
            this.textBoxInvoice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxInvoice_KeyDown);
            // 
            // buttonClear
            // 
            this.buttonClear.BackColor = System.Drawing.Color.Lavender;
            this.buttonClear.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonClear.ForeColor = System.Drawing.Color.Black;
            this.buttonClear.Location = new System.Drawing.Point(91, 131);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 31);
            this.buttonClear.TabIndex = 18;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // labelBarcode
            // 
            this.labelBarcode.AutoSize = true;
            this.labelBarcode.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelBarcode.Location = new System.Drawing.Point(15, 9);
            this.labelBarcode.Name = "labelBarcode";
            this.labelBarcode.Size = new System.Drawing.Size(57, 17);
            this.labelBarcode.TabIndex = 5;
            this.labelBarcode.Text = "Barcode";
            // 
            // textBoxBarcode
            // 
            this.textBoxBarcode.BackColor = System.Drawing.Color.White;
            this.textBoxBarcode.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBoxBarcode.ForeColor = System.Drawing.Color.Black;
            this.textBoxBarcode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxBarcode.Location = new System.Drawing.Point(92, 5);
            this.textBoxBarcode.Name = "textBoxBarcode";
            this.textBoxBarcode.Size = new System.Drawing.Size(207, 29);
            this.textBoxBarcode.TabIndex = 4;
            this.textBoxBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBarcode_KeyDown);
            // 
            // labelSKU
            // 
            this.labelSKU.AutoSize = true;
            this.labelSKU.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelSKU.Location = new System.Drawing.Point(15, 40);
            this.labelSKU.Name = "labelSKU";
            this.labelSKU.Size = new System.Drawing.Size(61, 17);
            this.labelSKU.TabIndex = 1;
            this.labelSKU.Text = "Style No.";
            // 
            // textBoxSKU
            // 
            this.textBoxSKU.BackColor = System.Drawing.Color.White;
            this.textBoxSKU.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBoxSKU.ForeColor = System.Drawing.Color.Black;
            this.textBoxSKU.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxSKU.Location = new System.Drawing.Point(92, 36);
            this.textBoxSKU.Name = "textBoxSKU";
            this.textBoxSKU.Size = new System.Drawing.Size(135, 29);
            this.textBoxSKU.TabIndex = 0;
            this.textBoxSKU.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSKU_KeyDown);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.BackColor = System.Drawing.Color.Lavender;
            this.buttonUpdate.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonUpdate.ForeColor = System.Drawing.Color.Black;
            this.buttonUpdate.Location = new System.Drawing.Point(962, 105);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(83, 31);
            this.buttonUpdate.TabIndex = 19;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.UseVisualStyleBackColor = false;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // Reservation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1354, 733);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridViewItems);
            this.Name = "Reservation";
            this.Text = "Order List";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Reservation_FormClosed);
            this.Shown += new System.EventHandler(this.Reservation_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewItems)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        public Reservation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Drops the parent's reference to this form, then closes and nulls each of the seven other
        /// forms the parent tracks, if open, before passing "allForm" to
        /// parentForm.changeButtonColor.
        /// </summary>
        private void Reservation_FormClosed(object sender, FormClosedEventArgs e)
        {
            parentForm.reservationForm = null;
            if (parentForm.cashierForm != null) { parentForm.cashierForm.Close(); parentForm.cashierForm = null; }
            if (parentForm.memberForm != null) { parentForm.memberForm.Close(); parentForm.memberForm = null; }
            if (parentForm.productForm != null) { parentForm.productForm.Close(); parentForm.productForm = null; }
            if (parentForm.stockForm != null) { parentForm.stockForm.Close(); parentForm.stockForm = null; }
            if (parentForm.staffForm != null) { parentForm.staffForm.Close(); parentForm.staffForm = null; }
            if (parentForm.rentalForm != null) { parentForm.rentalForm.Close(); parentForm.rentalForm = null; }
            if (parentForm.summaryForm != null) { parentForm.summaryForm.Close(); parentForm.summaryForm = null; }
            parentForm.changeButtonColor("allForm");
        }

        private void Reservation_Shown(object sender, EventArgs e)
        {
            // Creates nine text columns at indexes 0 to 8. Column 3 gets a fixed width for product
            // names, while the others size to their displayed cells.
            dataGridViewItems.ColumnCount = 9;
            dataGridViewItems.Columns[3].Width = 280;

            dataGridViewItems.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[6].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewItems.Columns[7].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            dataGridViewItems.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewItems.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // With user row-adding left on, this single row is the grid's new-row placeholder,
            // which clearAll never removes.
            dataGridViewItems.RowCount = 1;

            dataGridViewItems.Columns[0].HeaderText = "Invoice No.";
            dataGridViewItems.Columns[1].HeaderText = "Purchased Date";
            dataGridViewItems.Columns[2].HeaderText = "Style No.";
            dataGridViewItems.Columns[3].HeaderText = "Product";
            dataGridViewItems.Columns[4].HeaderText = "Order Qty. (pc)";
            dataGridViewItems.Columns[5].HeaderText = "Paid";
            dataGridViewItems.Columns[6].HeaderText = "VIP Name";
            dataGridViewItems.Columns[7].HeaderText = "Phone";
            DataGridViewComboBoxColumn combobox = new DataGridViewComboBoxColumn();
            combobox.HeaderText = "Arrival";
            combobox.Items.Add("Yes");
            combobox.Items.Add("No");
            // Inserting at 8 shifts the ninth text column from index 8 to 9, and the next insert
            // at 9 shifts it to 10. The final layout is text columns 0 to 7, Arrival at 8, Order
            // Status at 9 and Ref. at 10; the handlers below rely on these indexes.
            dataGridViewItems.Columns.Insert(8, combobox);
            combobox = new DataGridViewComboBoxColumn();
            combobox.HeaderText = "Order Status";
            combobox.Items.Add("Take");
            combobox.Items.Add("Order");
            dataGridViewItems.Columns.Insert(9, combobox);
            dataGridViewItems.Columns[10].HeaderText = "Ref.";
            // The ninth text column is auto-sized only now, at its final index: Mono's grid fails to
            // insert a column in front of an auto-sized one.
            dataGridViewItems.Columns[10].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            dataGridViewItems.RowHeadersDefaultCellStyle.BackColor = Color.White;
            dataGridViewItems.RowHeadersDefaultCellStyle.ForeColor = Color.Black;

            // The text boxes are still empty here, so this first request carries no barcode,
            // style, invoice or phone filter.
            searchReservationInvoice();
            textBoxBarcode.Focus();
            textBoxBarcode.SelectAll();
        }

        /// <summary>
        /// Appends rows for the orders matching the four search fields and never removes any, so
        /// callers clear the grid first. Only the user-typed values are passed through
        /// SecurityElement.Escape, so a &lt;, &gt; or &amp; in them cannot break the request XML.
        /// </summary>
        private void searchReservationInvoice()
        {
            string http_request = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
                "<xmlRequest>\r\n" +
                "<action>searchReservationInvoice</action>\r\n" +
                "<email>" + parentForm.email + "</email>\r\n" +
                "<productkey1>" + parentForm.productkey1 + "</productkey1>\r\n" +
                "<productkey2>" + parentForm.productkey2 + "</productkey2>\r\n" +
                "<pcname>" + Environment.MachineName + "</pcname>\r\n" +
                "<username>" + Environment.UserName + "</username>\r\n" +
                "<invoiceType>P</invoiceType>\r\n" +
                "<products_barcode>" + SecurityElement.Escape(textBoxBarcode.Text) + "</products_barcode>\r\n" +
                "<products_model>" + SecurityElement.Escape(textBoxSKU.Text) + "</products_model>\r\n" +
                "<orders_id>" + SecurityElement.Escape(textBoxInvoice.Text) + "</orders_id>\r\n" +
                "<customer_mobile>" + SecurityElement.Escape(textBoxPhone.Text) + "</customer_mobile>\r\n" +
                "</xmlRequest>";
            // Next(876543210) yields 0 to 876543209, so successive identical searches go to
            // different URLs.
            Random random = new Random();
            string http_response = httpPost("http://127.0.0.1/eshop_admin/an_inv.php?r=" + random.Next(876543210).ToString(), http_request);
            // Every & becomes &amp;, so a bare ampersand in a reply value does not make
            // XDocument.Parse throw.
            http_response = http_response.Replace("&", "&amp;");
            // Nothing is added when httpResponseStatus records a failure of this request or the
            // reply is empty.
            if (httpResponseStatus.Equals("") && !http_response.Equals(""))
            {
                // An unparsable reply returns silently and leaves the grid as it was.
                XDocument xdoc = null; try { xdoc = XDocument.Parse(http_response); } catch { return; }

                // Each list gathers one child element across all order elements independently. Row
                // i pairs the i-th entry of every list, so each order must carry every child
                // element; otherwise the lists misalign or an index runs past a shorter list.
                List<string>
                    orders_id = xdoc.Root.Elements("orders").Elements("order").Elements("orders_id").Select(element => element.Value).ToList(),
                    orders_status_name = xdoc.Root.Elements("orders").Elements("order").Elements("orders_status_name").Select(element => element.Value).ToList(),
                    customers_fullname = xdoc.Root.Elements("orders").Elements("order").Elements("customers_fullname").Select(element => element.Value).ToList(),
                    customers_telephone = xdoc.Root.Elements("orders").Elements("order").Elements("customers_telephone").Select(element => element.Value).ToList(),
                    orders_products_id = xdoc.Root.Elements("orders").Elements("order").Elements("orders_products_id").Select(element => element.Value).ToList(),
                    products_name = xdoc.Root.Elements("orders").Elements("order").Elements("products_name").Select(element => element.Value).ToList(),
                    products_model = xdoc.Root.Elements("orders").Elements("order").Elements("products_model").Select(element => element.Value).ToList(),
                    final_price = xdoc.Root.Elements("orders").Elements("order").Elements("final_price").Select(element => element.Value).ToList(),
                    products_discount = xdoc.Root.Elements("orders").Elements("order").Elements("products_discount").Select(element => element.Value).ToList(),
                    products_quantity = xdoc.Root.Elements("orders").Elements("order").Elements("products_quantity").Select(element => element.Value).ToList(),
                    products_arrival = xdoc.Root.Elements("orders").Elements("order").Elements("products_arrival").Select(element => element.Value).ToList(),
                    products_take = xdoc.Root.Elements("orders").Elements("order").Elements("products_take").Select(element => element.Value).ToList(),
                    date_purchased = xdoc.Root.Elements("orders").Elements("order").Elements("date_purchased").Select(element => element.Value).ToList();

                // The row count follows products_name. An order whose products_model is empty is
                // skipped. Values map by position: orders_status_name lands in the "Paid" column,
                // and orders_products_id lands in column 10, which CellEndEdit sends back.
                for (int i = 0; i < products_name.Count; i++)
                {
                    if (!products_model[i].Equals(""))
                        dataGridViewItems.Rows.Add(orders_id[i], date_purchased[i], products_model[i], products_name[i], products_quantity[i], orders_status_name[i], customers_fullname[i], customers_telephone[i], products_arrival[i], products_take[i], orders_products_id[i]);
                }
            }
        }

        /// <summary>
        /// Posts postData as UTF-8 and returns the reply body. It shows a message and returns an
        /// empty string if the request stream cannot be opened. It also returns an empty string on
        /// any WebException. Every failure is recorded in httpResponseStatus, which a success
        /// leaves empty.
        /// </summary>
        public string httpPost(string fullURL, string postData)
        {
            // Reset first, so a failure from an earlier call does not make this call look failed.
            httpResponseStatus = "";
            WebRequest request = WebRequest.Create(fullURL);
            request.Method = "POST";
            byte[] byteArray = Encoding.UTF8.GetBytes(postData);
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = byteArray.Length;
            Stream dataStream = null;
            try
            {
                dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();
            }
            catch { httpResponseStatus = "ConnectionError"; MessageBox.Show("Connection Error ..."); return ""; }

            string responseFromServer = "";
            WebResponse response = null;
            try
            {
                response = request.GetResponse();
                // Logs the status line and the body to the console.
                Console.WriteLine(((HttpWebResponse)response).StatusDescription);
                dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                responseFromServer = reader.ReadToEnd();
                Console.WriteLine(responseFromServer);
                reader.Close();
                dataStream.Close();
                response.Close();
            }
            catch (WebException e)
            {
                HttpWebResponse errorResponse = e.Response as HttpWebResponse;
                // The HTTP status, such as "NotFound", or else the failure, such as "Timeout".
                httpResponseStatus = errorResponse != null ? errorResponse.StatusCode.ToString() : e.Status.ToString();
                if (errorResponse != null) errorResponse.Close();
                if (response != null) response.Close();
            }
            // This stays empty when the WebException branch ran, so callers see "" together with a
            // non-empty httpResponseStatus.
            return responseFromServer;
        }

        /// <summary>
        /// The Call buttons clear the grid and the other three fields, so each search filters by
        /// one field only. For example, with a phone and a style entered, the style button sends
        /// the style alone.
        /// </summary>
        private void buttonCallSKU_Click(object sender, EventArgs e)
        {
            clearAll("textBoxSKU"); searchReservationInvoice();
        }

        private void buttonCallInvoice_Click(object sender, EventArgs e)
        {
            clearAll("textBoxInvoice"); searchReservationInvoice();
        }

        private void buttonCallCustomer_Click(object sender, EventArgs e)
        {
            clearAll("textBoxPhone"); searchReservationInvoice();
        }

        /// <summary>
        /// Same as the Call buttons but for the barcode field. The text is reselected afterwards,
        /// so the next scan replaces it.
        /// </summary>
        private void textBoxBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                clearAll("textBoxBarcode"); searchReservationInvoice();
                textBoxBarcode.Focus();
                textBoxBarcode.SelectAll();
            }
        }

        /// <summary>
        /// Enter in each of these three fields routes through its Call button, so the key and the
        /// click share one path.
        /// </summary>
        private void textBoxSKU_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) buttonCallSKU.PerformClick();
        }

        private void textBoxInvoice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) buttonCallInvoice.PerformClick();
        }

        private void textBoxPhone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) buttonCallCustomer.PerformClick();
        }

        /// <summary>
        /// Only moves focus and selects the text, ready for the next scan; no search runs.
        /// </summary>
        private void buttonScan_Click(object sender, EventArgs e)
        {
            textBoxBarcode.Focus();
            textBoxBarcode.SelectAll();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            clearAll("");
        }

        /// <summary>
        /// exclude names the one field to keep. "" or any unknown name clears all four fields. The
        /// count is captured before the loop, and each pass removes row 0 unless it is the new-row
        /// placeholder. Example: three data rows plus the placeholder give count 4; passes 1 to 3
        /// remove the data rows, and pass 4 finds the placeholder at index 0 and leaves it.
        /// </summary>
        private void clearAll(string exclude)
        {
            int count = dataGridViewItems.Rows.Count;
            for (int i = 0; i < count; i++) { if (!dataGridViewItems.Rows[0].IsNewRow) dataGridViewItems.Rows.RemoveAt(0); }
            if (exclude != "textBoxBarcode") textBoxBarcode.Text = "";
            if (exclude != "textBoxSKU") textBoxSKU.Text = "";
            if (exclude != "textBoxInvoice") textBoxInvoice.Text = "";
            if (exclude != "textBoxPhone") textBoxPhone.Text = "";
        }

        /// <summary>
        /// Marks every column except 8 and 9 read-only in each row, so only the Arrival and Order
        /// Status combo cells stay editable. DoubleClick applies the same flags.
        /// </summary>
        private void dataGridViewItems_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in this.dataGridViewItems.Rows)
            {
                r.Cells[0].ReadOnly = true;
                r.Cells[1].ReadOnly = true;
                r.Cells[2].ReadOnly = true;
                r.Cells[3].ReadOnly = true;
                r.Cells[4].ReadOnly = true;
                r.Cells[5].ReadOnly = true;
                r.Cells[6].ReadOnly = true;
                r.Cells[7].ReadOnly = true;
                r.Cells[10].ReadOnly = true;
            }
        }

        private void dataGridViewItems_DoubleClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in this.dataGridViewItems.Rows)
            {
                r.Cells[0].ReadOnly = true;
                r.Cells[1].ReadOnly = true;
                r.Cells[2].ReadOnly = true;
                r.Cells[3].ReadOnly = true;
                r.Cells[4].ReadOnly = true;
                r.Cells[5].ReadOnly = true;
                r.Cells[6].ReadOnly = true;
                r.Cells[7].ReadOnly = true;
                r.Cells[10].ReadOnly = true;
            }
        }

        /// <summary>
        /// Any column other than Arrival (8) and Order Status (9) returns at once. The request
        /// sends the row's Ref. (10), take (9) and arrival (8) cell values as they stand after the
        /// edit.
        /// </summary>
        private void dataGridViewItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 8 && e.ColumnIndex != 9) return;

            string http_request = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
                "<xmlRequest>\r\n" +
                "<action>updateReservationStatus</action>\r\n" +
                "<email>" + parentForm.email + "</email>\r\n" +
                "<productkey1>" + parentForm.productkey1 + "</productkey1>\r\n" +
                "<productkey2>" + parentForm.productkey2 + "</productkey2>\r\n" +
                "<pcname>" + Environment.MachineName + "</pcname>\r\n" +
                "<username>" + Environment.UserName + "</username>\r\n" +
                "<invoiceType>P</invoiceType>\r\n" +
                "<orders_products_id>" + dataGridViewItems.Rows[e.RowIndex].Cells[10].Value + "</orders_products_id>\r\n" +
                "<products_take>" + dataGridViewItems.Rows[e.RowIndex].Cells[9].Value + "</products_take>\r\n" +
                "<products_arrival>" + dataGridViewItems.Rows[e.RowIndex].Cells[8].Value + "</products_arrival>\r\n" +
                "</xmlRequest>";
            Random random = new Random();
            string http_response = httpPost("http://127.0.0.1/eshop_admin/an_inv.php?r=" + random.Next(876543210).ToString(), http_request);
            http_response = http_response.Replace("&", "&amp;");
            // Success is assumed when the request did not fail and the reply is empty.
            if (httpResponseStatus.Equals("") && http_response.Equals("")) MessageBox.Show("Updated ...");
        }

        /// <summary>
        /// EndEdit commits the cell being edited, which raises CellEndEdit. If that cell is in
        /// column 8 or 9, this sends the update without the user leaving the cell.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            dataGridViewItems.EndEdit();
        }
    }
}
