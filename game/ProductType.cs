/*
 * Enumerates whether a store product is consumable or non-consumable, values zero and one.
 */
using System;
using UnityEngine;


[Serializable]
public enum ProductType {
	Consumable=0,
	NonConsumable=1
}
