using System;
using System.Collections.Generic;

namespace FennoDex.Util
{
    /// <summary>
    /// Key/value strings set in the inspector; getValue gives the value of a key, or null.
    /// </summary>
    [Serializable]
    public class StringCollection
    {
        public List<StringCollectionItem> param = new List<StringCollectionItem>();

        public string getValue(string key)
        {
            foreach (StringCollectionItem item in param)
            {
                if (item.key == key)
                {
                    return item.value;
                }
            }
            return null;
        }
    }
}
