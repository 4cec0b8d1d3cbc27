/*
 * Exposes a state machine's owning component, current state mapping and transition flag.
 */
using UnityEngine;
namespace MonsterLove.StateMachine
{
    public interface IStateMachine
    {
        MonoBehaviour Component { get; }
        StateMapping CurrentStateMap { get; }
        bool IsInTransition { get; }
    }
}
