using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.Engine.IO;
/// <summary>
/// Button calss is used to catch action on perticular gameobject.
/// To Use: Attach this class to object.
/// It will be clickable and send Event correponding your setting in inpector.
/// </summary>
public class Button : MonoBehaviour
{

    #region Private Variable

    public Camera RectCamera;

    /// <summary>
    /// Transform component to mainatined cache reference
    /// </summary>
    Transform tr;
    /// <summary>
    /// List of all childrens to send event call
    /// </summary>
    Transform[] childrens;
    /// <summary>
    /// Renderer component to maintaine cache reference
    /// </summary>
    Renderer rendr;
    /// <summary>
    /// Define is button disbaled or not meanse cn it accept event.
    /// </summary>
    bool isDisabled;

    /// <summary>
    /// Define Is button already selected or not.
    /// </summary>
    bool isSelected;

    bool isDrag;

    int fingerCount;
    Vector2 touchDown;
    Vector2 touchDownStart;
    Vector2 touchUp;
    Vector2 touchPress;
    Vector2 touchPosition;
    Vector2 invalidTouchPosition;

    bool isTouchDown;
    bool isTouchUp;
    bool isTouchPress;

    float lastRectDraw;


    TextMesh chkTextMesh;
    exSpriteFont chkSpriteFont;
    exSpriteBorder chkSpriteBorder;

    exSpriteFont chkSpriteFontChild;
    exSpriteBorder chkSpriteBorderChild;
    SpriteRenderer chkSpriteRender;

    SpriteRenderer chkSpriteRenderChild;
    MeshFilter meshFilter;

    bool isMouseIn = false;

    bool isClickStarts = false;

    DateTime clickTime;

    DateTime lastClickTime;

    #endregion

    #region Public Varibale and Inspector Properties
    /// <summary>
    /// define all values corresponding auto detection of layer.
    /// </summary>
    [EnumFlagAttribute]
    [Space(10)]
    public Menus Layer;
    /// <summary>
    /// Defines Rect bounds.
    /// </summary>
    [NonSerialized]
    public Rect TouchZone;
    /// <summary>
    /// Defines If button can be double clicked or triple clicked.
    /// </summary>
    public bool IsCheckDoubleClick;
    /// <summary>
    /// If false, click is accepted only if drag slide is less then 2.5 % 
    /// </summary>
    [Space(10)]
    public bool IsClickOnDragSlide = true;

    public float RectDrawDealy = 0.2f;
    /// <summary>
    /// List of all Perticular events in Inspector on Mouse Down.
    /// </summary>
    [Space(10)]
    public List<ButtonEvent> DownEvent;
    /// <summary>
    /// List of all Perticular events in Inspector on Mouse press.
    /// </summary>
    public List<ButtonEvent> PressEvent;
    /// <summary>
    /// List of all Perticular events in Inspector on Mouse up.
    /// </summary>
    public List<ButtonEvent> UpEvent;
    /// <summary>
    /// List of all Perticular events in Inspector on Cancel Click.
    /// </summary>
    public List<ButtonEvent> ClickCancelEvent;
    /// <summary>
    /// List of all Perticular events in Inspector on Mouse Completely Click.
    /// </summary>
    public List<ButtonEvent> ClickEvent;

    /// <summary>
    /// List of all Perticular events in Inspector on Disabled Click.
    /// </summary>
    public List<ButtonEvent> DisableClick;
    /// <summary>
    /// List of all Perticular events in Inspector on Double Click.
    /// </summary>
    public List<ButtonEvent> DoubleClick;
    /// <summary>
    /// List of all Perticular events in Inspector on Getting Focus.
    /// </summary>
    public List<ButtonEvent> GotFocusEvent;
    /// <summary>
    /// List of all Perticular events in Inspector on Lost Focus.
    /// </summary>
    public List<ButtonEvent> LostFocusEvent;

    /// <summary>
    /// List of all UI Effects in Inspector Regulare.
    /// </summary>
     
    [Space(10)]
    public ButtonEffects RegularEffect;
    /// <summary>
    /// List of all UI Effects in Inspector On Click.
    /// </summary>
    public ButtonEffects ClickEffect;
    /// <summary>
    /// List of all UI Effects in Inspector On Mouse Hover.
    /// </summary>
    public ButtonEffects HoverEffect;
    /// <summary>
    /// List of all UI Effects in Inspector On Selected.
    /// </summary>
    public ButtonEffects SelectedEffect;
    /// <summary>
    /// List of all UI Effects in Inspector On Selected Click.
    /// </summary>
    public ButtonEffects SelectedClickEffect;
    /// <summary>
    /// List of all UI Effects in Inspector On Selected Hover.
    /// </summary>
    public ButtonEffects SelectedHoverEffect;
    /// <summary>
    /// Rect define to catch touch event out of rect. Positive Zone means rect reduce from actual and vice verca.
    /// </summary>
    public Rect TouchBufferPercent = new Rect(0, 0, 0, 0);
    [NonSerialized]
    /// <summary>
    /// In case of Multi touch enabled, define touch id to catch events
    /// </summary>
    public int FingerID = -1;
    #endregion

    /// <summary>
    /// Defines Disable effect.
    /// </summary>
    public ButtonEffects DisableEffect = new ButtonEffects(true);


    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="Button"/> is default selected.
    /// </summary>
    /// <value><c>true</c> if default selected; otherwise, <c>false</c>.</value>
    public bool IsSelected
    {
        get { return this.isSelected; }
        private set { this.isSelected = value; }
    }

    #region Unity Events


    void Awake()
    {
        tr = GetComponent<Transform>();
        childrens = GetComponentsInChildren<Transform>();
        if (!rendr)
            rendr = GetComponent<Renderer>();
        // With no camera assigned in the inspector, an object tagged GUICamera with a Camera must
        // exist when Awake runs.
        if (!RectCamera)
            RectCamera = GameObject.FindWithTag("GUICamera").GetComponent<Camera>();
        // This far-off sentinel is never inside any TouchZone, so a phase field holding it fires
        // no event. The Vector3 is narrowed to Vector2 and the zero z is dropped.
        this.invalidTouchPosition = new Vector3(int.MinValue, int.MinValue);
    }

    void Start()
    {
        this.lastRectDraw = Time.realtimeSinceStartup;
    }

    void Update()
    {
        if (!Utility.Cointain(this.Layer, GameEngine.CurrentLayer))
        {
            // While the button's layer is inactive, this rect has a negative width and height, so
            // Contains matches no point, not even the sentinel. No event can fire until Update
            // rebuilds the rect.
            this.TouchZone = new Rect(int.MinValue, int.MinValue, int.MinValue, int.MinValue);
            return;
        }

        // A delay of 0 or less rebuilds TouchZone every frame. Otherwise it is rebuilt at most
        // once per delay, e.g. 0.2 s gives 5 times a second. Real time is used, so it keeps
        // updating while the game is paused.
        if (this.RectDrawDealy <= 0)
            this.DrawRect();
        else if(Time.realtimeSinceStartup - this.lastRectDraw > this.RectDrawDealy)
        {
            this.lastRectDraw = Time.realtimeSinceStartup;
            this.DrawRect();
        }
     

        fingerCount = Input.touches.Length;

        if (fingerCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                isTouchDown = touch.phase == TouchPhase.Began;
                isTouchUp = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
                isTouchPress = touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary;
                this.touchPosition = touch.position;
                // Touch positions start at the bottom-left. This flips them to a top-left origin
                // before the TouchZone tests.
                this.touchPosition.y = Screen.height - this.touchPosition.y;

                // Only the field for the touch's current phase gets the real position. The other
                // two get the sentinel, so each TouchZone test in CheckButtonEvents reacts to one
                // phase only.
                this.touchDown = (isTouchDown == true) ? this.touchPosition : this.invalidTouchPosition; ;  //because during invalid touch didnt need to throw events.
                this.touchUp = (isTouchUp == true) ? this.touchPosition : this.invalidTouchPosition; ;
                this.touchPress = (isTouchPress == true) ? this.touchPosition : this.invalidTouchPosition; ;

                if ((FingerID == -1 || this.FingerID.Equals(touch.fingerId)))
                {
                    this.CheckButtonEvents(touch.fingerId);
                }
            }
        }
        else
        {
            // With no touches, mouse input is used. FingerID stays -1 through the default
            // argument.
            this.touchPosition = IxlaVelInput.Me.MousePosition;
            isTouchDown = IxlaVelInput.Me.IsTouchDown;
            isTouchUp = IxlaVelInput.Me.IsTouchUp;
            isTouchPress = IxlaVelInput.Me.IsTouchPressed;

            this.touchDown = IxlaVelInput.Me.TouchDown;
            this.touchUp = IxlaVelInput.Me.TouchUp;
            this.touchPress = IxlaVelInput.Me.TouchPressed;

            this.CheckButtonEvents();
        }

    }

    void OnBecameVisible()
    {
    }

    void OnBecameInvisible()
    {
    }

    void OnGUI()
    {
    }



    #endregion

    #region Button Event Defination
    /// <summary>
    /// To evaluate button events on perticual Button and send corresponding to Inspector events.
    /// </summary>
    void CheckButtonEvents(int touchId = -1)
    {
        // touchDown holds the sentinel after the down frame, so the press position is kept here.
        if (isTouchDown)
            this.touchDownStart = this.touchDown;

        if (isTouchUp && !this.IsClickOnDragSlide)
        {
            // Both axes are measured against 2.5% of the screen width. On a 1080-pixel-wide
            // screen, a move of 27 px or more on either axis counts as a drag.
            if (Mathf.Abs(touchDownStart.x - touchUp.x) >= Screen.width * 0.025f ||
                Mathf.Abs(touchDownStart.y - touchUp.y) >= Screen.width * 0.025f)
            {
                isDrag = true;
            }
            else
            {
                isDrag = false;
            }

        }

        // The button locks onto the finger it last processed. While that finger stays inside
        // TouchZone, FingerID keeps its id and other fingers are skipped in Update. It goes back
        // to -1 (any finger) on release inside or once the position leaves the zone.
        this.FingerID = touchId;

        // isMouseIn makes focus fire only on the frame the position enters the zone, not every
        // frame it stays inside.
        if (TouchZone.Contains(this.touchPosition) && !isMouseIn)
        {
           
            isMouseIn = true;

            if (!isDisabled)
            {
                this.ExecuteEvents(this.GotFocusEvent);

                if (!isSelected)
                    this.ChangeButtonUI(this.HoverEffect);
                else
                    this.ChangeButtonUI(this.SelectedHoverEffect);
            }
        }

        // isClickStarts lets DownEvent fire once per press. It is set even when disabled, so the
        // later release can still fire DisableClick.
        if (TouchZone.Contains(this.touchDown))
        {
            if (!isDisabled && !isClickStarts)
            {
                this.ExecuteEvents(this.DownEvent);

                if (isSelected)
                    this.ChangeButtonUI(this.SelectedClickEffect);
                else
                    this.ChangeButtonUI(this.ClickEffect);
            }

            if(!isClickStarts)
                isClickStarts = true;
        }

        // This fires on every frame the press is held inside the zone.
        if (TouchZone.Contains(touchPress))
        {
            if (!isDisabled)
                this.ExecuteEvents(this.PressEvent);
        }

        if (TouchZone.Contains(touchUp))
        {

            if (!isDisabled)
            {
                this.ExecuteEvents(this.UpEvent);
                this.ExecuteEvents(this.LostFocusEvent);
            }

            // A release inside counts as a click only when the press also began inside. Otherwise
            // only UpEvent and LostFocusEvent fire.
            if (isClickStarts)
            {
                clickTime = DateTime.UtcNow;
                // Same as IsClickOnDragSlide || !isDrag. A drag only blocks the click when drag
                // slides are not accepted.
                if ((!this.IsClickOnDragSlide && !isDrag) || this.IsClickOnDragSlide)
                {
                    if (!isDisabled)
                    {
                        // lastClickTime starts at DateTime.MinValue, so the first click is never a
                        // double click. A second release within 0.5 s (e.g. 0.4 s later) fires
                        // DoubleClick instead of ClickEvent.
                        if ((clickTime - lastClickTime).TotalSeconds <= 0.5 && this.IsCheckDoubleClick)
                            this.ExecuteEvents(this.DoubleClick);
                        else
                            this.ExecuteEvents(this.ClickEvent);
                    }
                    else
                        this.ExecuteEvents(this.DisableClick);
                }

                // This is stored for every release that began inside, including drag-rejected and
                // disabled ones, so those also open the 0.5 s double-click window.
                lastClickTime = clickTime;

                if (!isDisabled)
                    this.CheckIsSelcted();
                else
                {
                    this.ChangeButtonUI(DisableEffect);
                    this.isMouseIn = false;
                }
            }


            this.isClickStarts = false;

            this.FingerID = -1;

        }

        if (!TouchZone.Contains(this.touchPosition))
        {
            if (isMouseIn && !isDisabled)
            {
                if (!isSelected)
                    this.ChangeButtonUI(this.RegularEffect);
                else
                    this.ChangeButtonUI(this.SelectedEffect);

                isMouseIn = false;
                this.ExecuteEvents(this.LostFocusEvent);
                this.CheckIsSelcted();

            }

            // The press began inside and ended outside, so the click is cancelled rather than
            // completed.
            if (isClickStarts && isTouchUp)
            {
                this.isClickStarts = false;

                if (!isDisabled)
                    this.ExecuteEvents(this.ClickCancelEvent);
            }


            // Freeing the finger when the position leaves lets another finger take over the
            // button.
            this.FingerID = -1;


        }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Sets button as disable or not.
    /// if diable, It will not accept any touch event.
    /// </summary>
    /// <param name="value"></param>
    public void SetDisable(bool value)
    {
        this.isDisabled = value;
        // The flag is set first because CheckIsSelcted does nothing while disabled. Re-enabling
        // then restores the regular or selected look.
        if (this.isDisabled)
            this.ChangeButtonUI(this.DisableEffect);
        else
            this.CheckIsSelcted();


    }

    /// <summary>
    /// If changes button as selected. 
    /// </summary>
    /// <param name="value"></param>
    public void SetSelcted(bool value)
    {
        // Selection cannot change while the button is disabled.
        if (isDisabled) return;
        this.isSelected = value;
        this.CheckIsSelcted();
    }

    public void CheckIsSelcted()
    {
        if (isDisabled) return;

        if (!isSelected)
            this.ChangeButtonUI(this.RegularEffect);
        else
            this.ChangeButtonUI(this.SelectedEffect);
    }
    #endregion

    #region Private Methods

    void DrawRect()
    {
        // Every Button needs a Renderer on its own object. It is checked on each rebuild of
        // TouchZone.
        if (rendr == null)
            throw new MissingComponentException("Render component is missing");

      this.TouchZone = GameEngine.GetBoundingRect(this.rendr, this.RectCamera, this.TouchBufferPercent);

    }

    /// <summary>
    /// Execute all events and corresponding INspector values.
    /// </summary>
    /// <param name="events"></param>
    void ExecuteEvents(List<ButtonEvent> events)
    {
        foreach (ButtonEvent buttonEvent in events)
        {
            // These are written into the shared, serialized EventData before every dispatch, so
            // receivers see this button as Sender.
            buttonEvent.EventData.Container = this.gameObject;
            buttonEvent.EventData.Sender = this;
            // Pause or unpause and the sound happen before the message is sent, in list order per
            // event.
            if (buttonEvent.CanPause == PauseEffect.Pause)
                GameEngine.PauseGame();
            else if (buttonEvent.CanPause == PauseEffect.Unpause)
                GameEngine.UnPauseGame();
            if (buttonEvent.IsSound)
                SFX.Me.AudioPlaySFX(buttonEvent.SFXClipNo);

            switch (buttonEvent.CallMethodAt)
            {
                case MethodCallTypes.Notification:
                    NotificationCentre.Me.PostNotification(new Notification(this, buttonEvent.Function, buttonEvent.EventData));
                    break;
                case MethodCallTypes.OnlyOnSelf:
                    CallMethodOnProviedObject(tr, buttonEvent);
                    break;
                case MethodCallTypes.SelfAndChildern:
                    CallMethodOnProviedObject(transform, buttonEvent);
                    // childrens comes from GetComponentsInChildren, which includes this object's
                    // own Transform; it is skipped, as the call above reached it. Children added
                    // after Awake are not in the list.
                    foreach (Transform child in childrens)
                    {
                        if (child != transform)
                            CallMethodOnProviedObject(child, buttonEvent);
                    }
                    break;
                case MethodCallTypes.Selected:
                    buttonEvent.SelectedRecevicer.ForEach(o =>
                    {
                        CallMethodOnProviedObject(o, buttonEvent);
                    });
                    break;
            }
        }
    }
    /// <summary>
    /// disptach event on provided components.
    /// </summary>
    /// <param name="target"></param>
    /// <param name="b"></param>
    void CallMethodOnProviedObject(Component target, ButtonEvent b)
    {
        // No error is raised when a target has no method named Function.
        target.SendMessage(b.Function, b.EventData, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Change/Setteled perticular selcted effect depends on provided value
    /// </summary>
    /// <param name="effect"></param>
    void ChangeButtonUI(ButtonEffects effect)
    {
        // IsEffect false leaves this object's look unchanged, but child effects below are still
        // applied. Only the first component found is styled, in the order exSpriteFont,
        // exSpriteBorder, SpriteRenderer, then TextMesh or material.
        if (effect.IsEffect)
        {
            this.chkSpriteFont = gameObject.GetComponent<exSpriteFont>();
            this.chkSpriteBorder = gameObject.GetComponent<exSpriteBorder>();
            this.chkSpriteRender = gameObject.GetComponent<SpriteRenderer>();

            if (chkSpriteFont)
            {
                if (effect.BitmapFont)
                    this.chkSpriteFont.fontInfo = effect.BitmapFont;
                this.chkSpriteFont.topColor = effect.Color;
                this.chkSpriteFont.botColor = effect.FontBotttomColor;
                this.chkSpriteFont.Commit();
            }
            else if (chkSpriteBorder)
            {
                this.chkSpriteBorder.color = effect.Color;
                this.chkSpriteBorder.Commit();
            }
            else if (chkSpriteRender)
            {
                 
                this.chkSpriteRender.color = effect.Color;

                if(effect.UnitySprite != null)
                    this.chkSpriteRender.sprite = effect.UnitySprite;
            }

            else
            {
                chkTextMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
                // Accessing Renderer.material gives this renderer its own material instance, so
                // the shared material is not changed.
                if (chkTextMesh == null) gameObject.GetComponent<Renderer>().material.SetColor("_Color", effect.Color);
                else chkTextMesh.color = effect.Color;

                if (chkTextMesh == null)
                {
                    if (effect.Mesh != null)
                    {
                        meshFilter = gameObject.GetComponent<MeshFilter>();
                        if (meshFilter != null)
                            meshFilter.mesh = effect.Mesh;
                    }
                }
            }

            // The texture is applied whichever branch above ran, on the object's Renderer.
            if (effect.Texture != null)
                gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", effect.Texture);
        }

        foreach (ButtonEffectBase be in effect.ChildObjects)
        {

            if (be.IsEffect)
            {
                chkSpriteRenderChild = be.Child.GetComponent<SpriteRenderer>();
                this.chkSpriteFontChild = be.Child.GetComponent<exSpriteFont>();
                this.chkSpriteBorderChild = be.Child.GetComponent<exSpriteBorder>();


                if (chkSpriteFontChild != null)
                {
                    if (be.BitmapFont)
                        this.chkSpriteFontChild.fontInfo = be.BitmapFont;
                    this.chkSpriteFontChild.topColor = be.Color;
                    this.chkSpriteFontChild.botColor = be.FontBotttomColor;
                    this.chkSpriteFontChild.Commit();
                }
                else if (chkSpriteBorderChild != null)
                {
                    this.chkSpriteBorderChild.color = be.Color;
                    this.chkSpriteBorderChild.Commit();
                }
                else if (chkSpriteRenderChild)
                {
                    this.chkSpriteRenderChild.color = be.Color;

                    if (be.UnitySprite)
                        this.chkSpriteRenderChild.sprite = be.UnitySprite;
                }

                else if (be.Child != null)
                {
                    chkTextMesh = (TextMesh)be.Child.GetComponent(typeof(TextMesh));
                    if (chkTextMesh != null) chkTextMesh.color = be.Color;
                    else be.Child.GetComponent<Renderer>().material.SetColor("_Color", be.Color);


                    if (be.Texture != null)
                        be.Child.GetComponent<Renderer>().material.SetTexture("_MainTex", be.Texture);

                    if (chkTextMesh == null)
                    {
                        if (be.Mesh != null)
                        {
                            meshFilter = be.Child.GetComponent<MeshFilter>();
                            if (meshFilter != null)
                                meshFilter.mesh = be.Mesh;
                        }
                    }
                }
            }
        }

    }

    #endregion


}

#region Button Event Classes
/// <summary>
/// Class used to maintaine data in editor.
/// Defines all basic values as per editor setting.
/// </summary>
[System.Serializable]
public class ButtonEvent
{

    /// <summary>
    /// Function Name. Mandotay
    /// </summary>
    public string Function = string.Empty;

    /// <summary>
    /// Defines Sound and SFX Clip No
    /// </summary>
    public bool IsSound;

    /// <summary>
    /// define at which Game state if wish to pause at perticular event.
    /// </summary>
    public PauseEffect CanPause;

    /// <summary>
    /// SFXClip No from SFX class at provided index.
    /// </summary>
    public int SFXClipNo = -1;

    /// <summary>
    /// Define Methodcall type 
    /// </summary>
    public MethodCallTypes CallMethodAt;

    public ButtonEventArgs EventData;

    /// <summary>
    /// List of Recevicer to use to call method when method call type is Selected.
    /// </summary>
    public List<Component> SelectedRecevicer;

}


[System.Serializable]
public class ButtonEventArgs
{

    public string Data;
    public GameObject ExtraGameObject;
    [HideInInspector]
    public Component Sender;
    [HideInInspector]
    public GameObject Container;

    public ButtonEventArgs()
        : this(null, string.Empty, null)
    {
    }

    public ButtonEventArgs(Component sender = null, string data = "", GameObject container = null)
    {
        this.Sender = sender;
        this.Data = data;
        this.Container = container;
    }

    public ButtonEventArgs(ButtonEventArgs args)
    {
        this.Sender = args.Sender;
        this.Data = args.Data;
        this.Container = args.Container;
    }
}


/// <summary>
/// All Button efect animations are initilzated here
/// </summary>
[System.Serializable]
public class ButtonEffects : ButtonEffectBase
{

    /// <summary>
    /// In case of Button used many childrenes as texture to mention, It will use to maintaine change
    /// </summary>
    public List<ButtonEffectBase> ChildObjects;

    public ButtonEffects()
        : base(false)
    {

    }

    public ButtonEffects(bool disable)
        : base(disable)
    {

    }

    public ButtonEffects(Color mainColor)
        : base(mainColor)
    {

    }

}

/// <summary>
/// Class used to maintaine data in editor.
/// Used for effect 
/// </summary>
[System.Serializable]
public class ButtonEffectBase
{

    /// <summary>
    /// Define if value has some effect or not. if false, It will override every effect as per parent effet.
    /// </summary>
    public bool IsEffect;

    /// <summary>
    /// GameObject Reference.
    /// </summary>
    public GameObject Child;

    public Mesh Mesh;
    public Texture Texture;
    public Sprite UnitySprite;

    public Color Color;
    public exGUIBorder GUIBorder;

    public exBitmapFont BitmapFont;
    public Color FontBotttomColor;

    /// <summary>
    /// Define Disblaed Props
    /// </summary>
    bool isDisable;

    public ButtonEffectBase()
        : this(false)
    {
    }

    /// <summary>
    /// The defaults are opaque white, or half-grey at half alpha (0.5 on every channel) when
    /// disable is true. IsEffect stays false, so these colours apply only once the inspector turns
    /// the effect on.
    /// </summary>
    public ButtonEffectBase(bool disable)
    {
        this.IsEffect = false;

        this.isDisable = disable;

        if (!this.isDisable)
            this.Color = Color.white;
        else
            this.Color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        this.FontBotttomColor = this.Color;


    }

    /// <summary>
    /// A colour-based effect is active at once, and the font bottom matches the main colour.
    /// </summary>
    public ButtonEffectBase(Color mainColor)
    {
        this.isDisable = false;
        this.IsEffect = true;

        this.Color = mainColor;
        this.FontBotttomColor = this.Color;
    }

}
#endregion
/// <summary>
/// In crosponding way, Identify Aspect Ratio of device, and set perticular view port rect.
/// </summary>
[RequireComponent(typeof(Camera))]
public class CamViewPortSize : MonoBehaviour
{
    float currentScreenRatio;
    Camera cam;
    public CamVPRInfo[] VPRData;

    void Awake()
    {
        cam = GetComponent<Camera>();
        // The ratio is rounded to two decimals, e.g. 1920x1080 gives 1.78, which matches a 16:9
        // entry. It is read once in Awake, so later resolution changes are not seen.
        currentScreenRatio = (float)Math.Round(Screen.width / (float)Screen.height, 2);
    }

    void Start()
    {
        if (cam == null)
            return;

        float delata = 0.0f;

        foreach (CamVPRInfo dt in VPRData)
        {
            float a = (float)Math.Round(dt.AspectRatio.x / dt.AspectRatio.y, 2);
            Debug.LogWarning(currentScreenRatio + "  =>  " + a);
            // With delata at 0, only an exact match after rounding counts. The first matching
            // entry wins. With no match, cam.rect keeps its current value.
            if (currentScreenRatio >= a - delata && currentScreenRatio <= a + delata)
            {
                cam.rect = dt.ViewPort;
                break;
            }
        }

    }
}

[Serializable]
public class CamVPRInfo
{
    public Vector2 AspectRatio;
    public Rect ViewPort;
}
#region Other Class
/// <summary>
/// Moves the object endlessly along x, wrapping it back at the reset position.
/// </summary>
public class CloudMover : MonoBehaviour
{

    Transform cachedTr;
    [SerializeField, Range(-1, 1)]
    int moveDirection = -1;
    [SerializeField]
    float speed = 0.5f;
    [SerializeField]
    float resetFromPos;
    [SerializeField]
    float resetAtPos;
    Vector3 dest;

    Vector3 initPos;

    void Awake()
    {
        cachedTr = transform;
        this.initPos = transform.localPosition;
        // The registered name is the same string as the method below, so keep both the same when
        // renaming.
        NotificationCentre.Me.AddObserver(this, "ResetCouldToInitPos");
    }

    void Update()
    {
        // Clouds stay still during the splash state.
        if (GUtility.Me.GameStatus.Equals(GamePlayState.Splash)) return;
        dest = cachedTr.localPosition;
        // With direction -1 and speed 0.5, the object moves 0.5 units a second left. A direction
        // of 0, allowed by the Range, keeps it still.
        dest.x += (moveDirection * speed) * Time.smoothDeltaTime;
        // The sign of resetFromPos chooses which side triggers the wrap. A resetFromPos of 0 never
        // wraps.
        if (resetFromPos < 0 && dest.x <= resetFromPos) dest.x = resetAtPos;
        else if (resetFromPos > 0 && dest.x >= resetFromPos) dest.x = resetAtPos;
        cachedTr.localPosition = dest;
    }

    public void ResetCouldToInitPos()
    {
        cachedTr.localPosition = this.initPos;
    }

}
#endregion

#region FB GUI

public class FBFriendSetup : MonoBehaviour
{

    public TextMesh FBName;
    public TextMesh Score;

    public Renderer UImage;

    public Button BTN;
    public string FBID;
    public string URL;

    public IEnumerator DownloandMyImage()
    {
        string location = File.DataPath() + "ProfilePic/";
        string imageID = this.FBID;
        string fbImgUrl = this.URL;

        string fileName = imageID + ".jpg";

        // A cached photo is shown at once. A successful download below then overwrites the file
        // and shows it again.
        if(File.FileExists(location, fileName))                     // FOR ALREADY DOWNLOADED ONE
            this.SetProfileImage(location + fileName);  

        // With an empty URL, only the cached photo, if any, is used.
        if (!string.IsNullOrEmpty(fbImgUrl))                     // FOR NEW BORN BABY
        {
            // The request is always made over http.
            if (fbImgUrl.StartsWith("https://"))
                fbImgUrl = fbImgUrl.Replace("https://", "http://");
            WWW www = new WWW(fbImgUrl);
            yield return www;

            // On error, only a warning is logged and any cached photo stays on screen.
            if (string.IsNullOrEmpty(www.error))
            {
                byte[] fileData = www.bytes;
                File.WriteFile(location, fileName, fileData);

                // The one-second wait comes after writing the file and before it is read back.
                yield return StartCoroutine(GameEngine.Wait(1f));

                this.SetProfileImage(location + fileName);
                
			}
            else
                MyDebug.LogWarning("Downlaod image ERROR: " + www.error);

            www.Dispose();
		}
    }

    void SetProfileImage(string fileName)
	{
             Texture2D tex = null;
            if (!string.IsNullOrEmpty(fileName))
            {
                tex = Image.LoadTextrure(fileName);
            }
            // checking for fail so the social avatar frame doesnt spoil
            if (tex != null)
            {
                this.UImage.material.SetTexture("_MainTex", tex);
            }

    }
}
#endregion
