using UnityEngine;

/// <summary>
/// Base of the scene's effect scripts; m_isPause holds them.
/// </summary>
public class ResScriptBase : MonoBehaviour
{
    public bool m_isPause;
}
