using System.Linq;
using Xunit;

namespace Boutique2._0.Tests
{
    public class StatusTests : WindowTest
    {
        [Fact]
        public void RentalReturnIsRecordedAndAReturnPutsTheStockBack()
        {
            Click(main, "buttonRental");
            Rental rental = main.rentalForm;
            Assert.Equal(new[] { "3", "4" }, new[] { Stock("RG100"), Stock("RT200") });

            Pick(rental, 1, 8, "Yes"); // line 13: 2 pc of RT200
            MoveOn(rental);
            Pick(rental, 0, 8, "No"); // line 11: 1 pc of RG100
            MoveOn(rental);

            Assert.Equal(new[] { "Updated ...", "Updated ..." }, shown);
            Assert.Equal(new[] { "3", "6" }, new[] { Stock("RG100"), Stock("RT200") });

            // Picking Yes again, before or after a search, or No then Yes, puts no more back.
            Pick(rental, 1, 8, "Yes");
            MoveOn(rental);
            Click(rental, "buttonCallSKU");
            Assert.Equal(new[] { "No", "Yes" }, Lines(rental).Select(row => Cells(row)[8]));
            foreach (string value in new[] { "Yes", "No", "Yes" })
            {
                Pick(rental, 1, 8, value);
                MoveOn(rental);
            }
            Assert.Equal(6, shown.Count);
            Assert.Equal("6", Stock("RT200"));

            // A return the server fails to record is not reported and puts no stock back.
            Serve(500);
            Pick(rental, 0, 8, "Yes");
            MoveOn(rental);
            Assert.Equal(6, shown.Count);
            Assert.Equal("3", Stock("RG100"));
        }

        [Fact]
        public void RentalReturnOnTheBlankNewRowChangesNothing()
        {
            Click(main, "buttonRental");
            Rental rental = main.rentalForm;

            // Mono ends the new row's first edit before it commits the value, so "Yes" is picked on
            // the row's second edit, when the row holds no invoice.
            int blank = Grid(rental).NewRowIndex;
            Pick(rental, blank, 8, "No");
            MoveOn(rental);
            Pick(rental, blank, 8, "Yes");
            MoveOn(rental);

            Assert.Empty(shown);
            Assert.Equal(new[] { "3", "4" }, new[] { Stock("RG100"), Stock("RT200") });
            Click(rental, "buttonCallSKU");
            Assert.Equal(new[] { "", "No" }, Lines(rental).Select(row => Cells(row)[8]));
        }

        [Fact]
        public void OrderListArrivalAndOrderStatusAreRecorded()
        {
            Click(main, "buttonReservation");
            Reservation reservation = main.reservationForm;

            Pick(reservation, 1, 8, "Yes"); // line 23
            MoveOn(reservation);
            Pick(reservation, 1, 9, "Take");
            MoveOn(reservation);

            Assert.Equal(new[] { "Updated ...", "Updated ..." }, shown);
            Click(reservation, "buttonCallSKU");
            Assert.Equal(new[] { "Yes", "Take" }, Cells(Lines(reservation)[1]).Skip(8).Take(2));

            // An update that fails is not reported as done.
            Serve(500);
            Pick(reservation, 0, 9, "Take");
            MoveOn(reservation);
            StopServer();
            Pick(reservation, 0, 8, "Yes");
            MoveOn(reservation);
            Assert.Equal(new[] { "Updated ...", "Updated ...", "Connection Error ..." }, shown);
        }

        [Fact]
        public void UpdateSendsAStatusStillBeingEdited()
        {
            Click(main, "buttonRental");
            Pick(main.rentalForm, 0, 8, "No");
            Assert.Empty(shown);
            Click(main.rentalForm, "buttonUpdate");
            Assert.Single(shown);
            Click(main.rentalForm, "buttonCallSKU");
            Assert.Equal("No", Cells(Lines(main.rentalForm)[0])[8]);

            Click(main, "buttonReservation");
            Pick(main.reservationForm, 0, 9, "Take");
            Assert.Single(shown);
            Click(main.reservationForm, "buttonUpdate");
            Assert.Equal(new[] { "Updated ...", "Updated ..." }, shown);
            Click(main.reservationForm, "buttonCallSKU");
            Assert.Equal("Take", Cells(Lines(main.reservationForm)[0])[9]);
        }
    }
}
