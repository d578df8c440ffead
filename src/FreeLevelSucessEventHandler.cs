/// <summary>
/// Handler type that receives a level name for a free level result.
/// </summary>
public delegate void FreeLevelSucessEventHandler(string lvlName);
