// Stand-in for NGUI's UILabel: only MakePixelPerfect, which the name tag calls.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    /// <summary>
    /// Snaps the label's position to whole pixels (one local unit is one pixel).
    /// </summary>
    public void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3((float)System.Math.Round(p.x), (float)System.Math.Round(p.y), (float)System.Math.Round(p.z));
    }
}
