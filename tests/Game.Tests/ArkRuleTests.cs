using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The ark's rules, through the game's own classes in the engine stand-in.
[Collection("In-process engine")]
public class ArkRuleTests
{
    // A square of navpoints, each joined both ways to its neighbours as the ark's rooms are, with a wall across it but for a gap at the top.
    [Fact]
    public void PathsAcrossJoinedNavpointsAreShortest()
    {
        const int side = 20;
        NavPoint[,] grid = new NavPoint[side, side];
        InProcess.Load(() =>
        {
            for (int x = 0; x < side; x++)
            {
                for (int y = 0; y < side; y++)
                {
                    grid[x, y] = new GameObject("Nav" + x + "_" + y).AddComponent<NavPoint>();
                    grid[x, y].transform.position = new Vector3(x, y, 0f);
                }
            }
        });
        foreach (NavPoint point in grid)
        {
            Vector3 p = point.transform.position;
            point.connectedPoints = grid.Cast<NavPoint>().Where(o => Vector3.Distance(o.transform.position, p) == 1f
                && (Mathf.Min(o.transform.position.x, p.x) != side / 2 - 1 || o.transform.position.x == p.x || p.y == side - 1)).ToArray();
        }

        List<NavPoint> path = Pathfinder.FindPath(grid[0, 0], grid[side - 1, 0], grid.Cast<NavPoint>().ToList());
        Assert.Equal(3 * (side - 1), path.Count);
        Assert.Same(grid[side - 1, 0], path.Last());

        // X is first reached the long way round, by A and C, which look nearer the goal G; then B finds the shorter way to it.
        NavPoint[] round = new NavPoint[6];
        InProcess.Load(() =>
        {
            float[] ys = { 0f, -2f, 2.2f, -1f, 0f, 0f };
            for (int i = 0; i < round.Length; i++)
            {
                round[i] = new GameObject("SABCXG"[i].ToString()).AddComponent<NavPoint>();
                round[i].transform.position = new Vector3(i == 0 ? 0f : i == 4 ? 9.5f : 10f, ys[i], 0f);
            }
        });
        int[][] joined = { new[] { 1, 2 }, new[] { 0, 3 }, new[] { 0, 4 }, new[] { 1, 4 }, new[] { 3, 2, 5 }, new[] { 4 } };
        for (int i = 0; i < round.Length; i++)
        {
            round[i].connectedPoints = joined[i].Select(j => round[j]).ToArray();
        }
        Assert.Equal(new[] { "B", "X", "G" }, Pathfinder.FindPath(round[0], round[5], round.ToList()).Select(n => n.name));
    }
}
