/*
 * Stores values with integer weights and their sum; GetRandom picks one with a chance of its
 * weight over the sum.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Values with weights, and a weighted roll among them.
/// </summary>
public class CChanceData<T>
{
	List<T> mValues = new List<T>();
	List<int> mWeights = new List<int>();
	int mTotal = 0;

	public int _Count { get { return mValues.Count; } }

	public void AddData(T value, int weight)
	{
		mValues.Add(value);
		mWeights.Add(weight);
		mTotal += weight;
	}

	public T GetRandom()
	{
		int roll = Random.Range(0, mTotal);
		for (int i = 0; i < mValues.Count; ++i)
		{
			// With weights 3 and 1 and a roll of 3, 3-3=0 moves on, then 0-1=-1 picks the second
			// value.
			roll -= mWeights[i];
			if (roll < 0)
				return mValues[i];
		}
		return default(T);
	}
}
