/// <summary>
/// The app's ids on the Android store. The store's product ids are PACKAGE_NAME plus a suffix,
/// such as ".removeads" or ".1000coins".
/// </summary>
public static class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.elritro.derby.horseracing2016";
	public const string MORE_APPS_URL = "http://www.studio.example/more-apps";
}
