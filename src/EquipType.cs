/*
 * The weapon of an attack. Pistole to Spy follow the robots' equip states 0 to 12 (BaseLogic),
 * so a value cast to int is a robot's equip state. Normal is an attack without a weapon.
 */
using UnityEngine;

public enum EquipType
{
	Pistole = 0,
	Shotgun = 1,
	EMP = 2,
	Flame = 3,
	Ice = 4,
	Laser = 5,
	Oil = 6,
	Converter = 7,
	Mine = 8,
	Recycler = 9,
	Energy = 10,
	Fly = 11,
	Spy = 12,
	Normal = 13
}
