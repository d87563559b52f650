/// <summary>
/// Two string constants, BoxFighting and BulletPlayer, kept in one static holder.
/// </summary>
public static class Tags
{
    public const string BOX_FIGHTING = "BoxFighting";
    public const string BULLET_PLAYER = "BulletPlayer";
}
