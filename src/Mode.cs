using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One game mode. The inspector copy holds the configuration (board, costs, removable numbers);
/// the copy saved in PlayerPrefrence also carries the player's progress in that mode.
/// </summary>
[Serializable]
public class Mode : ICopy<Mode>
{
    public GameModes ModeName;
    public bool IsModeActive;
    public bool IsMultiplayer;
    public List<Achievement> Achievements = new List<Achievement>();

    public GridIndex GridSize;
    public Vector2 SpaceB2Node;
    public Vector2 NodeScale;

    public int RemoveTilePowerCost;
    public int SwapTilePowerCost;
    public int UndoMovePowerCost;
    public int MaxUndoStep;
    public int RemoveTileCount;
    public List<int> RemoveableTiles = new List<int>();
    public List<int> RemoveableTilesPower = new List<int>();

    public int Score;
    public int BestScore;
    public int LastRemoveTileCost;
    public int LastSwapTileCost;
    public int LastUndoCost;
    public int CoinAwarded;
    public string GridValues = string.Empty;
    public List<UndoData> Undos = new List<UndoData>();
    public float PlayTime;

    /// <summary>
    /// A deep copy: the lists and the achievements and undo steps in them are new objects.
    /// </summary>
    public Mode Copy()
    {
        Mode mode = (Mode)MemberwiseClone();
        mode.Achievements = Achievements.ConvertAll(a => a.Copy());
        mode.RemoveableTiles = new List<int>(RemoveableTiles);
        mode.RemoveableTilesPower = new List<int>(RemoveableTilesPower);
        mode.Undos = Undos.ConvertAll(u => new UndoData { LastBoard = u.LastBoard });
        return mode;
    }
}
