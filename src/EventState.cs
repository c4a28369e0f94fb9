/*
 * Listener base: Messenger calls ExitState and then EnterState on each listener, both with the new
 * state.
 */
using UnityEngine;

//监听状态切换的脚本
public abstract class EventState : MonoBehaviour
{
    public abstract void EnterState(ScenceState state);

    public abstract void ExitState(ScenceState state);
}
