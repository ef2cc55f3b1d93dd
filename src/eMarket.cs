/// <summary>
/// Three market values the code can tell apart: APPLE, GOOGLE and AMAZON.
/// </summary>
public enum eMarket {
	APPLE,
	GOOGLE,
	AMAZON
}
