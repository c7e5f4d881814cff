/*
 * Parses every stage row (sizes 2 to 8, 500 stages each) and 100 multiplayer rows through
 * hDataManager. Each row must have the shuffle count match its move codes, every code valid for
 * the size, and consistent move and star thresholds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageDataTests : GameTest
{
    // Move codes as GameManager.cs:20-25 encodes them: a block of 9 per axis and direction, lines 1..size.
    static bool ValidMove(int code, int size)
    {
        // For size 3, code 12 (12 % 9 = 3) passes, while 13 (remainder 4), 18 (remainder 0) and
        // anything from 54 up fail.
        return code > 0 && code < 54 && code % 9 >= 1 && code % 9 <= size;
    }

    [Fact]
    public void EveryStageRowParsesAsTheStageStartReadsIt()
    {
        hDataManager data = hDataManager.getInstance;
        Host.Frame();
        for (int size = 2; size <= 8; size++)
        {
            for (int stage = 0; stage < 500; stage++)
            {
                string[] f = data.GetStageData(size, stage).Split(',');
                Assert.Equal(9, f.Length);
                Assert.Equal(size, int.Parse(f[1]));
                int shuffle = int.Parse(f[2]);
                int moves = int.Parse(f[3]);
                int twoStar = int.Parse(f[4]);
                int threeStar = int.Parse(f[5]);
                int.Parse(f[6]);
                int.Parse(f[8]);
                // Skip(1) drops the text before the first pipe, so "|38" yields the single code
                // 38.
                int[] codes = f[7].Split('|').Skip(1).Select(int.Parse).ToArray();
                Assert.Equal(shuffle, codes.Length);
                Assert.All(codes, c => Assert.True(ValidMove(c, size), size + "x" + size + " stage " + (stage + 1) + ": " + c));
                Assert.True(moves >= 2 * shuffle && threeStar > twoStar && threeStar < moves);
            }
        }
        for (int i = 0; i < 100; i++)
        {
            // Multiplayer rows are all 3x3, with the count in field 2 and the codes in field 4.
            string[] f = data.GetMultiData(i).Split(',');
            int[] codes = f[4].Split('|').Skip(1).Select(int.Parse).ToArray();
            Assert.Equal(int.Parse(f[2]), codes.Length);
            Assert.All(codes, c => Assert.True(ValidMove(c, 3)));
        }
    }
}
