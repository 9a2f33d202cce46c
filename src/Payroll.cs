/*
 * Holds one trainer's pay for a Month and Year, split into a base part and a commission part. It
 * keeps a stored TotalAmount and a status that starts at Pending.
 */
using System;

namespace GymApp.Domain.Entities
{
    public class Payroll : BaseEntity
    {
        public Guid TrainerId { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
        public decimal BaseAmount { get; set; }
        public decimal CommissionAmount { get; set; }
        public decimal TotalAmount { get; set; }
        public string Status { get; set; } = "Pending"; // Pending, Paid

        // Navigation Properties
        public Trainer Trainer { get; set; } = null!;
    }
}
