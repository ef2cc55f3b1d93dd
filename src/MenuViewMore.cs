/*
 * Runs a menu screen with two panels, a store list and a list of other games, swapped through a
 * cross-fade. InitView shows the first panel, empties both grids, schedules repos to fill the
 * store grid after 0.1 s, and starts checkMoreGames, which downloads a text listing and then
 * schedules repos1 to fill the games grid. Store and More record the target panel in nextPanel and
 * start the fade, and CrossFadeMiddle then swaps the panels and rebuilds the target's grid. Both
 * builders chain each new item's up and down key navigation to the one before it, so the list can
 * be walked with keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using KGFUtils.Settings;
using System;
using System.Linq;

public class MenuViewMore : MenuView
{
    /// <summary>
    /// Text downloaded by checkMoreGames. repos1 lists one game per line when it is non-empty and
    /// falls back to a fixed list when it is empty.
    /// </summary>
    protected string moregames = string.Empty;

    public List<GameObject> Panels;
    public MenuCrossFade CrossFade;
    public UIScrollView ScrollView;
    public GameObject grid;
    public UILabel LblAds;
    public GameObject BtnStore;
    public GameObject BtnMore;
    public GameObject BtnBack;
    public UIScrollView ScrollView1;
    public GameObject grid1;

    /// <summary>
    /// Panel currently shown. CrossFadeMiddle hides it before showing nextPanel.
    /// </summary>
    protected GameObject ActivePanel;
    /// <summary>
    /// Set by Store or More before the fade so CrossFadeMiddle knows which panel to show.
    /// CrossFadeMiddle calls SetActive on it, so it must be set before that runs.
    /// </summary>
    private GameObject nextPanel;

    /// <summary>
    /// Static so a caller can set it before this view loads. Back returns to this view name, or to
    /// "Home" when it is null or empty.
    /// </summary>
    public static string SourceMenu = string.Empty;
    /// <summary>
    /// When empty, repos offers every missing scenario and every bundle. When set, it offers only
    /// that scenario and the bundles that contain it.
    /// </summary>
    public static string ProductID = string.Empty;
    /// <summary>
    /// Panels must hold at least one entry, since Panels[0] becomes the visible panel and every
    /// other panel is hidden.
    /// </summary>
    public override void InitView()
    {
        base.InitView();

        foreach (GameObject go in Panels)
        {
            go.SetActive(false);
        }

        ActivePanel = Panels[0];
        ActivePanel.SetActive(true);

        // Children are copied to a list first, so destroying them doesn't change the transform
        // while it is being enumerated.
        List<GameObject> childs = new List<GameObject>();
        foreach (Transform child in grid.transform)
        {
            childs.Add(child.gameObject);
        }
        foreach (GameObject child in childs)
        {
            NGUITools.Destroy(child);
        }

        // The ads label is shown only when Master.Ads is true.
        LblAds.enabled = Master.Ads;

        // The short delay lets the destroyed children go before repos adds new items and
        // repositions the grid.
        Invoke("repos", 0.1f);

        childs = new List<GameObject>();
        foreach (Transform child in grid1.transform)
        {
            childs.Add(child.gameObject);
        }
        foreach (GameObject child in childs)
        {
            NGUITools.Destroy(child);
        }

        // The games grid is not filled here. It is filled by repos1 once the download finishes,
        // fails or is skipped.
        StartCoroutine(checkMoreGames());
    }

    /// <summary>
    /// Adds a StoreItem to the store grid for each scenario or bundle that
    /// Master.ScenariosAvailable lacks, chained below BtnStore. Example with ProductID empty and
    /// only Railway available: Refinery, Submarines, Arctic and SubmarinesArctic are added.
    /// RailwayRefinery is skipped because Railway is present, and the four-scenario bundle is added
    /// because at least one of the four is missing.
    /// </summary>
    private void repos()
    {
        // lastPlane is the tail of the navigation chain. Starting at BtnStore places the first
        // store item directly under that button.
        UIButtonKeysE lastPlane = BtnStore.GetComponent<UIButtonKeysE>();

        GameObject go;
        if (string.IsNullOrEmpty(ProductID))
        {
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Railway"))
            {
                go = (GameObject)NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/StoreItem"));
                go.GetComponent<StoreBox>().LoadItem("Railway");
                // Each new item points up to the current tail, the tail points down to the new
                // item, and the new item becomes the tail.
                go.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastPlane;
                lastPlane.selectOnDown = go.GetComponentInChildren<UIButtonKeysE>();

                lastPlane = go.GetComponentInChildren<UIButtonKeysE>();
            }
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Refinery"))
            {
                go = (GameObject)NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/StoreItem"));
                go.GetComponent<StoreBox>().LoadItem("Refinery");
                go.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastPlane;
                lastPlane.selectOnDown = go.GetComponentInChildren<UIButtonKeysE>();

                lastPlane = go.GetComponentInChildren<UIButtonKeysE>();
            }
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Submarines"))
            {
                go = (GameObject)NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/StoreItem"));
                go.GetComponent<StoreBox>().LoadItem("Submarines");
                go.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastPlane;
                lastPlane.selectOnDown = go.GetComponentInChildren<UIButtonKeysE>();

                lastPlane = go.GetComponentInChildren<UIButtonKeysE>();
            }
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Arctic"))
            {
                go = (GameObject)NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/StoreItem"));
                go.GetComponent<StoreBox>().LoadItem("Arctic");
                go.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastPlane;
                lastPlane.selectOnDown = go.GetComponentInChildren<UIButtonKeysE>();

                lastPlane = go.GetComponentInChildren<UIButtonKeysE>();
            }

            // A pair bundle is offered only when neither of its two scenarios is available.
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Railway"))
            {
                if (!Master.ScenariosAvailable.Any(a => a.ID == "Refinery"))
                {
                    go = (GameObject)NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/StoreItem"));
                    go.GetComponent<StoreBox>().LoadItem("RailwayRefinery");
                    go.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastPlane;
                    lastPlane.selectOnDown = go.GetComponentInChildren<UIButtonKeysE>();

                    lastPlane = go.GetComponentInChildren<UIButtonKeysE>();
                }
            }

            if (!Master.ScenariosAvailable.Any(a => a.ID == "Submarines"))
            {
                if (!Master.ScenariosAvailable.Any(a => a.ID == "Arctic"))
                {
                    go = (GameObject)NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/StoreItem"));
                    go.GetComponent<StoreBox>().LoadItem("SubmarinesArctic");
                    go.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastPlane;
                    lastPlane.selectOnDown = go.GetComponentInChildren<UIButtonKeysE>();

                    lastPlane = go.GetComponentInChildren<UIButtonKeysE>();
                }
            }
        }
        else
        {
            // Example: with ProductID "Arctic" and none of the four available, the list is Arctic,
            // then SubmarinesArctic, then the four-scenario bundle.
            if (!Master.ScenariosAvailable.Any(a => a.ID == ProductID))
            {
                go = (GameObject)NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/StoreItem"));
                go.GetComponent<StoreBox>().LoadItem(ProductID);
                go.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastPlane;
                lastPlane.selectOnDown = go.GetComponentInChildren<UIButtonKeysE>();

                lastPlane = go.GetComponentInChildren<UIButtonKeysE>();
            }
            // Only the pair containing ProductID is considered. Any other ProductID value skips
            // both pair checks.
            if (ProductID == "Railway" || ProductID == "Refinery")
            {
                if (!Master.ScenariosAvailable.Any(a => a.ID == "Railway"))
                {
                    if (!Master.ScenariosAvailable.Any(a => a.ID == "Refinery"))
                    {
                        go = (GameObject)NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/StoreItem"));
                        go.GetComponent<StoreBox>().LoadItem("RailwayRefinery");
                        go.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastPlane;
                        lastPlane.selectOnDown = go.GetComponentInChildren<UIButtonKeysE>();

                        lastPlane = go.GetComponentInChildren<UIButtonKeysE>();
                    }
                }
            }
            if (ProductID == "Submarines" || ProductID == "Arctic")
            {
                if (!Master.ScenariosAvailable.Any(a => a.ID == "Submarines"))
                {
                    if (!Master.ScenariosAvailable.Any(a => a.ID == "Arctic"))
                    {
                        go = (GameObject)NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/StoreItem"));
                        go.GetComponent<StoreBox>().LoadItem("SubmarinesArctic");
                        go.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastPlane;
                        lastPlane.selectOnDown = go.GetComponentInChildren<UIButtonKeysE>();

                        lastPlane = go.GetComponentInChildren<UIButtonKeysE>();
                    }
                }
            }
        }

        // The four-scenario bundle is added in both branches whenever any one of the four is
        // missing. If all four are available, nothing is added and lastPlane is still BtnStore.
        if (!Master.ScenariosAvailable.Any(a => a.ID == "Railway") || !Master.ScenariosAvailable.Any(a => a.ID == "Refinery")
            || !Master.ScenariosAvailable.Any(a => a.ID == "Submarines") || !Master.ScenariosAvailable.Any(a => a.ID == "Arctic"))
        {
            go = (GameObject)NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/StoreItem"));
            go.GetComponent<StoreBox>().LoadItem("RailwayRefinerySubmarinesArctic");
            go.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastPlane;
            lastPlane.selectOnDown = go.GetComponentInChildren<UIButtonKeysE>();

            lastPlane = go.GetComponentInChildren<UIButtonKeysE>();
        }

        // The tail links down to BtnMore. BtnMore's own up link is not changed here.
        lastPlane.selectOnDown = BtnMore.GetComponent<UIButtonKeysE>();

        // Reposition lays out the new children, and ResetPosition scrolls the view back to its
        // start.
        grid.GetComponent<UIGrid>().Reposition();
        ScrollView.ResetPosition();
    }
    public void Store()
    {
        // First throws if no panel is named "Store". The panel swap happens later, when the fade
        // reaches CrossFadeMiddle.
        nextPanel = Panels.First(a => a.name == "Store");
        CrossFade.CrossFade();
    }
    public void More()
    {
        // First throws if no panel is named "Moregames".
        nextPanel = Panels.First(a => a.name == "Moregames");
        CrossFade.CrossFade();
    }

    /// <summary>
    /// Swaps the visible panel to nextPanel partway through the fade and rebuilds the grid of the
    /// panel now shown. A panel named "Store" rebuilds the store grid, and any other name rebuilds
    /// the games grid.
    /// </summary>
    private void CrossFadeMiddle()
    {
        if (ActivePanel != null)
        {
            ActivePanel.SetActive(false);
        }

        ActivePanel = nextPanel;
        ActivePanel.SetActive(true);

        if (ActivePanel.name == "Store")
        {
            List<GameObject> childs = new List<GameObject>();
            foreach (Transform child in grid.transform)
            {
                childs.Add(child.gameObject);
            }
            foreach (GameObject child in childs)
            {
                NGUITools.Destroy(child);
            }

            // Rebuilding on each visit reflects any change in Master.ScenariosAvailable since the
            // last build.
            Invoke("repos", 0.1f);
        }
        else
        {
            List<GameObject> childs = new List<GameObject>();
            foreach (Transform child in grid1.transform)
            {
                childs.Add(child.gameObject);
            }
            foreach (GameObject child in childs)
            {
                NGUITools.Destroy(child);
            }

            // repos1 reuses the moregames text already held, so switching panels makes no new
            // request.
            Invoke("repos1", 0.1f);
        }
    }
    public void Back()
    {
        if (string.IsNullOrEmpty(SourceMenu))
        {
            MenuMaster.instance.LoadView("Home");
        }
        else
        {
            MenuMaster.instance.LoadView(SourceMenu);
        }
    }

    /// <summary>
    /// Downloads the games listing when a network is reachable, then schedules repos1 in every
    /// case, whether the download worked, failed or was skipped.
    /// </summary>
    private IEnumerator checkMoreGames()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            string moregames_url = string.Empty;
            // The address differs by LiteVersion and ends with the market name in lower case.
            if (Master.LiteVersion)
            {
                moregames_url = string.Format("http://helicopter.rortosservices.example/hel/more_{0}.txt", Master.Market.ToString().ToLower());
            }
            else
            {
                moregames_url = string.Format("http://helicopter.rortosservices.example/hel/more_pro_{0}.txt", Master.Market.ToString().ToLower());
            }

            WWW w = new WWW(moregames_url);
            float duration = 0;
            // Polls once per frame until the request is done, reports an error, or 30 seconds of
            // accumulated frame time have passed.
            while (!w.isDone && duration < 30 && w.error == null)
            {
                duration += Time.deltaTime;
                yield return 0;
            }
            // A request that hits the 30-second limit is handled like an error: moregames keeps
            // its previous value, and repos1 then uses whatever that holds.
            if (w.error == null && duration < 30)
            {
                moregames = w.text;
            }
            else
            {
                Debug.Log(w.error);
            }
        }

        Invoke("repos1", 0.1f);
    }

    /// <summary>
    /// Fills the games grid starting below BtnMore, then closes the chain at BtnBack with links in
    /// both directions.
    /// </summary>
    private void repos1()
    {
        UIButtonKeysE lastPlane = BtnMore.GetComponent<UIButtonKeysE>();

        GameObject go;

        string link = "http://www.cyvavan.example";
        // With no downloaded text, five fixed entries are built. Each entry picks its link by
        // Master.Market, and a market without a case for that entry gets the default link.
        if (string.IsNullOrEmpty(moregames))
        {
            switch (Master.Market)
            {
                case eMarket.APPLE:
                    link = "https://itunes.apple.com/app/id896180361";
                    break;
                case eMarket.GOOGLE:
                    link = "https://play.google.com/store/apps/details?id=it.cyvavan.extremelandings";
                    break;
                default:
                    link = "http://www.cyvavan.example";
                    break;
            }
            go = NGUITools.AddChild(grid1.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            go.GetComponent<MoreBox>().LoadItem("el_128", "EXTREME LANDINGS", "Take the real control.", link);
            // Passing true also finds inactive children. Index 0 is the item's first
            // key-navigation component, and it is used as the item's link in the chain.
            go.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastPlane;
            lastPlane.selectOnDown = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            lastPlane = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            switch (Master.Market)
            {
                case eMarket.APPLE:
                    link = "https://itunes.apple.com/app/id890389212";
                    break;
                case eMarket.GOOGLE:
                    link = "https://play.google.com/store/apps/details?id=it.cyvavan.f18carrierlandingii";
                    break;
                default:
                    link = "http://www.cyvavan.example";
                    break;
            }
            go = NGUITools.AddChild(grid1.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            go.GetComponent<MoreBox>().LoadItem("f18ii_128", "F18 CARRIER LANDING II", "The most advanced flight system ever.", link);
            go.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastPlane;
            lastPlane.selectOnDown = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            lastPlane = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            switch (Master.Market)
            {
                case eMarket.APPLE:
                    link = "https://itunes.apple.com/app/airfighters-pro-cyvavan/id792650358";
                    break;
                case eMarket.GOOGLE:
                    link = "https://play.google.com/store/apps/details?id=it.cyvavan.airfighterspro";
                    break;
                case eMarket.AMAZON:
                    link = "http://www.amazon.com/gp/mas/dl/android?p=it.cyvavan.airfighterspro";
                    break;
                default:
                    link = "http://www.cyvavan.example";
                    break;
            }
            go = NGUITools.AddChild(grid1.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            go.GetComponent<MoreBox>().LoadItem("af_128", "AIRFIGHTERS", "The most advanced fighter plane flight simulator.", link);
            go.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastPlane;
            lastPlane.selectOnDown = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            lastPlane = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            switch (Master.Market)
            {
                case eMarket.APPLE:
                    link = "http://itunes.apple.com/app/historical-landings/id638728858";
                    break;
                case eMarket.GOOGLE:
                    link = "https://play.google.com/store/apps/details?id=it.cyvavan.historicallandings";
                    break;
                case eMarket.AMAZON:
                    link = "http://www.amazon.com/gp/mas/dl/android?p=it.cyvavan.historicallandings";
                    break;
                default:
                    link = "http://www.cyvavan.example";
                    break;
            }
            go = NGUITools.AddChild(grid1.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            go.GetComponent<MoreBox>().LoadItem("hl_128", "HISTORICAL LANDINGS", "Immerse yourself in the flight historical atmospher.", link);
            go.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastPlane;
            lastPlane.selectOnDown = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            lastPlane = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            switch (Master.Market)
            {
                case eMarket.APPLE:
                    link = "http://itunes.apple.com/app/hms-destroyer-lite/id512723564";
                    break;
                case eMarket.GOOGLE:
                    link = "https://play.google.com/store/apps/details?id=it.cyvavan.hmsdestroyerlite";
                    break;
                case eMarket.AMAZON:
                    link = "http://www.amazon.com/gp/mas/dl/android?p=it.cyvavan.hmsdestroyerlite";
                    break;
                default:
                    link = "http://www.cyvavan.example";
                    break;
            }
            go = NGUITools.AddChild(grid1.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            go.GetComponent<MoreBox>().LoadItem("hms_128", "Battleship Destroyer", "Gyroscopic 3D naval warfare simulator. ", link);
            go.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastPlane;
            lastPlane.selectOnDown = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            lastPlane = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];
        }
        else
        {
            // With downloaded text, one fixed entry comes first, followed by one entry per valid
            // listing line.
            link = "http://www.cyvavan.example";
            go = NGUITools.AddChild(grid1.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            go.GetComponent<MoreBox>().LoadItem("f18ii_128", "F18 Carrier Landing II MAC OSX", "The most advanced flight system ever.\nFor Mac OSX with mobile remote support.", link);
            go.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastPlane;
            lastPlane.selectOnDown = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            lastPlane = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            // Each line is split on ';' and needs at least four fields, which go to LoadItem in
            // the same order as the fixed entries. Example: "a;b;c;d;e" gives five fields and uses
            // the first four, while a blank line or "a;b" is skipped.
            string[] Infos = moregames.Split('\n');
            foreach (string Info in Infos)
            {
                string[] field = Info.Split(';');
                if (field.Length < 4)
                {
                    continue;
                }
                go = NGUITools.AddChild(grid1.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
                go.GetComponent<MoreBox>().LoadItem(field[0], field[1], field[2], field[3]);
                go.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastPlane;
                lastPlane.selectOnDown = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];

                lastPlane = go.GetComponentsInChildren<UIButtonKeysE>(true)[0];
            }
        }

        // Unlike repos, this closes the chain both ways, so BtnBack's up link leads back to the
        // last item, or to BtnMore if nothing was added.
        lastPlane.selectOnDown = BtnBack.GetComponent<UIButtonKeysE>();
        BtnBack.GetComponent<UIButtonKeysE>().selectOnUp = lastPlane;

        // Lays out the new children and scrolls the games list back to its start.
        grid1.GetComponent<UIGrid>().Reposition();
        ScrollView1.ResetPosition();
    }
}
