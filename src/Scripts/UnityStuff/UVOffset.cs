using UnityEngine;
 
public class UVOffset : MonoBehaviour {
    public float UOffset;
    public float VOffset;
    public Renderer Rend;
 
    // Use this for initialization
    void Start()
    {
        Rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        float fOffsetU = Time.time * UOffset;
        float fOffsetV = Time.time * VOffset;
        Rend.material.SetTextureOffset("_MainTex", new Vector2(fOffsetU, fOffsetV));
    }
}
