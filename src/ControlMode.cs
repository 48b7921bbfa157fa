/*
 * Two control modes numbered from 1, so a default value of 0 matches neither.
 */
using UnityEngine;

public enum ControlMode
{
	simple = 1,
	touch = 2
}
