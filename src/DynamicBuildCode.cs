/// <summary>
/// The build code, shown in the settings beside the version.
/// </summary>
public static class DynamicBuildCode
{
	public const string BuildCode = " 100 ";
}
