using System;
using System.Collections.Generic;
using UnityEngine;

namespace FennoDex.Util
{
    /// <summary>
    /// Named objects set in the inspector; getValue gives the object of a key, or null.
    /// </summary>
    [Serializable]
    public class GameObjectCollection
    {
        public List<GameObjectCollectionItem> param = new List<GameObjectCollectionItem>();

        public GameObject getValue(string key)
        {
            foreach (GameObjectCollectionItem item in param)
            {
                if (item.key == key)
                {
                    return item.obj;
                }
            }
            return null;
        }
    }
}
