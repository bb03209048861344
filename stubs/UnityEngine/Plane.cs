// Stand-in for the Unity engine: Plane, an infinite plane given by a normal and a distance from the origin.
using System;

namespace UnityEngine
{
}
