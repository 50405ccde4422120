using UnityEngine;

/// <summary>
/// Keeps its GameObject across scene loads.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour
{
    private void Awake()
    {
        Object.DontDestroyOnLoad(gameObject);
    }
}
