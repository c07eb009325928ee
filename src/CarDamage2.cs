using UnityEngine;

/// <summary>
/// Dents the truck's body where it is hit hard, and repairs it. The body's vertices are kept as
/// they are at start.
/// </summary>
public class CarDamage2 : MonoBehaviour {

	public MeshFilter[] meshfilters;
	public float minImpactSpeed = 2f;
	public float damageRadius = 1f;
	public float damageFactor = 0.02f;
	public float maxDent = 0.3f;
	Vector3[][] originalVertices;

	void Start () {
		originalVertices = new Vector3[meshfilters.Length][];
		for (int i = 0; i < meshfilters.Length; i++) {
			originalVertices [i] = meshfilters [i].mesh.vertices;
		}
	}

	/// <summary>
	/// Above minImpactSpeed: the collision sound, and the vertices within damageRadius of the
	/// contact pushed toward the part's centre (its origin), further for a harder hit, up to maxDent.
	/// </summary>
	void OnCollisionEnter (Collision collision) {
		float impact = collision.relativeVelocity.magnitude;
		if (impact < minImpactSpeed)
			return;
		GameObject go2 = GameObject.Find ("forSound");
		BGSound sc2 = go2.GetComponent<BGSound> ();
		sc2.CarCollisionPlay ();

		float dent = Mathf.Min (impact * damageFactor, maxDent);
		foreach (MeshFilter filter in meshfilters) {
			Vector3 contact = filter.transform.InverseTransformPoint (collision.contacts [0].point);
			Vector3[] vertices = filter.mesh.vertices;
			for (int i = 0; i < vertices.Length; i++) {
				float distance = Vector3.Distance (vertices [i], contact);
				if (distance < damageRadius) {
					vertices [i] = vertices [i] - vertices [i] * (dent * (1 - distance / damageRadius));
				}
			}
			filter.mesh.vertices = vertices;
		}
	}

	public void RepairCAR () {
		for (int i = 0; i < meshfilters.Length; i++) {
			meshfilters [i].mesh.vertices = originalVertices [i];
		}
	}
}
