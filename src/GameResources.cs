using UnityEngine;

/// <summary>
/// Shared game data set in the scene: the experience per level and one rank sprite per level.
/// </summary>
public class GameResources : MonoBehaviour
{
    public static GameResources instance;

    public int baseExp;

    //rank sprites, level 1 first
    public Sprite[] rankSprites;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Levels past the last sprite keep the last one.
    /// </summary>
    public Sprite GetRankSpriteByLevel(int level)
    {
        return rankSprites[System.Math.Min(level, rankSprites.Length) - 1];
    }
}
