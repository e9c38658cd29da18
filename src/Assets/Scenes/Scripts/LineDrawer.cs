using UnityEngine;


public class LineDrawer : MonoBehaviour
{
    private LineRenderer lineRender;
    private Vector3 v3Start;
    private Vector3 v3End;

    public Material lineMat;

    void Start()
    {
        lineRender = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
        lineRender.material = lineMat;

        lineRender.SetColors(Color.white, Color.white);
        lineRender.SetWidth(0.03f, 0.03f);
        lineRender.SetVertexCount(2);

		
    }

    /// <summary>
    /// Only stores the endpoints; Update pushes them to the renderer every frame, so both ends stay
    /// at the origin until this is called.
    /// </summary>
    public void DrawRenderLine(Vector3 v3Point1, Vector3 v3Point2)
    {
            v3Start = v3Point1;
            v3End = v3Point2;
    }

    private void Update()
    {
        lineRender.SetPosition(0, v3Start);
        lineRender.SetPosition(1, v3End);
    }
}
