/// <summary>
/// An EnemyBase adding nothing; Game uses it as world 2's boss.
/// </summary>
public class BossPicollo : EnemyBase
{
}
