using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Scene 5: consent. A loading image while the region check runs, then the consent popup;
    /// the close button leaves the game.</summary>
    public static void Gdpr()
    {
        GameObject root = Kit.Root("Gdpr");
        GdprScene scene = root.AddComponent<GdprScene>();
        scene._loadingImg = Kit.Image("LoadingImg", root, false).gameObject;
        scene._gdprPopup = GdprPopupObject(root);
        scene._closeBt = Kit.Button("CloseBt", root, scene.setDisagree, false).gameObject;
        GameObject detailPage = scene._gdprPopup.transform.GetChild(1).gameObject;
        Kit.Button("SceneSetAgree", detailPage, scene.setAgree);
        Kit.Button("SceneViewDetail", detailPage, scene.viewDetail);
        Kit.Open(root);
    }

    /// <summary>The consent popup (scene 5, main menu and stage select): a first page to agree or refuse,
    /// a second page with the details.</summary>
    public static GameObject GdprPopupObject(GameObject parent)
    {
        GameObject go = Kit.Popup("GdprPopup", parent);
        GdprPopup popup = go.AddComponent<GdprPopup>();
        GameObject first = Kit.Ui("FirstPage", go);
        GameObject second = Kit.Ui("SecondPage", go, false);
        Kit.Set(popup, "_firstPage", first);
        Kit.Set(popup, "_secondPage", second);
        Kit.Button("setAgree", first, popup.setAgree);
        Kit.Button("setDisagree", first, popup.setDisagree);
        Kit.Button("viewSeconePage", first, popup.viewSeconePage);
        Kit.Button("viewDetail", second, popup.viewDetail);
        Kit.Button("closePopup", second, popup.closePopup);
        return go;
    }
}
