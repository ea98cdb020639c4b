using UnityEngine;

/// <summary>
/// Base of the objects placed on a board.
/// </summary>
public class OBJ : MonoBehaviour
{

}
