/*
 * Draws, in the editor only, a white path through this object's descendant transforms in hierarchy
 * order. The path is rebuilt on every gizmo pass, so moving or reordering children updates it at
 * once.
 */
using System.Collections.Generic;
using UnityEngine;

public class Resetpoints : MonoBehaviour
{

    private List<Transform> path;
    private Color rayColor = Color.white;

    private void OnDrawGizmos()
    {
        Gizmos.color = rayColor;

        Transform[] resets;
        resets = transform.GetComponentsInChildren<Transform>();

        path = new List<Transform>();

        foreach (Transform item in resets)
        {
            if (item != transform)
            {
                path.Add(item);
            }
        }

        for (int i = 0; i < path.Count; i++)
        {
            Vector3 postion = path[i].position;
            // Each point is joined to the one before it, and spheres are drawn only from the
            // second point on, so the first point gets none.
            if (i > 0)
            {
                Vector3 previous = path[i - 1].position;
                Gizmos.DrawLine(previous, postion);
                Gizmos.DrawWireSphere(postion, 0.6f);
            }
        }
    }
}
