/*
 * Reads Unity's game time, and reads or sets its fixed physics timestep.
 */
using UnityEngine;

public static class TimeControl
{
    public static float gameTime
    {
        get { return Time.time; }
    }

    public static float PhysicsFixedTimestep
    {
        get { return Time.fixedDeltaTime; }
        set { Time.fixedDeltaTime = value; }
    }
}
