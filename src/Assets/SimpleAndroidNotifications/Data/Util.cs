/*
 * Defines a small record pairing an integer Id with a string of data, plus static list helpers in
 * the global namespace. One helper builds a shuffled copy of a list and the other swaps two
 * entries in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Assets.SimpleAndroidNotifications.Data
{
    public class NotificationCallback
    {
        public int Id;
        public string Data;
    }
}

public static class Util
{
    public static List<T> ShuffeList<T>(List<T> inputList)
    {
        System.Random rnd = new System.Random();
        // Shuffles by sorting the index range 0..Count-1 on random keys, then reads the input
        // through those indexes. The input list itself is left unchanged.
        var randomIndexes = Enumerable.Range(0, inputList.Count).OrderBy(x => rnd.Next()).ToArray();
        List<T> randomList = new List<T>();
        for (int i = 0; i < inputList.Count; i++)
        {
            randomList.Add(inputList[randomIndexes[i]]);
        }
        return randomList;
    }

    public static void SwapTwoElement<T>(List<T> inputList, int index1, int index2)
    {
        // If either index is at or above Count, the list is left unchanged.
        if (index1 >= inputList.Count || index2 >= inputList.Count)
        {
            return;
        }
        T tempIndex1 = inputList[index1];
        inputList[index1] = inputList[index2];
        inputList[index2] = tempIndex1;
    }
}
