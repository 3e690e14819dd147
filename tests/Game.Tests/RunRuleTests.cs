using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The dungeon run's rules, through the game's own classes in the engine stand-in: roll charts, quests, the Filter, friction, counters.
[Collection("In-process engine")]
public class RunRuleTests
{
    [Fact]
    public void RollChartsRollEveryOptionTheirWeightsAllow()
    {
        RollChart<TileType> single = Helpers.GenerateRollChart(new Dictionary<TileType, int> { { TileType.Key, 1 } });
        Assert.Equal(TileType.Key, single.Roll());

        RollChart<TileType> chart = Helpers.GenerateRollChart(new Dictionary<TileType, int> { { TileType.Key, 1 }, { TileType.Sword, 3 } });
        Assert.Contains(TileType.Key, Enumerable.Range(0, 200).Select(i => chart.Roll()));
    }

    [Fact]
    public void QuestsCompleteOnTheirCountAndOnlyForTheirMob()
    {
        Repository repo = InProcess.StartGame(InProcess.NewFolder());
        new GameObject("Interaction").AddComponent<InteractionController>();

        Quest crates = repo.GetQuestByIndex(7);
        List<Tile> sixteen = Enumerable.Range(0, 16).Select(i => new GameObject("Crate").AddComponent<Tile>()).ToList();
        sixteen.ForEach(t => t.TileType = TileType.Crate);
        crates.OnTileMatched(new TileMatchData { info = new List<TileMatch> { new TileMatch { matchedTiles = sixteen } } });
        Assert.True(crates.IsQuestComplete(), "Break 16 crates");

        Quest both = repo.GetQuestByIndex(56);
        both.OnCurrencyGained(new CurrencyGainedData { type = CurrencyType.Power, amount = 33 });
        both.OnCurrencyGained(new CurrencyGainedData { type = CurrencyType.Thought, amount = 33 });
        Assert.True(both.IsQuestComplete(), "Gain 33 Power and 33 Thought");

        foreach ((int quest, string mob) in new[] { (11, "Swarm"), (34, "Doom Engine") })
        {
            repo.GetQuestByIndex(quest).OnMobKill(new MobKilledData { MobName = "Mummy", history = new List<AttackEvents>() });
            Assert.False(repo.GetQuestByIndex(quest).IsQuestComplete(), mob + " is not a Mummy");
            repo.GetQuestByIndex(quest).OnMobKill(new MobKilledData { MobName = mob, history = new List<AttackEvents>() });
            Assert.True(repo.GetQuestByIndex(quest).IsQuestComplete(), mob);
        }
    }

    [Fact]
    public void PotionsMoveTileChancesAndAttacksRollTheirWholeRange()
    {
        InProcess.StartGame(InProcess.NewFolder());
        ThePlayer player = ThePlayer.Get();
        player.SetPotionTime("Duelist's Draught", 3);
        Assert.Equal(1.1f, Filter.Get().SwordTileChance(), 3);
        Assert.Equal(0.9f, Filter.Get().StaffTileChance(), 3);

        List<int> rolls = Enumerable.Range(0, 100).Select(i => Filter.Get().RollAttackDamage(new Attack(AttackSource.SwordTile) { length = 3 })).ToList();
        Assert.Equal(player.SwordMaxDamage, rolls.Max());
    }

    [Fact]
    public void FrictionKeepsItsPriorityAndFollowsACurveThroughZero()
    {
        Fricter fricter = null;
        InProcess.Load(() => fricter = new GameObject("Fricter").AddComponent<Fricter>());

        fricter.RequestFriction(Build.Curve(0f, 1f), 1f, JuicePriority.CriticallyImportant);
        var critical = fricter.currentFriction;
        fricter.RequestFriction(Build.Curve(0.6f, 1f), 0.2f, JuicePriority.Important);
        Assert.Same(critical, fricter.currentFriction);

        PlayerLoop.Run(0.5f);
        Assert.InRange(Time.timeScale, 0.3f, 0.7f);
        PlayerLoop.Run(0.6f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ABoostLandsOnItsTargetAndFadesBackToTheReturnColour()
    {
        FancyCounter counter = null;
        InProcess.Load(() =>
        {
            counter = new GameObject("Counter").AddComponent<FancyCounter>();
            counter.mesh = counter.gameObject.AddComponent<TMPro.TextMeshPro>();
        });

        counter.BoostTo(1000, 0.5f);
        PlayerLoop.Run(2f);
        Assert.Equal(1000, counter.currentValue);
        Assert.Equal("1000", counter.mesh.text);
        Assert.Equal(Color.white, counter.mesh.color);
    }
}
