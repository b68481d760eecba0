namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
    /// <summary>
    /// Separates cashless accounts (0) from cash accounts (1) with explicit values.
    /// </summary>
    public enum AccountKind
	{
		Cashless = 0,
		Cash = 1,
	}
}
