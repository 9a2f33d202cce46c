/*
 * Logs one body measurement for a member: weight, height, optional body fat and muscle mass, a
 * photo and notes. MeasurementDate defaults to the UTC time the object is created.
 */
using System;

namespace GymApp.Domain.Entities
{
    public class Progress : BaseEntity
    {
        public Guid MemberId { get; set; }
        public decimal Weight { get; set; }
        public decimal Height { get; set; }
        public decimal? BodyFatPercentage { get; set; }
        public decimal? MuscleMass { get; set; }
        public string? PhotoUrl { get; set; }
        public string? Notes { get; set; }
        public DateTime MeasurementDate { get; set; } = DateTime.UtcNow;

        public Member Member { get; set; } = null!;
    }
}
