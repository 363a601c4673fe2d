/*
 * Static helpers for any script: the mouse position in world space, a global score, and a
 * comparison of two positions on z.
 */
using UnityEngine;


public abstract class GameData : MonoBehaviour
{
    public static Vector3 mousePos
    {
        get {return GetMousePos();}
    }

    private static Vector3 _mousePos;
    private static Vector3 GetMousePos()
    {
        // Recomputed from the current mouse position and main camera on every read; the field only
        // keeps the last result.
        _mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 10);//fed input to update while changing resolution
        return _mousePos;
    }

   
   private static int _score;
   private static int getScore()
   {
        return _score;
   }

   public static int Score { get { return getScore(); } set { _score = value; } }

   /// <summary>
   /// True only when vec1 is strictly greater on z; equal z gives false.
   /// </summary>
   public static bool  LR (Vector3 vec1, Vector3 vec2)
   {
        if(vec1.z > vec2.z)
            return true;

        return false;
   }

   

}
