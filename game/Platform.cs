/*
 * Enumerates the store platforms, each given an explicit serialized integer value.
 */
using System;
using UnityEngine;

[Serializable]
public enum Platform {
    Google=41,
	Apple=42,
	Amazon=43
}
