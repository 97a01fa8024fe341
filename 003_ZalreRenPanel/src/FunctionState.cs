/// <summary>
/// State of a function open point (guide group, help page ...) as kept in the player's open
/// points: closed (0) is never started, ing (1) is under way, done (2) is finished.
/// </summary>
public enum FunctionState
{
    closed = 0,
    ing = 1,
    done = 2,
}
