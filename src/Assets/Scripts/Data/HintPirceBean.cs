using System.Collections.Generic;
using UnityEngine;
using System;

namespace Server.Data
{
    [System.Serializable]
    public class HintPirceBean
    {
        public string Country;
        public int GA_number;
        public List<int> Price;
    }
}
