/*
 * Base for views built around a ListPrefab: when listPrefab is set, the view passes its enter,
 * exit and finish calls to the list, returns the list's animation times and routes item taps to
 * OnItemTapped, which subclasses implement.
 */
using UnityEngine;

public abstract class ListView : View
{
	protected ListPrefab listPrefab;
	int _lastTopTime = 0;

	public override void WillEnter()
	{
		if(listPrefab != null)
		{
			if(titleBar != null)
			{
				titleBar.SetGoTopAction(delegate() {
					
					// A second title-bar tap before _lastTopTime + 1 on Common.getTimeStamp's
					// scale goes to the bottom instead of the top.
					if(_lastTopTime + 1 > Common.getTimeStamp())
					{
						_lastTopTime = 0;
						listPrefab.goBot();
					}
					else
					{
						listPrefab.goTop();
					}
					
					_lastTopTime = Common.getTimeStamp();
				});
			}
			listPrefab.onItemTapped += OnItemTapped;
		}

		base.WillEnter();
	}

	public override float OnEnter()
	{
		if(listPrefab == null)
		{
			return base.OnEnter();
		} else {
			base.OnEnter();
		}
		return listPrefab.OnEnter();
	}
	
	public override void WillExit()
	{
		base.WillExit();
		
		if(listPrefab != null)
		{
			listPrefab.WillExit();
			listPrefab.onItemTapped -= OnItemTapped;
		}
	}
	
	public override float OnExit()
	{
		// With no visible items the base exit time is used.
		if(listPrefab == null || listPrefab.GetSeenItemListCount() <= 0)
		{
			return base.OnExit();
		} else {
			base.OnExit();
		}
		return listPrefab.OnExit();
	}
	
	public override void OnExitDidFinish()
	{
		base.OnExitDidFinish();
		
		if(listPrefab != null)
		{
			listPrefab.OnExitDidFinish();
		}
	}

	public override void OnEnterDidFinish()
	{
		base.OnEnterDidFinish();
	}
	
	public override bool ShouldEnterScene()
	{
		return base.ShouldEnterScene();
	}

	public abstract void OnItemTapped(object data, ScrollMenuOption listOption);
}
