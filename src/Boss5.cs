/// <summary>
/// An EnemyBase adding nothing; Game uses it as world 5's boss.
/// </summary>
public class Boss5 : EnemyBase
{
}
