public static class GlobalVariables
{
	// The coins a push adds are this game's money.
	public static string sTotalCoinsAvaliable = "totalmoney";
	public static string sTrainsUnlockedString = "trainsUnlocked";
}
