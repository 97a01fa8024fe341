/*
 * Holds a path move's start and end grid cells, its completion callback and a moving flag.
 */
using UnityEngine;
using UnityEngine.Events;
using ZalreRen;


public class AutoPathMoveInfo
{
	public Vector3Int StartPos;
	public Vector3Int EndPos;
	public UnityAction Callback;
	public bool IsMove;

	public AutoPathMoveInfo()
    {
	}
}
