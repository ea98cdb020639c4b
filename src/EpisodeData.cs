/*
 * Holds one episode's progress as obscured values, starting with three unset reward flags and
 * twenty-five fresh map records.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class EpisodeData
{
    public ObscuredBool bClear = false;
    public List<ObscuredBool> reward = new List<ObscuredBool> ();
    public List<MapData> mapData = new List<MapData> ();

    public EpisodeData ()
    {
        for (int i = 0; i < 3; i++)
        {
            reward.Add (false);
        }

        for (int i = 0; i < 25; i++)
        {
            mapData.Add (new MapData ());
        }
    }
}
