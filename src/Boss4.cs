/// <summary>
/// An EnemyBase adding nothing; Game uses it as world 4's boss.
/// </summary>
public class Boss4 : EnemyBase
{
}
