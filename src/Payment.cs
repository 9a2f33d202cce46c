/*
 * Records a member's payment, optionally against an invoice, with its method, status and
 * transaction id; new payments default to Completed. MarkRefunded moves a Completed payment to
 * Refunded and records the refund time and reason.
 */
using System;
using GymApp.Domain.Enums;
using GymApp.Shared.Models;

namespace GymApp.Domain.Entities
{
    public class Payment : BaseEntity
    {
        public Guid MemberId { get; set; }
        public Guid? InvoiceId { get; set; }
        public decimal Amount { get; set; }
        public string PaymentMethod { get; set; } = "CreditCard"; // Cash, CreditCard, BankTransfer, Eft
        public PaymentStatus Status { get; set; } = PaymentStatus.Completed;
        public DateTime PaymentDate { get; set; }
        public string? TransactionId { get; set; }

        public DateTime? RefundedAt { get; set; }
        public string? RefundReason { get; set; }

        // Navigation Properties
        public Member Member { get; set; } = null!;
        public Invoice? Invoice { get; set; }

        /// <summary>
        /// Payment'ı "Refunded" olarak işaretler (iade edilen ödemeler için kullanılır).
        /// </summary>
        public Result MarkRefunded(string? reason)
        {
            // Any other status, including a payment already refunded, fails with
            // Payment.NotCompleted and leaves the payment unchanged. The linked Invoice is not
            // touched.
            if (Status != PaymentStatus.Completed)
                return Result.Failure(new Error("Payment.NotCompleted", "Sadece tamamlanmış ödemeler iade edilebilir."));

            Status = PaymentStatus.Refunded;
            RefundedAt = DateTime.UtcNow;
            RefundReason = reason;

            return Result.Success();
        }
    }
}
