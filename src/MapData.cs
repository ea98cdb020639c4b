/*
 * Stores one map's clear flag and score as obscured values.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class MapData
{
    public ObscuredBool bClear = false;
    public ObscuredInt score = 0;
}
