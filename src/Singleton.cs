/*
 * Gives each MonoBehaviour subclass one shared instance, found in the scene or created on first
 * use.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour
    where T: MonoBehaviour 
{
    protected static T _instance;
    
    public static T Instance {
        get{
            if( _instance == null ){
                _instance = FindObjectOfType<T>();
                if( _instance == null ){
                    GameObject obj = new GameObject( typeof(T).Name );
                    _instance = obj.AddComponent<T>();
                }
            }
            
            return _instance;
        }
    }
    
    /// <summary>
    /// Overrides must call base.Awake to keep the object alive across scene loads.
    /// </summary>
    protected virtual void Awake() {
        DontDestroyOnLoad( gameObject );
    }
    
}
