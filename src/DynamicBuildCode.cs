/// <summary>
/// Codice della build, mostrato nelle impostazioni accanto alla versione.
/// </summary>
public static class DynamicBuildCode
{
	public const string BuildCode = " 100 ";
}
