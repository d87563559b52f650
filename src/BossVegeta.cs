/// <summary>
/// An EnemyBase adding nothing; Game uses it as world 3's boss.
/// </summary>
public class BossVegeta : EnemyBase
{
}
