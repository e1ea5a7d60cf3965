/*
 * Holds the scene's item list, each a texture id with its icon sprite, and the number of the
 * selected item. Awake stores the newest instance in the static currentWorld, where other code
 * reads it.
 */
using System.Collections.Generic;
using UnityEngine;

public class World : MonoBehaviour
{

    [System.Serializable]
    public class AssetBundle
    {
        public int TextureId;
        public Sprite Icon;
    }

    public static World currentWorld;
    public List<AssetBundle> assets = new List<AssetBundle>();
    public byte selectedInventory;

    void Awake()
    {
        currentWorld = this;
    }

}
