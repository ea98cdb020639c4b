using UnityEngine;

/// <summary>
/// A board object that serves the player rather than blocking or hurting, such as a sign board.
/// </summary>
public class UtilityOBJ : OBJ
{

}
