/*
 * Walks one member through a sample visit and prints each step to the console. It creates and
 * attaches a membership, then shows check-in and XP. The membership is paused and resumed twice, a
 * three-session trainer package is used up, an invoice is paid and a payment refunded. Each Result
 * is passed through Describe, so refusals print their error instead of stopping the run. The
 * queued domain events are then listed: the membership's first, then the package's.
 */
using System;
using System.Linq;
using GymApp.Domain.Entities;
using GymApp.Shared.Models;

namespace GymApp.Example
{
    /// <summary>
    /// One member's visit, run through the library's entities.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var now = DateTime.UtcNow;
            var branchId = Guid.NewGuid();
            var tenantId = Guid.NewGuid();

            var member = new Member { FirstName = "Ayşe", LastName = "Yılmaz", BranchId = branchId };
            var membership = Membership.Create(member.Id, Guid.NewGuid(), branchId, tenantId, now, now.AddDays(30), 900m);
            member.Memberships.Add(membership);

            Console.WriteLine($"Giriş yapabilir mi: {member.CanCheckIn(branchId, now)}");

            // Going by the member tests, 600 XP is past the 500 threshold, so the printed level is
            // 2.
            member.EarnXP(600);
            Console.WriteLine($"XP: {member.ExperiencePoints}, seviye: {member.Level}");

            Console.WriteLine($"Dondur: {Describe(membership.Pause(now.AddDays(10)))}, kalan gün: {membership.RemainingDaysAtPause}");
            Console.WriteLine($"Devam et: {Describe(membership.Resume(now.AddDays(15)))}, yeni bitiş: {membership.EndDate:yyyy-MM-dd}");
            // The membership is already active again, so this second Resume takes the refusal
            // path.
            Console.WriteLine($"Tekrar devam et: {Describe(membership.Resume(now.AddDays(16)))}");

            var package = MemberTrainerAllocation.Create(member.Id, Guid.NewGuid(), tenantId, 3, now, null, null);
            while (package.IsActive)
            {
                Console.WriteLine($"PT seansı: {Describe(package.UseSession())}, kalan: {package.RemainingSessions}");
            }
            // One use after the package has gone inactive shows the failure output.
            Console.WriteLine($"PT seansı: {Describe(package.UseSession())}");

            var invoice = new Invoice { MemberId = member.Id, InvoiceNumber = "INV-0001", TotalAmount = 900m, Status = "Sent" };
            invoice.MarkAsPaid();
            Console.WriteLine($"Fatura {invoice.InvoiceNumber}: {invoice.Status}");

            var payment = new Payment { MemberId = member.Id, Amount = 900m, PaymentDate = now };
            Console.WriteLine($"İade: {Describe(payment.MarkRefunded("Üye isteği"))}, durum: {payment.Status}");

            foreach (var domainEvent in membership.DomainEvents.Concat(package.DomainEvents))
            {
                Console.WriteLine($"Olay: {domainEvent}");
            }
        }

        /// <summary>
        /// Error is a record, so a failure prints its Code and Message through the record's
        /// generated ToString.
        /// </summary>
        private static string Describe(Result result) =>
            result.IsSuccess ? "başarılı" : $"hata: {result.Error}";
    }
}
