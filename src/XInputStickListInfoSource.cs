/*
 * Combines several stick sources into one Position, recomputed on each Update from the children's
 * current positions; the pad state argument is unused. Null sticks are dropped at construction.
 */
using XInputDotNetPure;
using System.Collections.Generic;
using UnityEngine;

public class XInputStickListInfoSource : IAnalogStickInfoSource, XInputSource
{
	
	
	private Vector2 _raw;
	
	private bool sortByRank;
	private PlayerIndex _number;
	
	private List<IAnalogStickInfoSource> _sticks = new List<IAnalogStickInfoSource>();
	
	public XInputStickListInfoSource(InputSystem host, PlayerIndex number, bool ranked, params IAnalogStickInfoSource[] sticks)
	{
		host.RegisterXButton(this);
		_number = number;
		sortByRank = ranked;
		foreach(IAnalogStickInfoSource s in sticks)
		{
			if(s != null)
				_sticks.Add (s);
		}
	}
	
	public Vector2 Position
	{
		get{ return _raw;}
	}
	
	public PlayerIndex Number
	{
		get{ return _number;}
	}
	
	public void Update(GamePadState padState)
	{
		_raw = Vector2.zero;
		foreach(IAnalogStickInfoSource sink in _sticks)
		{
			// Ranked: the last non-zero stick in list order wins, so later sticks override earlier
			// ones. Unranked: the largest magnitude wins, and ties go to the later stick because
			// of >=. All-zero input gives zero.
			if(sortByRank)
			{
				if(sink.Position != Vector2.zero) _raw = sink.Position;
			}
			else
			{
				if(sink.Position.sqrMagnitude >= _raw.sqrMagnitude) _raw = sink.Position;
			}
		}
	}
	
	public void Update (UnityPadState padState)
	{
		_raw = Vector2.zero;
		foreach(IAnalogStickInfoSource sink in _sticks)
		{
			if(sortByRank)
			{
				if(sink.Position != Vector2.zero) _raw = sink.Position;
			}
			else
			{
				if(sink.Position.sqrMagnitude >= _raw.sqrMagnitude) _raw = sink.Position;
			}
		}
	}
}
