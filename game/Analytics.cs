using System;
using UnityEngine;

//Analityc
[Serializable]
public enum Analytics {
    
    /// <summary>
    /// No Analytics
    /// </summary>
    NoAnalytics=0,
    /// <summary>
    /// Google Analytics
    /// </summary>
    Google=16,
    
    /// <summary>
    /// Flurry Analytics
    /// </summary>
    Flurry=17
}
