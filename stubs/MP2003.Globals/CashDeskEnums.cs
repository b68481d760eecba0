// Stand-in for the cash desk enums of QuaneRen.MP2003.Globals.CashDesk (profile settings, cashier rights, logged events).
namespace QuaneRen.MP2003.Globals.CashDesk
{
	public enum CashPvg
	{
		MaxDiscountPercent = 1,
		ReceiptCopies = 2,
		AutoLogoffTimeout = 3,
		AllowReturns = 4
	}

	public enum CashSPvg
	{
		ReceiptHeader = 1,
		ReceiptFooter = 2,
		CurrencySymbol = 3
	}

	public enum CashBPvg
	{
		PaymentScheme = 1,
		ReceiptLogo = 2
	}

	public enum UserColors
	{
		Background = 1,
		Text = 2,
		SelectedRow = 3,
		Total = 4
	}

	public enum FastKeys
	{
		Payment = 1,
		Cancel = 2,
		Discount = 3,
		Quantity = 4,
		Search = 5
	}

	public enum CashierPermissions
	{
		OpenShift = 1,
		CloseShift = 2,
		ReturnSale = 3,
		CancelReceipt = 4,
		ManualDiscount = 5,
		XReport = 6,
		ZReport = 7
	}

	public enum CashDeskEvents
	{
		ShiftOpened = 1,
		ShiftClosed = 2,
		ReceiptPrinted = 3,
		ReceiptCancelled = 4,
		ReturnMade = 5,
		CashierLoggedIn = 6,
		CashierLoggedOut = 7
	}
}
