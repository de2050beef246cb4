using UnityEngine;

public class Obscurable : MonoBehaviour
{
    public int RenderQueue = 1;
    // Start is called before the first frame update
    void Start()
    {
        Renderer renderer = GetComponent<Renderer>();
        // Reading .material gives this renderer its own material instance, so other objects
        // sharing the material keep their queue.
        renderer.material.renderQueue = RenderQueue;
    }
}
