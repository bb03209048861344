/*
 * Serializable pairing of a transform with a gizmo name, editable in the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class Heater 
{
	public Transform gameObject;
	public GizmoName name;
}
