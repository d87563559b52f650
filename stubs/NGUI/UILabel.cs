// Stand-in for NGUI (not available here): a label holding its text.
public class UILabel : UIWidget
{
    public string text;
}
