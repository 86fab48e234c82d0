using System;
using System.Collections.Generic;

namespace FennoDex.Util
{
    /// <summary>
    /// The actions of an ActionProcessor, as set in the inspector.
    /// </summary>
    [Serializable]
    public class ActionCollection
    {
        public List<ActionCollectionItem> param = new List<ActionCollectionItem>();

        public List<ActionCollectionItem> Param
        {
            get
            {
                return param;
            }
            set
            {
                param = value;
            }
        }
    }
}
