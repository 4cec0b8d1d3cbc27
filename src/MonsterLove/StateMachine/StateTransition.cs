/*
 * Names the two transition modes a state change can use: Safe and Overwrite.
 */
namespace MonsterLove.StateMachine
{
    public enum StateTransition
    {
        Safe,
        Overwrite
    }
}
