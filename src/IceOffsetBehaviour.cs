/*
 * Lowers the MaxFloat of a FadeInOutShaderFloat on the same object according to the index count of
 * the parent's skinned or static mesh. Smaller meshes get a smaller value or zero, and meshes with
 * 1000 or more indices keep their value.
 */
using UnityEngine;

public class IceOffsetBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    FadeInOutShaderFloat fadeInOut = GetComponent<FadeInOutShaderFloat>();

        if (fadeInOut == null) return;

        Transform parentTransform = transform.parent;

        Mesh mesh;

        SkinnedMeshRenderer skinnedMesh = parentTransform.GetComponent<SkinnedMeshRenderer>();

        if (skinnedMesh != null)
        {
            mesh = skinnedMesh.sharedMesh;
        }
        else
        {
            MeshFilter meshFilter = parentTransform.GetComponent<MeshFilter>();
            if (meshFilter == null) return;

            mesh = meshFilter.sharedMesh;
        }

        // Triangle data cannot be read from a mesh without read access, so the effect is held
        // still instead.
        if (!mesh.isReadable)
        {
            //just accept not moving effects.
            fadeInOut.MaxFloat = 0;
            return;
        }

        int triangleCount = mesh.triangles.Length;

        if (triangleCount < 1000)
        {
            if (triangleCount > 500)
            {
                // Between 501 and 999 indices, MaxFloat rises linearly from about 0 to 0.5. For
                // example, 750 gives 0.25.
                fadeInOut.MaxFloat = (triangleCount / 1000f) - 0.5f;
            }
            else
            {
                //do not move
                fadeInOut.MaxFloat = 0;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
