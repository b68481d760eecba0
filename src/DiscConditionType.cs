namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Values are explicit, 0 to 8; reordering or renumbering changes what a stored number maps to.
    /// </summary>
    public enum DiscConditionType
    {
        N = 0,   //Disc ALWAYS
        S = 1,   //discounted quantity
        Q = 2,   //discount Q -th
        C = 3,   //max discounted Q
        R = 4,   //Discount every Q-th
        G = 5,   //if sale summ more than X
        T = 6,   //Trash Holds
        NN = 7,  //NotDiscounted Arts NN over summ X
        W = 8    //Bonus for article with not more than Q-th discount
    }

    public enum DiscDateType
    {
        I = 0,   //disc ALWAYS
        P = 1,   //disc for period
        N = 2    //disc for next days
    }

    public enum DiscTimeType
    {
        TwentyFourHours = 0,   //disc ALWAYS
        Fixed = 1    //disc by time
    }

    /// <summary>
    /// PercentageDisc is 0 and so is the default of an unset field.
    /// </summary>
    public enum DiscValueType
    {
        PercentageDisc = 0,
        AbsoluteDisc = 1,
        SpecialPrcLevel = 2,
        SuperAbsoluteDisc = 3
    }
}
