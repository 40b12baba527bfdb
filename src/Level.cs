/*
 * A level row from the LevelConfig JSON: fourteen wave values plus a boss value. They are exposed
 * as an array for indexing and summed to give the target score.
 */
using UnityEngine;

public struct Level
{
    public int LevelNum;
    public int Wave1;
    public int Wave2;
    public int Wave3;
    public int Wave4;
    public int Wave5;
    public int Wave6;
    public int Wave7;
    public int Wave8;
    public int Wave9;
    public int Wave10;
    public int Wave11;
    public int Wave12;
    public int Wave13;
    public int Wave14;
    public int Boss;

    private int[] waves;
    public int[] Waves
    {
        get
        {
            if (waves == null)
            {
                // Built once per struct copy, with index 0 as Wave1 and index 14 as Boss. Fields
                // changed afterwards are not reflected.
                waves = new[] { Wave1, Wave2, Wave3, Wave4, Wave5,
                Wave6, Wave7, Wave8, Wave9, Wave10,
                Wave11, Wave12, Wave13, Wave14, Boss };
            }
            return waves;
        }
        set => waves = value;
    }

    public int TargetScore()
    {
        return Wave1 + Wave2 + Wave3 + Wave4 + Wave5 + Wave6 + Wave7 + Wave8 + Wave9 + Wave10
            + Wave11 + Wave12 + Wave13 + Wave14 + Boss;
    }


}
