// Stand-in for NGUI (not available here): a sprite holding its sprite name and fill amount.
public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1;
}
