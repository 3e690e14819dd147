using System.Collections.Generic;
using UnityEngine;

public class MatchHelper : MonoBehaviour
{
    public List<TileMatch> currentMatches = new List<TileMatch>();

    void Update()
    {
        if (MatchPreventionSemaphore.AreMatchesAllowed())
        {
            RecalculateMatches(false);
        }
    }

    public List<TileMatch> RecalculateMatches(bool preview)
    {
        var grid = TheGrid.Get();
        currentMatches = new List<TileMatch>();

        for (int y = 0; y < grid.GridY; y++)
        {
            FindRuns(grid.GetRow(y));
        }
        for (int x = 0; x < grid.GridX; x++)
        {
            FindRuns(grid.GetColumn(x));
        }

        if (!preview)
        {
            ShowPendingMatches(grid);

            if (currentMatches.Count != 0 && MatchPreventionSemaphore.AreMatchesAllowed())
            {
                MatchHandler.Get().DestroyMatches(currentMatches);
            }
        }
        return currentMatches;
    }

    // a run goes on while its tiles share a type; wild tiles join any run and may start the next one too
    private void FindRuns(List<Tile> line)
    {
        var run = new List<Tile>();
        var runType = TileType.Wild;

        foreach (var t in line)
        {
            if (t == null || t.TileType == TileType.Special)
            {
                AddIfMatch(run);
                run = new List<Tile>();
                runType = TileType.Wild;
                continue;
            }

            var type = TileMatch.IsWild(t) ? TileType.Wild : t.TileType;
            if (type != TileType.Wild && runType != TileType.Wild && type != runType)
            {
                AddIfMatch(run);
                int trailingWilds = 0;
                while (trailingWilds < run.Count && TileMatch.IsWild(run[run.Count - 1 - trailingWilds]))
                {
                    trailingWilds++;
                }
                run = run.GetRange(run.Count - trailingWilds, trailingWilds);
                runType = TileType.Wild;
            }

            run.Add(t);
            if (type != TileType.Wild)
            {
                runType = type;
            }
        }
        AddIfMatch(run);
    }

    private void AddIfMatch(List<Tile> run)
    {
        if (run.Count >= 3)
        {
            currentMatches.Add(new TileMatch { matchedTiles = run });
        }
    }

    // tiles about to match shake and glow; special tiles keep their own shake
    private void ShowPendingMatches(TheGrid grid)
    {
        var pending = new HashSet<Tile>();
        foreach (var match in currentMatches)
        {
            pending.UnionWith(match.matchedTiles);
        }

        for (int x = 0; x < grid.GridX; x++)
        {
            for (int y = 0; y < grid.GridY; y++)
            {
                var t = grid.TileArray[x, y];
                if (t == null || t.TileType == TileType.Special)
                {
                    continue;
                }
                if (pending.Contains(t))
                {
                    if (t.ProximityScore == 0f)
                    {
                        t.SetMatchPendingAmount(1f);
                    }
                }
                else if (t.ProximityScore > 0f)
                {
                    t.SetMatchPendingAmount(0f);
                }
            }
        }
    }
}
