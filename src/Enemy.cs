/*
 * One row of enemy wave configuration, deserialized from JSON: a level, a wave part, and two text
 * fields parsed on demand into integer arrays. Counts is a comma list of per-type counts.
 * ValuePercent is semicolon-separated groups of comma-separated integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public struct Enemy
{
    public int LevelNum;
    public int WavePart;
    //单波敌人数量  1,3：表示小怪一个，中怪3个：
    public string Counts;
    //每种敌人价值比例:
    //1,10; : 10大怪100%， 两个小怪至少一个
    //2,10; : 10大怪50%， 小怪50%,两个小怪至少一个 
    // 1,2,6;3, 9;: 10大怪20%，小怪40%，最后点击大怪，50%小怪
    public string ValuePercent;

    /// <summary>
    /// 将字符转换成数字 1 2 3 4 5
    /// </summary>
    private int[] bigMidSmallCounts;
    public int[] BigMidSmallCounts
    {
        get
        {
            // Counts is parsed again on every read, so a value assigned through the setter is
            // overwritten. "1,3" gives [1, 3]. Non-numeric entries throw.
            bigMidSmallCounts = Counts.Split(',')
                .Select(x => Convert.ToInt32(x)).ToArray();
            return bigMidSmallCounts;
        }

        set => bigMidSmallCounts = value;
    }
    /// <summary>
    /// 将字符转换成数字
    /// </summary>
    private int[][] bigMidSmallValuePercents;
    public int[][] BigMidSmallValuePercents
    {
        get
        {
            // The table is parsed once and cached in the struct field. Because Enemy is a value
            // type, the cache only lives in the copy that was read.
            if (bigMidSmallValuePercents == null)
            {
                bigMidSmallValuePercents = CreatePercent2DArray();
            }
            return bigMidSmallValuePercents;
        }
        set => bigMidSmallValuePercents = value;
    }
    /// <summary>
    /// 忠于 Value Percent 转换为描述
    /// 打大怪 50%， 打小怪遍历1 2, 打随机方块 10%，共60%
    /// [50, 0, 0]
    /// [0,  1, 2]
    /// [10, x, x]
    /// </summary>
    /// <returns></returns>
    public int[][] CreatePercent2DArray()
    {
        // Without a ';' the result is null, so callers must handle a missing table. "1,2,6;3,9"
        // gives [[1,2,6],[3,9]], and empty groups after a trailing ';' are dropped.
        if (!ValuePercent.Contains(';')) return null;

        return ValuePercent.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)
            .Select(x => x.Trim().Split(',')).ToArray()
            .Select(s =>
            {
                var numArray = new List<int>();
                foreach (var num in s)
                {
                    numArray.Add(int.Parse(num));
                }
                return numArray.ToArray();
            }).ToArray();
    }

}
