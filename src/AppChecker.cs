/// <summary>
/// Two static strings, null until some other code assigns them.
/// </summary>
public static class AppChecker
{
    public static string GiftGamePackage, GiftGameName;
}
