/*
 * Implements IClock by returning the system's current UTC time on every read.
 */
using System;

namespace Evritro.IdentityModel
{
    public class Clock : IClock
    {
        public DateTimeOffset UtcNow => DateTimeOffset.UtcNow;
    }
}
