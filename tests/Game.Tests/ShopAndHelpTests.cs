/*
 * Drives the shop and the help popups through the Player's press, key, drag and wait commands. The
 * tests check hDataManager's save values, active objects, button sprite names and the device
 * messages each press sends. OpenShop and StartStage are the entry points: the first launches with
 * a chosen gold amount and opens the main menu shop, the second reaches stage 2 of the 3x3 list in
 * scene 4. Sent collects the "device " lines a command prints, and tuples let one assert cover
 * several values.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The shop (hint packs, skins, gold packs) and the help popups, driven through the Player's
/// scenes and commands.</summary>
public class ShopAndHelpTests : GameTest
{
    /// <summary>
    /// Evaluated on every use rather than stored in a field, so each access asks getInstance again.
    /// </summary>
    static hDataManager Data => hDataManager.getInstance;

    /// <summary>
    /// Keeps only the "device " lines, without that prefix, joined by spaces. For example, two
    /// lines give "121|0|0 123|0|0"; a press that sends nothing gives "".
    /// </summary>
    static string Sent(string line) => string.Join(" ", Say(line).Split('\n').Where(l => l.StartsWith("device ")).Select(l => l.Substring(7)));
    /// <summary>
    /// Matches by name over all objects and needs activeInHierarchy, so an object under a hidden
    /// parent counts as not shown.
    /// </summary>
    static bool Shown(string name) => Host.AllObjects().Any(g => g.name == name && g.activeInHierarchy);
    /// <summary>
    /// The sprite name shows a skin button's state: skin1 when equipped, skin2 when owned, skin3
    /// when for sale.
    /// </summary>
    static string Art(string name) => Host.Find(name).GetComponent<Image>().sprite.name;
    /// <summary>
    /// Counts skin slots in state 0; the shop should always leave exactly one.
    /// </summary>
    static int Equipped => Data.iCubeTexture.Count(s => s == 0);
    /// <summary>
    /// Returned in Host.AllObjects order, which the help tests read as the stack order.
    /// </summary>
    static HelpObject[] Helps => Host.AllObjects().Select(g => g.GetComponent<HelpObject>()).Where(h => h != null && h.gameObject.activeInHierarchy).ToArray();

    /// <summary>Launches on a save holding this much gold, then opens the main menu's shop.</summary>
    static string OpenShop(int gold)
    {
        Player.Launch();
        // Gold is set after launch, and the wait lets the screen pick it up before the shop opens.
        Data.iGold = gold;
        Say("wait 0.1");
        return Sent("press ShopBtClick");
    }

    /// <summary>Starts stage 2 of the 3x3 list (stage 1 passed) from stage select.</summary>
    static void StartStage()
    {
        Player.Launch();
        // Marking stage 1 passed on the 3x3 list makes the Stage 2 button usable.
        Data.iNextStage[1] = 1;
        Say("press StageSelectBt");
        Say("press Stage 2");
        Say("wait 1.5");
        Assert.Equal(4, Host.ActiveScene);
    }

    [Fact]
    public void TheShopSellsHintsAndSkinsAndSendsGoldPacksToBilling()
    {
        // Traced from 2000 gold and 1 hint: the 600 pack leaves 1400 gold and 4 hints, and skin 6
        // then costs 1000, leaving 400.
        Assert.Equal("121|0|0 123|0|0", OpenShop(2000));
        Assert.True(Shown("Goldtap"));
        Assert.Equal("goldTab1", Art("ShopGoldTapSet"));
        Say("press ShopItemTapSet");
        Assert.Equal(("itemTab1", "goldTab0", false), (Art("ShopItemTapSet"), Art("ShopGoldTapSet"), Shown("Goldtap")));
        Say("press BuyItem600");
        Assert.Equal((1400, 4), (Data.iGold, Data.iHintItem));

        Say("press ShopCubeTapSet");
        Assert.Equal(("skin1", "skin3"), (Art("BuyCubesBt0"), Art("BuyCubesBt6")));
        Assert.True(Shown("CubePriceText6"));
        // Buying skin 6 equips it and makes it the only state-0 slot, so skin 0 drops to owned
        // (skin2 art).
        Say("press BuyCubesBt6");
        Assert.Equal((400, 6, 1), (Data.iGold, Data.iCurrentCubeType, Equipped));
        Assert.Equal(("skin2", "skin1"), (Art("BuyCubesBt0"), Art("BuyCubesBt6")));
        // 400 gold is short of skin 9, so the gold tab opens and slot 9 stays for sale (state 2).
        Say("press BuyCubesBt9");
        Assert.True(Shown("Goldtap"));
        Assert.Equal(2, Data.iCubeTexture[9]);

        // Gold packs go to billing, which answers unpaid.
        Assert.Equal("125|4|0", Sent("press BuyInappBt4"));
        Assert.Equal(400, Data.iGold);
        // Closing the shop from the main menu sends 120.
        Assert.Equal("120|0|0", Sent("press ShopClose"));
        Assert.False(Shown("ShopPopup"));

        // Saved: a new launch has the hints and the skin, and the next cube is built from its prefab.
        Host.ResetWorld();
        // Gold, hints and the skin survive the world reset, and the stage's cubes are built from
        // skin 6's prefab.
        StartStage();
        Assert.Equal((400, 4, 6), (Data.iGold, Data.iHintItem, Data.iCurrentCubeType));
        // A 3x3 stage has 27 pieces, each a clone of the equipped skin's prefab.
        Assert.Equal(27, Host.AllObjects().Count(g => g.name == "CubeObject6(Clone)" && g.activeInHierarchy));
        Assert.Equal("121|0|0 123|0|0", Sent("press ShopBtClick"));
        Assert.Equal("120|0|0", Sent("press ShopClose"));

        // The hint popup: 300 gold a hint, its gold panel when short.
        Say("press GoldBuyOpen");
        // 400 - 300 leaves 100 gold and raises hints from 4 to 5. The second press finds 100 short
        // of 300, so nothing changes and the gold popup replaces the item popup.
        Say("press HintBuyBt");
        Assert.Equal((100, 5), (Data.iGold, Data.iHintItem));
        Say("press HintBuyBt");
        Assert.Equal((100, 5, true, false), (Data.iGold, Data.iHintItem, Shown("GoldBuyPopup"), Shown("ItemBuyPopup")));
        // The 300-gold button goes to billing as kind 0.
        Assert.Equal("125|0|0", Sent("press Buy300GoldBt"));
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>In a match the shop opens on the item tab with the gold tab hidden and the packs the
    /// gold does not reach disabled; closing it sends nothing.</summary>
    [Fact]
    public void InAMatchTheShopSellsOnlyTheHintsTheGoldReaches()
    {
        // 700 gold reaches the 200 and 600 packs only, so the four dearer buttons are disabled.
        Player.Launch();
        Data.iGold = 700;
        Say("press MultiLoadScene");
        // Scene 4 with gameStyle 9 is the match.
        Say("wait 8");
        Assert.Equal((4, 9), (Host.ActiveScene, Data.gameStyle));
        Assert.Equal("121|0|0 123|0|0", Sent("press ShopBtClick"));
        Assert.True(Shown("Itemtap"));
        Assert.False(Shown("ShopGoldTapSet"));
        bool[] on = new[] { 200, 600, 1000, 2000, 3000, 6000 }.Select(p => Host.Find("BuyItem" + p).GetComponent<Button>().interactable).ToArray();
        Assert.Equal(new[] { true, true, false, false, false, false }, on);
        // Unlike closing in the main menu or a stage, closing the shop in a match sends no
        // message.
        Assert.Equal("", Sent("press ShopClose"));
        Assert.False(Shown("ShopPopup"));
    }

    [Theory]
    [InlineData(200, 1, 0, 300)]
    [InlineData(600, 3, 1, 500)]
    [InlineData(1000, 5, 2, 1100)]
    [InlineData(2000, 11, 3, 3600)]
    [InlineData(3000, 17, 4, 6500)]
    [InlineData(6000, 35, 5, 15000)]
    public void EachPackHasItsPriceAndAmount(int price, int hints, int kind, int packGold)
    {
        // Traced with 600: buying leaves 0 gold and 1 + 3 hints, and 599 gold then falls short and
        // opens the gold tab. Billing kind 1 is sent, and crediting adds 500, making 1099.
        OpenShop(price);
        Say("press ShopItemTapSet");
        Say("press BuyItem" + price);
        Assert.Equal((0, 1 + hints), (Data.iGold, Data.iHintItem));
        Data.iGold = price - 1;
        Say("press ShopItemTapSet");
        Say("press BuyItem" + price);
        Assert.Equal((price - 1, 1 + hints, true), (Data.iGold, Data.iHintItem, Shown("Goldtap")));

        Assert.Equal("125|" + kind + "|0", Sent("press BuyInappBt" + kind));
        // The receive sent as a Player command is refused and leaves the gold unchanged; only the
        // direct call below credits the pack.
        Assert.Contains("refused", Player.Command("send hNetworkMessage RecvInappPurchase " + kind));
        Assert.Equal(price - 1, Data.iGold);
        hNetworkMessage.getInstance.RecvInappPurchase(kind.ToString());
        Assert.Equal(price - 1 + packGold, Data.iGold);
    }

    /// <summary>Skin states 0 equipped, 1 owned, 2 for sale (skin 0 equipped, 1 owned at the start):
    /// pressing one leaves exactly one equipped.</summary>
    [Theory]
    [InlineData(1, 1, 0, 1, 0)]
    [InlineData(2, 2, 1000, 2, 0)]
    [InlineData(2, 2, 999, 0, 999)]
    [InlineData(0, 0, 50, 0, 50)]
    public void OneSkinStaysEquipped(int state, int kind, int gold, int equippedAfter, int goldAfter)
    {
        OpenShop(gold);
        // Slot 1 is made owned first, so the row's state for the pressed slot overrides it when
        // kind is 1.
        Data.iCubeTexture[1] = 1;
        Data.iCubeTexture[kind] = state;
        Say("press ShopCubeTapSet");
        Say("press BuyCubesBt" + kind);
        // For example, with skin 2 for sale, 1000 gold buys and equips it, while 999 leaves skin 0
        // equipped and the gold untouched. Pressing the equipped skin changes nothing. IndexOf
        // finds the single state-0 slot.
        Assert.Equal((1, equippedAfter, equippedAfter, goldAfter), (Equipped, Array.IndexOf(Data.iCubeTexture, 0), Data.iCurrentCubeType, Data.iGold));
        Assert.Equal("skin1", Art("BuyCubesBt" + equippedAfter));
    }

    [Fact]
    public void HelpPopupsZoomStackAndBlockTurns()
    {
        StartStage();
        Say("press ButtonClick3");
        HelpObject first = Assert.Single(Helps);
        Assert.Equal("totalImg3(Clone)", first._totalImg.name);
        // The zoom scales the image that the ScrollRect scrolls.
        Assert.Same(first._totalImg.GetComponent<RectTransform>(), first._scrollRange.GetComponent<ScrollRect>().content);
        Transform img = first._totalImg.transform;
        // Zoom moves in steps of 0.2 between 1 and 2: five presses reach 2 and the sixth is held
        // there. One minus gives 1.8, and five more stop at 1.
        for (int i = 0; i < 6; i++)
        {
            Say("press PlusBt");
        }
        Assert.Equal(2f, img.localScale.x, 3);
        Say("press MinusBt");
        Assert.Equal(1.8f, img.localScale.x, 3);
        for (int i = 0; i < 5; i++)
        {
            Say("press MinusBt");
        }
        Assert.Equal(1f, img.localScale.x, 3);

        // A second popup of a different size stacks over the first and appears after it in the
        // list.
        Say("key A");
        Assert.Equal(new[] { "totalImg3(Clone)", "totalImg2(Clone)" }, Helps.Select(h => h._totalImg.name));
        int moves = Data.stage_CurrentMoveCount;
        // While a help popup is open, a drag does not turn the cube. After the popups close, the
        // same drag uses one move.
        Say("drag 361 857 472 773");
        Say("wait 0.5");
        Assert.Equal(moves, Data.stage_CurrentMoveCount);
        // Escape destroys the stacked popup, and CloseBt only hides the first one, which stays in
        // the scene.
        Say("key Escape");
        Assert.Same(first, Assert.Single(Helps));
        Say("press CloseBt");
        Assert.Empty(Helps);
        Assert.False(first.gameObject.activeSelf);
        Say("drag 361 857 472 773");
        Say("wait 0.5");
        Assert.Equal(moves - 1, Data.stage_CurrentMoveCount);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>The stack: one popup of the same size is shown again, any other stacks; past one every
    /// request stacks; close destroys the top one and only hides the first.</summary>
    [Fact]
    public void TheHelpStackReusesOnlyAHiddenFirstPopupOfTheSameSize()
    {
        StartStage();
        HelpManager manager = UnityEngine.Object.FindObjectOfType<HelpManager>();
        Say("key S");
        HelpObject first = Assert.Single(Helps);
        Say("press CloseBt");
        Assert.False(manager.IsPopupOn());
        // The hidden first popup has the same size, so it is shown again instead of a new one
        // being made.
        Say("key S");
        Assert.Equal((1, true), (manager.ListCount(), manager.IsPopupOn()));
        Assert.Same(first, Assert.Single(Helps));
        Say("key A");
        // Once A has stacked a popup, S stacks a third even though its size matches the first.
        Say("key S");
        Assert.Equal(3, manager.ListCount());
        // Index 8 is the digit right after "totalImg" in the clone name.
        Assert.Equal(new[] { 3, 2, 3 }, Helps.Select(h => h._totalImg.name[8] - '0'));
        Say("key Escape");
        Say("key Escape");
        Say("key Escape");
        // The two stacked popups are destroyed and the first is hidden, so one entry remains.
        Assert.Equal((1, false), (manager.ListCount(), manager.IsPopupOn()));
        Assert.False(first.gameObject.activeSelf);
    }
}
