using UnityEngine;

/// <summary>
/// This is serializable so fields of this type can be filled in the Inspector.
/// </summary>
[System.Serializable]
public class ItemSprite
{
    /// <summary>
    /// 物品类型
    /// </summary>
    public ItemType itemType;
    /// <summary>
    /// 物品精灵
    /// </summary>
    public Sprite sprite;
}
