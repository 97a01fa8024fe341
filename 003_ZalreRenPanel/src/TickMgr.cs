using System;
using System.Collections.Generic;
using Melvitor.UnityRex;
using UnityEngine;

/// <summary>
/// Runs per-frame work in one place: behaviours queue it from their Update with AddTick, and the
/// queue is run once in this subsystem's LateUpdate, each call on its own (an exception is logged
/// and the rest still run). While stopped (StopTick, during a scene change) nothing is queued or
/// run; InitTick starts it again with an empty queue. It provides itself, so callers use
/// Get&lt;TickMgr&gt;().
/// </summary>
public class TickMgr : RexSubSystem
{
    readonly List<Action> _ticks = new List<Action>();
    bool _running = true;

    public bool IsRunning => _running;

    protected override void OnSystemAwake()
    {
        base.OnSystemAwake();
        Provide(this);
    }

    public void AddTick(Action tick)
    {
        if (_running && tick != null)
        {
            _ticks.Add(tick);
        }
    }

    public void StopTick()
    {
        _running = false;
        _ticks.Clear();
    }

    public void InitTick()
    {
        _ticks.Clear();
        _running = true;
    }

    void LateUpdate()
    {
        if (!_running || _ticks.Count == 0)
        {
            return;
        }
        var ticks = _ticks.ToArray();
        _ticks.Clear();
        foreach (var tick in ticks)
        {
            if (!_running)
            {
                break;
            }
            try
            {
                tick();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
