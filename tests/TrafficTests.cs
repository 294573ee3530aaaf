/*
 * Plays level 1 to check that the traffic car turns and drives at speed 2 and spins its wheels. A
 * waypoint trigger advances the waypoint and switches which cars are shown. The car halts while
 * the player is inside its trigger.
 */
using UnityEngine;
using Xunit;
using static Game;

public class TrafficTests
{
    [Fact]
    public void TrafficCarDrivesTheLoopAndStopsForThePlayer()
    {
        Play.start();
        toLevel(1);
        Play.tap("LevelManager", "steering");
        GameObject car = obj("traffic car");
        Rigidbody body = car.GetComponent<Rigidbody>();
        float speed() { return Vector3.Distance(body.velocity, new Vector3(0, 0, 0)); }
        Play.wait(1);
        Assert.True((car.transform.rotation * Vector3.forward).x > 0.3f);
        Assert.Equal(2f, speed(), 3);
        Assert.True((obj("wheel1").transform.rotation * Vector3.forward).y != 0);

        car.SendMessage("OnTriggerEnter", obj("waypoint1").GetComponent<Collider>());
        Assert.Equal(1, script<waypoints>().waypoint);
        Assert.True(on("car1") && on("car2") && on("car11"));
        Assert.False(on("car3") || on("car5") || on("car10"));

        Play.enter("traffic car");
        Assert.Equal(0f, speed());
        Play.wait(6);
        Assert.NotEqual(0f, speed());
        Play.leave("traffic car");
        // After the player leaves, the car is still stopped at 3.8 seconds and moving by 4.1, so
        // it waits about four seconds.
        Play.wait(3.8f);
        Assert.Equal(0f, speed());
        Play.wait(0.3f);
        Assert.NotEqual(0f, speed());
    }
}
