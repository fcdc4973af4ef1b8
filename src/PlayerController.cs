/*
 * Each frame this component passes the on-screen joystick and touch-drag values to a
 * FirstPersonController. It then casts a 1.5-unit ray from its first child along that child's
 * forward axis, hitting only the "Interactable" layer. When the ray hits, an icon button and
 * crosshair label appear for the object, and its tag picks one branch of Update. That branch sets
 * the button caption, rebinds the button's onClick to a single action, and also runs the action
 * when B is pressed. Item flags set by pickups (rope, map, key, oil can) are read by later tags,
 * so objects unlock one another in a fixed order. ShowRemindText shows a timed message, and the
 * two fade coroutines show and hide the crosshair text through a CanvasGroup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// The first child of this object is used both as the ray origin and as the holder of the Animation
/// that plays the window jump, so child order in the hierarchy matters.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Activated when the player is moved into a GouWo position. Nothing in this class deactivates
    /// it again.
    /// </summary>
    public GameObject OutButton;
    /// <summary>
    /// Receives RunAxis and MouseLook.LookAxis every frame in Update, so touch input replaces the
    /// controller's own input source.
    /// </summary>
    public FirstPersonController fps;
    /// <summary>
    /// The parent of this joystick is treated as the joystick panel. Start hides it, opening the
    /// window shows it, and starting the window jump hides it again.
    /// </summary>
    public Joystick joy;
    /// <summary>
    /// TouchDist drives camera look each frame; the value is passed on unchanged.
    /// </summary>
    public FixedTouchField fixtouch;
    /// <summary>
    /// The tag of the last hit object. It is an empty string when nothing is hit.
    /// </summary>
    private string hitTag;
    /// <summary>
    /// Distance of the most recent hit. Update compares it with 2.5 to choose between fading the
    /// crosshair text in or out.
    /// </summary>
    private float distance;
    /// <summary>
    /// Must carry both a Text and a CanvasGroup, which Start fetches. Update and the fade
    /// coroutines use them without null checks.
    /// </summary>
    public GameObject crossHairTxtObject;
    private Text crossHairTxt;
    /// <summary>
    /// Its GameObject must also carry a Button, because every tag branch rebinds that Button's
    /// onClick. The image is shown only while the ray hits something.
    /// </summary>
    public Image interactableImage;
    public Text interactableTxt;
    /// <summary>
    /// Public mirror of the raycast result: true in frames with a hit, false otherwise.
    /// </summary>
    public bool isInteractable;
    private CanvasGroup canvasTipsAlpha;
    /// <summary>
    /// The click listeners read this field when they run, not when they are added. They therefore
    /// act on the object hit in the most recent frame.
    /// </summary>
    private GameObject hitObject;
    /// <summary>
    /// Shared once-only guard for all click listeners. A listener runs its action only while this
    /// is false, sets it true, and removes all listeners. Update sets it back to false right after
    /// adding each new listener, so each frame allows one click action.
    /// </summary>
    private bool isClick;
    private bool windowInter;
    /// <summary>
    /// Becomes true when a ShowRemindText message finishes and false when the ray misses. Only the
    /// UseRope branch reads it, to decide whether to start the missing-rope reminder.
    /// </summary>
    private bool isShowRemind;

    //道具
    public bool isHaveRope;
    /// <summary>
    /// Set by picking up a Map object; the MapBox branch checks it before allowing the map to be
    /// placed.
    /// </summary>
    public bool isHaveMap;
    /// <summary>
    /// Set by the QianZi pickup and set back to false by the TieSiWang action, so one pickup allows
    /// one use.
    /// </summary>
    public bool isHaveQianZi;
    /// <summary>
    /// Set by the Cloth action and read by the ParkDoor branch.
    /// </summary>
    public bool isHaveParkYaoShi;
    public bool isHaveYouTong;
    /// <summary>
    /// Chain: YouTong sets isHaveYouTong, JiaYouZhan then sets isFullOil, and only then does CarMap
    /// offer its map action.
    /// </summary>
    public bool isFullOil;
    public bool isHaveID;
    /// <summary>
    /// This class only reads isHaveID and isHaveRightID, in the IDCardMec branch. Both must be true
    /// for the card reader to open.
    /// </summary>
    public bool isHaveRightID;
    public bool isHaveFinalKey;

    /// <summary>
    /// Start hides the joystick panel, caches crossHairTxt and canvasTipsAlpha, and starts the
    /// opening reminder. Update relies on both cached components being set here before its first
    /// frame.
    /// </summary>
    private void Start()
    {
        joy.transform.parent.gameObject.SetActive(false);
        crossHairTxt = crossHairTxtObject.GetComponent<Text>();
        canvasTipsAlpha = crossHairTxtObject.GetComponent<CanvasGroup>();
        StartCoroutine(ShowRemindText("拖拽屏幕移动视角，进行交互"));
    }
    /// <summary>
    /// Update runs input, the raycast, and then at most one matching tag branch. Because all
    /// branches compare the same hitTag, only one of them can match in a given frame.
    /// </summary>
    private void Update()
    {
        // deltapos is copied straight into RunAxis every frame, so movement stops as soon as the
        // joystick reports zero.
        fps.RunAxis = joy.deltapos;
        fps.m_MouseLook.LookAxis = fixtouch.TouchDist;
        // Draws only in the Scene view. The direction is a unit vector, so the drawn line is 1
        // unit long while the real ray below reaches 1.5.
        Debug.DrawRay(transform.GetChild(0).position, transform.GetChild(0).TransformDirection(Vector3.forward), Color.red);
        RaycastHit hit;
        // The mask 1 << NameToLayer("Interactable") limits hits to that one layer. The 1.5 is the
        // maximum reach in world units.
        if (Physics.Raycast(transform.GetChild(0).position, transform.GetChild(0).TransformDirection(Vector3.forward), out hit, 1.5f, 1 << LayerMask.NameToLayer("Interactable")))
        {
            interactableImage.gameObject.SetActive(true);
            isInteractable = true;
            // RaycastHit.transform is the Rigidbody's transform when the hit collider has one, so
            // the tag and hitObject come from that object rather than a child collider.
            hitTag = hit.transform.gameObject.tag;
            distance = hit.distance;
            hitObject = hit.transform.gameObject;
            // Every object on the Interactable layer needs an InteractableBase. Without one,
            // GetComponent returns null and reading iconSprite throws, which stops the rest of
            // this frame's Update.
            interactableImage.sprite = hitObject.GetComponent<InteractableBase>().iconSprite;
            crossHairTxt.text = hitObject.GetComponent<InteractableBase>().crossHairTxt;
            // Show and hide fades are started every frame, so many may overlap. Each one stops on
            // its own bound, 1 or 0, and a show first stops the hide fades left from looking away.
            // The alpha step is 0.05 per frame, so a full fade takes about 20 frames.
            if (distance >= 2.5f)
            {
                StartCoroutine("HideTextPickup");
            }
            else
            {
                StopCoroutine("HideTextPickup");
                StartCoroutine(ShowTextPickup());
            }


            // Each tag branch follows the same pattern. It clears the button's listeners, picks a
            // caption from the object's current state, and adds one listener guarded by isClick.
            // It then sets isClick to false and lets the B key run the same action directly.
            if (hitTag == "Drawer")
            {
                // All listeners are removed before adding a new one. Without this, Update would
                // stack one listener per frame and a single click would fire them all.
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                if (!hitObject.GetComponent<DrawerTips>().isOpen)
                {
                    interactableTxt.text = "打开抽屉";
                    // The lambda reads hitObject and isClick when it is invoked, so a click acts
                    // on whatever the ray hit in the latest frame.
                    interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (!isClick)
                        {
                            hitObject.GetComponent<DrawerTips>().Open();
                            isClick = true;
                        }
                        interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    });
                    // Setting isClick to false after binding lets the next click run once. After
                    // that click, the listener sets isClick and removes itself until the next
                    // frame binds a fresh one.
                    isClick = false;
                    // GetKeyDown is true only in the frame the key goes down, so holding B
                    // triggers the action once.
                    if (Input.GetKeyDown(KeyCode.B))
                    {
                        hitObject.GetComponent<DrawerTips>().Open();
                    }
                }
                else
                {
                    // Because isOpen is read every frame, the caption switches between open and
                    // close on the frame after the drawer's state changes.
                    interactableTxt.text = "关闭抽屉";
                    print("进入抽屉射线");
                    interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (!isClick)
                        {
                            hitObject.GetComponent<DrawerTips>().Close();
                            isClick = true;
                        }
                        interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    });
                    isClick = false;
                    if (Input.GetKeyDown(KeyCode.B))
                    {
                        hitObject.GetComponent<DrawerTips>().Close();
                    }
                }
            }

            // Only the closed state is handled; once the window is open, this branch sets no
            // caption and binds no listener.
            if (hitTag == "Window")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                if (!hitObject.GetComponent<MainWindowTips>().isOpen)
                {
                    interactableTxt.text = "打开窗户";
                    interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (!isClick)
                        {
                            hitObject.GetComponent<MainWindowTips>().Open();
                            isClick = true;
                            // Opening the window is what first shows the joystick panel that Start
                            // hid, so movement by joystick starts here.
                            joy.transform.parent.gameObject.SetActive(true);
                            StartCoroutine(ShowRemindText("请帮助解救小男孩"));
                        }
                        interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    });
                    isClick = false;
                    if (Input.GetKeyDown(KeyCode.B))
                    {
                        hitObject.GetComponent<MainWindowTips>().Open();
                    }
                }
            }

            // Two stages share this tag. With a rope and isHang false, the action hangs the rope.
            // Once isHang is true, the action becomes the window jump.
            if (hitTag == "UseRope")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                if (isHaveRope)
                {
                    if (!hitObject.GetComponent<UseRopeTips>().isHang)
                    {
                        interactableTxt.text = "悬挂绳子";
                        interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            if (!isClick)
                            {
                                // isHang is also set here, so from the next frame the caption
                                // switches to the jump stage.
                                hitObject.GetComponent<UseRopeTips>().HangRope();
                                isClick = true;
                                hitObject.GetComponent<UseRopeTips>().isHang = true;
                                // FindGameObjectWithTag returns a single active object tagged
                                // Rope, and only that one is destroyed.
                                Destroy(GameObject.FindGameObjectWithTag("Rope"));
                            }
                            interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                        });
                        isClick = false;
                        if (Input.GetKeyDown(KeyCode.B))
                        {
                            hitObject.GetComponent<UseRopeTips>().HangRope();
                            hitObject.GetComponent<UseRopeTips>().isHang = true;
                            Destroy(GameObject.FindGameObjectWithTag("Rope"));
                        }
                    }
                    else
                    {
                        interactableTxt.text = "翻越窗口";
                        interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            if (!isClick)
                            {
                                joy.transform.parent.gameObject.SetActive(false);

                                // The jump is done by the Animation on the first child playing the
                                // clip "Window_jump_forward". The joystick panel is hidden first,
                                // so joystick movement stops while the clip plays.
                                transform.GetChild(0).GetComponent<Animation>().Play("Window_jump_forward");
                                isClick = true;
                            }
                            interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                        });
                        isClick = false;
                        if (Input.GetKeyDown(KeyCode.B))
                        {
                            transform.GetChild(0).GetComponent<Animation>().Play("Window_jump_forward");
                        }
                    }
                }
                else
                {
                    // Without a rope, the reminder starts only while isShowRemind is false. That
                    // flag becomes true when a reminder finishes and false again when the ray
                    // misses.
                    if (!isShowRemind)
                    {
                        StartCoroutine(ShowRemindText("您需要先找到绳子"));
                    }
                }
            }

            // Picking up the rope sets isHaveRope, which is what unlocks the UseRope branch.
            if (hitTag == "Rope")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                // Once RopeTips.isOpen is true, this branch sets no caption and binds no listener.
                if (!hitObject.GetComponent<RopeTips>().isOpen)
                {
                    interactableTxt.text = "拾起绳子";
                    print("进绳子射线");
                    interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (!isClick)
                        {
                            hitObject.GetComponent<RopeTips>().Open();
                            isClick = true;
                            isHaveRope = true;
                        }
                        interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    });
                    isClick = false;
                    if (Input.GetKeyDown(KeyCode.B))
                    {
                        hitObject.GetComponent<RopeTips>().Open();
                        isHaveRope = true;
                    }
                }
            }



            // Moves the player to the GouWo object's inPos and shows OutButton.
            if (hitTag == "GouWo")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "隐藏";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        // The CharacterController is disabled before the position is written
                        // directly; an enabled controller can overwrite a direct transform move.
                        // This class does not re-enable it.
                        GetComponent<CharacterController>().enabled = false;
                        transform.position = hitObject.GetComponent<GouWoTips>().inPos.position;
                        OutButton.SetActive(true);
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    GetComponent<CharacterController>().enabled = false;
                    transform.position = hitObject.GetComponent<GouWoTips>().inPos.position;
                    OutButton.SetActive(true);
                }
            }

            // The door toggles like the drawer. DoorTips.isOpen picks Open or Close, and the
            // caption follows the state on the next frame.
            if (hitTag == "Door")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                if (!hitObject.GetComponent<DoorTips>().isOpen)
                {
                    interactableTxt.text = "打开门";
                    interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (!isClick)
                        {
                            hitObject.GetComponent<DoorTips>().Open();
                            isClick = true;
                        }
                        interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    });
                    isClick = false;
                    if (Input.GetKeyDown(KeyCode.B))
                    {
                        hitObject.GetComponent<DoorTips>().Open();
                    }
                }
                else
                {
                    interactableTxt.text = "关闭门";
                    interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (!isClick)
                        {
                            hitObject.GetComponent<DoorTips>().Close();
                            isClick = true;
                        }
                        interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    });
                    isClick = false;
                    if (Input.GetKeyDown(KeyCode.B))
                    {
                        hitObject.GetComponent<DoorTips>().Close();
                    }
                }
            }

            // Every use sets isHaveMap, whatever the map object does in Open.
            if (hitTag == "Map")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "捡起地图";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        hitObject.GetComponent<MapTips>().Open();
                        isHaveMap = true;
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    hitObject.GetComponent<MapTips>().Open();
                    isHaveMap = true;
                }
            }

            // There are three cases. Without a map, only a reminder is shown. With a map not yet
            // placed, the action places it. Once placed, the action opens the map UI through
            // UseMapTips.
            if (hitTag == "MapBox")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                // In the no-map case no listener is bound, because the listeners were already
                // cleared above.
                if (!isHaveMap)
                {
                    StartCoroutine(ShowRemindText("未拥有地图"));
                }
                else
                {
                    if (!hitObject.GetComponent<UseMapTips>().isOpen)
                    {
                        interactableTxt.text = "摆放地图";
                        interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            if (!isClick)
                            {
                                StartCoroutine(ShowRemindText("打开地图，点击操场按钮，去操场找找线索吧"));
                                hitObject.GetComponent<UseMapTips>().Open();
                                isClick = true;
                            }
                            interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                        });
                        isClick = false;
                        if (Input.GetKeyDown(KeyCode.B))
                        {
                            hitObject.GetComponent<UseMapTips>().Open();
                        }
                    }
                    else
                    {
                        interactableTxt.text = "打开地图";
                        interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            if (!isClick)
                            {
                                hitObject.GetComponent<UseMapTips>().OpenMapUI();
                                isClick = true;
                            }
                            interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                        });
                        isClick = false;
                        if (Input.GetKeyDown(KeyCode.B))
                        {
                            hitObject.GetComponent<UseMapTips>().OpenMapUI();
                        }
                    }

                }
            }

            // Shows only a reminder and binds no listener, since this tag exists to turn the
            // player back.
            if (hitTag == "Limit")
            {
                StartCoroutine(ShowRemindText("不能走，邻居等着你去解救"));
            }

            // Any number of pickups just leaves isHaveQianZi true; it is not a counter.
            if (hitTag == "QianZi")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "捡起钳子";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        hitObject.GetComponent<QianZiTips>().Open();
                        isHaveQianZi = true;
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    hitObject.GetComponent<QianZiTips>().Open();
                    isHaveQianZi = true;
                }
            }

            // The action needs isHaveQianZi and sets it back to false. Cutting a second TieSiWang
            // therefore needs another QianZi pickup.
            if (hitTag == "TieSiWang")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                if (isHaveQianZi)
                {
                    interactableTxt.text = "剪断铁丝网";
                    interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (!isClick)
                        {
                            hitObject.GetComponent<TieSiWangTips>().Open();
                            isHaveQianZi = false;
                            isClick = true;
                        }
                        interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    });
                    isClick = false;
                    if (Input.GetKeyDown(KeyCode.B))
                    {
                        hitObject.GetComponent<TieSiWangTips>().Open();
                        isHaveQianZi = false;
                    }
                }
                else
                {
                    // Caption only; the button has no listener in this state, so tapping it does
                    // nothing.
                    interactableTxt.text = "没有钳子，无法通过";
                }
            }

            // Searching sets isHaveParkYaoShi, the flag the ParkDoor branch checks.
            if (hitTag == "Cloth")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "搜索衣服";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        hitObject.GetComponent<ClothTips>().Open();
                        StartCoroutine(ShowRemindText("你从衣服内发现了加油站的钥匙"));
                        isHaveParkYaoShi = true;
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    StartCoroutine(ShowRemindText("你从衣服内发现了加油站的钥匙"));
                    hitObject.GetComponent<ClothTips>().Open();
                    isHaveParkYaoShi = true;
                }
            }

            // The map here is reached through a UseMapTips on the CarMap object, and only once
            // isFullOil is true.
            if (hitTag == "CarMap")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                if (isFullOil)
                {
                    interactableTxt.text = "查看地图";
                    interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (!isClick)
                        {
                            hitObject.GetComponent<UseMapTips>().OpenMapUI();
                            isClick = true;
                        }
                        interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    });
                    isClick = false;
                    if (Input.GetKeyDown(KeyCode.B))
                    {
                        hitObject.GetComponent<UseMapTips>().OpenMapUI();
                    }
                }
                else
                {
                    interactableTxt.text = "无法驾驶";
                    StartCoroutine(ShowRemindText("车子油量太低，请加油"));
                }
            }

            // First link of the fuel chain: this sets isHaveYouTong, which JiaYouZhan needs.
            if (hitTag == "YouTong")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "捡起油桶";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        hitObject.GetComponent<YouTongTips>().Open();
                        StartCoroutine(ShowRemindText("你发现了空油桶，你需要去加油"));
                        isHaveYouTong = true;
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    StartCoroutine(ShowRemindText("你发现了空油桶，你需要去加油"));
                    hitObject.GetComponent<YouTongTips>().Open();
                    isHaveYouTong = true;
                }
            }

            // Refuelling changes only flags and shows a reminder; the hit object's components are
            // not used.
            if (hitTag == "JiaYouZhan")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                if (isHaveYouTong)
                {
                    interactableTxt.text = "加油";
                    interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (!isClick)
                        {
                            StartCoroutine(ShowRemindText("油桶加满了，现在可以驾驶车辆了"));
                            isFullOil = true;
                            isClick = true;
                        }
                        interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    });
                    isClick = false;
                    if (Input.GetKeyDown(KeyCode.B))
                    {
                        StartCoroutine(ShowRemindText("油桶加满了，现在可以驾驶车辆了"));
                        isFullOil = true;
                    }
                }
                else
                {
                    interactableTxt.text = "没有油桶";
                }
            }

            // Needs isHaveParkYaoShi. The action opens the door through a DoorTips on this object
            // and destroys the object found by name.
            if (hitTag == "ParkDoor")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                if (isHaveParkYaoShi)
                {
                    interactableTxt.text = "打开大门";
                    interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (!isClick)
                        {
                            // GameObject.Find searches active objects by exact name, so it matches
                            // only while that clone exists and is active.
                            Destroy(GameObject.Find("Llave_repuesto(Clone)"));
                            hitObject.GetComponent<DoorTips>().Open();
                            isClick = true;
                        }
                        interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    });
                    isClick = false;
                    if (Input.GetKeyDown(KeyCode.B))
                    {
                        hitObject.GetComponent<DoorTips>().Open();
                        Destroy(GameObject.Find("Llave_repuesto(Clone)"));
                    }
                }
                else
                {
                    interactableTxt.text = "没有加油站钥匙";
                }
            }

            // Finds the object named "Canvas" and its CanvasManager, sets the paper text and shows
            // the paper panel. That object and component must exist, or the access throws.
            if (hitTag == "CoffeeCloth")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "搜索衣服";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        StartCoroutine(ShowRemindText("去前台收银台看看"));
                        GameObject.Find("Canvas").GetComponent<CanvasManager>().PaperTxt.text = "今天是艾米值班";
                        GameObject.Find("Canvas").GetComponent<CanvasManager>().PaperUI.SetActive(true);
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    GameObject.Find("Canvas").GetComponent<CanvasManager>().PaperTxt.text = "今天是艾米值班";
                    GameObject.Find("Canvas").GetComponent<CanvasManager>().PaperUI.SetActive(true);
                }
            }

            // Shows CanvasManager.SelectIDUI; whatever that panel does decides the ID flags read
            // at IDCardMec.
            if (hitTag == "ShowYinTai")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "搜索收银台";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        StartCoroutine(ShowRemindText("发现值班人员身份卡包"));
                        GameObject.Find("Canvas").GetComponent<CanvasManager>().SelectIDUI.SetActive(true);
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    GameObject.Find("Canvas").GetComponent<CanvasManager>().SelectIDUI.SetActive(true);
                }
            }

            // Shows CanvasManager.MiMaUI; this class does not track whether the chest was solved.
            if (hitTag == "Chest")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "打开宝箱";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        GameObject.Find("Canvas").GetComponent<CanvasManager>().MiMaUI.SetActive(true);
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    GameObject.Find("Canvas").GetComponent<CanvasManager>().MiMaUI.SetActive(true);
                }
            }

            // Sets isHaveFinalKey, which the Suo branch requires.
            if (hitTag == "FinalKey")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "捡起笼子钥匙";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        hitObject.GetComponent<FinalKeyTips>().Open();
                        isHaveFinalKey = true;
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    hitObject.GetComponent<FinalKeyTips>().Open();
                    isHaveFinalKey = true;
                }
            }

            // Gives only a reminder; no flag or object changes.
            if (hitTag == "Gabage")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "搜索垃圾桶";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        StartCoroutine(ShowRemindText("未发现什么东西"));
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    StartCoroutine(ShowRemindText("未发现什么东西"));
                }
            }
            // Reuses the CoffeeCloth paper panel with different text.
            if (hitTag == "GabageRight")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                interactableTxt.text = "搜索垃圾桶";
                interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!isClick)
                    {
                        GameObject.Find("Canvas").GetComponent<CanvasManager>().PaperTxt.text = "密码：0816";
                        GameObject.Find("Canvas").GetComponent<CanvasManager>().PaperUI.SetActive(true);
                        isClick = true;
                    }
                    interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                });
                isClick = false;
                if (Input.GetKeyDown(KeyCode.B))
                {
                    GameObject.Find("Canvas").GetComponent<CanvasManager>().PaperTxt.text = "密码：0816";
                    GameObject.Find("Canvas").GetComponent<CanvasManager>().PaperUI.SetActive(true);
                }
            }

            // Acts only while SuoTips.isOpen is false and isHaveFinalKey is true. The button path
            // calls the Android activity once, guarded by isWin, then shows WinUI.
            if (hitTag == "Suo")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                if (!hitObject.GetComponent<SuoTips>().isOpen)
                {
                    if (isHaveFinalKey)
                    {
                        interactableTxt.text = "打开锁";
                        interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            if (!isClick)
                            {
                                if (!isWin)
                                {
                                    // Gets the current activity from
                                    // com.unity3d.player.UnityPlayer and calls its Java method
                                    // ShowWin. The using blocks dispose both JNI references when
                                    // done.
                                    using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                    {
                                        using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
                                        {
                                            ajo.Call("ShowWin");
                                        }
                                    }
                                    GameObject.Find("Canvas").GetComponent<CanvasManager>().WinUI.SetActive(true);
                                    isWin = true;
                                }
                                isClick = true;
                            }
                            interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                        });
                        isClick = false;
                        if (Input.GetKeyDown(KeyCode.B))
                        {
                            GameObject.Find("Canvas").GetComponent<CanvasManager>().WinUI.SetActive(true);
                        }
                    }
                    else
                    {
                        interactableTxt.text = "没有钥匙";
                    }
                }
            }

            // There are three cases. With no card, only a caption. With a card that is not the
            // right one, a caption plus a Lock call. With the right card, the action opens the
            // reader's door.
            if (hitTag == "IDCardMec")
            {
                interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                if (isHaveID)
                {
                    if (isHaveRightID)
                    {
                        interactableTxt.text = "打开门";
                        interactableImage.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            if (!isClick)
                            {
                                hitObject.GetComponent<IDCardMecTips>().Open();
                                isClick = true;
                            }
                            interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                        });
                        isClick = false;
                        if (Input.GetKeyDown(KeyCode.B))
                        {
                            hitObject.GetComponent<IDCardMecTips>().Open();
                        }
                    }
                    else
                    {
                        interactableTxt.text = "门卡信息错误，请获得正确的身份卡";
                        // Lock runs every frame for as long as the player aims at the reader
                        // holding the wrong card, not once.
                        hitObject.GetComponent<IDCardMecTips>().Lock();
                    }
                }
                else
                {
                    interactableTxt.text = "没有门卡,请寻找咖啡厅员工身份卡";
                }
            }
        }
        else
        {
            // On a miss the button is hidden and its listeners are cleared, so a click bound to
            // the last object cannot fire later.
            interactableImage.gameObject.SetActive(false);
            interactableImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            isInteractable = false;
            // hitTag is emptied so that no tag branch can match until the ray hits something again.
            hitTag = string.Empty;
            // Clearing this lets the missing-rope reminder show again the next time the player
            // aims at UseRope.
            isShowRemind = false;
            // This starts a new fade coroutine on every frame with no hit. Several fades may run
            // at once. Each one stops when alpha reaches 0 or the player aims at an object again.
            StartCoroutine("HideTextPickup");
        }
    }

    /// <summary>
    /// Activates the text object and raises alpha by 0.05 each frame until it reaches 1. From 0
    /// that is 20 steps; float rounding can leave it just under 1 and add one more step.
    /// </summary>
    public IEnumerator ShowTextPickup()
    {
        crossHairTxtObject.SetActive(true);
        while (canvasTipsAlpha.alpha < 1f)
        {
            canvasTipsAlpha.alpha += 0.05f;
            // WaitForEndOfFrame resumes once per frame after rendering, so the fade speed follows
            // frame rate, not time.
            yield return new WaitForEndOfFrame();
        }
    }


    /// <summary>
    /// Lowers alpha by 0.05 per frame and deactivates the text object once alpha is 0 or below.
    /// Starting at 1 this takes about 20 frames.
    /// </summary>
    public IEnumerator HideTextPickup()
    {
        while (canvasTipsAlpha.alpha > 0f)
        {
            canvasTipsAlpha.alpha -= 0.05f;
            yield return new WaitForEndOfFrame();
        }
        // Deactivating the text object does not stop this coroutine or the show fade, because both
        // run on this MonoBehaviour, not on the text object.
        crossHairTxtObject.SetActive(false);
    }

    /// <summary>
    /// Shows str on the Text of remindTxtObject's first child for three seconds, then hides the
    /// object, clears the text and sets isShowRemind.
    /// </summary>
    public IEnumerator ShowRemindText(string str)
    {
        remindTxtObject.SetActive(true);
        remindTxtObject.transform.GetChild(0).GetComponent<Text>().text = str;
        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the message stays up.
        yield return new WaitForSeconds(3f);
        remindTxtObject.SetActive(false);
        remindTxtObject.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
        isShowRemind = true;

    }
    /// <summary>
    /// Up sets the CharacterController height to 1; nothing in this class calls it.
    /// </summary>
    public void Up()
    {
        transform.GetComponent<CharacterController>().height = 1f;
    }
    /// <summary>
    /// Down sets the CharacterController height to 0; nothing in this class calls it.
    /// </summary>
    public void Down()
    {
        transform.GetComponent<CharacterController>().height = 0f;
    }


    /// <summary>
    /// Its child at index 0 must carry a Text, which ShowRemindText writes without a null check.
    /// </summary>
    public GameObject remindTxtObject;
    /// <summary>
    /// Set once the win call has run through the Suo button, so the Android ShowWin call happens at
    /// most once from that path.
    /// </summary>
    bool isWin;
}
