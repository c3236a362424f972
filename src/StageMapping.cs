// The stage's map mover (GameManager.sMapping): STOP pauses the actions.
public class StageMapping
{
    public MoveState moveState;
}
