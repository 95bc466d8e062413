using UnityEngine;
using Xunit;

public class FlightTests : SceneTest
{
    [Fact]
    public void KeyboardThrustMovesTheDroidBurnsFuelAndLimitsSpeed()
    {
        GameObject droid = Make("Droid", typeof(Rigidbody), typeof(BoxCollider), typeof(Dr01dFuel), typeof(Dr01dHeal), typeof(Dr01dEngine), typeof(GUIMoveConnector));
        droid.tag = "Player";
        droid.GetComponent<Rigidbody>().useGravity = false;
        var input = droid.GetComponent<GUIMoveConnector>();
        input.useKeyboard = true;
        input.sensetive = 10;
        input.maxSpeed = 3;
        var engine = droid.GetComponent<Dr01dEngine>();
        engine.direction = input;
        engine.engineParticleSystem = droid.AddComponent<ParticleSystem>();
        droid.GetComponent<Dr01dFuel>().currentVolume = 1000;
        droid.SetActive(true);

        Input.SetKey(KeyCode.D, true);
        Steps(50);

        Assert.Equal(3, droid.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Assert.True(droid.transform.position.x > 1);
        Assert.True(droid.GetComponent<Dr01dFuel>().currentVolume < 1000);
        Assert.True(engine.engineParticleSystem.isPlaying);
    }
}
