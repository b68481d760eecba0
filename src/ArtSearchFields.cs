/*
 * Flags choosing search fields; AllAbove equals ArtCode | ExBarcCode, that is 0x01 | 0x02 = 0x03.
 */
using System;

namespace QuaneRen.MP2003.SAManager.Domain
{
    [Flags]
    public enum ArtSearchFields
    {
        ArtName     = 0x00,
        ArtCode     = 0x01,
        ExBarcCode  = 0x02,
        AllAbove    = 0x03
    }
}
