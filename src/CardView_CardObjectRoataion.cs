/*
 * Skews a card mesh as it turns about Y: Start caches the original vertices, and each Update
 * rescales four of them from that cache, so the scaling never compounds across frames.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CardView_CardObjectRoataion : iMonoBehaviour
{
	public MeshFilter cardMesh;
	List<Vector3> meshVectors;

	public void Start()
	{
		meshVectors = System.Linq.Enumerable.ToList(cardMesh.mesh.vertices);
	}

    public void Update()
    {
        List<Vector3> updatedVectors = new List<Vector3>();
        // At 90 degrees this is 1, giving vertices 0 and 2 a factor of 0.9 and vertices 1 and 3 a
        // factor of 1.1.
        float index = Mathf.Sin((transform.eulerAngles.y * Mathf.Deg2Rad));
        updatedVectors.Add(_SetVectorY(meshVectors[0], 1 - (index * .1f)));
        updatedVectors.Add(_SetVectorY(meshVectors[1], 1 + (index * .1f)));
        updatedVectors.Add(_SetVectorY(meshVectors[2], 1 - (index * .1f)));
        updatedVectors.Add(_SetVectorY(meshVectors[3], 1 + (index * .1f)));
        cardMesh.mesh.vertices = updatedVectors.ToArray();
    }

    private Vector3 _SetVectorY(Vector3 inVector, float offset)
    {
        return new Vector3(inVector.x, inVector.y * offset, inVector.z);
    }
}
