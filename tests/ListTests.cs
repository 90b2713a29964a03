/*
 * Drives the main window's Rental List and Order List buttons against the local shop server and
 * checks what the two list windows show. Each test clicks buttons through WindowTest's reflection
 * helpers, which pump the message loop after every action, then reads grid lines by their last
 * column, Ref. The tests check that opening a list fills its grid with the seeded lines and that a
 * search by any of four boxes filters those lines and empties the other boxes. They also check
 * Clear, that closing one list closes both and resets the menu buttons, and that a grid click
 * locks all columns except the status ones.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Boutique2._0.Tests
{
    public class ListTests : WindowTest
    {
        /// <summary>
        /// Boxes and CallButtons are parallel arrays: the box at each index pairs with the button
        /// that runs its search. The barcode box has no button, so it is searched only by Enter.
        /// </summary>
        static readonly string[] Boxes = { "textBoxBarcode", "textBoxSKU", "textBoxInvoice", "textBoxPhone" };
        static readonly string[] CallButtons = { null, "buttonCallSKU", "buttonCallInvoice", "buttonCallCustomer" };

        [Fact]
        public void RentalListButtonOpensTheRentalListOnceWithTheRentalLines()
        {
            // The second click must reuse the window, so the field still holds the same Rental and
            // the main window has a single MDI child.
            Click(main, "buttonRental");
            Rental rental = main.rentalForm;
            Click(main, "buttonRental");

            Assert.Same(rental, main.rentalForm);
            Assert.Equal(new Form[] { rental }, main.MdiChildren);
            Assert.Equal(Color.LightPink, Field<Button>(main, "buttonRental").BackColor);
            Assert.Equal(new[] { "Invoice No.", "Purchased Date", "Style No.", "Product", "Order Qty. (pc)", "Paid", "VIP Name", "Phone", "Return", "Ref." },
                Grid(rental).Columns.Cast<DataGridViewColumn>().Select(column => column.HeaderText));
            // Line 12 has no style no.; the reservation lines are 21 to 23.
            Assert.Equal("11,13", Refs(rental));
            Assert.Equal(new[] { "5001", "2026-11-02 14:10:00", "RG100", "Silk & Lace Evening Gown", "1", "Paid", "Mary Chan", "91234567", "", "11" },
                Cells(Lines(rental)[0]));
            Assert.Equal("No", Cells(Lines(rental)[1])[8]);
            // No message box may appear when opening with the server up.
            Assert.Empty(shown);
        }

        [Fact]
        public void RentalListSearchesByEachBox()
        {
            // A 404 on opening does not stop later searches.
            Serve(404);
            // While every an_inv.php request is answered with 404, the list opens with an empty
            // grid.
            Click(main, "buttonRental");
            Assert.Empty(Lines(main.rentalForm));
            Serve();
            CheckSearches(main.rentalForm, new[] { "4710000002002", "RG100", "5002", "91234567" }, new[] { "13", "11", "13", "11" });
        }

        [Fact]
        public void OrderListButtonOpensTheOrderListWithTheReservationLinesAndSearches()
        {
            Click(main, "buttonReservation");
            Reservation reservation = main.reservationForm;

            Assert.Equal(new Form[] { reservation }, main.MdiChildren);
            Assert.Equal(Color.LightPink, Field<Button>(main, "buttonReservation").BackColor);
            Assert.Equal(new[] { "Invoice No.", "Purchased Date", "Style No.", "Product", "Order Qty. (pc)", "Paid", "VIP Name", "Phone", "Arrival", "Order Status", "Ref." },
                Grid(reservation).Columns.Cast<DataGridViewColumn>().Select(column => column.HeaderText));
            // Line 22 has no style no.
            Assert.Equal("21,23", Refs(reservation));
            Assert.Equal(new[] { "6001", "2026-11-05 16:45:00", "OD300", "Linen Summer Dress", "1", "Paid", "Anna Lee", "92345678", "No", "Order", "21" },
                Cells(Lines(reservation)[0]));
            CheckSearches(reservation, new[] { "4710000004004", "OD300", "6002", "92345678" }, new[] { "23", "21", "23", "21" });
        }

        /// <summary>
        /// Searches by each box in turn, by Enter and by its Call button, with the other boxes
        /// filled: only the matching lines stay and the other boxes are emptied. Then a search
        /// that matches nothing.
        /// </summary>
        static void CheckSearches(Form window, string[] values, string[] refs)
        {
            // For each box i, values[i] is the search text and refs[i] is the one Ref. expected to
            // remain.
            for (int i = 0; i < Boxes.Length; i++)
            {
                // Distinct drops the duplicate null for the barcode box, so that box is searched
                // once, by Enter. Every other box is searched twice: once by Enter and once by its
                // Call button.
                foreach (string call in new[] { null, CallButtons[i] }.Distinct())
                {
                    // Filling the other boxes with x shows that the search uses only the box that
                    // triggered it and empties the rest.
                    foreach (string box in Boxes) Field<TextBox>(window, box).Text = box == Boxes[i] ? values[i] : "x";
                    if (call == null) PressEnter(window, Boxes[i]); else Click(window, call);

                    Assert.Equal(refs[i], Refs(window));
                    // Only the searched box keeps its text. For i = 1 the boxes read "", "RG100",
                    // "", "".
                    Assert.Equal(Boxes.Select(box => box == Boxes[i] ? values[i] : ""), Boxes.Select(box => Field<TextBox>(window, box).Text));
                }
            }
            // An invoice number that is absent from the seed data leaves no lines at all.
            Field<TextBox>(window, "textBoxInvoice").Text = "9999";
            Click(window, "buttonCallInvoice");
            Assert.Empty(Lines(window));
        }

        [Fact]
        public void ClearEmptiesTheGridAndTheBoxesAndScanFocusesTheBarcodeBox()
        {
            foreach (string button in new[] { "buttonRental", "buttonReservation" })
            {
                Click(main, button);
                // ActiveMdiChild is the window that showChild has just activated, so each round
                // works on the list whose button was clicked.
                Form window = main.ActiveMdiChild;
                foreach (string box in Boxes) Field<TextBox>(window, box).Text = "x";
                Click(window, "buttonClear");

                Assert.Empty(Lines(window));
                Assert.All(Boxes, box => Assert.Equal("", Field<TextBox>(window, box).Text));

                // Focus is moved to the phone box first, so the assert proves that Scan moves
                // focus to the barcode box.
                Field<TextBox>(window, "textBoxPhone").Focus();
                Click(window, "buttonScan");
                Assert.True(Field<TextBox>(window, "textBoxBarcode").Focused);
            }
        }

        [Fact]
        public void ClosingEitherWindowClosesTheOtherAndReturnsTheButtonsToPlain()
        {
            // closed keeps the previous round's Rental. NotSame proves that, after a close, the
            // Rental List button builds a new window instead of reusing the closed one.
            Rental closed = null;
            foreach (string closing in new[] { "rentalForm", "reservationForm" })
            {
                Click(main, "buttonRental");
                Assert.NotSame(closed, main.rentalForm);
                closed = main.rentalForm;
                Click(main, "buttonReservation");
                // Field reads the public rentalForm or reservationForm field by name, so each
                // round closes a different one of the two windows.
                Field<Form>(main, closing).Close();
                // Pumping lets the close handlers run before the fields and the MDI children are
                // checked.
                Pump();

                Assert.Null(main.rentalForm);
                Assert.Null(main.reservationForm);
                Assert.Empty(main.MdiChildren);
                // Both buttons being back to Lavender means that neither window is highlighted.
                Assert.Equal(Color.Lavender, Field<Button>(main, "buttonRental").BackColor);
                Assert.Equal(Color.Lavender, Field<Button>(main, "buttonReservation").BackColor);
            }
        }

        [Fact]
        public void WithNoServerOpeningAWindowShowsAConnectionErrorAndAnEmptyGrid()
        {
            // With the server stopped, each window's opening request fails. The message box timer
            // records one Connection Error per window, and both grids stay empty.
            StopServer();
            Click(main, "buttonRental");
            Click(main, "buttonReservation");

            Assert.Equal(new[] { "Connection Error ...", "Connection Error ..." }, shown);
            Assert.Empty(Lines(main.rentalForm));
            Assert.Empty(Lines(main.reservationForm));
        }

        [Fact]
        public void AClickOrADoubleClickOnTheGridLeavesOnlyTheStatusColumnsEditable()
        {
            Click(main, "buttonRental");
            // In the Rental List only Return, at index 8, stays editable. The Order List also
            // keeps Order Status, at index 9.
            CheckLocking(main.rentalForm, 8);
            Click(main, "buttonReservation");
            CheckLocking(main.reservationForm, 8, 9);
        }

        static void CheckLocking(Form window, params int[] editable)
        {
            // Each event is checked on a freshly searched grid, so locks set by the click cannot
            // hide locks the double click fails to set.
            foreach (string raise in new[] { "OnClick", "OnDoubleClick" })
            {
                // A search with empty boxes fills the grid again with lines not yet locked.
                Click(window, "buttonCallSKU");
                Assert.DoesNotContain(Lines(window).SelectMany(row => row.Cells.Cast<DataGridViewCell>()), cell => cell.ReadOnly);

                // OnClick and OnDoubleClick are protected members of Control, so they are invoked
                // through reflection to raise the grid's events without a mouse.
                typeof(Control).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid(window), new object[] { EventArgs.Empty });

                // A non-empty grid keeps the loop below from passing with nothing to check.
                Assert.NotEmpty(Lines(window));
                foreach (DataGridViewCell cell in Lines(window).SelectMany(row => row.Cells.Cast<DataGridViewCell>()))
                    Assert.Equal(!editable.Contains(cell.ColumnIndex), cell.ReadOnly);
            }
        }
    }
}
