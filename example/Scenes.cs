/*
 * Builds each scene's objects in code and wires their fields and button listeners. Register maps
 * six scene names to builder methods, and SceneManager runs the chosen builder during the frame
 * that follows a load. The helpers Make, Label, Labels and Tap each create a named GameObject,
 * optionally under a parent, and add one component to it. Because the engine sends Awake as soon
 * as a MonoBehaviour is added to an active object, fields set after Make are still unset during
 * Awake. They are in place by Start, which the same frame sends after the builder returns.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity editor's part: builds each scene's objects and sets their fields and buttons as
/// the inspector would.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Registering a name again replaces its builder.
        SceneManager.Register("Loading", Loading);
        SceneManager.Register("MenuPrincipal", MenuPrincipal);
        SceneManager.Register("Game", () => Round<GameLogic, Mechanics, RandomWords>(4));
        SceneManager.Register("GameHard", () => Round<GameLogicHard, MechanicsHard, RandomWordsHard>(6));
        SceneManager.Register("Scores", Scores);
        SceneManager.Register("Stats", Stats);
    }

    static void Loading()
    {
        // Loads gets its spinner and status label as children, and ToScene names the scene it
        // moves on to.
        Loads loads = Make<Loads>("Loads");
        loads.ImageLoading = Make<Image>("Spinner", loads.gameObject);
        loads.TxtStatus = Label("Status", loads.gameObject, "Loading...");
        loads.ToScene = "MenuPrincipal";
        // These root objects outlive the next load only if something marks them persistent, since
        // loading a scene destroys every other root object.
        Make<Player>("Player");
        // gameId is assigned after the component has been added and awoken, so an Awake method
        // would see it unset.
        Make<UnityAdsScript>("UnityAdsScript").gameId = BannerAds.gameID;
        Make<BannerAds>("BannerAds");
        Make<StringStats>("StringStats");
    }

    static void MenuPrincipal()
    {
        UIMenuPrincipal menu = Make<UIMenuPrincipal>("Menu");
        // The button names are what the host's tap command matches. Each listener passes the scene
        // to open to LoadSceneX or LoadSceneY.
        Tap("Easy", menu.gameObject, () => menu.LoadSceneX("Game"));
        Tap("Hard", menu.gameObject, () => menu.LoadSceneX("GameHard"));
        Tap("Scores", menu.gameObject, () => menu.LoadSceneY("Scores"));
        Tap("Stats", menu.gameObject, () => menu.LoadSceneY("Stats"));
        Purchaser purchaser = Make<Purchaser>("Purchaser");
        // The RemoveAds button sits under the Purchaser and also carries AdComponent and BtnAds.
        // These are added after the Button, so their Awake can already find it on the object.
        GameObject removeAds = Tap("RemoveAds", purchaser.gameObject, purchaser.RemoveAds).gameObject;
        removeAds.AddComponent<AdComponent>();
        removeAds.AddComponent<BtnAds>();
        SetUiValues uiValues = Make<SetUiValues>("UiValues");
        // Video and Banner get no listener here, so tapping them does nothing unless a script adds
        // one.
        uiValues.ButtonVideo = Tap("Video", uiValues.gameObject, null);
        uiValues.ButtonBanner = Tap("Banner", uiValues.gameObject, null);
        TxtObserver observer = Make<TxtObserver>("StatusText");
        observer.TxtStatus = observer.gameObject.AddComponent<Text>();
        ResponsiveCamera cameras = Make<ResponsiveCamera>("Cameras");
        // Both cameras start enabled, each with an AudioListener, so Show lists both until a
        // script turns one off.
        cameras.PortraitCamera = Make<Camera>("PortraitCamera", cameras.gameObject);
        cameras.PortraitCamera.gameObject.AddComponent<AudioListener>();
        cameras.LandscapeCamera = Make<Camera>("LandscapeCamera", cameras.gameObject);
        cameras.LandscapeCamera.gameObject.AddComponent<AudioListener>();
        SwAspect aspect = Make<SwAspect>("Aspect");
        // Each layout is a bare child object that is deactivated right away, so neither is shown
        // until a script activates one.
        aspect.gameObjectsPort = new[] { new GameObject("PortraitLayout", aspect.transform) };
        aspect.gameObjectsLand = new[] { new GameObject("LandscapeLayout", aspect.transform) };
        aspect.gameObjectsPort[0].SetActive(false);
        aspect.gameObjectsLand[0].SetActive(false);
    }

    /// <summary>
    /// The easy and the hard round differ only in their scripts and their number of answers.
    /// </summary>
    static void Round<TLogic, TMechanics, TWords>(int answers)
        where TLogic : MonoBehaviour, new()
        where TMechanics : MonoBehaviour, new()
        where TWords : MonoBehaviour, new()
    {
        // Uses dynamic because the type parameters promise only MonoBehaviour. Members such as
        // TxtWord, uiPlayer and CanvasGame are bound at run time, and one the script type lacks
        // throws when its line runs.
        dynamic logic = Make<TLogic>("GameLogic");
        // The playing canvas and the end-of-game canvas are separate root objects, handed to the
        // logic script below.
        GameObject canvasGame = new GameObject("CanvasGame");
        dynamic words = Make<TWords>("Word", canvasGame);
        words.TxtWord = words.gameObject.AddComponent<TextMeshProUGUI>();
        dynamic mechanics = Make<TMechanics>("Mechanics", canvasGame);
        // Makes buttons Answer1 up to Answer4 or Answer6 as children of Mechanics. Each has an
        // Image, a BtnFeature and a text on the same object, and no listener of its own.
        for (int i = 1; i <= answers; i++)
        {
            GameObject answer = Tap("Answer" + i, mechanics.gameObject, null).gameObject;
            answer.AddComponent<Image>();
            answer.AddComponent<BtnFeature>();
            answer.AddComponent<TextMeshProUGUI>();
        }
        UiPlayer uiPlayer = Make<UiPlayer>("Score", canvasGame);
        uiPlayer.MaxScoreValue = Label("MaxScoreValue", uiPlayer.gameObject, "0");
        uiPlayer.ActualScore = Label("ActualScore", uiPlayer.gameObject, "0");
        UITime time = Make<UITime>("Time", canvasGame);
        time.TimeText = Label("TimeText", time.gameObject, "Time");
        time.TimeValue = Label("TimeValue", time.gameObject, "20");
        // Each field gets the logic object when it is of that type and null otherwise.
        time.gameLogic = logic as GameLogic;
        time.gameLogicHard = logic as GameLogicHard;
        mechanics.uiPlayer = uiPlayer;
        mechanics.randomWords = words;

        GameObject canvasEnd = new GameObject("CanvasEndGame");
        GameObject panelScore = new GameObject("PanelScore", canvasEnd.transform);
        logic.CanvasGame = canvasGame;
        logic.CanvasEndGame = canvasEnd;
        logic.PanelScore = panelScore;
        // TMName starts empty and is what the host's type command writes into. TMSaved is passed
        // as its GameObject, not as the label.
        logic.TMName = Label("TMName", panelScore, "");
        logic.TMSaved = Label("TMSaved", canvasEnd, "Saved").gameObject;
        logic.mechanics = mechanics;
        // These lambdas capture the dynamic logic, so SaveGame, Initialize and GameQuit are
        // resolved only when the button is tapped.
        Tap("Save", panelScore, () => logic.SaveGame());
        Tap("Retry", canvasEnd, () => logic.Initialize());
        Tap("Quit", canvasEnd, () => logic.GameQuit());
    }

    static void Scores()
    {
        UIScorePlayer scores = Make<UIScorePlayer>("Scores");
        // Makes seven name and seven score labels, Name1 to Name7 and Score1 to Score7, each
        // starting as "---".
        scores.TmNames = Labels("Name", 7, scores.gameObject, "---");
        scores.TmValues = Labels("Score", 7, scores.gameObject, "---");
        Tap("Back", scores.gameObject, () => scores.BackScene("MenuPrincipal"));
    }

    static void Stats()
    {
        UIMenuStats stats = Make<UIMenuStats>("Stats");
        // Makes four stat rows, Stat1 to Stat4 and Value1 to Value4, each starting empty.
        stats.TmNames = Labels("Stat", 4, stats.gameObject, "");
        stats.TmValues = Labels("Value", 4, stats.gameObject, "");
        Tap("Back", stats.gameObject, () => stats.BackScene("MenuPrincipal"));
    }

    static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // A null parent makes a root object. The engine registers the GameObject as soon as it is
        // constructed.
        return new GameObject(name, parent?.transform).AddComponent<T>();
    }

    static TextMeshProUGUI Label(string name, GameObject parent, string text)
    {
        TextMeshProUGUI label = Make<TextMeshProUGUI>(name, parent);
        label.text = text;
        return label;
    }

    static TextMeshProUGUI[] Labels(string name, int count, GameObject parent, string text)
    {
        var labels = new TextMeshProUGUI[count];
        for (int i = 0; i < count; i++)
        {
            labels[i] = Label(name + (i + 1), parent, text);
        }
        return labels;
    }

    static Button Tap(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Make<Button>(name, parent);
        // A null action leaves the button with no listener.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }
}
