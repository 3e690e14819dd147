// Stand-in for GoKit's GoTween (tween plug-in): the game only declares a field of this type.
public class GoTween
{
}
