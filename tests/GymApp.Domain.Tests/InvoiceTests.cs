/*
 * Checks the invoice status rules, which run on plain status strings. Draft, Sent and Overdue
 * invoices are payable and move to Paid. Paid and Cancelled invoices refuse both paying and
 * cancelling with InvalidOperationException. An open invoice can be cancelled.
 */
using System;
using GymApp.Domain.Entities;
using Xunit;

namespace GymApp.Domain.Tests
{
    public class InvoiceTests
    {
        [Theory]
        [InlineData("Draft")]
        [InlineData("Sent")]
        [InlineData("Overdue")]
        public void MarkAsPaid_OpenInvoice_BecomesPaid(string status)
        {
            var invoice = new Invoice { Status = status };

            Assert.True(invoice.CanBePaid());
            invoice.MarkAsPaid();

            Assert.Equal("Paid", invoice.Status);
        }

        [Theory]
        [InlineData("Paid")]
        [InlineData("Cancelled")]
        public void MarkAsPaid_And_Cancel_ClosedInvoice_ThrowAndKeepStatus(string status)
        {
            var invoice = new Invoice { Status = status };

            Assert.Throws<InvalidOperationException>(() => invoice.MarkAsPaid());
            Assert.Throws<InvalidOperationException>(() => invoice.Cancel("neden"));
            // A refused call must leave the status exactly as it was, not half changed.
            Assert.Equal(status, invoice.Status);
        }

        [Fact]
        public void Cancel_OpenInvoice_BecomesCancelled()
        {
            var invoice = new Invoice { Status = "Sent" };

            invoice.Cancel("müşteri isteği");

            Assert.Equal("Cancelled", invoice.Status);
        }
    }
}
