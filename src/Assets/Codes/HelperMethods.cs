/*
 * Offers static helpers: building a consecutive integer range, optionally shuffled; drawing a
 * random float outside an excluded middle band; and a coroutine that slides a GameObject to a
 * target over a set duration while adjusting its sprite sorting order.
 */
using System.Collections;
using UnityEngine;

public class HelperMethods : MonoBehaviour {
    public static int[] IntArrayGetRange(int start, int end, bool randomize = false) {
        // Both ends are inclusive, so start 3 and end 6 give length 4 and the values {3, 4, 5, 6}.
        // An end below start - 1 gives a negative length, and the array allocation throws.
        var length = end - start + 1;

        int[] rangeArray = new int[length];
        for (int i = 0; i<length; i++) {
                rangeArray[i] = start + i;
            }

        if (randomize)
            rangeArray = rangeArray.Shuffle();

        return rangeArray;
    }

    public static float RandomRangeWithExclude(float min, float excludeStart, float excludeEnd, float max)
    {
        // this RandomRange method is not inclusive for numbers in the MIDDLE.

        return Random.Range(0, 2) == 1 ? Random.Range(min, excludeStart) : Random.Range(excludeEnd, max);
    }
    
    
    
    /// <summary>
    /// Must be run with StartCoroutine. It activates the object first, and the object needs a
    /// SpriteRenderer because its sorting order is read and restored.
    /// </summary>
    public static IEnumerator MoveToTargetPosition(GameObject gObj, Vector3 targetPosition, float animationDuration = 0.2f,
        bool disableAtEnd = false, bool useLocalPosition = true, int? movingOrderInLayer = null, int? endingOrderInLayer = null, bool keepOriginalZ = true) {
        
        gObj.SetActive(true);

        Vector3 StartPosition;

        if (useLocalPosition)
        {
            StartPosition = gObj.transform.localPosition;
        }
        else
        {
            StartPosition = gObj.transform.position;
        }

        if (keepOriginalZ)
        {
            // With keepOriginalZ, depth is held, so only x and y move even if the caller's target
            // has a different z.
            targetPosition.z = StartPosition.z;
        }

        int originalOrder = gObj.GetComponent<SpriteRenderer>().sortingOrder;
        
        if (movingOrderInLayer != null)
        {
            gObj.GetComponent<SpriteRenderer>().sortingOrder = (int) movingOrderInLayer;
        }

        float elapsedTime = 0f;

        while (elapsedTime < animationDuration) {
        // t rises from 0 and stays below 1 inside the loop, so the assignment after the loop snaps
        // the object exactly to the target. With a duration of 0.2 and frames of 0.05 s, the loop
        // draws at t of about 0, 0.25, 0.5 and 0.75.
        var t = elapsedTime / animationDuration;
        if (useLocalPosition)
        {
            gObj.transform.localPosition = Vector3.Lerp(StartPosition, targetPosition, t);
        }
        else
        {
            gObj.transform.position = Vector3.Lerp(StartPosition, targetPosition, t);
        }
        elapsedTime += Time.deltaTime;
        yield return null;
        }

        if (endingOrderInLayer == null)
        {
            gObj.GetComponent<SpriteRenderer>().sortingOrder = originalOrder;
        }

        else
        {
            gObj.GetComponent<SpriteRenderer>().sortingOrder = (int) endingOrderInLayer;
        }
        if (useLocalPosition)
        {
            gObj.transform.localPosition = targetPosition;
        }
        else
        {
            gObj.transform.position = targetPosition;
        }
            
        if (disableAtEnd)
        {
            gObj.SetActive(false);
        }
    }
}
