/*
 * A grid cell component that shows its score as text and colour, passes taps and long presses to
 * GPLogic.Me, and animates its own scale with iTween. Setting score refreshes the text, text size
 * and colour from GPLogic's visual info for that score. Setting index renames the GameObject. A
 * touch down starts a 0.7 s long-press timer; touch up or focus out cancels it. A later click
 * reaches GPLogic only if a touch down came first and the timer did not fire. Start records the
 * base scale, so the scale helpers rely on Start having run.
 */
using UnityEngine;
using IxlaVel.Gaming.Engine;

public class Node : MonoBehaviour
{
	
		[SerializeField] private GridIndex	
			_index;
	
		[SerializeField] private exSpriteFont _cellText;
		[SerializeField] private Vector2 _scale = Vector2.one;
		private int _score = 0;

		public GridIndex index {
				get {
						return _index;
				}
				set {
						_index = value;
						// Keeps the GameObject name in step with the cell, e.g. index (2, 3) gives
						// "Node [2, 3]".
						UpdatName ();
				}
		}

		public Vector2 scale {
				get { return _scale; }
				set { _scale = value; }
		}
	
		public int score {
				get { return _score; }

				set {
						_score = value;
						// Needs sr, which Awake fills, so the score should not be set before
						// Awake.
						UpdateCellColorSprite ();
				}
		}

		public IEmptyCell cell {
				get;
				set;
		}
		public NodePowerType powerType=NodePowerType.None;
		public SpriteRenderer sr;
		private Vector3 oriScale;
		private Vector3 swapScale;
	private bool isLongPress = false;
	private bool isTouchDown = false;
		void Awake ()
		{
				sr = GetComponent<SpriteRenderer>();
		}
	
		void Start ()
		{
				oriScale = transform.localScale;
				// Swap scale is 80% of the starting scale, e.g. (1, 1, 1) becomes (0.8, 0.8, 0.8).
				swapScale = transform.localScale*.8f;
		}

		public void UpdateCellColorSprite ()
		{
				UpdateCellScore ();
				sr.color = GPLogic.Me.GetNodeVisualInfo (_score).color;

				// Stops any running colour tween, such as a pulsing alpha, before fading alpha
				// back to 1 over 0.1 s regardless of time scale.
				iTween.Stop (gameObject, "color");
				iTween.ColorTo (gameObject, iTween.Hash ("a", 1f, "time", .1f, "includechildren", true, "ignoretimescale", true));
		}

		void UpdatName ()
		{
				name = "Node [" + index.x + ", " + index.y + "]";
		}

		public void UpdateCellScore ()
		{
				_cellText.text = _score.ToString ();
				float textSize = GPLogic.Me.GetNodeVisualInfo (_score).textSize;
				_cellText.scale = new Vector2 (textSize, textSize);
		}

		public void UpdateData (GridIndex index)
		{
				GPLogic.Me.UpdateNodeData (this, index);
		}

		public void SetPosition (Vector3 pos)
		{
				transform.position = pos;
		}

		public override string ToString ()
		{
				return string.Format ("Node: " + _index + " => " + name);
		}

	public void OnTouchDown(){
		if(!GPLogic.Me.IsTapAllow)
			return;
		if(!GUtility.Me.GameStatus.Equals(GamePlayState.Gameplay))
			return;
		// Passes when the current layer is Gameplay, or when swap power, hint help or the tutorial
		// is on.
		if(!GameEngine.CurrentLayer.Equals(Menus.Gameplay)&&!GPLogic.Me.IsSwapPowerOn&&!GPLogic.Me.IsHintHelpOn&&!GPLogic.Me.isTutorialStarted){
			MyDebug.Log(name+" Return from the On Touch Down");
			return;
		}
		// Clears any earlier long press and marks this press, so OnClick can tell a tap from a
		// hold.
		isLongPress = false;
		isTouchDown = true;
		Invoke("CheckLongPress",.7f);
	}
	
	public void OnTouchUp(){
		CancelInvoke("CheckLongPress");
	}

		public void OnClick ()
		{
		if(!GPLogic.Me.IsTapAllow)
			return;
		if(!GUtility.Me.GameStatus.Equals(GamePlayState.Gameplay))
			return;
		if(!GameEngine.CurrentLayer.Equals(Menus.Gameplay)&&!GPLogic.Me.IsSwapPowerOn&&!GPLogic.Me.IsHintHelpOn&&!GPLogic.Me.isTutorialStarted){
			MyDebug.Log(name+" Return from the node click");
			return;
		}

		// A click counts only after a touch down on this node and only if the long-press timer has
		// not fired. Both flags are cleared afterwards, so each click needs a fresh touch down.
		if(!isLongPress && isTouchDown)
				GPLogic.Me.OnNodeClick (this);
		
		isTouchDown = false;
		isLongPress = false;
		}

	public void OnFocusOut(){
		if(!GPLogic.Me.IsTapAllow)
			return;
		if(!GameEngine.CurrentLayer.Equals(Menus.Gameplay)&&!GPLogic.Me.IsSwapPowerOn&&!GPLogic.Me.IsHintHelpOn&&!GPLogic.Me.isTutorialStarted)
			return;

		// Without this, a finger that slides off the node would still fire the long press after
		// 0.7 s.
		CancelInvoke("CheckLongPress");
	}

	void CheckLongPress(){
		// The flag is set before the coroutine starts so that the release which follows is not
		// also treated as a click.
		isLongPress = true;
		StartCoroutine(GPLogic.Me.OnNodeLongPress(this));
	}

		public void ResetScale (bool animate = true)
		{
				iTween.Stop (gameObject, "Scale");
				if (animate) {
						iTween.ScaleTo (gameObject, iTween.Hash ("scale", oriScale, "time", .2f, "easeType", iTween.EaseType.easeOutBack));
				} else {
						transform.localScale = oriScale;
				}
		}

		public void Select4Swap (bool animate = true)
		{
				iTween.Stop (gameObject, "Scale");
				if (animate) {
						iTween.ScaleTo (gameObject, iTween.Hash ("scale", swapScale, "time", .2f, "easeType", iTween.EaseType.easeOutBack));
				} else {
						transform.localScale = swapScale;
				}
		}

		/// <summary>
		/// Snaps to the base scale, then ping-pongs between it and the swap scale without end,
		/// until ResetScale or Select4Swap stops the Scale tween.
		/// </summary>
		public void Pump ()
		{
				ResetScale (false);
				iTween.Stop (gameObject, "Scale");
				iTween.ScaleTo (gameObject, iTween.Hash ("scale", swapScale, "time", .2f, "easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.pingPong));
		}
}
