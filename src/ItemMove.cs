/*
 * Drag handling for a sticker, built on TouchObj. setItemType attaches the matching ItemInter
 * subclass. onDowns lifts the sticker and turns off its physics, onMoves forwards to the part's
 * move, and ItemChker's body contact calls collBody, which lowers alpha to 0.3 and starts the
 * preview. onUps reads that alpha: above 0.5 the sticker falls back under physics, otherwise the
 * part is committed. Shadow and itemInter are set only in setItemType, so it must run before open
 * or any touch.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;
using LitJson;
public class ItemMove : TouchObj {

    public float distance;
    public bool isDouble;
    private ItemInter itemInter;
    private Transform Shadow;

    private ItemChker _ItemChker;
    private static Dictionary<string, int> _tags;

    void Awake()
    {
    }
    void Start()
    {
        _ItemChker = GetComponentInChildren<ItemChker>();
    }

    public void setItemType(string _type)
    {
        Shadow = GetComponent<Item>().Shadow;
        switch (_type)
        {
            // Paint and Pattern share ItemPaint and differ only by isPaint. Event and EventCloud
            // share ItemEvent. Any unlisted type gets ItemSingle.
            case "Eyes_Double":
                itemInter = gameObject.AddComponent<ItemEye>();
                break;
            case "Wings":
                itemInter = gameObject.AddComponent<ItemHorn>();
                ((ItemHorn)itemInter).isWing = true;
                // Awake ran inside AddComponent before isWing was set; again for the wing sorting order.
                itemInter.Awake();
                break;
            case "Horn":
                itemInter = gameObject.AddComponent<ItemHorn>();
                break;
            case "Hat":
                itemInter = gameObject.AddComponent<ItemHat>();
                break;
            case "Paint":
                itemInter = gameObject.AddComponent<ItemPaint>();
                gameObject.GetComponent<ItemPaint>().isPaint = true;
                break;
            case "Pattern":
                itemInter = gameObject.AddComponent<ItemPaint>();
                break;
            case "Event":
                itemInter = gameObject.AddComponent<ItemEvent>();
                break;
            case "EventCloud":
                itemInter = gameObject.AddComponent<ItemEvent>();
                break;
            case "Glasses":
                itemInter = gameObject.AddComponent<ItemGlasses>();
                break;
            default:
                itemInter = gameObject.AddComponent<ItemSingle>();
                break;
        }
        // itemtype is set after AddComponent, so a subclass Awake can't read it.
        itemInter.itemtype = _type;
    }

    /// <summary>
    /// Puts the sticker into normal physics: the shadow sits just below, the collider is solid,
    /// gravity is on and the mass is 30.
    /// </summary>
    public void open()
    {
        Shadow.DOKill();
        PositionUtil.setPosition(Shadow, 0f, -0.06f, 0.03f, true);
        SpriteUtil.alpha(transform, 1f);
        Shadow.gameObject.SetActive(true);
        if (Shadow.GetComponent<Renderer>() != null)
        {
            Shadow.GetComponent<Renderer>().sortingOrder = 60;
        }
        GetComponent<Collider>().isTrigger = false;
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().freezeRotation = false;
        GetComponent<Rigidbody>().mass = 30;
    }
    public override void onMoves()
    {
        itemInter.move();
    }
    /// <summary>
    /// Making the collider a trigger and turning gravity off lets the sticker follow the finger
    /// without pushing other bodies.
    /// </summary>
    public override void onDowns()
    {
        SndCtrl.addEffonce("sticker-select", "UI/");
        //項目を動かさないよう(エフェクトの関係)
        GetComponent<Collider>().isTrigger = true;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().freezeRotation = true;

        transform.DOKill();
        transform.DORotate(new Vector3(0, 0, 0), 0.3f);
        transform.DOScale(1.2f, 0.1f).SetEase(Ease.OutBack);
        Shadow.DOMoveZ(0.7f, 0.2f).SetEase(Ease.OutBack).OnUpdate(delegate {
            PositionUtil.setPosition(Shadow, 0f, -0.02f, 9999, true);
        });

        // Each pickup raises the shared counter by 2, so the newest sticker draws on top with its
        // shadow one step below. For example, 100 becomes 102 for the sticker and 101 for the
        // shadow.
        Info.itemSortIndex += 2;
        GetComponent<Renderer>().sortingOrder = Info.itemSortIndex;
        Shadow.GetComponent<Renderer>().sortingOrder = Info.itemSortIndex - 1;
    }
    public override void onUps()
    {
        // Alpha at or below 0.5 means collBody has faded the sticker over the body. Anything
        // higher is an ordinary drop.
        if (GetComponent<SpriteRenderer>().material.color.a > 0.5f)
        {
            transform.DOKill();
            transform.DOScale(1f, 0.2f);
            GetComponent<Collider>().isTrigger = false;
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<Rigidbody>().freezeRotation = false;
            // The mass is 1 while the shadow settles and goes back to 30 when the 0.3 s shadow
            // tween completes.
            GetComponent<Rigidbody>().mass = 1;

            transform.DORotate(new Vector3(0, 0, UnityEngine.Random.Range(-5f, 5f)), 0.15f).SetEase(Ease.OutBack);
            Shadow.DOMoveZ(0.3f, 0.3f).SetEase(Ease.OutBack).OnComplete(delegate {
                GetComponent<Rigidbody>().mass = 30;
            });
            SpriteUtil.alpha(transform, 1f);

            SndCtrl.addEffonce("bounce", "UI/");
        }
        else
        {
            // Closing the checker first means no further enter or exit callbacks can reach
            // collBodyEnd during the commit.
            GetComponentInChildren<ItemChker>().close();
            // Placed parts are added and their preview hidden. Paint, Pattern and Event types have
            // already changed the monster in their chgBody, so they only close.
            if (itemInter.itemtype != "Paint" && itemInter.itemtype != "Pattern" && itemInter.itemtype != "Event" && itemInter.itemtype != "EventCloud")
            {
                //Stickerモードの時と同じ
                itemInter.addItem();
                itemInter.stop();
                GetComponent<Item>().addedclose();
                SpriteUtil.alpha(transform, 1f);
            }
            else
            {
                GetComponent<Item>().paintedclose();
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "collBG")
        {
            EffCtrl.addSmokeBack(transform.position);
            SndCtrl.addEffonce("put", "UI/");
        }
    }

    public void collBody()
    {
        SndCtrl.addEffonce("sticker-drop", "UI/");
        transform.DOKill();
        SpriteUtil.alpha(transform, 0.3f);
        // For these types, onUps runs at once. Alpha is already 0.3, so it takes the close branch
        // without waiting for the finger to lift.
        if (itemInter.itemtype == "Paint" || itemInter.itemtype == "Pattern" || itemInter.itemtype == "Event" || itemInter.itemtype == "EventCloud" )
        {
            onUps();
        }
        else
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
        itemInter.collStart();
        Shadow.gameObject.SetActive(false); 
    }

    /// <summary>
    /// Hides the preview and brings the shadow back, so the sticker is shown as loose again.
    /// </summary>
    public void collBodyEnd()
    {
        itemInter.stop();
        SpriteUtil.tint(transform,1f,1f);
        Shadow.gameObject.SetActive(true);
    }
}
