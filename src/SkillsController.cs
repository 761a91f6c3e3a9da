/// <summary>
/// The skills panel; Switch() moves it on and off screen as the fader's does.
/// </summary>
public class SkillsController : FaderController
{
}
