using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Scene 1: the terms. Two boxes to tick; each tick image shows only once its box is ticked.</summary>
    public static void Agree()
    {
        GameObject root = Kit.Root("Agree");
        AgreeScene scene = root.AddComponent<AgreeScene>();
        Button use = Kit.Button("agreeUse", root, scene.agreeUse);
        Button info = Kit.Button("agreeInfo", root, scene.agreeInfo);
        Image useTick = Kit.Image("AgreeUseTick", use.gameObject);
        Image infoTick = Kit.Image("AgreeInfoTick", info.gameObject);
        useTick.enabled = false;
        infoTick.enabled = false;
        Kit.Set(scene, "_imgAgreeUse", useTick);
        Kit.Set(scene, "_imgAgreeInfo", infoTick);
        // The terms themselves: a scrolling text box (SBTextAlign) that shows three of its paragraphs
        // at a time (the real wording is not here: placeholder paragraphs).
        GameObject viewport = Kit.Size(Kit.Ui("TermsViewport", root), 900, 300);
        SBTextAlign terms = Kit.Ui("TermsText", viewport).AddComponent<SBTextAlign>();
        RectTransform[] labels = new RectTransform[3];
        for (int i = 0; i < 3; i++)
        {
            labels[i] = Kit.Text("TermsLine" + i, terms.gameObject).rectTransform;
        }
        Kit.Set(terms, "_viewPort", viewport.GetComponent<RectTransform>());
        Kit.Set(terms, "_txtLabels", labels);
        string[] texts = new string[5];
        for (int i = 0; i < texts.Length; i++)
        {
            // Twenty lines a paragraph (400 high), longer than the box.
            texts[i] = "Terms " + (i + 1) + new string('\n', 19);
        }
        Kit.Set(terms, "_texts", texts);
        Kit.Open(root);
    }
}
