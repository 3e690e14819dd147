using System.Collections.Generic;
using TMPro;
using UnityEngine;

// The GUIs the ark's rooms open (TrialActioner.Action), the Helm's quest panel, the map shown while rowing on,
// and the two effects they share with the run (the full-screen flash and the secret-capture notice).
// Each GUI sits at camera-local z 490 (world -10): its background blocks taps at local z 1, texts at -0.01, buttons at -0.5.
public static partial class Prefabs
{
    private static SingleQuestPanel helmQuestPanel;
    private static TileUpgradeShop tileUpgradeShop;
    private static AppraiserGui appraiser;
    private static LibraryGui libraryGui;
    private static BeastiaryGui beastiaryGui;
    private static HornsbieGui hornsbieGui;
    private static ValvoniaGui valvoniaGui;
    private static HattanGui hattanGui;
    private static MudderGui mudderGui;
    private static ProeGui proeGui;
    private static AgnetiGui agnetiGui;
    private static TheMap map;
    private static FullScreenFlash guiFlash;
    private static SecretCollectNotifier collectNotifier;

    static partial void FillGuis(PrefabManager pm)
    {
        pm.SingleQuestPanel = HelmQuestPanel;
        pm.TileUpgradeShop = TileUpgradeShop;
        pm.Appraiser = Appraiser;
        pm.LibraryGui = LibraryGui;
        pm.BeastiaryGui = BeastiaryGui;
        pm.HornsbieGui = HornsbieGui;
        pm.ValvoniaGui = ValvoniaGui;
        pm.HattanGui = HattanGui;
        pm.MudderGui = MudderGui;
        pm.ProeGui = ProeGui;
        pm.AgnetiGui = AgnetiGui;
        pm.Map = Map;
        pm.BigFlash = GuiFlash;
        pm.CollectPrefab = CollectNotifier;
    }

    // A GUI's backdrop: a panel sprite with a collider, so taps on the GUI do not reach the ark behind it.
    private static tk2dSprite Backdrop(Transform parent, string name, float width = 9f, float height = 5.2f)
    {
        tk2dSprite back = Build.Sprite(parent, name, "Panel", 0f, 0f, 1f);
        back.scale = new Vector3(width, height, 1f);
        back.gameObject.AddComponent<BoxCollider>().size = new Vector3(width, height, 1f);
        return back;
    }

    private static SimpleButton GuiButton(Transform parent, string name, string text, float x, float y)
    {
        return Build.Button(parent, name, text, x, y, -0.5f);
    }

    // A button with a price: its text, then up to four cost slots (icon and amount) filled left to right.
    private static CurrencyButton PriceButton(Transform parent, string name, string text, float x, float y)
    {
        FingerTappable tappable = Build.Tappable(parent, name, x, y, -0.5f, 2.6f, 0.5f);
        CurrencyButton button = tappable.gameObject.AddComponent<CurrencyButton>();
        button.tappable = tappable;
        button.ButtonSprite = tappable.gameObject.AddComponent<tk2dSprite>();
        button.ButtonSprite.SetSprite("NormalButton");
        button.ButtonSprite.scale = new Vector3(2.6f, 0.5f, 1f);
        button.ButtonText = Build.Text(tappable.transform, name + "Text", text, -0.7f, 0f);
        for (int i = 0; i < 4; i++)
        {
            button.Costs.Add(new CurrencyButton.CostSlot
            {
                Icon = Build.Sprite(tappable.transform, name + "Cost" + (i + 1) + "Icon", "GoldIcon", 0.1f + 0.5f * i, 0f, -0.01f),
                Amount = Build.Text(tappable.transform, name + "Cost" + (i + 1), "", 0.3f + 0.5f * i, 0f),
            });
        }
        return button;
    }

    private static TextMeshPro Hidden(TextMeshPro text)
    {
        text.GetComponent<Renderer>().enabled = false;
        return text;
    }

    // One quest at the Helm: swiped right (or closed with its button, shown while the pointer is over it) to remove it.
    public static SingleQuestPanel HelmQuestPanel
    {
        get { return helmQuestPanel ?? (helmQuestPanel = QuestPanel(PlayerLoop.Prefab("QuestPanel").transform)); }
    }

    // Stan's, Silver's, Crittan's and Leem's shop (TrialActioner sets its type): three tappers, the upgrade's lines and price,
    // then the tapping that fills the bar.
    public static TileUpgradeShop TileUpgradeShop
    {
        get
        {
            if (tileUpgradeShop != null)
            {
                return tileUpgradeShop;
            }
            TileUpgradeShop shop = tileUpgradeShop = PlayerLoop.Prefab("TileUpgradeShop").AddComponent<TileUpgradeShop>();
            Transform t = shop.transform;
            Backdrop(t, "ShopBack");
            shop.HeaderText = Build.Text(t, "ShopHeader", "", 0f, 2.3f);

            InfoPanel info = shop.infoPanel;
            info.BackgroundSprite = Build.Sprite(t, "InfoBack", "InfoPanel", 0f, 1.2f, 0.5f);
            info.BackgroundSprite.scale = new Vector3(8f, 1.4f, 1f);
            info.WelcomeText = Build.Text(t, "ShopWelcome", "", 0f, 1.2f);
            info.FirstLine = Hidden(Build.Text(t, "UpgradeLine1", "", 0f, 1.7f));
            info.SecondLine = Hidden(Build.Text(t, "UpgradeLine2", "", 0f, 1.4f));
            info.ThirdLine = Hidden(Build.Text(t, "UpgradeLine3", "", 0f, 1.1f));
            info.FourthLine = Hidden(Build.Text(t, "UpgradeLine4", "", 0f, 0.8f));

            CurrentInfoPanel item = shop.CurrentItemInfo;
            item.ItemName = Build.Text(t, "ItemName", "", 1.5f, 1.7f);
            item.FirstProperty = Build.Text(t, "ItemProperty1", "", 1.5f, 1.2f);
            item.SecondProperty = Build.Text(t, "ItemProperty2", "", 1.5f, 0.8f);
            item.ThirdProperty = Build.Text(t, "ItemProperty3", "", 1.5f, 0.4f);
            item.FourthProperty = Build.Text(t, "ItemProperty4", "", 1.5f, 0f);

            shop.FirstTapper = Tapper(t, "FirstTapper");
            shop.SecondTapper = Tapper(t, "SecondTapper");
            shop.ThirdTapper = Tapper(t, "ThirdTapper");
            shop.UpgradePosition = new Vector3(-1.3f, 0.5f, -1f);
            shop.GlowBackSprite = Build.Sprite(t, "GlowBack", "Glowback", 0f, 100f, 0.5f);

            shop.ProgressBar = Build.Add<tk2dUIProgressBar>(t, "ProgressBar", 0f, -1.3f, -0.5f);
            shop.ProgressBar.BackgroundSprite = Build.Sprite(shop.ProgressBar.transform, "ProgressBarBack", "ProgressBarBack", 0f, 0f, 0.01f);
            shop.ProgressBar.BackgroundSprite.scale = new Vector3(6f, 0.4f, 1f);
            shop.ProgressBar.clippedSpriteBar = Build.Sprite<tk2dClippedSprite>(shop.ProgressBar.transform, "ProgressBarFill", "ProgressBarFill");
            shop.ProgressBar.clippedSpriteBar.scale = new Vector3(6f, 0.3f, 1f);

            shop.UpgradeButton = PriceButton(t, "UpgradeButton", "Upgrade", 1.6f, -2.1f);
            shop.CloseButton = GuiButton(t, "ShopCloseButton", "Close", -1.8f, -2.1f);
            shop.tapParticles = Particles("UpgradeTapParticles");
            return shop;
        }
    }

    // A tapper carries its collider, renderer and tappable on itself (the shop finds the tapper from the tapped object).
    private static TileTapper Tapper(Transform parent, string name)
    {
        TileTapper tapper = Build.Add<TileTapper>(parent, name, 0f, 100f, -1f);
        tapper.tappable = tapper.gameObject.AddComponent<FingerTappable>();
        tapper.gameObject.AddComponent<BoxCollider>();
        tapper.Sprite = tapper.gameObject.AddComponent<tk2dSprite>();
        return tapper;
    }

    // Allendil's: each tap sells the first loot item; the sale rises above the button.
    public static AppraiserGui Appraiser
    {
        get
        {
            if (appraiser != null)
            {
                return appraiser;
            }
            AppraiserGui gui = appraiser = PlayerLoop.Prefab("Appraiser").AddComponent<AppraiserGui>();
            Transform t = gui.transform;
            Backdrop(t, "AppraiserBack");
            gui.UpgradeButton = GuiButton(t, "SellButton", "", 0f, -1f);
            gui.CloseButton = Build.Tappable(t, "AppraiserCloseButton", 0f, -2.1f, -0.5f, 1.6f, 0.5f);
            Build.Text(gui.CloseButton.transform, "AppraiserCloseText", "Close");
            gui.RareLootCurve = Build.Curve(0.5f, 1f);
            gui.EpicLootCurve = Build.Curve(0.3f, 1f);
            gui.RelicLootCurve = Build.Curve(0.1f, 1f);

            AppraiserItem item = gui.ItemPrefab = PlayerLoop.Prefab("AppraiserItem").AddComponent<AppraiserItem>();
            item.ItemName = Build.Text(item.transform, "SoldItem", "", 0f, 0.3f);
            item.GoldValue = Build.Text(item.transform, "SoldGold", "", -1.5f, 0f);
            item.PowerValue = Build.Text(item.transform, "SoldPower", "", -0.5f, 0f);
            item.ThoughtValue = Build.Text(item.transform, "SoldThought", "", 0.5f, 0f);
            item.DustValue = Build.Text(item.transform, "SoldDust", "", 1.5f, 0f);
            return gui;
        }
    }

    // Woodward's: the discovered entries, new ones first.
    public static LibraryGui LibraryGui
    {
        get
        {
            if (libraryGui != null)
            {
                return libraryGui;
            }
            LibraryGui gui = libraryGui = PlayerLoop.Prefab("LibraryGui").AddComponent<LibraryGui>();
            Transform t = gui.transform;
            Backdrop(t, "LibraryBack");
            gui.HeadlineMesh = Build.Text(t, "LibraryHeadline", "", 0f, 2.2f);
            gui.NumberMesh = Build.Text(t, "LibraryNumber", "", 3.6f, 2.2f);
            gui.MonsterSprite = Build.Sprite(t, "LibrarySprite", "RoomMob_Skeleton", -2.5f, 0f, -0.1f);
            gui.SupplementalSprite = Build.Sprite(t, "LibrarySupplement", "Blank", -2.5f, 0.9f, -0.2f);
            gui.SingleLineMesh = Build.Text(t, "LibrarySingleLine", "", 0f, 0.5f);
            gui.FirstMonsterLine = Build.Text(t, "LibraryLine1", "", 1f, 1f);
            gui.SecondMonsterLine = Build.Text(t, "LibraryLine2", "", 1f, 0.4f);
            gui.ThirdMonsterLine = Build.Text(t, "LibraryLine3", "", 1f, -0.2f);
            gui.EnchantParticles = Build.Add<Enchant>(t, "LibraryEnchant", -2.5f, 0f, -0.3f);
            gui.EnchantParticles.EnchantParticles = Build.Particles(gui.EnchantParticles.transform, "LibraryEnchantParticles");
            gui.BackButton = GuiButton(t, "LibraryBackButton", "Back", -1.7f, -1.5f);
            gui.ForwardButton = GuiButton(t, "LibraryForwardButton", "Forward", 1.7f, -1.5f);
            gui.CloseButton = GuiButton(t, "LibraryCloseButton", "Close", 0f, -2.1f);
            gui.DiscoveryNotifier = PlayerLoop.Prefab("DiscoveryNotifier");
            Build.Sprite(gui.DiscoveryNotifier.transform, "NewDiscovery", "NewDiscovery", 3f, 1.6f);
            return gui;
        }
    }

    // Livingstone's: one team at a time, its mobs and bonuses (4 pairs, the most a team holds), and the recruit button.
    public static BeastiaryGui BeastiaryGui
    {
        get
        {
            if (beastiaryGui != null)
            {
                return beastiaryGui;
            }
            BeastiaryGui gui = beastiaryGui = PlayerLoop.Prefab("BeastiaryGui").AddComponent<BeastiaryGui>();
            Transform t = gui.transform;
            Backdrop(t, "BeastiaryBack");
            gui.ShopBlurb = Build.Text(t, "BeastiaryBlurb", "", 0f, 2.3f);
            gui.CloseButton = GuiButton(t, "BeastiaryCloseButton", "Close", -1.6f, -2.2f);
            gui.PreviousTeamButton = GuiButton(t, "PreviousTeamButton", "Previous", -1.6f, -1.5f);
            gui.NextTeamButton = GuiButton(t, "NextTeamButton", "Next", 1.6f, -1.5f);

            BeastiaryTeamInfo info = gui.InfoPanel = Build.Add<BeastiaryTeamInfo>(t, "TeamInfo");
            Transform it = info.transform;
            info.MainGui = gui;
            info.TeamName = Build.Text(it, "TeamName", "", 0f, 1.8f);
            info.TextPairs = new BeastiaryInfoPair[4];
            for (int i = 0; i < 4; i++)
            {
                float y = 1.3f - 0.5f * i;
                info.TextPairs[i] = new BeastiaryInfoPair
                {
                    Mobsprite = Build.Sprite(it, "TeamMob" + (i + 1), "RoomMob_Skeleton", -2.2f, y, -0.1f),
                    Header = Build.Text(it, "TeamMobHeader" + (i + 1), "Bonus", -1.4f, y),
                    Description = Build.Text(it, "TeamMobBonus" + (i + 1), "", 0.6f, y),
                };
            }
            info.SetPair = new BeastiaryInfoPair
            {
                Mobsprite = Build.Sprite(it, "TeamSetIcon", "TeamSetIcon", -2.2f, -0.8f, -0.1f),
                Header = Build.Text(it, "TeamSetHeader", "Full Team", -1.4f, -0.8f),
                Description = Build.Text(it, "TeamSetBonus", "", 0.6f, -0.8f),
            };
            info.RecruitButton = gui.RecruitButton = PriceButton(it, "RecruitButton", "Recruit", 0.9f, -2.2f);

            // Left behind when the GUI closes on a recruit: it shows the mob joining the crew, then becomes its wanderer.
            NewRecruitEffect effect = info.theEffect = Build.Add<NewRecruitEffect>(it, "NewRecruitEffect", 0f, 1000f);
            effect.MobSprite = Build.Sprite(effect.transform, "RecruitMob", "RoomMob_Skeleton");
            effect.mainText = Build.Text(effect.transform, "RecruitBonus", "", 0f, 0.8f);
            effect.fullSetText = Build.Text(effect.transform, "RecruitSetBonus", "", 0f, 1.1f);
            Animation jump = Build.Animation(effect.gameObject, "RecruitJump");
            jump.clip = jump.GetClip("RecruitJump");
            return gui;
        }
    }

    // Hornsbie's: the first two artifacts not owned, and the buy button.
    public static HornsbieGui HornsbieGui
    {
        get
        {
            if (hornsbieGui != null)
            {
                return hornsbieGui;
            }
            HornsbieGui gui = hornsbieGui = PlayerLoop.Prefab("HornsbieGui").AddComponent<HornsbieGui>();
            Transform t = gui.transform;
            Backdrop(t, "HornsbieBack");
            gui.ArtifactName = Build.Text(t, "ArtifactName", "", 0f, 2.2f);
            gui.MainBlurb = Build.Text(t, "HornsbieBlurb", "", 0f, 1.6f);
            gui.FirstArtifact = Artifact(t, "FirstArtifact", -1.5f);
            gui.SecondArtifact = Artifact(t, "SecondArtifact", 1.5f);
            gui.PurchaseButton = PriceButton(t, "BuyButton", "Buy", 1.6f, -2.1f);
            gui.CloseButton = GuiButton(t, "HornsbieCloseButton", "Close", -1.8f, -2.1f);
            return gui;
        }
    }

    // An artifact on the counter: tappable, with its sprite and collider on the same object (the bought one is copied and falls away).
    private static ArtifactButton Artifact(Transform parent, string name, float x)
    {
        FingerTappable tappable = Build.Tappable(parent, name, x, -0.2f, -0.5f);
        tk2dSprite sprite = tappable.gameObject.AddComponent<tk2dSprite>();
        return new ArtifactButton { tappable = tappable, ButtonSprite = sprite };
    }

    // Valvonia's: shares of gold, power and thought offered to the Gods, then the verdict for the next run.
    public static ValvoniaGui ValvoniaGui
    {
        get
        {
            if (valvoniaGui != null)
            {
                return valvoniaGui;
            }
            ValvoniaGui gui = valvoniaGui = PlayerLoop.Prefab("ValvoniaGui").AddComponent<ValvoniaGui>();
            Transform t = gui.transform;
            Backdrop(t, "ValvoniaBack");
            gui.HeaderBack = Build.Sprite(t, "ValvoniaHeaderBack", "HeaderBack", 0f, 2.2f, 0.5f);
            gui.HeaderText = Build.Text(t, "ValvoniaHeader", "Make an offering to the Gods", 0f, 2.2f);
            gui.OfferGoldButton = GuiButton(t, "OfferGoldButton", "Gold", -1.75f, 1.5f);
            gui.OfferPowerButton = GuiButton(t, "OfferPowerButton", "Power", 0f, 1.5f);
            gui.OfferThoughtButton = GuiButton(t, "OfferThoughtButton", "Thought", 1.75f, 1.5f);
            gui.MakeOfferingButton = PriceButton(t, "MakeOfferingButton", "Offer", 1.6f, -2.1f);
            gui.ResultText = Build.Text(t, "OfferingResult", "", 0f, 0.8f);
            gui.ModifierText = Build.Text(t, "OfferingModifier", "", 0f, -0.2f);
            gui.QualityIcon = Build.Sprite(t, "OfferingQualityIcon", "QualityIcon", -1.2f, -0.8f, -0.1f);
            gui.QualityText = Build.Text(t, "OfferingQuality", "", 0f, -0.8f);
            gui.CloseButton = GuiButton(t, "ValvoniaCloseButton", "Close", -1.8f, -2.1f);
            return gui;
        }
    }

    // Hattan's bank: an offer (amount, term, return, outlook) to invest in or decline; a matured investment's results.
    public static HattanGui HattanGui
    {
        get
        {
            if (hattanGui != null)
            {
                return hattanGui;
            }
            HattanGui gui = hattanGui = PlayerLoop.Prefab("HattanGui").AddComponent<HattanGui>();
            Transform t = gui.transform;
            Backdrop(t, "HattanBack");
            gui.OfferBlurb = Build.Text(t, "HattanBlurb", "", 0f, 2.2f);
            gui.TimeRemainingMesh = Build.Text(t, "HattanTimeRemaining", "", 0f, 0.6f);
            gui.InvestmentSprite = Build.Sprite(t, "InvestmentIcon", "GoldIcon", -3.2f, 1.5f, -0.1f);
            gui.InvestmentHeader = Build.Text(t, "InvestmentHeader", "Investment", -2.2f, 1.5f);
            gui.InvestmentValue = Build.Text(t, "InvestmentValue", "", 1.2f, 1.5f);
            gui.TermHeader = Build.Text(t, "TermHeader", "Term", -2.2f, 0.9f);
            gui.TermValue = Build.Text(t, "TermValue", "", 1.2f, 0.9f);
            gui.ReturnHeader = Build.Text(t, "ReturnHeader", "Return", -2.2f, 0.3f);
            gui.ReturnValue = Build.Text(t, "ReturnValue", "", 1.2f, 0.3f);
            gui.OutlookHeader = Build.Text(t, "OutlookHeader", "Outlook", -2.2f, -0.3f);
            gui.OutlookValue = Build.Text(t, "OutlookValue", "", 1.2f, -0.3f);
            gui.InvestButton = GuiButton(t, "InvestButton", "Invest", 1.7f, -2.1f);
            gui.DeclineButton = GuiButton(t, "DeclineButton", "Decline", 0f, -2.1f);
            gui.CloseButton = GuiButton(t, "HattanCloseButton", "Close", -1.7f, -2.1f);
            gui.OKButton = GuiButton(t, "HattanOKButton", "OK", 0f, -1.4f);
            gui.OKButton.tappable.gameObject.SetActive(false);

            // The results of a matured investment, each line shown in turn.
            gui.ResultParent = Build.Child(t, "HattanResults", 0f, 0f, -0.2f);
            Transform r = gui.ResultParent.transform;
            gui.ResultInvestmentSprite = ResultIcon(r, "ResultInvestedIcon", 1.5f);
            gui.ResultInvestmentHeader = ResultText(r, "ResultInvestedHeader", "Invested", -2.2f, 1.5f);
            gui.ResultInvestmentValue = ResultText(r, "ResultInvested", "", 1.2f, 1.5f);
            gui.ResultEstimateSprite = ResultIcon(r, "ResultEstimateIcon", 0.9f);
            gui.ResultEstimateHeader = ResultText(r, "ResultEstimateHeader", "Estimate", -2.2f, 0.9f);
            gui.ResultEstimateValue = ResultText(r, "ResultEstimate", "", 1.2f, 0.9f);
            gui.ResultActualSprite = ResultIcon(r, "ResultActualIcon", 0.3f);
            gui.ResultActualHeader = ResultText(r, "ResultActualHeader", "Actual", -2.2f, 0.3f);
            gui.ResultActualValue = ResultText(r, "ResultActual", "", 1.2f, 0.3f);
            gui.ResultTotalSprite = ResultIcon(r, "ResultTotalIcon", -0.3f);
            gui.ResultTotalHeader = ResultText(r, "ResultTotalHeader", "Total", -2.2f, -0.3f);
            gui.ResultTotalValue = ResultText(r, "ResultTotal", "", 1.2f, -0.3f);
            gui.ResultParent.SetActive(false);
            return gui;
        }
    }

    private static tk2dSprite ResultIcon(Transform parent, string name, float y)
    {
        tk2dSprite icon = Build.Sprite(parent, name, "GoldIcon", 0.4f, y, -0.1f);
        icon.gameObject.SetActive(false);
        return icon;
    }

    private static TextMeshPro ResultText(Transform parent, string name, string text, float x, float y)
    {
        TextMeshPro mesh = Build.Text(parent, name, text, x, y);
        mesh.gameObject.SetActive(false);
        return mesh;
    }

    // Mudder's tavern: six potions (the names Filter and InteractionController test), each with its effects and duration in runs.
    private static readonly object[,] Potions =
    {
        { "Duelist's Draught", "More Sword tiles", true, "Fewer Staff tiles", false, "", true, 5, "Potion_Duelists" },
        { "Magician's Moxie", "More Staff tiles", true, "Fewer Sword tiles", false, "", true, 5, "Potion_Magicians" },
        { "Keymaster's Imbir", "More Key tiles", true, "Fewer item tiles", false, "Poorer loot", false, 5, "Potion_Keymasters" },
        { "Potion of Sacrifice", "Easier dungeons", true, "No gold", false, "Half power and thought", false, 3, "Potion_Sacrifice" },
        { "Braving Brew", "+50% gold, power and thought", true, "Harder dungeons", false, "", true, 3, "Potion_Braving" },
        { "Leem's Bounty", "Every spell appears", true, "", true, "", true, 3, "Potion_Leem" },
    };

    public static MudderGui MudderGui
    {
        get
        {
            if (mudderGui != null)
            {
                return mudderGui;
            }
            MudderGui gui = mudderGui = PlayerLoop.Prefab("MudderGui").AddComponent<MudderGui>();
            Transform t = gui.transform;
            Backdrop(t, "MudderBack");
            gui.GoodColor = Color.green;
            gui.BadColor = Color.red;
            gui.ShopBlurb = Build.Text(t, "MudderBlurb", "Welcome to Mudder's. What will you drink?", 0f, 1.4f);
            gui.PotionNameLine = Build.Text(t, "PotionName", "", 0f, 2f);
            gui.FirstPotionLine = Build.Text(t, "PotionLine1", "", 0f, 1.6f);
            gui.SecondPotionLine = Build.Text(t, "PotionLine2", "", 0f, 1.2f);
            gui.ThirdPotionLine = Build.Text(t, "PotionLine3", "", 0f, 0.8f);
            gui.GlowbackSprite = Build.Sprite(t, "PotionGlow", "Glowback", 200f, 0f, 0.5f);
            for (int i = 0; i < Potions.GetLength(0); i++)
            {
                // Mudder renames each tappable to its index in the list ("0".."5") to find the potion again.
                FingerTappable tappable = Build.Tappable(t, "Potion" + (i + 1), -1.5f + 1.5f * (i % 3), i < 3 ? -0.1f : -1.2f, -0.5f, 0.8f, 0.8f);
                gui.Tappers.Add(new PotionTapper
                {
                    PotionName = (string)Potions[i, 0],
                    tappable = tappable,
                    PotionSprite = tappable.gameObject.AddComponent<tk2dSprite>(),
                    TurnedOnSprite = Build.Sprite(tappable.transform, "PotionOn" + (i + 1), "PotionOn", 0f, -0.35f, -0.1f),
                    TurnedOnText = Build.Text(tappable.transform, "PotionRuns" + (i + 1), "", 0f, -0.35f, -0.2f),
                    FirstLine = (string)Potions[i, 1],
                    FirstIsPositive = (bool)Potions[i, 2],
                    SecondLine = (string)Potions[i, 3],
                    SecondIsPositive = (bool)Potions[i, 4],
                    ThirdLine = (string)Potions[i, 5],
                    ThirdIsPositive = (bool)Potions[i, 6],
                    StartDuration = (int)Potions[i, 7],
                });
                gui.Tappers[i].PotionSprite.SetSprite((string)Potions[i, 8]);
            }
            gui.DrinkButton = GuiButton(t, "DrinkButton", "Drink", -1.5f, -2.1f);
            gui.CloseButton = GuiButton(t, "MudderCloseButton", "Close", 0f, -2.1f);
            return gui;
        }
    }

    // Proe at the Endless point: sends the player away before flight, offers a restart one Ace level higher after.
    public static ProeGui ProeGui
    {
        get
        {
            if (proeGui != null)
            {
                return proeGui;
            }
            ProeGui gui = proeGui = PlayerLoop.Prefab("ProeGui").AddComponent<ProeGui>();
            Transform t = gui.transform;
            Backdrop(t, "ProeBack");
            gui.GoAwayText = Build.Text(t, "ProeGoAway", "Go away. Come back when you have taken flight.", 0f, 0.8f);
            gui.TookFlightParent = Build.Child(t, "ProeTookFlight");
            Build.Text(gui.TookFlightParent.transform, "ProeOffer", "You took flight! Shall we begin again, one Ace level higher?", 0f, 0.8f);
            gui.RestartButton = GuiButton(gui.TookFlightParent.transform, "RestartButton", "Restart", 1.5f, -1f);
            gui.CloseButton = GuiButton(t, "ProeCloseButton", "Close", -1.5f, -2.1f);
            gui.Resetter = Resetter(Build.Child(t, "ProeResetter").transform);
            return gui;
        }
    }

    // Agneti's garden: a rest, and a way out.
    public static AgnetiGui AgnetiGui
    {
        get
        {
            if (agnetiGui != null)
            {
                return agnetiGui;
            }
            AgnetiGui gui = agnetiGui = PlayerLoop.Prefab("AgnetiGui").AddComponent<AgnetiGui>();
            Transform t = gui.transform;
            Backdrop(t, "AgnetiBack");
            gui.ShopBlurb = Build.Text(t, "AgnetiBlurb", "", 0f, 1f);
            gui.CloseButton = GuiButton(t, "AgnetiCloseButton", "Close", 0f, -2.1f);
            return gui;
        }
    }

    // The river map shown while rowing on: beads from one dungeon to the next (index = DungeonIndex-2), the time to reach each,
    // the recruited count and the masts, sails and east wind.
    public static TheMap Map
    {
        get
        {
            if (map != null)
            {
                return map;
            }
            TheMap m = map = PlayerLoop.Prefab("TheMap").AddComponent<TheMap>();
            Transform t = m.transform;
            m.MapSprite = Build.Sprite(t, "MapSprite", "Map", 0f, 0f, 1f);
            m.MapSprite.scale = new Vector3(12f, 6f, 1f);
            m.OriginBead = Build.Sprite(t, "OriginBead", "Bead", -4.5f, -1.5f);
            m.ToJailShroud = Build.Sprite(t, "ToJailShroud", "MapShroud", -1f, 0f, 0.5f);
            m.ToPagodaShroud = Build.Sprite(t, "ToPagodaShroud", "MapShroud", 2.5f, 0f, 0.5f);
            m.DungeonBeads = new BeadList[9];
            m.DungeonTimes = new TextMeshPro[9];
            string[] dungeons = { "Thicket", "Jail", "Clockwork Ruins", "Sewers", "Hell", "Pagoda", "Vault", "Mage Tower", "Gallery" };
            for (int i = 0; i < 9; i++)
            {
                float x = -4.5f + 1f * (i + 1);
                m.DungeonBeads[i] = new BeadList { DestinationDungeon = dungeons[i], Beads = new tk2dSprite[3] };
                for (int b = 0; b < 3; b++)
                {
                    m.DungeonBeads[i].Beads[b] = Build.Sprite(t, "Bead" + (i + 2) + "_" + (b + 1), "Bead", x - 0.75f + 0.25f * (b + 1), -1.5f);
                }
                m.DungeonTimes[i] = Build.Text(t, "MapTime" + (i + 2), "", x, -1.1f);
            }
            m.RecruitedPair = Pair(t, "MapRecruited", "Recruited", true);
            m.MastsPair = Pair(t, "MapMasts", "Redwood Masts", false);
            m.SailsPair = Pair(t, "MapSails", "Cloudwoven Sails", false);
            m.WindPair = Pair(t, "MapWind", "East Wind", false);
            return m;
        }
    }

    private static InfoPair Pair(Transform parent, string name, string label, bool count)
    {
        TextMeshPro text = Build.Text(parent, name, label);
        return new InfoPair
        {
            text = text,
            sprite = Build.Sprite(text.transform, name + "Icon", "CrossIcon", 0.8f, 0f),
            ExtraText = count ? Build.Text(text.transform, name + "Count", "", 1.2f, 0f) : null,
        };
    }

    // A white flash over the whole screen (the scripts move it to world z -480 and colour it).
    public static FullScreenFlash GuiFlash
    {
        get
        {
            if (guiFlash == null)
            {
                guiFlash = PlayerLoop.Prefab("BigFlash").AddComponent<FullScreenFlash>();
                guiFlash.flashSprite = Build.Sprite(guiFlash.transform, "FlashSprite", "Whiteout");
                guiFlash.flashSprite.scale = new Vector3(40f, 40f, 1f);
                guiFlash.flashSprite.color = Color.white.WithA(0f);
            }
            return guiFlash;
        }
    }

    // A secret capture (Skeleton King at the Appraiser, Catapult at the Library, the dungeon's secrets): the mob and what it says.
    public static SecretCollectNotifier CollectNotifier
    {
        get
        {
            if (collectNotifier != null)
            {
                return collectNotifier;
            }
            SecretCollectNotifier n = collectNotifier = PlayerLoop.Prefab("CollectNotifier").AddComponent<SecretCollectNotifier>();
            Transform t = n.transform;
            n.ColorBack = Build.Sprite(t, "SecretBack", "Whiteout", 0f, 0f, 1f);
            n.ColorBack.scale = new Vector3(40f, 6f, 1f);
            n.SecretText = Build.Text(t, "SecretText", "Secret", 0f, 1.8f);
            n.CollectText = Build.Text(t, "CollectText", "Captured!", 0f, 1.3f);
            n.MobSprite = Build.Sprite(t, "SecretMob", "RoomMob_Skeleton", 0f, 0f, -0.1f);
            n.SayText = Build.Text(t, "SecretSay", "", 0f, -1.2f);
            return n;
        }
    }
}
