/*
 * Adds small helpers to Unity types: per-axis position setters for Transform, a child-clearing
 * method for GameObject, a torque setter with an rpm cap for WheelCollider, and shuffles that
 * return new int or float arrays.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ExtensionMethods {
    /// <summary>
    /// Replaces one axis and keeps the other two. Local position is the default, so a parented
    /// object moves relative to its parent unless useLocalPosition is false.
    /// </summary>
    public static void SetPosX(this Transform tf, float newPosX, bool useLocalPosition = true)
    {
        if (useLocalPosition)
        {
            tf.localPosition = new Vector3(newPosX, tf.localPosition.y, tf.localPosition.z);
        }

        else
        {
            tf.position = new Vector3(newPosX, tf.position.y, tf.position.z);
        }
    }
    
    public static void SetPosY(this Transform tf, float newPosY, bool useLocalPosition = true)
    {
        if (useLocalPosition)
        {
            tf.localPosition = new Vector3(tf.localPosition.x, newPosY, tf.localPosition.z);
        }

        else
        {
            tf.position = new Vector3(tf.position.x, newPosY, tf.position.z);
        }
    }
    public static void SetPosZ(this Transform tf, float newPosZ, bool useLocalPosition = true)
    {
        if (useLocalPosition)
        {
            tf.localPosition = new Vector3(tf.localPosition.x, tf.localPosition.y, newPosZ);
        }

        else
        {
            tf.position = new Vector3(tf.position.x, tf.position.y, newPosZ);
        }
    }
    
    public static void DeleteAllChildren(this GameObject go) {
        // The loop runs from the last child down because DestroyImmediate removes each child at
        // once. In a forward loop, this would shift the indices of the children that follow.
        for (int i = go.transform.childCount - 1; i >= 0; i--) {
            Object.DestroyImmediate(go.transform.GetChild(i).gameObject);
        }
    }

    public static bool ApplyTorqueWithRpmLimit(this WheelCollider wc, float motorTorque, float maxRpm) {
        // Torque is applied below the rpm limit, or at any speed when it pushes against the
        // current spin. For example, with maxRpm 500 and rpm 600, a torque of 10 is cut to 0 and
        // the method returns false, while a torque of -10 is applied.
        if(Mathf.Abs(wc.rpm) < maxRpm  || Mathf.Sign(wc.rpm) != Mathf.Sign(motorTorque)) {
            wc.motorTorque = motorTorque;
            return true;
        }
        wc.motorTorque = 0;
        return false;
    }

    public static int[] Shuffle(this int[] sortedArray)
    {
        List<int> sorted = new List<int>(sortedArray);
        int[] shuffled = new int[sortedArray.Length];
        for(int i=0; i < shuffled.Length; i++)
        {
            // Each output slot takes a random element from the remaining copy and removes it from
            // the copy. Every input value therefore appears exactly once, the input array is
            // unchanged, and an empty array gives an empty result.
            int x = Random.Range(0, sorted.Count);
            shuffled[i] = sorted[x];
            sorted.RemoveAt(x);
        }
        return shuffled;
    }

    public static float[] Shuffle(this float[] sortedArray) {
        List<float> sorted = new List<float>(sortedArray);
        float[] shuffled = new float[sortedArray.Length];
        for (int i = 0; i < shuffled.Length; i++) {
            int x = Random.Range(0, sorted.Count);
            shuffled[i] = sorted[x];
            sorted.RemoveAt(x);
        }
        return shuffled;
    }
}
