/*
 * Debug aid used once a treant target selector with a chosen path is assigned. Each frame it draws
 * every candidate path as green lines, and it draws a wire sphere at the first wall of the chosen
 * path.
 */
using UnityEngine;

public class TreantNavPathDebuger : MonoBehaviour 
{
	public TreantTargetSelector treantTargetSelector;

	private void Update()
	{
		if (treantTargetSelector != null && treantTargetSelector.TargetPath != null)
		{
			foreach (var path in treantTargetSelector.PossiblePathsForDebug)
			{
				DrawPath(path);
			}
		}
	}
	
	private void OnDrawGizmos()
	{
		if (treantTargetSelector != null && treantTargetSelector.TargetPath != null)
		{
			DrawTarget(treantTargetSelector.TargetPath.FirstWallInPath.gameObject);
		}
	}

	private void DrawPath(PathToAttackableElement path)
	{
		for (int i = 1; i < path.CornersForDebug.Length; i++)
		{
			Vector3 start = path.CornersForDebug[i - 1];
			Vector3 end = path.CornersForDebug[i];
			
			Debug.DrawLine(start, end, Color.green);
		}
	}
	
	private void DrawTarget(GameObject target)
	{
		Vector3 position = target.transform.position;
		// The sphere is drawn at a fixed height of 1, whatever the wall's own height.
		position.y = 1;
		
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(position, 1);
	}
}
