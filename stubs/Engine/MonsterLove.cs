// Stand-in for the MonsterLove StateMachine asset (StateMachine<T>, StateMapping; src has
// IStateMachine and StateTransition): ChangeState calls the component's `<Old>_Exit` then
// `<New>_Enter` methods, found by name (private too); one returning IEnumerator runs as a coroutine
// on the component. Changing to the current state does nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace MonsterLove.StateMachine
{
    /// <summary>A state with its Enter and Exit methods (either may be null).</summary>
    public class StateMapping
    {
        public object state;
        public MethodInfo Enter;
        public MethodInfo Exit;
    }

    public class StateMachine<T> where T : struct, IConvertible, IComparable
    {
        readonly MonoBehaviour component;
        readonly Dictionary<T, StateMapping> mappings = new Dictionary<T, StateMapping>();
        StateMapping current;

        public T State { get { return (T)current.state; } }

        StateMachine(MonoBehaviour component)
        {
            this.component = component;
            foreach (T state in Enum.GetValues(typeof(T)))
            {
                mappings[state] = new StateMapping { state = state, Enter = Find(state + "_Enter"), Exit = Find(state + "_Exit") };
            }
        }

        /// <summary>Builds the machine for the component and enters startState.</summary>
        public static StateMachine<T> Initialize(MonoBehaviour component, T startState)
        {
            var fsm = new StateMachine<T>(component);
            fsm.ChangeState(startState);
            return fsm;
        }

        public void ChangeState(T newState)
        {
            if (current != null && current.state.Equals(newState)) return;
            if (current != null) Run(current.Exit);
            current = mappings[newState];
            Run(current.Enter);
        }

        MethodInfo Find(string name)
        {
            for (Type t = component.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        void Run(MethodInfo method)
        {
            if (method == null) return;
            if (method.Invoke(component, null) is IEnumerator routine) component.StartCoroutine(routine);
        }
    }
}
