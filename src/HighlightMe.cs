/*
 * Swaps the shader of every mesh renderer under this object, and under an optional second object,
 * to an outlined self-illuminated one while the mouse hovers and back to "Standard" on exit.
 * Renderers are cached once in Awake.
 */
using UnityEngine;

public class HighlightMe : MonoBehaviour
{

    /// <summary>
    /// Optional; when null, only this object's own renderers change.
    /// </summary>
    public GameObject goBrotherMesh;

    MeshRenderer[] m_kMeshRenderer;
    MeshRenderer[] m_kMeshRendererBrother;

    public void Awake()
    {
        m_kMeshRenderer = gameObject.GetComponentsInChildren<MeshRenderer>();

        if (goBrotherMesh != null)
        {
            m_kMeshRendererBrother = goBrotherMesh.GetComponentsInChildren<MeshRenderer>();
        }
        
    }

    /// <summary>
    /// Unity calls this every frame while the pointer stays over the collider, so the shaders are
    /// set again each frame.
    /// </summary>
    public void OnMouseOver()
    {
        foreach (MeshRenderer kMesh in m_kMeshRenderer)
        {
            kMesh.material.shader = Shader.Find("Self-Illumin/Outlined Diffuse");
        }

        if (goBrotherMesh != null)
        {
            foreach (MeshRenderer kMesh in m_kMeshRendererBrother)
            {
                kMesh.material.shader = Shader.Find("Self-Illumin/Outlined Diffuse");
            }
        }
    }


    /// <summary>
    /// Always restores "Standard", whatever shader each material had before hovering.
    /// </summary>
    public void OnMouseExit()
    {
        foreach (MeshRenderer kMesh in m_kMeshRenderer)
        {
            kMesh.material.shader = Shader.Find("Standard");
        }

        if (goBrotherMesh != null)
        {
            foreach (MeshRenderer kMesh in m_kMeshRendererBrother)
            {
                kMesh.material.shader = Shader.Find("Standard");
            }
        }
    }

}
