using System.Collections.Generic;

//状态切换: tells each listener the state it leaves and the state it enters
public static class Messenger
{
    static List<EventState> listeners = new List<EventState>();
    static ScenceState currentState = ScenceState.NULL_STATE;
    static Stack<ScenceState> preStates = new Stack<ScenceState>(); // the states left, the last on top

    public static void AddListener(EventState listener)
    {
        listeners.Add(listener);
    }

    public static void RemoveListener(EventState listener)
    {
        listeners.Remove(listener);
    }

    public static ScenceState GetCurrentState()
    {
        return currentState;
    }

    public static void EnterState(ScenceState state)
    {
        preStates.Push(currentState);
        ChangeState(state);
    }

    //回到上一个状态
    public static void EnterPreState()
    {
        ChangeState(preStates.Pop());
    }

    //ExitState runs while the state left is still current
    static void ChangeState(ScenceState state)
    {
        foreach (EventState listener in listeners.ToArray())
        {
            listener.ExitState(state);
        }
        currentState = state;
        foreach (EventState listener in listeners.ToArray())
        {
            listener.EnterState(state);
        }
    }
}
