/*
 * Weekdays as bit flags from Monday 0x01 to Sunday 0x40; Saturday | Sunday gives 0x60.
 */
using System;

namespace QuaneRen.MP2003.SAManager.Domain
{
    [Flags]
    public enum Days
    {
        Monday = 0x01,
        Tuesday = 0x02,
        Wednesday = 0x04,
        Thursday = 0x08,
        Friday = 0x10,
        Saturday = 0x20,
        Sunday = 0x40,
    }
}
