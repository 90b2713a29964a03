using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace Boutique2._0
{
    /// <summary>
    /// Main window. It opens the Rental List and the Order List inside itself and keeps a reference
    /// to each open window, which the windows clear as they close.
    /// </summary>
    public class Boutique : Form
    {
        private Panel panelMenu;
        private Button buttonRental;
        private Button buttonReservation;

        // The shop account that every request to the shop server carries, from App.config.
        public string email = ConfigurationManager.AppSettings["email"];
        public string productkey1 = ConfigurationManager.AppSettings["productkey1"];
        public string productkey2 = ConfigurationManager.AppSettings["productkey2"];

        public Rental rentalForm;
        public Reservation reservationForm;
        // Windows of the wider program; nothing here opens them.
        public Form cashierForm, memberForm, productForm, stockForm, staffForm, summaryForm;

        public Boutique()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panelMenu = new System.Windows.Forms.Panel();
            this.buttonRental = new System.Windows.Forms.Button();
            this.buttonReservation = new System.Windows.Forms.Button();
            this.panelMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMenu
            // 
            this.panelMenu.BackColor = System.Drawing.Color.White;
            this.panelMenu.Controls.Add(this.buttonRental);
            this.panelMenu.Controls.Add(this.buttonReservation);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(1354, 40);
            this.panelMenu.TabIndex = 0;
            // 
            // buttonRental
            // 
            this.buttonRental.BackColor = System.Drawing.Color.Lavender;
            this.buttonRental.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonRental.ForeColor = System.Drawing.Color.Black;
            this.buttonRental.Location = new System.Drawing.Point(5, 4);
            this.buttonRental.Name = "buttonRental";
            this.buttonRental.Size = new System.Drawing.Size(100, 31);
            this.buttonRental.TabIndex = 0;
            this.buttonRental.Text = "Rental List";
            this.buttonRental.UseVisualStyleBackColor = false;
            this.buttonRental.Click += new System.EventHandler(this.buttonRental_Click);
            // 
            // buttonReservation
            // 
            this.buttonReservation.BackColor = System.Drawing.Color.Lavender;
            this.buttonReservation.Font = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonReservation.ForeColor = System.Drawing.Color.Black;
            this.buttonReservation.Location = new System.Drawing.Point(110, 4);
            this.buttonReservation.Name = "buttonReservation";
            this.buttonReservation.Size = new System.Drawing.Size(100, 31);
            this.buttonReservation.TabIndex = 1;
            this.buttonReservation.Text = "Order List";
            this.buttonReservation.UseVisualStyleBackColor = false;
            this.buttonReservation.Click += new System.EventHandler(this.buttonReservation_Click);
            // 
            // Boutique
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1354, 773);
            this.Controls.Add(this.panelMenu);
            this.IsMdiContainer = true;
            this.Name = "Boutique";
            this.Text = "Boutique";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void buttonRental_Click(object sender, EventArgs e)
        {
            if (rentalForm == null)
            {
                rentalForm = new Rental();
                rentalForm.parentForm = this;
                // Mono makes a window's BindingContext on first use, which rebinds its grid and ends
                // the status edit that asked for it; one made up front keeps that first edit.
                rentalForm.BindingContext = new BindingContext();
            }
            showChild(rentalForm, "rentalForm");
        }

        private void buttonReservation_Click(object sender, EventArgs e)
        {
            if (reservationForm == null)
            {
                reservationForm = new Reservation();
                reservationForm.parentForm = this;
                reservationForm.BindingContext = new BindingContext();
            }
            showChild(reservationForm, "reservationForm");
        }

        /// <summary>
        /// Shows a child window inside this one, or brings an open one forward, and highlights its
        /// button.
        /// </summary>
        private void showChild(Form child, string formName)
        {
            child.MdiParent = this;
            child.Show();
            child.Activate();
            changeButtonColor(formName);
        }

        /// <summary>
        /// Highlights the button of the window named by formName ("rentalForm" or
        /// "reservationForm") and returns the others to plain; "allForm" returns every button to
        /// plain.
        /// </summary>
        public void changeButtonColor(string formName)
        {
            buttonRental.BackColor = formName == "rentalForm" ? Color.LightPink : Color.Lavender;
            buttonReservation.BackColor = formName == "reservationForm" ? Color.LightPink : Color.Lavender;
        }
    }
}
