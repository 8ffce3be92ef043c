/*
 * Shows a long adapter-backed list by reusing a small pool of item objects cloned from a template
 * prefab. Setup sizes three collider areas from rects, clones just enough items to cover the
 * canvas plus one, binds them to adapter entries and builds an iScroll for itemsContainer; Refresh
 * repeats this when the adapter outgrows the pool. Every scroll step runs _PositionChange, which
 * treats _itemList as a ring: an item leaving one edge of the canvas moves to the other edge and
 * is rebound, while _currentCursor tracks the entry in the top slot. Items share one height or,
 * with differentPrefabHeight, follow a running total of heights.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ListPrefab : iMonoBehaviour
{
	/// <summary>
	/// Setup sizes the BoxColliders of the three areas from the rects below; items are parented
	/// under itemsContainer, which is the object the iScroll and the tweens move.
	/// </summary>
	public GameObject dragDetectionLayer, scrollArea, canvasArea, itemsContainer;
	public Button gotoTopButton;
	public System.Action<object, ScrollMenuOption> onItemTapped;

	protected ListViewAdapter _adapter = new ListViewAdapter();
	/// <summary>
	/// Rect y grows downward: _SetObjectColliderPosition places each object at negative y and grows
	/// its collider right and down from that corner.
	/// </summary>
	protected Rect _dragDetectionLayerRect = new Rect(Common.LIST_PREFAB_DRAG_X, Common.LIST_PREFAB_DRAG_Y, Common.LIST_PREFAB_DRAG_WIDTH, Common.LIST_PREFAB_DRAG_HEIGHT);
	protected Rect _scrollAreaRect = new Rect(Common.LIST_PREFAB_SCROLL_X, Common.LIST_PREFAB_SCROLL_Y, Common.LIST_PREFAB_SCROLL_WIDTH, Common.LIST_PREFAB_SCROLL_HEIGHT);
	protected Rect _canvasAreaRect = new Rect(Common.LIST_PREFAB_CANVAS_X, Common.LIST_PREFAB_CANVAS_Y, Common.LIST_PREFAB_CANVAS_WIDTH, Common.LIST_PREFAB_CANVAS_HEIGHT);
	/// <summary>
	/// Only the y component is read, by SetRatio, to make room for a banner above the list.
	/// </summary>
	public Vector2 _bannerDimensions = new Vector2(0f, 0f);
	/// <summary>
	/// Called with the container's local y at the start of every _PositionChange; only Create sets
	/// it.
	/// </summary>
	protected System.Action<float> _OnPositionChange;
	/// <summary>
	/// Pooled item slots, used as a ring whose top slot is _firstItemIndex and bottom slot is
	/// _lastItemIndex.
	/// </summary>
	protected List<GameObject> _itemList = new List<GameObject>();
	/// <summary>
	/// Slots found inside the canvas by the last _PositionChange; OnEnter and OnExit animate these.
	/// </summary>
	protected List<GameObject> _seenItemList = new List<GameObject>();
	/// <summary>
	/// Null whenever the list cannot scroll (content fits, empty pool, or SetScrollLock(true));
	/// input handlers, Update and the tap check test for null.
	/// </summary>
	public iScroll _iScroll;

	protected GameObject _itemTemplatePrefab;
	protected float _canvasAreaHeight, _itemsContainerHeight, _itemHeight;
	/// <summary>
	/// Running height totals in differentPrefabHeight mode: slot n holds where entry n ends, so
	/// entry n starts at -_itemHeightList[n - 1] and the last value is the full content height.
	/// Heights 100, 150, 80 give 100, 250, 330.
	/// </summary>
	protected float[] _itemHeightList;
	protected bool _isDifferentPrefabHeight = false;
	protected float _overrideItemInitPosX;
	protected int _itemShowCount, _firstItemIndex, _lastItemIndex;
	/// <summary>
	/// _currentCursor is the adapter index bound to the slot at _firstItemIndex; the two seen
	/// indexes are positions in _itemList, not adapter indexes.
	/// </summary>
	protected int _currentCursor, _firstSeenListItemIndexInItemList, _lastSeenListItemIndexInItemList;
	protected bool _isIndexChanged;
	protected bool _showGototopButton;
	private bool isCheckedBott = false;

	ScrollAlign _scrollAlign;
	ResourcesManager.PrefabLoader.ID _templatePrefabId;
	GameObject _itemTemplate;
	ScrollBar scrollBarInstance;

	public bool isDifferentPrefabHeight
	{
		get
		{
			return _isDifferentPrefabHeight;
		}
	}

	public float itemHeight
	{
		get
		{
			return _itemHeight;
		}
	}

	public Rect dragDetectionLayerRect
	{
		set
		{
			_dragDetectionLayerRect = value;
		}
	}

	public Rect scrollAreaRect
	{
		get
		{
			return _scrollAreaRect;
		}
		set
		{
			_scrollAreaRect = value;
		}
	}

	public Rect canvasAreaRect
	{
		get
		{
			return _canvasAreaRect;
		}
		set
		{
			_canvasAreaRect = value;
		}
	}

	/// <summary>
	/// Resets the three rects from the Common values, then moves the scroll area down by 0.8 of the
	/// banner height and shortens the scroll and canvas areas by the full height; a 100 high banner
	/// moves the scroll top by 80 and cuts both heights by 100.
	/// </summary>
	public void SetRatio()
	{
		_dragDetectionLayerRect = new Rect(Common.LIST_PREFAB_DRAG_X,
		                                   Common.LIST_PREFAB_DRAG_Y,
		                                   Common.LIST_PREFAB_DRAG_WIDTH,
		                                   Common.LIST_PREFAB_DRAG_HEIGHT);

		_scrollAreaRect = new Rect(Common.LIST_PREFAB_SCROLL_X,
		                           Common.LIST_PREFAB_SCROLL_Y + _bannerDimensions.y * 0.8f,
		                           Common.LIST_PREFAB_SCROLL_WIDTH,
		                           Common.LIST_PREFAB_SCROLL_HEIGHT - _bannerDimensions.y);
		
		_canvasAreaRect = new Rect(Common.LIST_PREFAB_CANVAS_X,
		                           Common.LIST_PREFAB_CANVAS_Y,
		                           Common.LIST_PREFAB_CANVAS_WIDTH,
		                           Common.LIST_PREFAB_CANVAS_HEIGHT - _bannerDimensions.y);
	}
	
	/// <summary>
	/// Loads the list prefab, parents it under t at zero offset and unit scale, and stores the
	/// position callback; Setup must still run before anything is shown.
	/// </summary>
	public static ListPrefab Create(Transform t, System.Action<float> OnPositionChange)
	{
		ListPrefab listPrefabInstance = ResourcesManager.PrefabLoader.Load<ListPrefab>(ResourcesManager.PrefabLoader.ID.List_Prefab);

		// reset transform
		listPrefabInstance.transform.parent = t;
		listPrefabInstance.transform.localPosition = new Vector3(0f, 0f, 0f);
		listPrefabInstance.transform.localScale = Vector3.one;

		// set member variable
		listPrefabInstance._OnPositionChange = OnPositionChange;

		return listPrefabInstance;
	}

	/// <summary>
	/// With overrideRect true the rects set through the properties are kept instead of being reset
	/// by SetRatio. Refresh calls this again to rebuild a pool that has become too small.
	/// </summary>
	public void Setup(ListViewAdapter adapter, ResourcesManager.PrefabLoader.ID templatePrefabId, float restoredPosition, bool showGototopButton = false, ScrollAlign scrollAlign = ScrollAlign.LEFT, float overrideItemInitPosX = 35f, bool overrideRect = false, bool differentPrefabHeight = false)
	{
		if(!overrideRect)
		{
			SetRatio();
		}

		// setting
		_itemTemplate = ResourcesManager.PrefabLoader.Load<MonoBehaviour>(templatePrefabId).gameObject;
		_templatePrefabId = templatePrefabId;
		_showGototopButton = showGototopButton;
		_scrollAlign = scrollAlign;
		_overrideItemInitPosX = overrideItemInitPosX;
		_isDifferentPrefabHeight = differentPrefabHeight;
		_itemTemplatePrefab = _itemTemplate;

		// member object
		_adapter = adapter;
		_SetObjectColliderPosition(dragDetectionLayer, _dragDetectionLayerRect, -50f);
		_SetObjectColliderPosition(scrollArea, _scrollAreaRect, 0f);
		_SetObjectColliderPosition(canvasArea, _canvasAreaRect, -10f);

		// Sized to the adapter at this point, so a longer adapter later needs a new Setup, which
		// Refresh checks for.
		if(_isDifferentPrefabHeight)
		{
			_itemHeightList = new float[adapter.Count];
		}
			
		// initial
		_itemHeight = _itemTemplate.GetComponent<BoxCollider>().size.y;
		_canvasAreaHeight = canvasArea.GetComponent<Collider>().bounds.size.y;
		_itemShowCount = Mathf.CeilToInt(_canvasAreaHeight / _itemHeight) + 1;
		if(_itemShowCount > _adapter.Count)
		{
			_itemShowCount = _adapter.Count;
		}

		_itemList = new List<GameObject>();
		for(int i = 0; i < _itemShowCount; i++)
		{
			GameObject go = Instantiate(_itemTemplate);
			go.transform.parent = itemsContainer.transform;
			// Fixed-height items are stacked at once at 0, -100, -200 for 100 high rows;
			// variable-height items are placed only after their heights are known.
			if(!_isDifferentPrefabHeight)
			{
				go.transform.localPosition = new Vector3(0f, i * -_itemHeight, 0f);
			}
			_itemList.Add(go);

		}
		if(_isDifferentPrefabHeight && _itemShowCount > 0)
		{
			// _SetUpHeightList binds every adapter entry in turn through the pool slots, which
			// fills _itemHeightList as a side effect; the slots end up holding late entries, so
			// _SetupAllData(0) below rebinds them to the first rows.
			_SetUpHeightList();
			_itemList[0].transform.localPosition = new Vector3(0, 0, 0);
			
			for(int i = 1; i < _itemShowCount;i++)
			{
				// Slot i starts where entry i - 1 ends.
				_itemList[i].transform.localPosition = new Vector3(0, -_itemHeightList[i - 1], 0);
			}
		}
		
		_SetupAllData (0);

		// The ring starts with slot 0 on top showing entry 0.
		_firstItemIndex = 0;
		_lastItemIndex = _itemShowCount - 1;
		_currentCursor = 0;

		_CheckScrolling (restoredPosition);
		// The clones and the row height have been taken from the loaded template, so it is
		// destroyed here.
		DestroyObject (_itemTemplate);
	}

	private void _GotoTopButtonOnTapAction()
	{
		goTop(null);
	}

	/// <summary>
	/// Decides whether the list scrolls at all and, if so, builds the iScroll and scroll bar for
	/// the content height, then moves the container to restoredPosition.
	/// </summary>
	private void _CheckScrolling(float restoredPosition)
	{
		_PositionChange(true, true);
		if(_isDifferentPrefabHeight && _adapter.Count > 0)
		{
			// In variable mode the scroll extent is the last running total when it is positive and
			// differs from rows × _itemHeight; otherwise rows × _itemHeight is used, so 20 rows of
			// 100 give 2000.
			if((_itemHeight * _adapter.Count < _itemHeightList[_adapter.Count - 1] || _itemHeight * _adapter.Count > _itemHeightList[_adapter.Count - 1])
			   && _itemHeightList[_adapter.Count - 1] > 0)
			{
				_iScroll = null;
				_iScroll = new iScroll(itemsContainer, _itemHeightList[_adapter.Count - 1], _scrollAreaRect.height, delegate()
				                       {
					_PositionChange(true, true);
				});
			}
			else
			{
				_iScroll = new iScroll(itemsContainer, _itemHeight * _adapter.Count, _scrollAreaRect.height, delegate()
				                       {
					_PositionChange(true, true);
				});
			}
		}
		else
		{
		
			_iScroll = new iScroll(itemsContainer, _itemHeight * _adapter.Count, _scrollAreaRect.height, delegate()
			{
			_PositionChange(true, true);
			});
		}

		// Scrolling is needed only when the last pooled slot ends below the scroll area: with 100
		// high rows and a 450 high area, a slot at -500 ends at -600 < -450 and scrolls, while
		// three rows ending at -300 do not.
		bool checkMoveDown = false;
		if(_itemList.Count > 0)
		{
			if(_itemList[_itemList.Count - 1].transform.localPosition.y - _itemHeight < -_scrollAreaRect.height)
			{
				checkMoveDown = true;
			}
		
			// LEFT keeps the container's current x; RIGHT uses _overrideItemInitPosX.
			float xInitPos = itemsContainer.transform.localPosition.x;
			
			switch(_scrollAlign)
			{
			case ScrollAlign.RIGHT:
				xInitPos = _overrideItemInitPosX;
				break;
			case ScrollAlign.LEFT:
			default:
				break;	
			}
			
			// relocate
			itemsContainer.transform.localPosition = new Vector3(xInitPos, restoredPosition,
			                                                     itemsContainer.transform.localPosition.z);

			// A list that fits drops its iScroll, so drags, Update and the tap check ignore
			// scrolling.
			if(!checkMoveDown)
			{
				_iScroll = null;
			}
			else
			{
				// The scroll bar is created once and set up again on later calls, sized by the
				// same extent as the iScroll.
				if(_isDifferentPrefabHeight)
				{
					if(scrollBarInstance == null)
					{
						scrollBarInstance = ScrollBar.Create(scrollArea, _scrollAreaRect, _itemHeightList[_adapter.Count - 1], _scrollAlign, 35f);
					}
					else
					{
						scrollBarInstance.Setup(scrollArea, _scrollAreaRect, _itemHeightList[_adapter.Count - 1], _scrollAlign, 35f);
					}
				}
				else
				{
					if(scrollBarInstance == null)
					{
						scrollBarInstance = ScrollBar.Create(scrollArea, _scrollAreaRect, _itemHeight * _adapter.Count, _scrollAlign, 35f);
					}
					else
					{
						scrollBarInstance.Setup(scrollArea, _scrollAreaRect, _itemHeight * _adapter.Count, _scrollAlign, 35f);
					}
				}
				_iScroll.SetScrollBar(scrollBarInstance);

				_iScroll.OnUpdate(true, true);
			}

			// Run again after the relocation so the recycled slots and the visible set match
			// restoredPosition.
			_PositionChange(true, true);
		}
		else
		{
			_iScroll = null;
		}
	}

	/// <summary>
	/// Rebinds the pool from the current cursor to the given adapter and re-checks scrolling at the
	/// current offset; slots without an entry are hidden. With forceTop the list then snaps to the
	/// top without animation.
	/// </summary>
	public virtual void Refresh(ListViewAdapter adapter, bool forceTop = true)
	{
		_adapter = adapter;

		// A pool or height list made for fewer entries is made again from the template.
		if(_itemList.Count < Mathf.Min(Mathf.CeilToInt(_canvasAreaHeight / _itemHeight) + 1, _adapter.Count)
		   || (_isDifferentPrefabHeight && _itemHeightList.Length < _adapter.Count))
		{
			// Setup replaces _itemList without removing the old slots, so they are destroyed
			// first.
			foreach(var item in _itemList)
			{
				DestroyObject(item);
			}
			// overrideRect true keeps the current rects, and the container's current y becomes the
			// restored position.
			Setup(_adapter, _templatePrefabId, itemsContainer.transform.localPosition.y, _showGototopButton, _scrollAlign, _overrideItemInitPosX, true, _isDifferentPrefabHeight);
		}

		_SetupAllData (_currentCursor);

		_CheckScrolling(itemsContainer.transform.localPosition.y);

		if(forceTop)
		{
			ForceTop();
		}
	}

	public virtual void Refresh(bool forceTop = true)
	{
		Refresh(_adapter, forceTop);
	}

	/// <summary>
	/// Re-applies the rects after they change through the properties and recomputes _itemShowCount;
	/// the pool itself is not rebuilt here.
	/// </summary>
	public void RefreshScrollArea()
	{
		
		_SetObjectColliderPosition(dragDetectionLayer, _dragDetectionLayerRect, -50f);
		_SetObjectColliderPosition(scrollArea, _scrollAreaRect, 0f);
		_SetObjectColliderPosition(canvasArea, _canvasAreaRect, -10f);
		
		// initial
		_canvasAreaHeight = canvasArea.GetComponent<Collider>().bounds.size.y;
		_itemShowCount = Mathf.CeilToInt(_canvasAreaHeight / _itemHeight) + 1;
		if(_itemShowCount > _adapter.Count)
		{
			_itemShowCount = _adapter.Count;
		}
	}

			
	/// <summary>
	/// Binds _itemShowCount slots, starting at slot _firstItemIndex and wrapping, to consecutive
	/// entries from startIndex; slots past the last entry get -1 and are hidden. With 5 entries, 6
	/// slots and startIndex 0, the sixth slot is hidden.
	/// </summary>
	private void _SetupAllData(int startIndex)
	{
		for(int i=0;i < _itemShowCount; i++)
		{
			int _index = i + _firstItemIndex;
			if (_index >= _itemList.Count)
			{
				_index %= _itemShowCount;
			}
			
			if (startIndex < _adapter.Count)
			{
		 		_SetupItem(_itemList [_index] , startIndex);
			}
			else 
			{
				_SetupItem(_itemList [_index] , -1);
			}
			
			startIndex++;
		}
	}

	/// <summary>
	/// Walks all adapter entries, binding each to a pool slot in turn so that _SetupItem records
	/// its running height; slots are reused many times and keep only the last entries bound.
	/// </summary>
	private void _SetUpHeightList()
	{
		int startIndex = 0;
		
		for(int i=0;i < _adapter.Count; i++)
		{
			int _index = i + _firstItemIndex;
			if (_index >= _itemList.Count)
			{
				_index %= _itemShowCount;
			}
			
			if (startIndex < _adapter.Count)
			{
				_SetupItem(_itemList [_index] , startIndex);
			}
			else 
			{
				_SetupItem(_itemList [_index] , -1);
			}
			
			startIndex++;
		}
	}

	/// <summary>
	/// Places go at (x, -y, z) and sizes its BoxCollider to the rect, centered half a width right
	/// and half a height down so the box hangs from the object's origin; rect (10, 20, 300, 400)
	/// gives position (10, -20) and center (150, -200).
	/// </summary>
	protected void _SetObjectColliderPosition(GameObject go, Rect rect, float z)
	{
		go.transform.localPosition = new Vector3(rect.x,
		                                         -rect.y,
		                                         z);
		BoxCollider boxCollider = go.GetComponent<BoxCollider>();
		boxCollider.size = new Vector3(rect.width, rect.height, 0f);
		boxCollider.center = new Vector3(rect.width / 2f, rect.height / -2f, 0f);
	}

	// z infront
	public void SetObjectColliderDepth(GameObject go, Rect rect, float z)
	{
		BoxCollider boxCollider = go.GetComponent<BoxCollider>();
		boxCollider.size = new Vector3(rect.width, rect.height, 0f);
		boxCollider.center = new Vector3(rect.width / 2f, rect.height / -2f, z);
	}

	/// <summary>
	/// Moves at most one slot per direction per pass, then recurses while a slot moved, so a fast
	/// scroll past several rows settles in one call; once a pass moves nothing, each slot gets
	/// RunSetup. After a downward move checkMoveUp stays off for the rest of the chain, and the
	/// reverse, so one pass cannot undo the last.
	/// </summary>
	protected void _PositionChange(bool checkMoveDown = true, bool checkMoveUp = true)
	{
		if(_itemList.Count <= 0) return;
		_OnPositionChange(itemsContainer.transform.localPosition.y);
		_isIndexChanged = false;
		
		// World y of the canvas top; slot world positions are compared against it.
		float _canvasAreaTop = canvasArea.transform.position.y;
		
		if(_isDifferentPrefabHeight && _itemHeightList.Length > 1)
		{
			// Move down when the top slot has risen above the canvas top by more than its own
			// height and entries remain after the pool (cursor + pool size < count).
			if(_itemList[_firstItemIndex].transform.position.y - _canvasAreaTop > _itemList[_firstItemIndex].GetComponent<ScrollMenuOption>().scrollMenuOptionHeight
			   &&
			   _currentCursor + _itemShowCount < _adapter.Count && checkMoveDown)
			{
				_isIndexChanged = true;
				checkMoveUp = false;
				
				// The slot after _lastItemIndex, wrapping to 0, is bound at once to entry cursor +
				// pool size; while the pool holds exactly _itemShowCount slots this is the top
				// slot, which then moves to where the previous entry ends.
				GameObject obj = _itemList[_lastItemIndex + 1 < _itemList.Count ? _lastItemIndex + 1 : 0];
				int _index = _currentCursor + _itemShowCount;
				_SetupItem(obj, _index);
				
				_itemList[_firstItemIndex].transform.localPosition = new Vector3(_itemList[_firstItemIndex].transform.localPosition.x,
				                                                                 -_itemHeightList[_index - 1],
				                                                                 _itemList[_firstItemIndex].transform.localPosition.z);
				
				_firstItemIndex ++;
				_lastItemIndex ++;
				
				_AdjustIndex();
				
				_currentCursor++;
			}
			
			// Move up when the top slot has dropped below the canvas top and the cursor is past
			// entry 0.
			if(_itemList[_firstItemIndex].transform.position.y - _canvasAreaTop < 0
			   && _currentCursor > 0 && checkMoveUp)
			{
				_isIndexChanged = true;
				checkMoveDown = false;
				
				// The slot before _firstItemIndex, which is the bottom slot while the ring is
				// full, takes the entry above the cursor and is placed where that entry starts, at
				// 0 for entry 0.
				GameObject obj = _itemList[_firstItemIndex - 1 < 0 ? _itemList.Count - 1 : _firstItemIndex - 1];
				_currentCursor-- ;
				int _index = _currentCursor;
				_SetupItem(obj, _index);
				
				_itemList[_lastItemIndex].transform.localPosition = new Vector3(_itemList[_lastItemIndex].transform.localPosition.x,
				                                                                _index - 1 < 0 ? 0 : -_itemHeightList[_index - 1],
				                                                                _itemList[_lastItemIndex].transform.localPosition.z);
				
				_firstItemIndex -- ;
				_lastItemIndex -- ;
				
				_AdjustIndex();
				
			}
			
			// Collects, from the top slot around the ring, the slots whose world y lies less than
			// their own height above the canvas top and more than a canvas height below it, noting
			// the first and last found.
			_seenItemList = new List<GameObject>();
			
			/** 抓出目前看得到的所有items */
			bool firstOneFound = true;
			for(int i = _firstItemIndex; i < _firstItemIndex + _itemShowCount; i++)
			{
				int _index = i;
				if (_index >= _itemList.Count)
				{
					_index %= _itemShowCount;
				}
				/** calculate the item's disatance between the current pos to the top of canvas, and compare it to the item height. It must appeared on the screen. */
				
				if(_itemList[_index].transform.position.y - _canvasAreaTop < _itemList[_index].GetComponent<ScrollMenuOption>().scrollMenuOptionHeight &&
				   _itemList[_index].transform.position.y - _canvasAreaTop > -_canvasAreaHeight)
				{
					if(firstOneFound)
					{
						_firstSeenListItemIndexInItemList = _index;
						firstOneFound = false;
					}
					_seenItemList.Add(_itemList[_index]);
					_lastSeenListItemIndexInItemList = _index;
				}
			}
		}
		else
		{

			// Fixed-height move down: the top slot goes one row below the bottom slot, from 0 to
			// -600 when rows are 100 and the bottom slot is at -500, and the ring indices advance.
			if(_itemList[_firstItemIndex].transform.position.y - _canvasAreaTop > _itemHeight
			   &&
			   _currentCursor + _itemShowCount < _adapter.Count && checkMoveDown)
			{
				_isIndexChanged = true;
				checkMoveUp = false;
				
				Vector3 newPos = _itemList [_lastItemIndex].transform.localPosition;
				newPos.y -= _itemHeight;
				_itemList [_firstItemIndex].transform.localPosition = newPos;
				
				_firstItemIndex++;
				_lastItemIndex++;
				
				_AdjustIndex();
				
				GameObject go = _itemList[_lastItemIndex];
				int _index = _currentCursor + _itemShowCount;
				// go is the moved slot, now at _lastItemIndex; its binding is handed to
				// SetupAction with entry cursor + pool size captured, such as entry 6 for cursor 0
				// and 6 slots.
				go.GetComponent<ScrollMenuOption>().SetupAction(delegate()
				                       {
					_SetupItem(go, _index);
				});
				
				_currentCursor++;
			}
			
			if(_itemList[_firstItemIndex].transform.position.y - _canvasAreaTop < 0
			   && _currentCursor > 0 && checkMoveUp)
			{

				_isIndexChanged = true;
				checkMoveDown = false;
				
				// Fixed-height move up: the bottom slot goes one row above the top slot and
				// becomes the new top once the indices step back.
				Vector3 newPos = _itemList [_firstItemIndex].transform.localPosition;
				newPos.y += _itemHeight;
				_itemList [_lastItemIndex].transform.localPosition =  newPos;
				
				_firstItemIndex -- ;
				_lastItemIndex -- ;

				_AdjustIndex();

				_currentCursor-- ;

				GameObject go = _itemList[_firstItemIndex];
				int _index = _currentCursor;
				go.GetComponent<ScrollMenuOption>().SetupAction(delegate()
				                       {
					_SetupItem(go, _index);
				});

			}
			
			// Same visibility test as the variable mode, with _itemHeight as the bound above the
			// canvas top.
			_seenItemList = new List<GameObject>();
			
			/** 抓出目前看得到的所有items */
			bool firstOneFound = true;
			for(int i = _firstItemIndex; i < _firstItemIndex + _itemShowCount; i++)
			{
				int _index = i;
				if (_index >= _itemList.Count)
				{
					_index %= _itemShowCount;
				}
				/** calculate the item's disatance between the current pos to the top of canvas, and compare it to the item height. It must appeared on the screen. */
				
				if(_itemList[_index].transform.position.y - _canvasAreaTop < _itemHeight &&
				   _itemList[_index].transform.position.y - _canvasAreaTop > -_canvasAreaHeight)
				{
					if(firstOneFound)
					{
						_firstSeenListItemIndexInItemList = _index;
						firstOneFound = false;
					}
					_seenItemList.Add(_itemList[_index]);
					_lastSeenListItemIndexInItemList = _index;
				}
				
			}
			
		}
		
		if(_isIndexChanged)
		{
			_PositionChange(checkMoveDown, checkMoveUp);
		}
		else
		{
			// Reached only by the pass that moved nothing, so each slot gets it once per call
			// chain; DontRequireReceiver lets slots without a RunSetup method ignore it.
			foreach(var item in _itemList)
			{
				item.SendMessage("RunSetup", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// SetupItem for ScrollMenuOption
	protected void _SetupItem(GameObject go, int index)
	{
		// An index below 0 empties and hides the slot; otherwise the slot is shown, bound to the
		// entry and given a tap handler. A null entry returns right after the slot is shown,
		// before data, height or handler are set.
		ScrollMenuOption smo = go.GetComponent<ScrollMenuOption>();
		if(index < 0)
		{
			smo.CleanTap();
			smo.data = null;
			smo.gameObject.SetActive(false);
			smo.gameObject.transform.localScale = Vector3.one;
		}	
		else if(smo != null)
		{
			smo.gameObject.SetActive(true);
			smo.gameObject.transform.localScale = Vector3.one;
			
			var data = _adapter.GetData(index);
			if(data == null)
			{
				return;
			}

			// set data by ScrollMenu
			smo.data = data;

			// set data by childe yielded option button
			smo.Init (data, false);

			// Each entry's total is filled once, as the previous total plus this item's height;
			// entry 0 reads its own zero slot, so heights 100 and 150 store 100 then 250.
			if(_isDifferentPrefabHeight && _itemHeightList[index] <= 0)
			{
				_itemHeightList[index] = _itemHeightList[index - 1 < 0 ? 0 : index - 1] + smo.scrollMenuOptionHeight;
			}
			
			smo.CleanTap();
			// Taps are ignored while the iScroll is moving, so a drag is not taken as a tap;
			// without an iScroll taps always pass. The handler captures index, so it runs the
			// action and reports the data of the entry bound at that time.
			smo.onTap += delegate() {
				if(_iScroll == null || !_iScroll.moving)
				{
					System.Action action = _adapter.GetAction(index);
					if(action != null)
					{
						action();
					}

					smo.Clicked();

					if(onItemTapped != null) onItemTapped(_adapter.GetData(index), smo);
				}
			};
		}
		else
		{
			smo.data = null;
		}
	}

	/// <summary>
	/// Wraps ring indices that a single ++ or -- in _PositionChange moved one step past either end
	/// of _itemList.
	/// </summary>
	protected void _AdjustIndex()
	{
		if(_firstItemIndex < 0)
		{
			_firstItemIndex = _itemList.Count - 1;
		}
		
		if(_firstItemIndex >= _itemList.Count)
		{
			_firstItemIndex = 0;
		}
		
		if(_lastItemIndex < 0)
		{
			_lastItemIndex = _itemList.Count - 1;
		}
		
		if(_lastItemIndex >= _itemList.Count)
		{
			_lastItemIndex = 0;
		}
	}

	public int GetSeenItemListCount()
	{
		if(_seenItemList == null)
		{
			return 0;
		}
		return _seenItemList.Count;
	}

	/// <summary>
	/// Starts each visible item's enter animation from a 0.25 base with a 0.05 step per item, plus
	/// the slot after the last visible one when it exists in _itemList; returns 0.025 per animated
	/// item plus 0.25, so 0.375 for five, or 0 when nothing is visible. The go-to-top button
	/// appears after that value.
	/// </summary>
	public float OnEnter()
	{
		
		float result = 0f;
		if(_seenItemList.Count > 0)
		{
			int cnt = 0;
			foreach(GameObject item in _seenItemList)
			{
				ScrollMenuOption s = item.GetComponent<ScrollMenuOption>();
				if(s != null)
				{
					result += .025f;
					s.OnEnter(0, 0.25f + 0.05f * cnt);
					cnt++;
				}
			}
			
			int nextIndex = _lastSeenListItemIndexInItemList + 1;
			if(nextIndex < _itemList.Count && _itemList[nextIndex] != null)
			{
				ScrollMenuOption s = _itemList[nextIndex].GetComponent<ScrollMenuOption>();
				if(s != null)
				{
					result += .025f;
					s.OnEnter(0, 0.25f + 0.05f * cnt);
				}
			}
			
			result += 0.25f;
		}

		if(_showGototopButton)
		{
			DelayAction(result, delegate(){
				ShowGotoTopButton();
			});
		}
		
		return result;
	}

	/// <summary>
	/// Runs onComplete once time seconds have passed, through a coroutine on this component.
	/// </summary>
	public void DelayAction(float time, System.Action onComplete)
	{
		StartCoroutine( DelayActionCoroutine(time, onComplete) );
	}
	
	public IEnumerator DelayActionCoroutine(float time, System.Action onComplete)
	{
		yield return new WaitForSeconds(time);
		if(onComplete != null) onComplete();
	}
		
	/// <summary>
	/// Rebinds the tap each time the button is shown, calling CleanTap before adding goTop; with
	/// _showGototopButton off the button is hidden instead.
	/// </summary>
	public void ShowGotoTopButton()
	{
		if(_showGototopButton)
		{
			if(gotoTopButton != null)
			{
				gotoTopButton.gameObject.SetActive (true);

				gotoTopButton.CleanTap();
				gotoTopButton.onTap += delegate() {
					_GotoTopButtonOnTapAction();
				};
			}
		}
		else
		{
			HideGotoTopButton();
		}
	}
	
	public void HideGotoTopButton()
	{
		if(gotoTopButton != null)
		{
			gotoTopButton.gameObject.SetActive (false);
		}
	}
	
	/// <summary>
	/// Stops iTween on every slot and puts its local x back to 0, keeping y and z.
	/// </summary>
	public void AllResetX()
	{
		foreach(var item in _itemList)
		{
			ScrollMenuOption s = item.GetComponent<ScrollMenuOption>();
			if(s != null)
			{
				iTween.Stop(item);
				s.transform.localPosition = new Vector3(0f, s.transform.localPosition.y, s.transform.localPosition.z);
			}
		}
	}

	public void WillExit()
	{
		foreach(var item in _itemList)
		{
			ScrollMenuOption s = item.GetComponent<ScrollMenuOption>();
			if(s != null)
			{
				s.WillExit();
			}
		}
	}

	/// <summary>
	/// Stops scroll motion, then mirrors OnEnter with exit animations and the same returned value,
	/// and hides the go-to-top button.
	/// </summary>
	public float OnExit()
	{
		if(_iScroll != null)
		{
			_iScroll.Stop();
		}
		
		float result = 0;
		
		if(_seenItemList.Count > 0)
		{
			int cnt = 0;
			foreach(GameObject item in _seenItemList)
			{
				ScrollMenuOption s = item.GetComponent<ScrollMenuOption>();
				if(s != null)
				{
					result += .025f;
					s.OnExit(0, 0.25f + 0.05f * cnt);
					cnt++;
				}
			}
			
			int nextIndex = _lastSeenListItemIndexInItemList + 1;
			if(nextIndex < _itemList.Count && _itemList[nextIndex] != null)
			{
				ScrollMenuOption s = _itemList[nextIndex].GetComponent<ScrollMenuOption>();
				if(s != null)
				{
					result += .025f;
					s.OnExit(0, 0.25f + 0.05f * cnt);
				}
			}
			
			result += 0.25f;
		}

		if(_showGototopButton)
		{
			if(gotoTopButton != null)
			{
				gotoTopButton.gameObject.SetActive(false);
			}
		}
		
		return result;
	}
	
	public void OnExitDidFinish()
	{
		foreach(var item in _itemList)
		{
			ScrollMenuOption s = item.GetComponent<ScrollMenuOption>();
			if(s != null)
			{
				s.OnExitDidFinish();
			}
		}
	}
	
	/// <summary>
	/// Finger down comes only from the drag detection layer, finger up from anywhere; the move
	/// handler is added only by a down on a scrollable list and removed on the next up.
	/// </summary>
	void OnEnable()
	{
		dragDetectionLayer.GetComponent<Button>().onFingerDown += _OnFingerDown;
		iTouch.onGlobalFingerUp += _OnFingerUp;
	}
	
	void OnDisable()
	{
		if(dragDetectionLayer != null)
		{
			dragDetectionLayer.GetComponent<Button>().onFingerDown -= _OnFingerDown;
		}

		iTouch.onGlobalFingerUp -= _OnFingerUp;
		iTouch.onGlobalFingerMove -= _OnFingerMove;
	}
	

	void Update()
	{
		if(_iScroll != null)
		{
			_iScroll.OnUpdate();
		}
	}
	
	/// <summary>
	/// Positions go through SF.getRelativeVector before reaching the iScroll.
	/// </summary>
	protected void _OnFingerDown(Vector2 fingerPos)
	{
		if (_iScroll != null)
		{
			iTouch.onGlobalFingerMove += _OnFingerMove;
			_iScroll.OnFingerDown(SF.getRelativeVector(fingerPos));
		}

	}
	
	protected void _OnFingerMove(Vector2 fingerPos)
	{
		if (_iScroll != null)
		{
			_iScroll.OnFingerMove(SF.getRelativeVector(fingerPos), false);
		}
	}
	
	protected void _OnFingerUp()
	{
		if (_iScroll != null)
		{
			_iScroll.OnFingerUp();
		}
		
		iTouch.onGlobalFingerMove -= _OnFingerMove;
	}

	// reset scrolling part 
	public virtual void goTop(System.Action onComplete = null)
	{
		// Tweens the container to y 0 over 0.6 s, running _PositionChange and the scroll bar on
		// each tween step so rows recycle along the way; with no iScroll, or already at 0, nothing
		// happens and onComplete is not called.
		if(_iScroll == null) return;
		if(itemsContainer.transform.localPosition.y != 0)
		{
			_iScroll.Stop ();
			iTween.Stop(itemsContainer);
			iTween.MoveTo(itemsContainer,
			              iTween.Hash( "y", 0f,
			                          "time", 0.6f,
			                          "islocal", true,
			                          "onupdate", (System.Action<object>)delegate(object newVal) {
											  _PositionChange();
											  scrollBarInstance.MoveY(itemsContainer.transform.localPosition.y);
			                          },
			                          "oncomplete", (System.Action<object>)delegate(object newVal) {
			                                  if(onComplete != null) onComplete();
			                          }));
		}
	}

	public virtual void goBot(System.Action onComplete = null)
	{
		// Starts only from exactly y 0 and targets rows × _itemHeight minus the scroll height: 20
		// rows of 100 in a 450 high area go to 1550. The target uses the fixed row height in
		// variable mode too.
		if(_iScroll == null) return;
		
		float maxMoveHeight = _itemHeight * _adapter.Count;
		if(itemsContainer.transform.localPosition.y == 0)
		{
			_iScroll.Stop ();
			iTween.Stop(itemsContainer);
			iTween.MoveTo(itemsContainer,
			              iTween.Hash( "y", maxMoveHeight - _scrollAreaRect.height,
			                          "time", 0.6f,
			                          "islocal", true,
			                          "onupdate", (System.Action<object>)delegate(object newVal) {
											  _PositionChange();
											  scrollBarInstance.MoveY(itemsContainer.transform.localPosition.y);
			                          },
			                          "oncomplete", (System.Action<object>)delegate(object newVal) {
			                                  if(onComplete != null) onComplete();
			                          }));
		}
	}

	public void ForceTop()
	{
		// Snaps to y 0 with no tween and runs without an iScroll; the scroll bar follows if one
		// exists.
		if(itemsContainer.transform.localPosition.y != 0)
		{
			itemsContainer.transform.localPosition = new Vector3(
				itemsContainer.transform.localPosition.x,
				0f,
				itemsContainer.transform.localPosition.z
				);
			
			_PositionChange();
			
			if(scrollBarInstance != null)
			{
				scrollBarInstance.MoveY(itemsContainer.transform.localPosition.y);
			}
		}
	}
					
	public float GoToPosition(float position, System.Action onComplete = null)
	{
		// Clamps the target between 0 and rows × _itemHeight minus the scroll height, then tweens
		// there. Returns 0 and calls onComplete at once when the container is already there;
		// otherwise returns 0.90000004f and onComplete waits for the tween.
		if(_iScroll != null)
		{
			_iScroll.Stop ();

			iTween.Stop(itemsContainer);

			float maxMoveHeight = _itemHeight * _adapter.Count;
			position = Mathf.Clamp(position, 0, maxMoveHeight - _scrollAreaRect.height);
			if(itemsContainer.transform.localPosition.y == position)
			{
				if(onComplete != null)
				{
					onComplete();
				}
				
				return 0;
			}

			iTween.MoveTo(itemsContainer,
			              iTween.Hash( "y", position,
			                          "time", 0.6f,
			                          "islocal", true,
			                          "onupdate", (System.Action<object>)delegate(object newVal) {
			                                  _PositionChange();
											  scrollBarInstance.MoveY(itemsContainer.transform.localPosition.y);
			                          },
			                          "oncomplete", (System.Action<object>)delegate(object newVal) {
			                                  if(onComplete != null) onComplete();
			                          }));
		}
		else
		{
			// A list that can't scroll stays where it is, as one already at the position does.
			if(onComplete != null)
			{
				onComplete();
			}
			
			return 0;
		}
		
		return 0.90000004f;
	}
		
	public float GetItemPosition(int index)
	{
		// Container y that brings entry index to the top in fixed-height mode, 500 for entry 5
		// with 100 high rows; GoToPosition takes values of this kind.
		return _itemHeight * index;
	}

	public bool IsMoving()
	{
		// False when the list cannot scroll.
		if(_iScroll != null)
		{
			return _iScroll.moving;
		}

		return false;
	}

	public bool IsMouseDown()
	{
		if(_iScroll != null)
		{
			return _iScroll.mouseDown;
		}
		
		return false;
	}

	public void SetScrollLock(bool isLock)
	{
		// Locking drops the iScroll so drags, Update and tap checks treat the list as fixed;
		// unlocking calls Refresh(true), which builds a new iScroll if content overflows and snaps
		// to the top.
		if(isLock)
		{
			_iScroll = null;
		}
		else
		{
			Refresh(true);
		}
	}
}
