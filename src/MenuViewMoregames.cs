/*
 * Builds the scrollable list of other games in the menu grid. InitView empties the grid and starts
 * a coroutine that, when the device is online, downloads a text list whose file is chosen by
 * Master.LiteVersion and the lowercased Master.Market, waiting for at most 30 seconds of summed
 * frame time. Whatever ends up in moregames is turned into items by repos 0.1 seconds later: a
 * built-in set of store links when the text is empty, otherwise one fixed entry plus one item per
 * downloaded line. Each item's key-navigation button is chained up and down to the one before it,
 * starting and ending at BtnBack, so key navigation wraps around.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuViewMoregames : MenuView
{
    public UIScrollView ScrollView;
    public GameObject grid;
    public GameObject BtnBack;

    /// <summary>
    /// Downloaded list text. InitView does not clear it, so a failed later download leaves the text
    /// from an earlier successful one in place.
    /// </summary>
    protected string moregames = string.Empty;

    public override void InitView()
    {
        base.InitView();
        
        // Children are gathered first and destroyed in a second loop so the grid's hierarchy is
        // not changed while it is being enumerated.
        List<GameObject> tbd = new List<GameObject>();
        
        foreach (Transform t in grid.transform)
        {
            tbd.Add(t.gameObject);
        }
        
        foreach (GameObject o in tbd)
        {
            NGUITools.Destroy(o);
        }
        
        StartCoroutine(checkMoreGames());
    }
    
    /// <summary>
    /// Fills moregames when possible, then always schedules repos, even when offline or after a
    /// failed request.
    /// </summary>
    IEnumerator checkMoreGames()
    {
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            string moregames_url = string.Empty;
            
            // Lite and full builds read different files, and each file name carries the market
            // name, for example a market value GOOGLE gives "google".
            if (Master.LiteVersion)
            {
                moregames_url = string.Format("http://helicopter.gameservices.example/hel/more_{0}.txt", Master.Market.ToString().ToLower());
            }
            else
            {
                moregames_url = string.Format("http://helicopter.gameservices.example/hel/more_pro_{0}.txt", Master.Market.ToString().ToLower());
            }
            
            WWW w = new WWW(moregames_url);
            
            float duration = 0;
            
            // The loop stops on completion, on an error, or once the summed Time.deltaTime reaches
            // 30, yielding one frame per pass.
            while (!w.isDone && duration < 30f && w.error == null)
            {   
                duration += Time.deltaTime;
                
                yield return 0;
            }  
            
            // Text is kept only if there was no error and the timeout was not hit; otherwise
            // moregames keeps its previous value.
            if (w.error == null && duration < 30f)
            {
                moregames = w.text;
            }
            else
            {
                Debug.Log(w.error);
            }
        }
        
        // Item building is deferred through Invoke, so it runs 0.1 seconds after the coroutine
        // finishes.
        Invoke("repos", 0.1f);
    }
    
    private void repos()
    {
        // Navigation chain starts at the back button, so the first item's up-link points to it.
        UIButtonKeysE lastItem = BtnBack.GetComponent<UIButtonKeysE>();
        
        GameObject goItem;
        
        // Default link, kept for any market that a switch below does not list.
        string url = "http://www.gamestudio.example";
        
        // No downloaded list: five built-in entries are added, with a store link picked per
        // market.
        if (string.IsNullOrEmpty(moregames))
        {
            switch (Master.Market)
            {
            case eMarket.APPLE:
               url = "https://itunes.apple.com/app/id896180361";
                break;
            case eMarket.GOOGLE:
               url = "https://play.google.com/store/apps/details?id=it.cyvavan.extremelandings";
                break;
            default:
                url = "http://www.gamestudio.example";
                break;
            }
        
            goItem = NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            goItem.GetComponent<MoreBox>().LoadItem("el_128", "EXTREME LANDINGS", "Take the real control.", url);
            // Linking step repeated for every item: the new button's up goes to the previous one,
            // the previous one's down goes to the new one, then the new one becomes the previous.
            // After the first item, Back.down is item 1 and item 1.up is Back.
            goItem.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastItem;
            lastItem.selectOnDown = goItem.GetComponentsInChildren<UIButtonKeysE>(true)[0];
            lastItem = goItem.GetComponentsInChildren<UIButtonKeysE>(true)[0];
        
        
            switch (Master.Market)
            {
            case eMarket.APPLE:
                url = "https://itunes.apple.com/app/id890389212";
                break;
            case eMarket.GOOGLE:
                url = "https://play.google.com/store/apps/details?id=it.cyvavan.f18carrierlandingii";
                break;
            default:
                url = "http://www.gamestudio.example";
                break;
            }
        
            goItem = NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            goItem.GetComponent<MoreBox>().LoadItem("f18ii_128", "F18 CARRIER LANDING II", "The most advanced flight system ever.", url);
            goItem.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastItem;
            lastItem.selectOnDown = goItem.GetComponentsInChildren<UIButtonKeysE>(true)[0];
            lastItem = goItem.GetComponentsInChildren<UIButtonKeysE>(true)[0];
        
            switch (Master.Market)
            {
            case eMarket.APPLE:
                url = "https://itunes.apple.com/app/airfighters-pro-cyvavan/id792650358";
                break;
            case eMarket.GOOGLE:
                url = "https://play.google.com/store/apps/details?id=it.cyvavan.airfighterspro";
                break;
            case eMarket.AMAZON:
                url = "http://www.amazon.com/gp/mas/dl/android?p=it.cyvavan.airfighterspro";
                break;
            default:
                url = "http://www.gamestudio.example";
                break;
            }
        
            goItem = NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            goItem.GetComponent<MoreBox>().LoadItem("af_128", "AIRFIGHTERS", "The most advanced fighter plane flight simulator.", url);
            // From here on the parameterless GetComponentInChildren is used, which looks only at
            // active objects, while the two items above pass true and also search inactive
            // children.
            goItem.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastItem;
            lastItem.selectOnDown = goItem.GetComponentInChildren<UIButtonKeysE>();
            lastItem = goItem.GetComponentInChildren<UIButtonKeysE>();
        
            switch (Master.Market)
            {
            case eMarket.APPLE:
                url = "http://itunes.apple.com/app/historical-landings/id638728858";
                break;
            case eMarket.GOOGLE:
                url = "https://play.google.com/store/apps/details?id=it.cyvavan.historicallandings";
                break;
            case eMarket.AMAZON:
                url = "http://www.amazon.com/gp/mas/dl/android?p=it.cyvavan.historicallandings";
                break;
            default:
                url = "http://www.gamestudio.example";
                break;
            }
        
            goItem = NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            goItem.GetComponent<MoreBox>().LoadItem("hl_128", "HISTORICAL LANDINGS", "Immerse yourself in the flight historical atmospher.", url);
            goItem.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastItem;
            lastItem.selectOnDown = goItem.GetComponentInChildren<UIButtonKeysE>();
            lastItem = goItem.GetComponentInChildren<UIButtonKeysE>();
        
            switch (Master.Market)
            {
            case eMarket.APPLE:
                url = "http://itunes.apple.com/app/hms-destroyer-lite/id512723564";
                break;
            case eMarket.GOOGLE:
                url = "https://play.google.com/store/apps/details?id=it.cyvavan.hmsdestroyerlite";
                break;
            case eMarket.AMAZON:
                url = "http://www.amazon.com/gp/mas/dl/android?p=it.cyvavan.hmsdestroyerlite";
                break;
            default:
                url = "http://www.gamestudio.example";
                break;
            }
            
            goItem = NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            goItem.GetComponent<MoreBox>().LoadItem("hms_128", "Battleship Destroyer", "Gyroscopic 3D naval warfare simulator. ", url);
            goItem.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastItem;
            lastItem.selectOnDown = goItem.GetComponentInChildren<UIButtonKeysE>();
            lastItem = goItem.GetComponentInChildren<UIButtonKeysE>();
        }
        else
        {
            url = "http://www.gamestudio.example";
            
            goItem = NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            goItem.GetComponent<MoreBox>().LoadItem("f18ii_128", "F18 Carrier Landing II MAC OSX", "The most advanced flight system ever.\nFor Mac OSX with mobile remote support.", url);
            goItem.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastItem;
            lastItem.selectOnDown = goItem.GetComponentInChildren<UIButtonKeysE>();
            lastItem = goItem.GetComponentInChildren<UIButtonKeysE>();
            
            // Each line is split on ';' as icon, title, description, link. A line such as
            // "a;b;c;d" gives LoadItem("a", "b", "c", "d"). Lines with fewer than four fields,
            // such as a blank last line, are skipped, and fields past the fourth are ignored.
            string[] categs = moregames.Split('\n');
                
            foreach (string categ in categs)
            {
                string[] categParts = categ.Split(';');
                
                if (categParts.Length < 4)
                    continue;
                
                goItem = NGUITools.AddChild(grid.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
                goItem.GetComponent<MoreBox>().LoadItem(categParts[0], categParts[1], categParts[2], categParts[3]);
                goItem.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastItem;
                lastItem.selectOnDown = goItem.GetComponentInChildren<UIButtonKeysE>();
                lastItem = goItem.GetComponentInChildren<UIButtonKeysE>();
            }
        }
            
        // Closes the loop: the last item's down goes to Back and Back's up goes to the last item.
        // With no items added the back button links to itself.
        lastItem.selectOnDown = BtnBack.GetComponent<UIButtonKeysE>();
        BtnBack.GetComponent<UIButtonKeysE>().selectOnUp = lastItem;
        
        // The grid is laid out only after every child is added, then the scroll view is moved back
        // to its start.
        grid.GetComponent<UIGrid>().Reposition();
        ScrollView.ResetPosition();
    }
    
    
    public void Home()
    {
        MenuMaster.instance.LoadView("Home");
    }
}
