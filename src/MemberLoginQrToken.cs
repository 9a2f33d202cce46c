using System;

namespace GymApp.Domain.Entities
{
    /// <summary>
    /// Üyenin masaüstü/tanıtım ekranında göstereceği tek kullanımlık, kısa ömürlü giriş QR jetonu.
    /// </summary>
    public class MemberLoginQrToken : BaseEntity
    {
        /// <summary>
        /// Only the hash of the token is kept, so a lookup must hash the presented token before
        /// comparing.
        /// </summary>
        public Guid MemberId { get; set; }
        public virtual Member Member { get; set; } = null!;

        /// <summary>
        /// Ham jetonun özeti.
        /// </summary>
        public string TokenHash { get; set; } = string.Empty;

        public DateTime ExpiresAt { get; set; }

        /// <summary>
        /// Jeton kullanıldığında set edilir; null ise hâlâ geçerlidir (ExpiresAt önceliklidir).
        /// </summary>
        public DateTime? ConsumedAt { get; set; }

        public bool IsActive
        {
            // Active only while unconsumed and strictly before ExpiresAt in UTC. ExpiresAt must be
            // stored as UTC, or the comparison is shifted.
            get { return ConsumedAt == null && DateTime.UtcNow < ExpiresAt; }
        }
    }
}
