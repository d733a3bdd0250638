using System;
using System.Collections.Generic;

namespace ZedGraph
{
internal class PointPairPool
{
	Stack<PointPair> pool;

	int initSize;
	
	/// <summary>
	/// initialize pool of PointPairs, filling it with n initial objects.
	/// </summary>
	internal PointPairPool(int initSize)
	{
		this.initSize = initSize;
		pool = new Stack<PointPair>(initSize);
		
		for (int i = 0; i < initSize; i++) { pool.Push(new PointPair()); }
	}

	/// <summary>
	/// Memberwise copy is useless since we build the pool in inititalization and ctor is not called at copy.
	/// </summary>
	protected PointPairPool()
	{}

	/// <summary>
	/// Retrieve a point from the pool.  Fill some Initial
	/// values, specified by the arguments.
	/// </summary>
	/// <param name="x">point X value</param>
	/// <param name="y">point Y value</param>
	/// <returns>the initialized point</returns>
	public virtual PointPair get(double x, double y)
	{
		PointPair o = null;
		try
		{
			// Pop throws InvalidOperationException on an empty stack, which is how exhaustion is
			// detected.
			o = pool.Pop();
		}
		catch (InvalidOperationException)
		{
			o = new PointPair();
			// Refill with initSize new points when the stack runs empty; o is made separately, so
			// the pool holds initSize afterwards. With initSize 0 nothing is added and every later
			// get allocates.
			for (int i = 0; i < initSize; i++) pool.Push(new PointPair());
		}

		o.X = x;
		o.Y = y;

		return o;
	}

	/// <summary>
	/// Return the point to the pool.
	/// </summary>
	/// <param name="p">A reference to the point that will be returned to the
	/// pool.</param>
	public virtual void put(PointPair p)
	{
		// Points are not checked for duplicates, so returning the same point twice lets two
		// callers share it.
		pool.Push(p);
	}
}

/// <summary>
/// NoPool pointpair pool used to disable pooling, while waiting
/// for the analysis of sideeffects.
/// This solution uses a subclass with nonoperative methods.
/// </summary>
internal class FakePointPool : PointPairPool
{
	public override PointPair get(double x, double y)
	{
		// Each call creates a fresh point and put drops it, so nothing is reused.
		return new PointPair(x,y);
	}

	public override void put(PointPair p)
	{
	}
}}
