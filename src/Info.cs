/*
 * Makes scene objects reachable from any script through static fields. Awake copies the Transforms
 * assigned in the Inspector into their static twins, changes gravity and caps the frame rate.
 * Start then unloads the splash scene.
 */
using UnityEngine;

public class Info : MonoBehaviour
{
    internal static ItemPositions itemposition;
    internal static ItemsMain itemsmain;
    internal static UImain uimain;
    internal static PaperMain papermain;
    internal static Paper CurrentPaper;
    internal static MonstersMain MonstMain;
    internal static MonsterInfo CurrentMonsInfo;
    internal static int itemCateIndex = -1;
    internal static int itemSortIndex;

    public Transform _emptyobject;
    public Transform _IntroPage;
    public Transform _MonsterPage;
    public Transform _LinkPage;
    public static Transform emptyobject;
    public static Transform IntroPage;
    public static Transform MonsterPage;
    public static Transform LinkPage;
    internal static PlaymodeEff playmodeEff;

    public static Transform EditCursor;
    public static Transform BG;
    public static Transform Paper;

    public Transform _EditCursor;
    public Transform _BG;
    public Transform _Paper;
    internal static SndCtrlBG BGsnd;
    
    internal static float addY = 0.5f;

    private void Awake()
    {
        // Gravity points along positive z instead of down the y axis, so rigidbodies are pulled
        // along z.
        Physics.gravity = new Vector3(0, 0, 200);

        // The static copies exist only after this Awake has run, so another script reading them in
        // its own Awake can get null, depending on execution order.
        emptyobject = _emptyobject;
        IntroPage = _IntroPage;
        MonsterPage = _MonsterPage;
        LinkPage = _LinkPage;

        EditCursor = _EditCursor;
        BG = _BG;
        Paper = _Paper;

        Application.targetFrameRate = 300;
    }
    void Start()
    {
        // Frees the splash scene, then releases assets that nothing references any longer.
        UnityEngine.SceneManagement.SceneManager.UnloadScene("IntroSplash");
        Resources.UnloadUnusedAssets();
    }
}
