/*
 * Holds one mole's state: screen rectangle, kind, motion, visible area and hit flag.
 */
using UnityEngine;
/// <summary>
/// Moles.
/// </summary>
public class Mole {
	public Rect Position;
	public MoleType MoleType;
	public int ScaleType;
	public MoleState MoleState;
	public float MoveValue;
	public Rect ShowArea;
	public bool IsHit;
	public BossState BossState;
}
