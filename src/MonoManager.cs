using UnityEngine;

/// <summary>
/// Base of the scene-surviving managers: Instance is the scene's T or, when there is none, a new
/// object holding a T.
/// </summary>
public class MonoManager<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T s_instance;

    public static T Instance
    {
        get
        {
            if (!s_instance)
            {
                s_instance = FindObjectOfType<T>();
            }
            if (!s_instance)
            {
                s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return s_instance;
        }
    }
}
