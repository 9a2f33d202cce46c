/*
 * Checks that a login QR token counts as active only while it has no consumed time and its expiry
 * is still ahead.
 */
using System;
using GymApp.Domain.Entities;
using Xunit;

namespace GymApp.Domain.Tests
{
    public class MemberLoginQrTokenTests
    {
        [Fact]
        public void IsActive_OnlyWhileUnconsumedAndBeforeExpiry()
        {
            var token = new MemberLoginQrToken { ExpiresAt = DateTime.UtcNow.AddMinutes(5) };
            Assert.True(token.IsActive);

            token.ConsumedAt = DateTime.UtcNow;
            Assert.False(token.IsActive);

            // An expiry one second in the past is enough to make a fresh token inactive.
            var expired = new MemberLoginQrToken { ExpiresAt = DateTime.UtcNow.AddSeconds(-1) };
            Assert.False(expired.IsActive);
        }
    }
}
