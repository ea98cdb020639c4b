/*
 * Declares a sign board that adds nothing to UtilityOBJ and keeps its behaviour unchanged.
 */
using UnityEngine;

public class SignBoard : UtilityOBJ
{
    
}
