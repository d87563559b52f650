/// <summary>
/// A CharacterBase with a death flag and an attack value that starts at 1.
/// </summary>
public class Songoku : CharacterBase
{
    public bool isDie;
    public int attack = 1;
}
