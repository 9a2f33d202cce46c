using System;

namespace GymApp.Domain.Entities
{
    public class Invoice : BaseEntity
    {
        public Guid MemberId { get; set; }
        public Guid? MembershipId { get; set; }
        public string InvoiceNumber { get; set; } = string.Empty;
        public decimal SubTotal { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal TotalAmount { get; set; }
        public DateTime IssueDate { get; set; }
        public DateTime DueDate { get; set; }
        /// <summary>
        /// Status is a free string compared by exact value, so any new state must also be added to
        /// CanBePaid and Cancel.
        /// </summary>
        public string Status { get; set; } = "Draft"; // Draft, Sent, Paid, Overdue, Cancelled

        // Navigation Properties
        public Member Member { get; set; } = null!;
        public Membership Membership { get; set; } = null!;

        /// <summary>
        /// Faturanın ödenmesine izin verilip verilmediğini denetler.
        /// Yalnızca açık statüdeki faturalar (Draft, Sent, Overdue) için true döner;
        /// Paid/Cancelled faturaların tekrar "Paid" olarak işaretlenmesini engeller.
        /// </summary>
        public bool CanBePaid()
        {
            // Any status outside these three strings, including an unexpected spelling or casing,
            // counts as not payable.
            return Status is "Draft" or "Sent" or "Overdue";
        }

        /// <summary>
        /// Faturanın sunucu tarafı durum geçişini (Paid) uygular. Yalnızca açık statülü
        /// faturalarda (Draft, Sent, Overdue) geçerlidir; aksi halde InvalidOperationException fırlatır.
        /// </summary>
        public void MarkAsPaid()
        {
            // Guard is shared with CanBePaid, so a paid or cancelled invoice can never be marked
            // paid twice; the new status only changes after the check passes.
            if (!CanBePaid())
            {
                throw new InvalidOperationException($"'{Status}' durumundaki fatura ödenemez.");
            }
            Status = "Paid";
        }

        /// <summary>
        /// Faturanın sunucu tarafı durum geçişini (Cancelled) uygular. Zaten ödenmiş veya
        /// zaten iptal edilmiş faturalar için geçerli değildir; aksi halde InvalidOperationException fırlatır.
        /// </summary>
        public void Cancel(string reason)
        {
            // Draft, Sent and Overdue invoices can be cancelled. The reason argument is not stored
            // anywhere on the invoice.
            if (Status is "Paid" or "Cancelled")
            {
                throw new InvalidOperationException($"'{Status}' durumundaki fatura iptal edilemez.");
            }
            Status = "Cancelled";
        }
    }
}
