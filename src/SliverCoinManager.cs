/*
 * Pools coin objects and animates the active ones each time Update is called. A coin born with
 * CoinBorn is in state 1 and moves toward its own stage position with a speed that decays over
 * time. Within 1 unit of that position it enters state 2 and heads for the shared _endPos at
 * _speed. Within 5 units of _endPos it reaches state 3. Update then invokes the callback with the
 * coin's parameters, resets the coin and returns it to the pool. Awake must run first to create
 * the lists, and InitSliverCoin supplies the prefab and parent before any coin is created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Utils;

/// <summary>
/// state 0 means idle in the pool, 1 and 2 are the two flight legs, and 3 means done.
/// </summary>
public class SliverCoin
{
	public Transform coin;
	public Transform coinIcon;
	public int state;
	public int iParam;
	public string sParam;
	public float speed;
	public Vector3 stageFinalPos;
}
    
[SLua.CustomExLuaClassAttribute]
public class SliverCoinManager : Singleton<SliverCoinManager>
{
	public delegate void MoveOverCallback(int iParam, string sParam);

	private MoveOverCallback OnComplete = null;
	private Transform _sliverCoinPrefab;
	private Transform _parent;

	private List<SliverCoin> _listUnActiveCoin;
	private List<SliverCoin> _listActiveCoin;

	private List<float> _listFinalPosY;
	private Vector3 _endPos;
	/// <summary>
	/// The icon turns a full 360 degrees in this many seconds. The default 0.36 gives _perRotate =
	/// 360 / 0.36 = 1000 degrees per second.
	/// </summary>
	private float _rotateTotalTime = 0.36f;
	private float _perRotate;
	private float _iconSpeed = 30;
	private float _speed = 300;

	public void ClearData()
	{
		_sliverCoinPrefab = null;
		_listUnActiveCoin.Clear();
		_listActiveCoin.Clear();
		_listFinalPosY.Clear();
	}

	private void CoinBehaviorByState(SliverCoin sliver)
	{
		Transform icon = sliver.coinIcon;

		// The icon spins around its local y axis in every state, including while the coin is
		// flying.
		float angle = icon.localEulerAngles.y + Time.deltaTime * _perRotate;
		icon.localEulerAngles = new Vector3(0, angle);
		if (sliver.state == 1)
		{
			Vector3 dir = sliver.stageFinalPos - sliver.coin.position;
			dir=dir.normalized;
			sliver.coin.Translate(dir*sliver.speed*Time.deltaTime);
			// Speed decays by 10 per second. A coin reset to 85 moves at 75 after one second of
			// flight.
			sliver.speed -= 10 * Time.deltaTime;
		}
		else if (sliver.state == 2)
		{
            Vector3 dir = _endPos - sliver.coin.position;
			dir=dir.normalized;
			sliver.coin.Translate(dir*_speed*Time.deltaTime);
		}
		// Advances at most one state per frame. Moving from 2 to 3 is what Update detects as
		// finished.
		if (StateIsComplete(sliver))
		{
			sliver.state++;
		}
	}

	private bool IsComplete(SliverCoin sliver)
	{
		if (sliver.state == 3)
		{
			return true;
		}
		return false;
	}

	private bool StateIsComplete(SliverCoin sliver)
	{
		if (sliver.state == 1)
		{
			if ( Vector3.Distance(sliver.coin.position,sliver.stageFinalPos) <= 1 )
			{
				return true;
			}
		}
		else if (sliver.state == 2)
		{
			// At the default 300 units per second and 60 frames per second, each step is 5 units,
			// the same as this arrival radius.
			if (Vector3.Distance(sliver.coin.position,_endPos) <= 5 )
			{
				return true;
			}
		}
		return false;
	}

	private void Reset(SliverCoin sliver)
	{
		// Parks the pooled coin at (1000, 1000, 0) and zeroes its state so it stops animating.
		sliver.coin.position = new Vector3(1000, 1000, 0);
		sliver.coinIcon.localPosition = new Vector3(0, 0, 0);
		sliver.state = 0;
		sliver.speed = 85;
		sliver.stageFinalPos = Vector3.zero;
	}

	public void InitSpeed(float rotateTotalTime, float perIconMove, float perSliverMove)
	{
		_rotateTotalTime = rotateTotalTime;
		// For example, rotateTotalTime 0.5 gives 720 degrees per second.
		_perRotate = 360 / _rotateTotalTime;
		_iconSpeed = perIconMove;
		_speed = perSliverMove;

	}

	public void InitFinalPos(params float[] _params)
	{
		for( int i = 0; i < _params.Length; i++ )
		{
			float height = _params[i];
			_listFinalPosY.Add(height);
		}
	}
	public void InitSliverCoin(Transform prefab,Transform parent,int initCount, MoveOverCallback callback)
	{
		UtilTools.ResetSpriteRenderShader(prefab);
		_sliverCoinPrefab = prefab;
		_parent = parent;
		for( int i = 0; i < initCount; i++ )
		{
			SliverCoin sliver = CreateSliverCoin();
			_listUnActiveCoin.Add(sliver);
		}
		OnComplete = callback;
	}

	public void ResetEndPos(Vector3 endPos)
	{
		_endPos = endPos;
	}
	private SliverCoin CreateSliverCoin()
	{
		SliverCoin sliver = new SliverCoin();
		Transform coin = UnityEngine.Object.Instantiate<Transform>(_sliverCoinPrefab, _parent);
		sliver.coin = coin;
		sliver.coinIcon = sliver.coin.Find("Icon");
		Reset(sliver);
		return sliver;
	}

	public void CoinBorn(Vector3 startPos, Vector3 stageFinalPos, float delay, int iParam, string  sParam)
	{
		// Fills in the spin rate from the default time if InitSpeed was never called.
		if (_perRotate <= 0)
		{
			_perRotate = 360 / _rotateTotalTime;
		}
		SliverCoin sliver = null;
		if (_listUnActiveCoin.Count > 0)
		{
			sliver = _listUnActiveCoin[0];
			_listUnActiveCoin.RemoveAt(0);
		}
		else
		{
			sliver = CreateSliverCoin();
		}
		sliver.state = 1;
		sliver.iParam = iParam;
		sliver.sParam = sParam;
		// Sets the local position first so the transform converts stageFinalPos into world space.
		// The world value is stored, because movement compares world positions, and then the coin
		// is placed at startPos.
		sliver.coin.localPosition = stageFinalPos;
		sliver.stageFinalPos = sliver.coin.position;
		sliver.coin.localPosition = startPos;
		_listActiveCoin.Add(sliver);
	}

	public void Update()
	{
		if (_listActiveCoin == null || _listActiveCoin.Count <= 0)
		{
			return;
		}
		// Finished coins are collected first and removed afterwards, so _listActiveCoin is not
		// changed while it is being indexed.
		List<SliverCoin> listOver = new List<SliverCoin>();
		for (int i = 0; i < _listActiveCoin.Count; i++)
		{
			SliverCoin sliver = _listActiveCoin[i];
			CoinBehaviorByState(sliver);

			if (IsComplete(sliver))
			{
				listOver.Add(sliver);
			}
		}
		for (int i = 0; i < listOver.Count; i++)
		{
			SliverCoin sliver = listOver[i];
			if (OnComplete != null)
			{
				// The callback runs before Reset and before the coin returns to the pool, while
				// iParam and sParam still belong to the finished coin.
				OnComplete(sliver.iParam, sliver.sParam);
			}
			Reset(sliver);
			_listActiveCoin.Remove(sliver);
			_listUnActiveCoin.Add(sliver);
		}
	}

	public void Awake()
	{
		// Creates the lists that every other method dereferences. ClearData and InitSliverCoin
		// fail if these are not created first.
		_listUnActiveCoin = new List<SliverCoin>();
		_listActiveCoin = new List<SliverCoin>();
		_listFinalPosY = new List<float>();
	}
}
