/*
 * Builds the scrolling background when the scene starts. It either spawns the inspector-assigned
 * asset at once, or waits for asset bundles and then spawns the loader's current background.
 * Spawning creates two identical copies of every layer, with the second copy shifted right by
 * bgColliderSize. Each layer scrolls left and wraps two widths ahead, so the two copies keep
 * tiling. Every layer gets a kinematic body, a sprite renderer, a ScrollBackground driven by the
 * shared scroll flag and global speed, and a RepeatPosition that does the wrapping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundManager : MonoBehaviour
{
    [Header("Skins")]
    public SkinInventory skinInventory;

    [Header("Global Variables")]
    public FloatVariable globalScroolSpeed;
    public BoolVariable isScrolling;

    [Header("Background to Spawn")]
    public bool useBaseBackground;
    [Space(10)]
    public Background background;
    public float bgScale;
    public Material svgMaterial;

    private GameObject bg1;
    private GameObject bg2;

    [Space(10)]
    public float YSpawnPos;

    /// <summary>
    /// Horizontal spacing between the two copies, and the distance a layer travels left before
    /// RepeatPosition moves it forward by twice this amount.
    /// </summary>
    public float bgColliderSize = 22.26087f;

    private SpriteRenderer skySpr1;
    private SpriteRenderer skySpr2;

    public BoolVariable bundlesLoaded;

    /// <summary>
    /// Set by BundleLoadLimit after one second, which lets GetBackground stop waiting even if
    /// bundlesLoaded never turns true.
    /// </summary>
    private bool loadLimit;
    private bool jumpLoad;

    private void Start()
    {
        loadLimit = false;
        jumpLoad = false;
        if (!useBaseBackground)
        {
            background = BackgroundAssetLoader.instance.currentBackground;
            StartCoroutine(GetBackground());
        }
        else
        {
            SpawnBackground(background);
        }
    }

    /// <summary>
    /// Polls every 0.01 s until bundlesLoaded is true or the one-second limit has passed, then
    /// spawns whatever the loader holds as currentBackground at that moment. Once loadLimit is set,
    /// jumpLoad ends the loop without another yield. The background is read again here because
    /// Start read it before the wait.
    /// </summary>
    IEnumerator GetBackground()
    {
        StartCoroutine(BundleLoadLimit());
        while (!bundlesLoaded.value && !jumpLoad)
        {
            if (!loadLimit)
            {
                yield return new WaitForSeconds(.01f);
            }
            else
            {
                jumpLoad = true;
            }
        }
        background = BackgroundAssetLoader.instance.currentBackground;
        SpawnBackground(background);
    }

    /// <summary>
    /// parallaxSpeed needs at least as many entries as layer, because index i of both lists
    /// configures the same layer. The sorting order equals the layer index, so later sprites draw
    /// over earlier ones.
    /// </summary>
    public void SpawnBackground(Background bg)
    {
        bg1 = new GameObject("BG1");
        bg1.transform.position = new Vector2(0, YSpawnPos);
        bg1.transform.SetParent(gameObject.transform);

        for (int i = 0; i < bg.layer.Count; i++)
        {
            GameObject layerGO = new GameObject("layer " + i);
            layerGO.transform.position = bg1.transform.position;
            layerGO.transform.SetParent(bg1.transform);
            layerGO.transform.localScale = new Vector2(bgScale, bgScale);

            Rigidbody2D rb = layerGO.AddComponent<Rigidbody2D>();

            SpriteRenderer sr = layerGO.AddComponent<SpriteRenderer>();
            // Kinematic bodies ignore gravity and forces, so the velocity that ScrollBackground
            // sets each physics step is the only thing moving the layer.
            rb.bodyType = RigidbodyType2D.Kinematic;
            sr.material = svgMaterial;
            sr.sprite = bg.layer[i];
            sr.sortingLayerName = "Background";
            sr.sortingOrder = i;

            ScrollBackground scrollBg = layerGO.AddComponent<ScrollBackground>();

            scrollBg.isScrolling = isScrolling;
            scrollBg.globalScrollSpeed = globalScroolSpeed;
            scrollBg.rb2d = rb;
            scrollBg.scrollSpeed = bg.parallaxSpeed[i];

            RepeatPosition repeat = layerGO.AddComponent<RepeatPosition>();
            // The wrap distance equals the copy spacing. With 22.26087, a layer that passes x =
            // -22.26 jumps right by 44.52, which places it just after its twin in the other copy.
            repeat.backgroundHorizontalLenght = bgColliderSize;

            //useColliderWith : Export the background lenght to colider
            repeat.useColliderWith = false;
        }

        bg2 = new GameObject("BG2");
        bg2.transform.position = new Vector2(0, YSpawnPos);
        bg2.transform.SetParent(gameObject.transform);

        // The y was set above; this shifts BG2 right by one background width, so its layers start
        // where BG1's end.
        bg2.transform.position = new Vector2(bgColliderSize, bg2.transform.position.y);

        for (int i = 0; i < bg.layer.Count; i++)
        {
            GameObject layerGO = new GameObject("layer " + i);
            layerGO.transform.position = bg2.transform.position;
            layerGO.transform.SetParent(bg2.transform);
            layerGO.transform.localScale = new Vector2(bgScale, bgScale);

            Rigidbody2D rb = layerGO.AddComponent<Rigidbody2D>();

            SpriteRenderer sr = layerGO.AddComponent<SpriteRenderer>();
            rb.bodyType = RigidbodyType2D.Kinematic;
            sr.material = svgMaterial;
            sr.sprite = bg.layer[i];
            sr.sortingLayerName = "Background";
            sr.sortingOrder = i;

            ScrollBackground scrollBg = layerGO.AddComponent<ScrollBackground>();
            
            scrollBg.isScrolling = isScrolling;
            scrollBg.globalScrollSpeed = globalScroolSpeed;
            scrollBg.rb2d = rb;
            scrollBg.scrollSpeed = bg.parallaxSpeed[i];

            RepeatPosition repeat = layerGO.AddComponent<RepeatPosition>();
            repeat.backgroundHorizontalLenght = bgColliderSize;

            //useColliderWith : Export the background lenght to colider
            repeat.useColliderWith = false;
        }

        // Each field takes the first SpriteRenderer under its copy; the copy root has none, so
        // this is layer 0's renderer.
        skySpr1 = bg1.GetComponentInChildren<SpriteRenderer>();
        skySpr2 = bg2.GetComponentInChildren<SpriteRenderer>();
    }

    /// <summary>
    /// Raises loadLimit after one second of scaled time, which caps how long GetBackground waits.
    /// </summary>
    IEnumerator BundleLoadLimit()
    {
        yield return new WaitForSeconds(1f);
        loadLimit = true;
    }
}
