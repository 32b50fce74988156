/*
 * These tests exercise HelperMethods and the Transform, GameObject, array and WheelCollider
 * extensions on hand-made objects, outside any scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests : GameTest {
    [Fact]
    public void SetPositionsLocallyOrInTheWorld()
    {
        var parent = new GameObject("Parent").transform;
        parent.localPosition = new Vector3(10, 0, 0);
        parent.localScale = new Vector3(2, 2, 2);
        var child = new GameObject("Child").transform;
        child.parent = parent;

        child.SetPosX(1);
        Assert.Equal(1f, child.localPosition.x);
        // With false the value is a world x. Under a parent at 10 scaled by 2, world 1 gives local
        // (1 - 10) / 2 = -4.5, and world y 3 gives local 1.5. Local z 4 lands at world z 8.
        child.SetPosX(1, false);
        Assert.Equal(-4.5f, child.localPosition.x);
        child.SetPosY(3, false);
        Assert.Equal(1.5f, child.localPosition.y);
        child.SetPosZ(4);
        Assert.Equal(8f, child.position.z);

        parent.gameObject.DeleteAllChildren();
        Assert.Equal(0, parent.childCount);
        Assert.True(child == null);
    }

    [Fact]
    public void ShufflesAndRangesKeepTheirItems()
    {
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { 1, 2, 3, 4, 5 }.Shuffle().OrderBy(i => i));
        Assert.Equal(new[] { 0.5f, 1.5f, 2.5f }, new[] { 0.5f, 1.5f, 2.5f }.Shuffle().OrderBy(f => f));
        Assert.Equal(new[] { 3, 4, 5, 6, 7 }, HelperMethods.IntArrayGetRange(3, 7));
        Assert.Equal(new[] { 3, 4, 5, 6, 7 }, HelperMethods.IntArrayGetRange(3, 7, true).OrderBy(i => i));
        for (int i = 0; i < 200; i++)
        {
            // The result must fall in 0 to 4 or 6 to 10, skipping only 5.
            var value = HelperMethods.RandomRangeWithExclude(0, 4, 6, 10);
            Assert.True(value >= 0 && value <= 4 || value >= 6 && value <= 10, value.ToString());
        }
    }

    [Fact]
    public void MovesToTheTargetOverTheDuration()
    {
        var mover = new GameObject("Mover");
        mover.AddComponent<SpriteRenderer>().sortingOrder = 1;
        mover.transform.localPosition = new Vector3(0, 0, 3);
        var move = HelperMethods.MoveToTargetPosition(mover, new Vector3(10, 0, 0), 0.1f, true, movingOrderInLayer: 5);

        move.MoveNext();
        move.MoveNext();
        // Two steps bring x to 2, and the sprite uses sortingOrder 5 while moving.
        Assert.Equal(2f, mover.transform.localPosition.x, 3);
        Assert.Equal(5, mover.GetComponent<SpriteRenderer>().sortingOrder);
        while (move.MoveNext()) {}
        // At the end, x is 10 with z still 3, the sorting order is back to 1 and the object is
        // deactivated.
        Assert.Equal(new Vector3(10, 0, 3).ToString(), mover.transform.localPosition.ToString());
        Assert.Equal(1, mover.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.False(mover.activeSelf);
    }

    [Fact]
    public void TorqueStopsAtTheRpmLimitUnlessItBrakes()
    {
        var wheel = new GameObject("Wheel").AddComponent<WheelCollider>();
        wheel.rpm = 50;
        // At rpm 50 under the limit of 100, the torque is applied. At 150 it is refused and
        // motorTorque zeroed, but negative torque is still applied.
        Assert.True(wheel.ApplyTorqueWithRpmLimit(20, 100));
        Assert.Equal(20, wheel.motorTorque);
        wheel.rpm = 150;
        Assert.False(wheel.ApplyTorqueWithRpmLimit(20, 100));
        Assert.Equal(0, wheel.motorTorque);
        Assert.True(wheel.ApplyTorqueWithRpmLimit(-20, 100));
        Assert.Equal(-20, wheel.motorTorque);
    }
}
