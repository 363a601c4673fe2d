/*
 * Base class that lets subclasses draw a wire sphere gizmo, with a default radius of 1 and a
 * default colour of black; it is used from gizmo callbacks such as OnDrawGizmos.
 */
using UnityEngine;

public class PositionDebug : MonoBehaviour
{
    protected void DrawPosGizmo(Vector3 pos){ DrawPosGizmo(pos, 1f); }
    protected void DrawPosGizmo(Vector3 pos, float radius){ DrawPosGizmo(pos, radius, Color.black); }
    protected void DrawPosGizmo(Vector3 pos, float radius, Color col){
        Gizmos.color = col;
        Gizmos.DrawWireSphere(pos, radius);
    }
}
