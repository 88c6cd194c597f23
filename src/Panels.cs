/// <summary>
/// Four panel names numbered zero to three; the enum has internal access by default.
/// </summary>
enum Panels {
	currentInventory = 0,
	purchaseButtons = 1,
	notEnoughGold = 2,
	purchaseConfirmation = 3
}
