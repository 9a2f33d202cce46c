/*
 * Checks that a completed payment can be refunded once, recording status, reason and time. A
 * second refund then fails with Payment.NotCompleted.
 */
using System;
using GymApp.Domain.Entities;
using GymApp.Domain.Enums;
using Xunit;

namespace GymApp.Domain.Tests
{
    public class PaymentTests
    {
        [Fact]
        public void MarkRefunded_CompletedPayment_IsRefundedOnce()
        {
            var payment = new Payment { Amount = 900m };

            Assert.True(payment.MarkRefunded("çift çekim").IsSuccess);
            Assert.Equal(PaymentStatus.Refunded, payment.Status);
            Assert.Equal("çift çekim", payment.RefundReason);
            var refundedAt = payment.RefundedAt;
            Assert.NotNull(refundedAt);

            var second = payment.MarkRefunded("tekrar");
            Assert.Equal("Payment.NotCompleted", second.Error!.Code);
            // The refused second refund keeps the first refund's time and reason.
            Assert.Equal(refundedAt, payment.RefundedAt);
            Assert.Equal("çift çekim", payment.RefundReason);
        }
    }
}
