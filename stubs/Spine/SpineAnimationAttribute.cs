// Stand-in for Spine (not available here): the inspector attribute for animation names; it does nothing.
public class SpineAnimationAttribute : System.Attribute
{
}
