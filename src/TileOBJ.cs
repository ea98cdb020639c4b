/*
 * Declares a tile object that adds nothing to OBJ and keeps its behaviour unchanged.
 */
using UnityEngine;

public class TileOBJ : OBJ
{
    
}
